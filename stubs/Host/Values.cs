// Stand-in for the host's value, memory and register objects (DspValue, DspMemory, DspRegister) over the simulated target.
using System;
using System.Globalization;
using CodeComposer;
using Host;

namespace Host
{
    public partial class SimValue
    {
        enumDspValueType type;
        ulong bits;
        public SimValue(enumDspValueType t, long v = 0) { type = t; Set(v); }

        public enumDspValueType Type { get { return type; } set { TypeCast(value, 0); } }
        public int Size
        {
            get
            {
                switch (type)
                {
                    case enumDspValueType.enumDSP_CHAR: case enumDspValueType.enumDSP_UCHAR: case enumDspValueType.enumDSP_DATA8: case enumDspValueType.enumDSP_UDATA8: return 1;
                    case enumDspValueType.enumDSP_SHORT: case enumDspValueType.enumDSP_USHORT: case enumDspValueType.enumDSP_DATA16: case enumDspValueType.enumDSP_UDATA16: return 2;
                    case enumDspValueType.enumDSP_DATA24: case enumDspValueType.enumDSP_UDATA24: return 3;
                    case enumDspValueType.enumDSP_DATA40: case enumDspValueType.enumDSP_UDATA40: return 5;
                    case enumDspValueType.enumDSP_DATA48: case enumDspValueType.enumDSP_UDATA48: return 6;
                    case enumDspValueType.enumDSP_DATA64: case enumDspValueType.enumDSP_UDATA64: case enumDspValueType.enumDSP_LONGLONG: case enumDspValueType.enumDSP_ULONGLONG:
                    case enumDspValueType.enumDSP_DOUBLE: case enumDspValueType.enumDSP_IEEE_DOUBLE: case enumDspValueType.enumDSP_LDOUBLE: return 8;
                    default: return 4;
                }
            }
        }
        bool IsReal { get { return type >= enumDspValueType.enumDSP_FLOAT && type <= enumDspValueType.enumDSP_LDOUBLE; } }
        bool IsSigned
        {
            get
            {
                return type == enumDspValueType.enumDSP_CHAR || type == enumDspValueType.enumDSP_SHORT || type == enumDspValueType.enumDSP_ENUM || type == enumDspValueType.enumDSP_INT
                    || type == enumDspValueType.enumDSP_LONG || type == enumDspValueType.enumDSP_LONGLONG
                    || type >= enumDspValueType.enumDSP_DATA8 && type <= enumDspValueType.enumDSP_DATA64 && (int)type % 2 == 0;
            }
        }
        ulong Mask { get { return Size == 8 ? ulong.MaxValue : (1UL << Size * 8) - 1; } }

        public long Integer
        {
            get
            {
                if (IsReal) return (long)Real;
                if (!IsSigned || Size == 8) return (long)bits;
                int shift = 64 - Size * 8;
                return (long)(bits << shift) >> shift;
            }
        }
        public double Real
        {
            get
            {
                if (!IsReal) return IsSigned ? Integer : (double)bits;
                return Size == 4 ? BitConverter.ToSingle(BitConverter.GetBytes((uint)bits), 0) : BitConverter.Int64BitsToDouble((long)bits);
            }
        }
        public void Set(long v) { if (IsReal) SetReal(v); else bits = (ulong)v & Mask; }
        public void SetReal(double d)
        {
            if (!IsReal) bits = (ulong)(long)d & Mask;
            else bits = Size == 4 ? BitConverter.ToUInt32(BitConverter.GetBytes((float)d), 0) : (ulong)BitConverter.DoubleToInt64Bits(d);
        }
        public ulong Bits { get { return bits; } set { bits = value & Mask; } }

        public int ToLong() { return (int)Integer; }
        public double ToDouble() { return Real; }
        public void AssignLong(int v) { Set(v); }
        public void AssignDouble(double v) { SetReal(v); }
        public void Assign(DspValue v) { SimValue s = (SimValue)v; if (s.IsReal) SetReal(s.Real); else Set(s.Integer); }
        public DspValue PlusLong(int v) { Set(Integer + v); return this; }
        public int SizeOf() { return Size; }
        public int SizeOf2(short page) { return Size; }
        public DspValue TypeCast(enumDspValueType t, int q = 0)
        {
            SimValue old = new SimValue(type) { bits = bits };
            type = t;
            Assign(old);
            return this;
        }

        public string ToString(DSP_VALUE_FMT fmt, short q = 0)
        {
            switch (fmt)
            {
                case DSP_VALUE_FMT.FMT_TISTYLEHEX: return ToStringTIStyleHex();
                case DSP_VALUE_FMT.FMT_SIGNEDINT: return ToStringSignedInt();
                case DSP_VALUE_FMT.FMT_UNSIGNEDINT: return ToStringUnsignedInt();
                case DSP_VALUE_FMT.FMT_CHARACTER: return ToStringChar();
                case DSP_VALUE_FMT.FMT_PACKEDCHAR: return ToStringPackedChar();
                case DSP_VALUE_FMT.FMT_BINARY: return ToStringBinary();
                case DSP_VALUE_FMT.FMT_REAL: return ToStringReal(q);
                case DSP_VALUE_FMT.FMT_SCIENTIFIC: return ToStringScientific(q);
                case DSP_VALUE_FMT.FMT_OCTAL: return ToStringOctal();
                default: return ToStringCStyleHex();
            }
        }
        public string ToStringCStyleHex() { return "0x" + ToStringTIStyleHex(); }
        public string ToStringTIStyleHex() { return bits.ToString("X" + Size * 2); }
        public string ToStringSignedInt() { return IsReal ? ((long)Real).ToString() : IsSigned ? Integer.ToString() : ((long)(bits << 64 - Size * 8) >> 64 - Size * 8).ToString(); }
        public string ToStringUnsignedInt() { return bits.ToString(); }
        public string ToStringOctal() { return "0" + Convert.ToString((long)bits, 8); }
        public string ToStringBinary() { return Convert.ToString((long)bits, 2).PadLeft(Size * 8, '0'); }
        public string ToStringChar() { return Printable((byte)bits).ToString(); }
        public string ToStringPackedChar()
        {
            char[] c = new char[Size];
            for (int i = 0; i < Size; i++) c[i] = Printable((byte)(bits >> 8 * i));
            return new string(c);
        }
        static char Printable(byte b) { return b >= 32 && b < 127 ? (char)b : '.'; }
        public string ToStringReal(short q = 0) { return (IsReal ? Real : Integer / Math.Pow(2, q)).ToString(CultureInfo.InvariantCulture); }
        public string ToStringScientific(short q = 0) { return (IsReal ? Real : Integer / Math.Pow(2, q)).ToString("E", CultureInfo.InvariantCulture); }
        public override string ToString() { return ToStringCStyleHex(); }

        // Bytes of the target in little-endian order.
        public void FromBytes(byte[] b, int offset)
        {
            ulong v = 0;
            for (int i = Size - 1; i >= 0; i--) v = v << 8 | (offset + i < b.Length ? b[offset + i] : (byte)0);
            bits = v;
        }
        public void ToBytes(byte[] b, int offset)
        {
            for (int i = 0; i < Size && offset + i < b.Length; i++) b[offset + i] = (byte)(bits >> 8 * i);
        }
    }

    public partial class SimRegister
    {
        readonly Cpu cpu;
        int first;
        public uint[] Values;
        public SimRegister(Cpu c, int firstRegisterId, int length) { cpu = c; first = firstRegisterId; Values = new uint[Math.Max(length, 1)]; }

        public int Length { get { return Values.Length; } set { Array.Resize(ref Values, value); } }
        public short PageNumber { get; set; }
        public int GetFirstRegister() { return first; }
        public void GetStartAddress(DspValue addr) { addr.AssignLong(first); }
        public int get_Mem(int i) { return (int)Values[i]; }
        public void set_Mem(int i, int v) { Values[i] = (uint)v; }
        public void GetDspValue(DspValue val, int addrOffset = 0) { ((SimValue)val).Set(Values[addrOffset]); }
        public void SetDspValue(DspValue val, int addrOffset = 0) { Values[addrOffset] = (uint)((SimValue)val).Integer; }

        public void Read() { for (int i = 0; i < Values.Length; i++) Values[i] = cpu.Regs[cpu.RegNames[first + i]]; }
        public void Write() { for (int i = 0; i < Values.Length; i++) cpu.Regs[cpu.RegNames[first + i]] = Values[i]; }
    }

    // The host's memory object: a copy of Length MAUs of target memory from a start address, with a status per MAU.
    public partial class SimMemory
    {
        readonly Cpu cpu;
        uint start;
        byte[] data;
        int[] errors, hits;
        public SimMemory(Cpu c, uint startAddress, int length, short page)
        {
            cpu = c; start = startAddress; PageNumber = page; MemoryAccessLevel = -1;
            data = new byte[length]; errors = new int[length]; hits = new int[length];
        }

        public int Length
        {
            get { return data.Length; }
            set { Array.Resize(ref data, value); Array.Resize(ref errors, value); Array.Resize(ref hits, value); }
        }
        public short PageNumber { get; set; }
        public int MemoryAccessLevel { get; set; }
        public uint Start { get { return start; } }

        public void GetStartAddress(DspValue addr) { addr.AssignLong((int)start); }
        public void ChangeStartAddress(DspValue addr) { start = (uint)((SimValue)addr).Integer; }
        public int get_errorCode(int addrOffset) { return errors[addrOffset]; }
        public int get_MemoryHitTypeCode(int addrOffset) { return hits[addrOffset]; }
        public void GetDspValue(DspValue val, int addrOffset = 0) { ((SimValue)val).FromBytes(data, addrOffset * val.SizeOf()); }
        public void SetDspValue(DspValue val, int addrOffset = 0) { ((SimValue)val).ToBytes(data, addrOffset * val.SizeOf()); }
        public void GetDspValueByAddr(DspValue val, DspValue addr) { ((SimValue)val).FromBytes(data, (int)((uint)((SimValue)addr).Integer - start)); }
        public void SetDspValueByAddr(DspValue val, DspValue addr) { ((SimValue)val).ToBytes(data, (int)((uint)((SimValue)addr).Integer - start)); }

        // Copies the MAUs this object shares with the source; returns how many.
        public int CopyOverlappingMemory(DspMemory memSrc)
        {
            SimMemory src = (SimMemory)memSrc;
            uint from = Math.Max(start, src.start), to = (uint)Math.Min((long)start + Length, (long)src.start + src.Length);
            for (uint a = from; a < to; a++)
            {
                data[a - start] = src.data[a - src.start];
                errors[a - start] = src.errors[a - src.start];
                hits[a - start] = src.hits[a - src.start];
            }
            return to > from ? (int)(to - from) : 0;
        }

        // Both return whether every MAU was accessible.
        public bool Read()
        {
            // Neither Cpu.Connected nor Cpu.Running is checked here, in Write, or in SimRegister's
            // Read and Write. Memory and registers are therefore still read and written while the
            // target is disconnected, which a host cannot do on a disconnected target.
            for (int i = 0; i < data.Length; i++)
            {
                uint a = start + (uint)i;
                bool ok = cpu.Exists(a);
                data[i] = ok ? cpu.Read(a, MemoryAccessLevel) : (byte)0;
                errors[i] = ok ? 0 : 3;
                hits[i] = cpu.HitCode(a);
            }
            return Array.TrueForAll(errors, e => e == 0);
        }
        public bool Write()
        {
            for (int i = 0; i < data.Length; i++)
            {
                uint a = start + (uint)i;
                errors[i] = cpu.Exists(a) ? 0 : 3;
                if (errors[i] == 0) cpu.Write(a, data[i]);
            }
            return Array.TrueForAll(errors, e => e == 0);
        }
    }
}
