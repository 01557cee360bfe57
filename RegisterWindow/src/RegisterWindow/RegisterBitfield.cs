namespace RegisterWindow
{
	// One bit field of a register as the register server describes it, with its named values
	public class RegisterBitfield
	{
		public readonly string Name, Desc;
		public readonly int Length, StartPos;
		public readonly bool Readable, Writeable;
		public readonly RegisterBitfieldEnum[] Enum;

		public RegisterBitfield(string Name, string Desc, int BitLength, int BitStartPos, bool Readable, bool Writeable, RegisterBitfieldEnum[] Enum)
		{
			this.Name=Name; this.Desc=Desc; Length=BitLength; StartPos=BitStartPos;
			this.Readable=Readable; this.Writeable=Writeable; this.Enum=Enum;
		}
	}

	public class RegisterBitfieldEnum
	{
		public readonly string Name, Value;

		public RegisterBitfieldEnum(string Name, string Value)
		{
			this.Name=Name; this.Value=Value;
		}
	}
}
