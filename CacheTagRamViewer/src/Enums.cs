/*
 * Declares value sets for connection and target states, grid initialization progress, display
 * layout and sort choices; only EnumGridControllerInitStates gives explicit numbers, and the
 * others take default zero-based values in declared order.
 */
namespace CacheTagRamViewer
{
    public enum EnumConnectionStates { Disconnected, Connecting, Connected, Disconnecting }

    public enum EnumDisplayModes { RowPerCacheLine, RowPerSymbol }

    public enum EnumGridControllerInitStates
    {
        NotInitialized = 0,
        GridInitialized = 1,
        CoreListInitialized = 2,
        InitializationComplete = 2,
    }

    public enum EnumSortOptions
    {
        CoreId,
        CacheName,
        SetNumber,
        WayNumber,
        IsValid,
        IsDirty,
        LRUway,
        LineAddress,
        SymbolName,
    }

    /// <summary>
    /// Orders symbol lists either by address or by name.
    /// </summary>
    public enum EnumSymbolSortOptions { SortByAdrs, SortByName }

    public enum EnumSymbolType { Global, Function }

    public enum EnumTargetStates { NotInitialized, Disconnected, Connected, Halted, Running }
}
