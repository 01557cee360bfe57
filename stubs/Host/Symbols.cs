// Stand-in for the host's symbol server: a CPU's symbols, symbol package, and the l-values and locations they resolve to.
using System;
using CodeComposer;

namespace Host
{
    public partial class SimSymbols
    {
        readonly Cpu cpu;
        public SimSymbols(Cpu cpu) { this.cpu = cpu; }
        public int Count { get { return cpu.Symbols.Count; } }
        public System.Collections.IEnumerator GetEnumerator() { return cpu.Symbols.ConvertAll(s => new SimSymbol(s, cpu.Symbols.IndexOf(s))).GetEnumerator(); }
        // The first symbol at the address (a symbol with an empty name where there is none), then the others there.
        public symbol GetSymbolByValue(DspValue addr) { return Next(-1, (uint)((SimValue)addr).Integer) ?? new SimSymbol(new Sym { Name = "" }, -1); }
        public symbol GetNextSymbol(symbol after) { SimSymbol s = (SimSymbol)after; return Next(s.Index, s.Sym.Address); }
        SimSymbol Next(int index, uint adrs)
        {
            int i = cpu.Symbols.FindIndex(index + 1, s => s.Address == adrs);
            return i < 0 ? null : new SimSymbol(cpu.Symbols[i], i);
        }
    }

    public partial class SimSymbol
    {
        public readonly Sym Sym;
        public readonly int Index;
        public SimSymbol(Sym sym, int index) { Sym = sym; Index = index; }
        public string Name { get { return Sym.Name; } }
        public short PageNumber { get { return 0; } }
    }

    public partial class SimSymbolManager
    {
        readonly Cpu cpu;
        public SimSymbolManager(Cpu cpu) { this.cpu = cpu; }
        public SymbolPackage GetSymbolPackage() { return new SimSymbolPackage(cpu); }
    }

    public partial class SimSymbolPackage
    {
        readonly Sym[] globals, functions;
        public SimSymbolPackage(Cpu cpu)
        {
            globals = cpu.Symbols.FindAll(s => !s.IsFunction).ToArray();
            functions = cpu.Symbols.FindAll(s => s.IsFunction).ToArray();
        }
        public int GetNumGlobals() { return globals.Length; }
        public int GetNumFunctions() { return functions.Length; }
        public SymbolInfo GetGlobalInfo(int i) { return new SimSymbolInfo(globals[i]); }
        public FunctionInfo GetFunctionInfo(int i) { return new SimFunctionInfo(functions[i]); }
    }

    public partial class SimSymbolInfo
    {
        readonly Sym sym;
        public SimSymbolInfo(Sym sym) { this.sym = sym; }
        public string GetName() { return sym.Name; }
        public LValue GetLValue() { return new SimLValue(new SimValue(enumDspValueType.enumDSP_UINT, sym.Address), sym.Address, sym.Size); }
        public SectionInfo GetSection() { return new SimSectionInfo(sym); }
    }

    public partial class SimFunctionInfo
    {
        readonly Sym sym;
        public SimFunctionInfo(Sym sym) { this.sym = sym; }
        public string GetName() { return sym.Name; }
        public SectionInfo GetSection() { return new SimSectionInfo(sym); }
        public value GetLogicalStartAddress() { return new SimValueBox(new SimValue(enumDspValueType.enumDSP_UINT, sym.Address)); }
        public value GetLogicalEndAddress() { return new SimValueBox(new SimValue(enumDspValueType.enumDSP_UINT, sym.Address + sym.Size - 1)); }
    }

    // Code in ".text", data in ".data", loaded where it runs.
    public partial class SimSectionInfo
    {
        readonly Sym sym;
        public SimSectionInfo(Sym sym) { this.sym = sym; }
        public string GetName() { return sym.IsFunction ? ".text" : ".data"; }
        public int GetRunLocation() { return (int)sym.Address; }
        public int GetLoadLocation() { return (int)sym.Address; }
        public bool IsCode() { return sym.IsFunction; }
        public bool IsData() { return !sym.IsFunction; }
    }

    // What an expression or a symbol resolves to: a value and, for an object in memory, its location and size.
    public partial class SimLValue
    {
        readonly SimValue val;
        readonly uint? adrs;
        readonly uint size;
        public SimLValue(SimValue val, uint? adrs, uint size) { this.val = val; this.adrs = adrs; this.size = size; }
        public bool HasValue() { return val != null; }
        public value GetValue() { return new SimValueBox(val); }
        public bool HasLocation() { return adrs != null; }
        public Location GetLocation() { return new SimLocation(adrs.Value, size); }
    }

    public partial class SimLocation
    {
        readonly uint adrs, size;
        public SimLocation(uint adrs, uint size) { this.adrs = adrs; this.size = size; }
        public value GetAddress() { return new SimValueBox(new SimValue(enumDspValueType.enumDSP_UINT, adrs)); }
        public bool HasRawMemoryRange() { return size > 0; }
        public RawMemoryRange GetRawMemoryRange() { return new SimRawMemoryRange(adrs, size); }
    }

    public partial class SimRawMemoryRange
    {
        readonly uint adrs, size;
        public SimRawMemoryRange(uint adrs, uint size) { this.adrs = adrs; this.size = size; }
        public int GetAddress() { return (int)adrs; }
        public int GetAddressSize() { return (int)size; }
        public int GetPage() { return 0; }
    }

    public partial class SimValueBox
    {
        readonly SimValue val;
        public SimValueBox(SimValue val) { this.val = val; }
        public DspValue GetDspValue() { return val; }
    }
}
