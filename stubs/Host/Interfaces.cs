// Stand-in for the host objects' COM interfaces: which host interface each simulated object implements, and the
// members of those interfaces that nothing calls.
using System;
using CodeComposer;

namespace Host
{
    public partial class SimValue : DspValue { }
    public partial class SimRegister : DspRegister { }
    public partial class SimUser : DspUser { }
    public partial class SimSymbols : Symbols { }
    public partial class SimSymbol : symbol { }
    public partial class SimSymbolManager : SymbolManager { }
    public partial class SimSymbolPackage : SymbolPackage { }
    public partial class SimSymbolInfo : SymbolInfo { }
    public partial class SimFunctionInfo : FunctionInfo { }
    public partial class SimSectionInfo : SectionInfo { }
    public partial class SimLValue : LValue { }
    public partial class SimLocation : Location { }
    public partial class SimRawMemoryRange : RawMemoryRange { }
    public partial class SimValueBox : value { }
    public partial class SimBoards : DspBoards { }
    public partial class SimBoard : DspBoard { }
    public partial class SimTasks : DspTasks { }
    public partial class SimTask : DspTask { }
    public partial class SimDebugControlWindow : IDebugControlWindow { }
    public partial class SimTaskLevelDebugManager : TaskLevelDebugManager { }
    public partial class SimOSManager : OSManager { }
    public partial class SimTagRamReader : ICacheTagRamReader { }
    public partial class SimRegisterInfo : Register { }
    public partial class SimRegisterServer : RegisterServer { }
    public partial class SimBreakpointManager : IBreakpointManager { }
    public partial class SimBreakpoints : Breakpoints { }
    public partial class SimBreakpoint : Breakpoint { }
    public partial class SimActionListener : BreakpointActionListener { }
    public partial class SimActionParameter : BreakpointActionParameter { }
    public partial class SimProperties : BreakpointProperties { }
    public partial class SimProperty : BreakpointProperty { }
    public partial class SimStringProperty : BreakpointStringProperty { }
    public partial class SimBooleanProperty : BreakpointBooleanProperty { }
    public partial class SimFileProperty : BreakpointFileProperty { }
    public partial class SimIntegerProperty : BreakpointIntegerProperty { }
    public partial class SimLocationProperty : BreakpointLocationProperty { }
    public partial class SimBreakpointLocation : BreakpointLocation { }
}

namespace CodeComposer
{
    public partial class DspMemoryClass : DspMemory { }
}

namespace Host
{
    public partial class SimBreakpointShell : BREAKPOINTGUILib.BreakpointGUI, BREAKPOINTGUILib.IBreakpointUI { }
    public partial class SimRegisterShell : REGISTERWINDOWLib.RegisterWindow { }
    public partial class SimMemoryWindowShell : MEMORYWINDOWPLUGINLib.MemoryWindowPlugin { }
    public partial class SimCacheViewerShell : CACHETAGRAMVIEWERLib.CacheTagRAMViewer { }
    public partial class SimMmuViewerShell : MMUPAGETABLEVIEWERLib.MMUPageTableViewer { }
}
