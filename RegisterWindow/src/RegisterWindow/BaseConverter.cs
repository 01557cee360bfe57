/*
 * Converts numbers between strings in hex, decimal, octal, binary and float forms and unsigned
 * 64-bit values. The Is* checks trim and lowercase a copy of the input and report which form a
 * string has. FromStringToULong applies these checks in a fixed order to pick one parser. The
 * FromULongTo* methods format a value back into each form. Every method is static.
 */
using System;

namespace RegisterWindow
{
	/// <summary>
	/// A class to convert from one base to another.
	/// A Hex string must start with "0x" and an Oct string with '0'.
	/// <example>
	/// For example "0xFF" is Hex, "FF" is not.
	/// </example>
	/// </summary>
	public class BaseConverter
	{
		// No intialization of this class is allowed
		private BaseConverter(){}

		///// base check functions /////
		public static bool IsHex(string Value)
		{
			// Lowercasing lets an upper-case "0X" prefix pass the check, and trimming allows
			// surrounding whitespace.
			Value = Value.ToLower();
			Value = Value.Trim();

			if(Value.Length < 2 || Value[0] != '0' || Value[1] != 'x')
			{
				return false;
			}

			// find out if the part after "0x" is truly Hex
			Value = Value.Substring(2);
			// A bare "0x" leaves an empty string, and more than 16 digits overflow a ulong; both
			// make the parse throw, so the result is false.
			try
			{
				ulong.Parse(Value,System.Globalization.NumberStyles.HexNumber);
			}
			catch
			{
				return false;
			}
			return true;
		}

		public static bool IsDec(string Value)
		{
			Value = Value.ToLower();
			Value = Value.Trim();

			// A leading '0' is rejected, so "0" and "017" are not decimal and are left to IsOct. A
			// minus sign makes the ulong parse fail.
			if(Value.Length < 1 || Value[0] == '0')
				return false;

			try
			{
				ulong.Parse(Value,System.Globalization.NumberStyles.Integer);
			}
			catch
			{
				
				return false;
			}
			return true;
		}
		/// <summary>
		/// No prefix is required, so a string such as "10" also passes IsDec; FromStringToULong
		/// never calls this check.
		/// </summary>
		public static bool IsBin(string Value)
		{
			Value = Value.ToLower();
			Value = Value.Trim();

			if(Value.Length < 1)
				return false;

			int ctr;
			for(ctr = 0;ctr<Value.Length;ctr++)
			{
				switch(Value[ctr])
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
		public static bool IsOct(string Value)
		{
			Value = Value.ToLower();
			Value = Value.Trim();
			// A lone "0" counts as octal zero, because the digit loop starts after the first
			// character.
			if(Value.Length < 1 || Value[0] != '0')
				return false;
			int ctr;
			for(ctr = 1;ctr<Value.Length;ctr++)
			{
				switch(Value[ctr])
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
		public static bool IsFloat(string Value)
		{
			Value = Value.ToLower();
			Value = Value.Trim();
			int firstDecimal = Value.IndexOf(".");

			// Only requires a '.' that is not the first character; the rest is not checked, so
			// "1.x" returns true.
			if(Value.Length < 1 || firstDecimal == -1 || firstDecimal < 1)
				return false;
			return true;
		}
		///// end base check functions /////

		// convert ulong to a string
		public static string FromULongToHEXString(ulong Value)
		{
			return "0x" + Value.ToString("X");
		}
		public static string FromULongToTIHEXString(ulong Value)
		{
			return Value.ToString("X");
		}
		public static string FromULongToDECString(ulong Value)
		{
			return Value.ToString("D");
		}
		public static string FromULongToOCTString(ulong Value)
		{
			string data = "";
			ulong remainder, quot;

			remainder = Value%8;
			// For Value 10: remainder 2 and quot 1, so data becomes "2"; then remainder 1 and quot
			// 0 ends the loop, giving "12". For 0 the loop is skipped and the result is "0".
			for(quot = Value/8; quot > 0;quot /= 8)
			{
				data = remainder + data;
				remainder = quot % 8;
			}
			data = remainder + data;
			return data;
		}
		public static string FromULongToBINString(ulong Value)
		{
			string data = "";
			ulong remainder, quot;

			remainder = Value%2;
			// For Value 5 the remainders 1, 0, 1 are prepended in turn, giving "101".
			for(quot = Value/2; quot > 0;quot /= 2)
			{
				data = remainder + data;
				remainder = quot % 2;
			}
			data = remainder + data;
			return data;
		}
		public static string FromULongToFLOATString(ulong Value)
		{
			// Exponential format: 1234 becomes "1.234000e+003".
			return Value.ToString("e");
		}
		public static ulong FromBinStringToULong(string Value)
		{
			ulong res;
			res = 0;
			if(IsBin(Value))
			{
				Value = Value.Trim();
				ulong val = 0;
				// Each '1' adds 2 raised to its distance from the last character. Input that fails
				// IsBin returns 0.
				for(int ctr = Value.Length-1;ctr >= 0;ctr--)
				{
					switch(Value[ctr])
					{
						case '1':
							val += (ulong)(Math.Pow(2,(double)(Value.Length-1-ctr)));
							break;
						case '0':
						default:
							continue;
					}
				}
				res = val;
			}
			return res;
		}
		public static ulong FromStringToULong(string Value)
		{
			ulong res = 0;

			// The order matters: float is tested first so "1.5" is not taken for another form.
			// Decimal comes before octal because IsDec rejects leading zeros.
			if(IsFloat(Value))
			{
				try
				{
					// The decimal cast truncates, so "3.7" gives 3. A negative or too large value
					// throws and leaves 0.
					res = (ulong)decimal.Parse(Value, System.Globalization.NumberStyles.Float |
						System.Globalization.NumberStyles.AllowLeadingWhite |
						System.Globalization.NumberStyles.AllowTrailingWhite);
				}
				catch
				{
				}
				return res;
			}

			if(IsHex(Value))
			{
				try
				{
					// TrimStart strips the leading zeros along with the 'x', so "0x00" becomes
					// empty; the parse then fails and the result is 0.
					Value = Value.Trim().ToLower().TrimStart(new char[]{'0','x'});
					res = ulong.Parse(Value,System.Globalization.NumberStyles.HexNumber);
				}
				catch
				{
				}
				return res;
			}
			else if(IsDec(Value))
			{
				try
				{
					res = ulong.Parse(Value,System.Globalization.NumberStyles.Integer);
				}
				catch
				{
				}
				return res;
			}
			else if(IsOct(Value))
			{
				Value = Value.Trim();
				ulong val = 0;
				// Stopping at index 1 skips the leading '0'. For "017": 7*1 + 1*8 = 15.
				for(int ctr = Value.Length-1;ctr >= 1;ctr--)
				{
					switch(Value[ctr])
					{
						case '1':
							val += 1*(ulong)(Math.Pow(8,(double)(Value.Length-1-ctr)));
							break;
						case '2':
							val += 2*(ulong)(Math.Pow(8,(double)(Value.Length-1-ctr)));
							break;
						case '3':
							val += 3*(ulong)(Math.Pow(8,(double)(Value.Length-1-ctr)));
							break;
						case '4':
							val += 4*(ulong)(Math.Pow(8,(double)(Value.Length-1-ctr)));
							break;
						case '5':
							val += 5*(ulong)(Math.Pow(8,(double)(Value.Length-1-ctr)));
							break;
						case '6':
							val += 6*(ulong)(Math.Pow(8,(double)(Value.Length-1-ctr)));
							break;
						case '7':
							val += 7*(ulong)(Math.Pow(8,(double)(Value.Length-1-ctr)));
							break;
						case '0':
						default:
							continue;
					}
				}
				res = val;
			}
			// A string that matches no check returns 0.
			return res;
		}
	}
}
