namespace CodeComposer
{
    // The symbol collections of a DspUser, written from the memory server's and the cache viewer's calls.
    public interface ISymbols : System.Collections.IEnumerable
    {
        int Count { get; }
        symbol GetSymbolByValue(DspValue value);
        symbol GetNextSymbol(symbol previous);
    }

    public interface Symbols : ISymbols { }

    public interface ISymbolPackage
    {
        int GetNumGlobals();
        int GetNumFunctions();
        SymbolInfo GetGlobalInfo(int index);
        FunctionInfo GetFunctionInfo(int index);
    }

    public interface SymbolPackage : ISymbolPackage { }
}
