// Stand-in for the host's register server: a CPU's register groups, registers and bit fields with named values.
using System;
using System.Collections.Generic;
using CodeComposer;

namespace Host
{
    public class SimBitfield { public string Name, Desc; public int Low, Length; public bool Writeable = true; public string[] Enums = new string[0]; }

    public partial class SimRegisterInfo
    {
        public const short RegisterPage = 121;
        public string Name, Alias = "", Desc = "";
        public int Address;
        public short Page = RegisterPage;
        public SimBitfield[] Fields = new SimBitfield[0];

        public string GetName() { return Name; }
        public string GetAlias() { return Alias == "" ? Name : Alias; }
        public string GetDescription() { return Desc; }
        public int GetAddress() { return Address; }
        public int GetPage() { return Page; }
        public int GetBitLength() { return 32; }
        public bool IsReadable() { return true; }
        public bool IsWriteable() { return true; }
        public int GetNumBitfields() { return Fields.Length; }
        public string GetBitfieldName(int i) { return Fields[i].Name; }
        public string GetBitfieldDescription(int i) { return Fields[i].Desc; }
        public int GetBitfieldLength(int i) { return Fields[i].Length; }
        public int GetBitfieldStartBit(int i) { return Fields[i].Low + Fields[i].Length - 1; }
        public int GetBitfieldEndBit(int i) { return Fields[i].Low; }
        public bool IsBitfieldReadable(int i) { return true; }
        public bool IsBitfieldWriteable(int i) { return Fields[i].Writeable; }
        // A named value is "name=value=description".
        public int GetNumBitfieldEnums(int i) { return Fields[i].Enums.Length; }
        public string GetBitfieldEnumName(int i, int e) { return Fields[i].Enums[e].Split('=')[0]; }
        public int GetBitfieldEnumValue(int i, int e) { return int.Parse(Fields[i].Enums[e].Split('=')[1]); }
        public string GetBitfieldEnumDescription(int i, int e) { return Fields[i].Enums[e].Split('=')[2]; }
    }

    public partial class SimRegisterServer
    {
        readonly List<string> groups = new List<string>(), descs = new List<string>();
        readonly List<List<SimRegisterInfo>> members = new List<List<SimRegisterInfo>>();

        public SimRegisterServer(Cpu cpu)
        {
            SimRegisterInfo csr = new SimRegisterInfo { Name = "CSR", Desc = "Control status register", Fields = new[] {
                new SimBitfield { Name = "CPUID", Desc = "CPU id", Low = 24, Length = 8, Writeable = false },
                new SimBitfield { Name = "REVID", Desc = "Revision id", Low = 16, Length = 8, Writeable = false },
                new SimBitfield { Name = "SAT", Desc = "Saturation", Low = 9, Length = 1 },
                new SimBitfield { Name = "EN", Desc = "Endian mode", Low = 8, Length = 1, Writeable = false, Enums = new[] { "BIG=0=Big endian", "LITTLE=1=Little endian" } },
                new SimBitfield { Name = "PGIE", Desc = "Previous global interrupt enable", Low = 1, Length = 1 },
                new SimBitfield { Name = "GIE", Desc = "Global interrupt enable", Low = 0, Length = 1 } } };
            List<SimRegisterInfo> core = new List<SimRegisterInfo>(), control = new List<SimRegisterInfo>();
            foreach (string n in cpu.RegNames)
            {
                SimRegisterInfo r = n == "CSR" ? csr : new SimRegisterInfo { Name = n, Address = cpu.RegNames.IndexOf(n) };
                (n == "PC" || n.Length <= 3 && char.IsDigit(n[n.Length - 1]) || n == "CSR" ? core : control).Add(r);
            }
            Add("Core Registers", "CPU registers", core);
            Add("Control Registers", "Control registers", control);
            if (cpu.L1D != null)
                Add("Memory Mapped Registers", "Device and cache configuration", new List<SimRegisterInfo> {
                    new SimRegisterInfo { Name = "DEVICE_ID", Desc = "Device id", Address = 0x01B00200, Page = 0 },
                    new SimRegisterInfo { Name = "L1DCFG", Desc = "L1D configuration", Address = 0x01840040, Page = 0, Fields = new[] {
                        new SimBitfield { Name = "L1DMODE", Desc = "L1D size", Low = 0, Length = 3, Enums = new[] { "OFF=0=Cache off", "4K=1=4 KB", "8K=2=8 KB", "16K=7=16 KB" } } } } });
        }
        void Add(string name, string desc, List<SimRegisterInfo> regs) { groups.Add(name); descs.Add(desc); members.Add(regs); }

        public int GetNumGroups() { return groups.Count; }
        public string GetGroupName(int g) { return groups[g]; }
        public string GetGroupDescription(int g) { return descs[g]; }
        public int GetNumRegistersInGroup(int g) { return members[g].Count; }
        public Register GetRegisterInGroup(int g, int r) { return members[g][r]; }
    }
}
