using System;

namespace CcsMemoryServer
{
	/// <summary>
	/// This class is used to convert all the number string to different base with an unsigned 64 bit integer
	/// </summary>
	public class CcsBaseConverter
	{
		public CcsBaseConverter()
		{
		}

		#region public member functions

		/// <summary>
		/// check if the string is hexadecimal base with "0x" at the front and all the chars other than 0x are in (0-9,a-f)
		/// </summary>
		/// <param name="Value">The string of the number </param>
		public static bool IsHex(string Value)
		{
            Value = Value.ToLower();
            Value = Value.Trim();
			// The first two digits are "0x"
			if (Value.Length < 2 || Value[0] != '0' || Value[1] != 'x')
			{
				return false;
			}

			// Check the rest of the digits
			Value = Value.Substring(2); // get the rest of the digits
            try
            {
                ulong retVal = ulong.Parse(Value, System.Globalization.NumberStyles.HexNumber);
            }
            catch
            {
                return false;
            }

			return true;
		}

		/// <summary>
		/// check if the string is decimal base with no '0' at the front and all the chars other than '0' are in (0-9)
		/// </summary>
		/// <param name="Value">The string of the number </param>
		public static bool IsDec(string Value)
		{
            Value = Value.ToLower();
            Value = Value.Trim();
			if (Value.Length < 1 || Value[0] == '0')
			{
				return false;
			}
            try
            {
                ulong retVal = ulong.Parse(Value, System.Globalization.NumberStyles.Integer);
            }
            catch
            {
                return false;
            }

			return true;
		}	

		/// <summary>
		/// check if the string is binary base with all the chars in (0-1)
		/// </summary>
		/// <param name="Value">The string of the number </param>
		public static bool IsBin(string Value)
		{
            Value = Value.ToLower();
            Value = Value.Trim();
			if (Value.Length < 1)
			{
				return false;
			}

			for (int i = 0; i < Value.Length; ++i)
			{
				switch (Value[i])
				{
					case '0':
					case '1':
						break;
					default:
						return false;
				}
			}

			return true;
		}

		/// <summary>
		/// check if the string is octal base with all the characters other than the first '0' in (0-7)
		/// </summary>
		/// <param name="Value">The string of the number </param>
		public static bool IsOct(string Value)
		{
            Value = Value.ToLower();
            Value = Value.Trim();
			if (Value.Length < 1 || Value[0] != '0')
			{
				return false;
			}

			for (int i = 1; i < Value.Length; ++i)
			{
				switch (Value[i])
				{
					case '0':
					case '1':
					case '2':
					case '3':
					case '4':
					case '5':
					case '6':
					case '7':
						break;
					default:
						return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Convert unsigned long integer value to hexadecimal integer
		/// </summary>
		/// <param name="Value">The value needed to convert</param>
        public static string FromULongToHEXString(UInt64 Value)
		{
			return "0x" + Value.ToString("X");
		}

		/// <summary>
		/// Convert unsigned long integer value to hexadecimal integer without 0x
		/// </summary>
		/// <param name="Value">The value needed to convert</param>
        public static string FromULongToTIHEXString(UInt64 Value)
		{
			return Value.ToString("X");
		}

		/// <summary>
		/// Convert unsigned long integer value to decimal integer
		/// </summary>
		/// <param name="Value">The value needed to convert</param>
        public static string FromULongToDECString(UInt64 Value)
		{
			return Value.ToString("D");
		}

		/// <summary>
		/// Convert unsigned long integer value to octal integer
		/// </summary>
		/// <param name="Value">The value needed to convert</param>
        public static string FromULongToOCTString(UInt64 Value)
		{
			string Result = "";
            UInt64 Remainder = Value % 8;
            UInt64 Quotient = Value / 8;

			while (Quotient > 0)
			{
				Result = Remainder.ToString() + Result;

				Remainder = Quotient % 8;
				Quotient = Quotient / 8;
			}
			Result = Remainder.ToString() + Result;
			return Result;
		}

		/// <summary>
		/// Convert unsigned long integer value to binary integer
		/// </summary>
		/// <param name="Value">The value needed to convert</param>
        public static string FromULongToBINString(UInt64 Value)
		{
			string Result = "";
            UInt64 Remainder = Value % 2;
            UInt64 Quotient = Value / 2;
			while (Quotient > 0)
			{
				Result = Remainder.ToString() + Result;

				Remainder = Quotient % 2;
				Quotient = Quotient / 2;
			}
			Result = Remainder.ToString() + Result;
			return Result;
		}

		/// <summary>
		/// Convert the character string to unsigned long integer value by shifting the code of every char
        /// left by 8 bits times its position and adding them together
		/// </summary>
		/// <param name="Value">The value needed to convert</param>
        public static UInt64 FromCharStringToULong(string Value)
		{
            UInt64 result = 0;
			Value = Value.Trim();
            UInt64 retVal = 0;
			for (int i = (Value.Length - 1); i >= 0; i--)
			{
				string sss = "";
				sss = sss + Value[i];
                retVal += ((UInt64)char.Parse(sss) << (8 * i));
			}
            result = retVal;
			return result;

		}

		/// <summary>
		/// Convert the binary string to unsigned long integer value by calculating the value with the rule" 
        /// c[n-1] * 2^n-1 - ... + c[1] * 2 + c[0]" 
		/// </summary>
		/// <param name="Value">The value needed to convert</param>
        public static UInt64 FromBinStringToULong(string Value)
		{
            UInt64 result = 0;

			if (IsBin(Value))
			{
				Value = Value.Trim(); 
                UInt64 retVal = 0;
				for (int i = (Value.Length-1); i >= 0; i--)
				{
					switch (Value[i])
					{
						case '0':
							break;
						case '1':
							retVal += ((UInt64)System.Math.Pow(2, Value.Length - 1 - i));
							break;
					}
				}
				result = retVal;
			}
			return result;
		}

		/// <summary>
		/// Convert the octal string to unsigned long integer value by calculating the value with the rule" 
        /// c[n-1] * 8^n-1 - ... + c[1] * 8 + c[0]" 
		/// </summary>
		/// <param name="Value">The value needed to convert</param>
        public static UInt64 FromOctStringToULong(string Value)
		{
            UInt64 result = 0;

			if (IsOct(Value))
			{
                Value = Value.Trim();
                UInt64 retVal = 0;
				for (int i = (Value.Length-1); i >= 0; i--)
				{
					string sss = "";
					sss = sss + Value[i];
                    retVal += ((UInt64)int.Parse(sss) * (UInt64)System.Math.Pow(8, Value.Length - 1 - i));
				}
				result = retVal;
			}
			return result;
		}

		#endregion
	}
}
