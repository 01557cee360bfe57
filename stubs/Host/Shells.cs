// Stand-in for the native ActiveX shells that parent the windows: what a window asks of its parent, answered by the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using CodeComposer;

namespace Host
{
    public class SimShell
    {
        public Cpu Cpu = Target.Dsp;
        string title = "";
        public event Action<string> TitleChanged;
        public string Title { get { return title; } set { title = value; if (TitleChanged != null) TitleChanged(value); } }
        public string WindowTitle { get { return Title; } set { Title = value; } }
        public int GetTargetFamilyId() { return Cpu.ProcessorId >> 22 & 0x3FF; }
        public int GetTargetSubFamilyId() { return Cpu.ProcessorId >> 10 & 0xFFF; }
        public int GetTargetRev() { return Cpu.ProcessorId >> 3 & 0x7F; }
        public int TargetFamilyId { get { return GetTargetFamilyId(); } }
        public int TargetSubFamilyId { get { return GetTargetSubFamilyId(); } }
        public void OpenMemoryWindow(int address, short page) { Target.Request("memory", Cpu, (uint)address); }
        public void RegisterKillFocusEvent(int WndHandle) { KillFocusWindows.Add(WndHandle); }
        public void UnregisterKillFocusEvent(int WndHandle) { KillFocusWindows.Remove(WndHandle); }
        public readonly List<int> KillFocusWindows = new List<int>();
    }

    // The breakpoint window's parent and the breakpoint property page's command object.
    public partial class SimBreakpointShell : SimShell
    {
        public event Action<bool, string, object, string> ExpressionEvaluated;

        public int TargetConnected() { return Cpu.Connected ? 1 : 0; }
        public short GetTargetType() { return 0; }
        public short GetNumMemoryPage() { return 1; }
        public string GetMemoryPageName(short page) { return Cpu.PageName; }
        public short GetAddrSizeInBits(short page) { return 32; }
        public void GetAddressSize(short page, out int address_size) { address_size = 32; }
        public void OutputMsg(string msg, ushort error) { SimTask.Tasks[Array.IndexOf(Target.Cpus, Cpu)].DebugControlWindow.OutputMessage(msg, error != 0 ? "Red" : "Black"); }
        public void OpenDisassemblyWindow(int address) { Target.Request("disassembly", Cpu, (uint)address); }
        public int OpenSourceWindow(string file, int line) { Target.Request("source " + file + ", line " + line, Cpu, 0); return 0; }

        // Answers with the expression's l-value: its value and, for a symbol, its location.
        public void EvaluateLocation(string expression)
        {
            bool real;
            string error;
            double d = Target.Eval(Cpu, expression, out real, out error);
            SimValue v = new SimValue(real ? enumDspValueType.enumDSP_DOUBLE : enumDspValueType.enumDSP_UINT);
            v.SetReal(d);
            Sym sym = Cpu.FindSymbol(expression.Trim());
            object lValue = new SimLValue(error == null ? v : null, error == null ? (uint?)(uint)(long)d : null, sym != null ? sym.Size : 0);
            if (ExpressionEvaluated != null) Target.Post(() => ExpressionEvaluated(error != null, expression, lValue, error ?? ""));
        }
        public void EvaluateCExpr(string expr) { EvaluateLocation(expr); }
        public void EvaluateLocationHelper(string expression) { EvaluateLocation(expression); }
    }

    // The register window's parent: reads and writes of the CPU's registers, answered with the value in every radix.
    public partial class SimRegisterShell : SimShell
    {
        public CCSAdaptor.ICCSAdaptor Window;
        int pending;

        public sbyte TargetConnectionStatus() { return (sbyte)(Cpu.Connected ? -1 : 0); }
        public sbyte MemoryRequestEmpty { get { return Empty; } }
        public sbyte RegisterRequestEmpty { get { return Empty; } }
        public sbyte GELRegisterRequestEmpty { get { return Empty; } }
        sbyte Empty { get { return (sbyte)(pending == 0 ? -1 : 0); } }

        public void RequestRegisterRead(string name, short page)
        {
            uint v = Cpu.Regs[name];
            Answer(() => Window.OnRegisterUpdate(name, page, Hex(v), v.ToString("X8"), v.ToString(), Oct(v), Bin(v), Float(v), true));
        }
        public void RequestMemoryRead(int address, int length, short page)
        {
            ulong v = 0;
            for (int i = length - 1; i >= 0; i--) v = v << 8 | Cpu.Read((uint)(address + i), -1);
            Answer(() => Window.OnMemoryUpdate(address, length, page, Hex(v), v.ToString("X8"), v.ToString(), Oct(v), Bin(v), Float(v), true));
        }
        public void GELRequestRegisterWrite(string reg, string value)
        {
            bool real;
            string error;
            double d = Target.Eval(Cpu, value, out real, out error);
            if (error != null) { OutputMessage(error); return; }
            uint v = real ? BitConverter.ToUInt32(BitConverter.GetBytes((float)d), 0) : (uint)(long)d;
            SimRegisterInfo mapped = MemoryMapped(reg);
            if (mapped != null) Cpu.WriteWord((uint)mapped.Address, v);
            else Cpu.Regs[reg] = v;
            Answer(() => Window.OnGELRegisterUpdate(reg, Hex(v), v.ToString("X8"), v.ToString(), Oct(v), Bin(v), Float(v), true));
        }
        public void OpenMemoryWindowByValue(string reg, short page)
        {
            SimRegisterInfo mapped = MemoryMapped(reg);
            Target.Request("memory", Cpu, mapped != null ? Cpu.ReadWord((uint)mapped.Address) : Cpu.Regs[reg]);
        }

        SimRegisterInfo MemoryMapped(string name)
        {
            SimRegisterServer server = new SimRegisterServer(Cpu);
            for (int g = 0; g < server.GetNumGroups(); g++)
                for (int r = 0; r < server.GetNumRegistersInGroup(g); r++)
                {
                    SimRegisterInfo info = (SimRegisterInfo)server.GetRegisterInGroup(g, r);
                    if (info.Name == name && info.Page != SimRegisterInfo.RegisterPage) return info;
                }
            return null;
        }
        void OutputMessage(string text) { SimTask.Tasks[Array.IndexOf(Target.Cpus, Cpu)].DebugControlWindow.OutputMessage(text, "Red"); }
        void Answer(Action a)
        {
            pending++;
            Target.Post(() => { pending--; if (Window != null) a(); });
        }
        static string Hex(ulong v) { return "0x" + v.ToString("X8"); }
        static string Oct(ulong v) { return Convert.ToString((long)v, 8); }
        static string Bin(ulong v) { return Convert.ToString((long)v, 2); }
        static string Float(ulong v) { return BitConverter.ToSingle(BitConverter.GetBytes((uint)v), 0).ToString(CultureInfo.InvariantCulture); }
    }

    public partial class SimMemoryWindowShell : SimShell
    {
        // A script's (or another window's) request to show memory: the host opens a memory window there.
        public void StartReadSequence(int nStartAdr, string lpszExpression, string lpszTitle, short nPage, int nBitSize, int eDispFormat, short nQVal,
            bool bTrackExprs, bool bByPassCache, bool bHighlightCacheDiffs)
        {
            Target.Request("memory", Cpu, (uint)nStartAdr);
        }
    }
    public partial class SimCacheViewerShell : SimShell { }
    public partial class SimMmuViewerShell : SimShell { }
}
