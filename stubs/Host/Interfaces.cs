// Stand-in for the host's COM interfaces: what each simulated object implements, and the members nothing calls.
using System;
using CodeComposer;

namespace Host
{
    public partial class SimValue : DspValue { }
    public partial class SimMemory : DspMemory
    {
        /// <summary>
        /// Each IDspMemory member here throws NotImplementedException, so a call made through the
        /// interface fails at once, while the host's memory object carries the call out. Because
        /// the members are explicit, a plain SimMemory reference cannot reach them; only an
        /// IDspMemory-typed reference can.
        /// </summary>
        void IDspMemory.Assign(DspMemory memSrc) => throw new NotImplementedException();
        void IDspMemory.CopyFromMemory(DspMemory memSrc, int srcAddrOffset, int destAddrOffset, int len) => throw new NotImplementedException();
        void IDspMemory.CopyFromMemoryByAddr(DspMemory memSrc, DspValue srcAddr, DspValue destAddr, int len) => throw new NotImplementedException();
        void IDspMemory.FillMem(DspValue val) => throw new NotImplementedException();
        void IDspMemory.FillMemByLong(int val) => throw new NotImplementedException();
        int IDspMemory.Overlap(DspMemory memSrc) => throw new NotImplementedException();
        bool IDspMemory.get_AddressWithinMemory(DspValue addr) => throw new NotImplementedException();
        int IDspMemory.get_MemByAddr(DspValue addr) => throw new NotImplementedException();
        void IDspMemory.set_MemByAddr(DspValue addr, int val) => throw new NotImplementedException();
    }
    public partial class SimRegister : DspRegister
    {
        /// <summary>
        /// Each IDspMemory member on this register stub throws NotImplementedException rather than
        /// acting on the registers as the host's register object does. The same operation also
        /// throws when the object is reached through IDspRegister.
        /// </summary>
        void IDspMemory.Assign(DspMemory memSrc) => throw new NotImplementedException();
        void IDspMemory.ChangeStartAddress(DspValue addr) => throw new NotImplementedException();
        void IDspMemory.CopyFromMemory(DspMemory memSrc, int srcAddrOffset, int destAddrOffset, int len) => throw new NotImplementedException();
        void IDspMemory.CopyFromMemoryByAddr(DspMemory memSrc, DspValue srcAddr, DspValue destAddr, int len) => throw new NotImplementedException();
        int IDspMemory.CopyOverlappingMemory(DspMemory memSrc) => throw new NotImplementedException();
        void IDspMemory.FillMem(DspValue val) => throw new NotImplementedException();
        void IDspMemory.FillMemByLong(int val) => throw new NotImplementedException();
        void IDspMemory.GetDspValueByAddr(DspValue val, DspValue addr) => throw new NotImplementedException();
        int IDspMemory.Overlap(DspMemory memSrc) => throw new NotImplementedException();
        void IDspMemory.SetDspValueByAddr(DspValue val, DspValue addr) => throw new NotImplementedException();
        bool IDspMemory.get_AddressWithinMemory(DspValue addr) => throw new NotImplementedException();
        int IDspMemory.get_MemByAddr(DspValue addr) => throw new NotImplementedException();
        void IDspMemory.set_MemByAddr(DspValue addr, int val) => throw new NotImplementedException();
        void IDspRegister.Assign(DspMemory memSrc) => throw new NotImplementedException();
        void IDspRegister.ChangeFirstRegister(int firstRegisterId) => throw new NotImplementedException();
        void IDspRegister.ChangeStartAddress(DspValue addr) => throw new NotImplementedException();
        void IDspRegister.CopyFromMemory(DspMemory memSrc, int srcAddrOffset, int destAddrOffset, int len) => throw new NotImplementedException();
        void IDspRegister.CopyFromMemoryByAddr(DspMemory memSrc, DspValue srcAddr, DspValue destAddr, int len) => throw new NotImplementedException();
        int IDspRegister.CopyOverlappingMemory(DspMemory memSrc) => throw new NotImplementedException();
        void IDspRegister.FillMem(DspValue val) => throw new NotImplementedException();
        void IDspRegister.FillMemByLong(int val) => throw new NotImplementedException();
        void IDspRegister.GetDspValueByAddr(DspValue val, DspValue addr) => throw new NotImplementedException();
        int IDspRegister.Overlap(DspMemory memSrc) => throw new NotImplementedException();
        void IDspRegister.SetDspValueByAddr(DspValue val, DspValue addr) => throw new NotImplementedException();
        bool IDspRegister.get_AddressWithinMemory(DspValue addr) => throw new NotImplementedException();
        int IDspRegister.get_MemByAddr(DspValue addr) => throw new NotImplementedException();
        bool IDspRegister.get_RegisterWithinRange(int registerId) => throw new NotImplementedException();
        void IDspRegister.set_MemByAddr(DspValue addr, int val) => throw new NotImplementedException();
    }
    public partial class SimUser : DspUser
    {
        /// <summary>
        /// Each IDspUser member in this stub throws NotImplementedException, including the run,
        /// step, halt, breakpoint and read or write requests. The host's user object carries these
        /// calls out against the target, so a caller reaching the stub through IDspUser gets an
        /// exception instead of an effect or a result.
        /// </summary>
        void IDspUser.AddBreakPoint(DspValue bkptAddr, string condition) => throw new NotImplementedException();
        void IDspUser.AddBreakPointByExpression(string bkptExpression, string condition) => throw new NotImplementedException();
        void IDspUser.AddBreakPointByLine(string srcFileName, int lineNumber, string condition) => throw new NotImplementedException();
        void IDspUser.AddProbePoint(IDspUser connectTo, DspValue probeptAddr, string condition) => throw new NotImplementedException();
        void IDspUser.AddProbePointByExpression(IDspUser connectTo, string probeptExpression, string condition) => throw new NotImplementedException();
        void IDspUser.AddProbePointByLine(IDspUser connectTo, string srcFileName, int lineNumber, string condition) => throw new NotImplementedException();
        void IDspUser.AddProbePointFileIO(string strFileIO, DspValue ioAddr, int ioLength, bool inout, DspValue profileAddr, string condition) => throw new NotImplementedException();
        void IDspUser.AddProbePointFileIOByLine(string strFileIO, DspValue ioAddr, int ioLength, bool inout, string strFileName, int lineNumber, string condition) => throw new NotImplementedException();
        void IDspUser.AddProfilePoint(DspValue profileAddr) => throw new NotImplementedException();
        void IDspUser.AddProfilePointByLine(string srcFileName, int lineNumber) => throw new NotImplementedException();
        void IDspUser.Animate() => throw new NotImplementedException();
        void IDspUser.AsmStepInto() => throw new NotImplementedException();
        void IDspUser.AsmStepOver() => throw new NotImplementedException();
        short IDspUser.BlockingCExprEval(string expression, DspValue result) => throw new NotImplementedException();
        bool IDspUser.BlockingMemoryRead2(DspMemory Mem, bool broadcast, bool bRemovingDebugState) => throw new NotImplementedException();
        bool IDspUser.BlockingMemoryWrite2(DspMemory Mem, bool broadcast, bool bRemovingDebugState) => throw new NotImplementedException();
        bool IDspUser.BlockingRegisterRead2(DspRegister regs, bool broadcast, bool bRemovingDebugState) => throw new NotImplementedException();
        bool IDspUser.BlockingRegisterWrite2(DspRegister regs, bool broadcast, bool bRemovingDebugState) => throw new NotImplementedException();
        void IDspUser.ClockStep() => throw new NotImplementedException();
        DisAssemble IDspUser.CreateDisAssemble() => throw new NotImplementedException();
        void IDspUser.EnableContinuousRefresh(bool bEnable) => throw new NotImplementedException();
        void IDspUser.FindFuncInfoByAddr(DspValue memAddr, out string funcName, out string srcFileName, out int lineNumber) => throw new NotImplementedException();
        string IDspUser.FindFuncNameByAddr(DspValue memAddr) => throw new NotImplementedException();
        string IDspUser.FindFuncNameByLine(string srcFileName, int lineNumber) => throw new NotImplementedException();
        string IDspUser.FindSymbol(DspValue memAddr, short PageNumber) => throw new NotImplementedException();
        void IDspUser.FreeRun() => throw new NotImplementedException();
        void IDspUser.GetEntryPoint(DspValue entryPoint) => throw new NotImplementedException();
        void IDspUser.GetFP(DspValue fp) => throw new NotImplementedException();
        string IDspUser.GetFileLoaded() => throw new NotImplementedException();
        LoadedSections IDspUser.GetLoadedSections() => throw new NotImplementedException();
        void IDspUser.GetLocalFP(DspValue fp) => throw new NotImplementedException();
        void IDspUser.GetLocalPC(DspValue pc) => throw new NotImplementedException();
        OnChipAnalysis IDspUser.GetOnChipAnalysis() => throw new NotImplementedException();
        int IDspUser.GetOpcodeSizeAt(DspValue pProgramAddress) => throw new NotImplementedException();
        void IDspUser.GetPC(DspValue pc) => throw new NotImplementedException();
        PinConnect IDspUser.GetPinConnect() => throw new NotImplementedException();
        PipeLine IDspUser.GetPipeLine() => throw new NotImplementedException();
        PortConnect IDspUser.GetPortConnect() => throw new NotImplementedException();
        ProfileManager IDspUser.GetProfileManager() => throw new NotImplementedException();
        int IDspUser.GetSimMode() => throw new NotImplementedException();
        bool IDspUser.GetSymbolValue(string symbolName, DspValue symbolValue) => throw new NotImplementedException();
        DspTaskStatus IDspUser.GetTaskRunningState() => throw new NotImplementedException();
        DspTaskStatus IDspUser.GetTaskRunningState2() => throw new NotImplementedException();
        DspTaskStatus IDspUser.GetTaskRunningState3(out bool vbPowered, out bool vbSecure) => throw new NotImplementedException();
        void IDspUser.Halt() => throw new NotImplementedException();
        bool IDspUser.IsContinuousRefreshEnabled() => throw new NotImplementedException();
        void IDspUser.LowPowerRun() => throw new NotImplementedException();
        void IDspUser.MemMapDspRegisterAddr(string strRegisterName, out int addr, out int pageNo) => throw new NotImplementedException();
        void IDspUser.ModifyMemoryMap(DspValue startAddress, DspValue endAddress, short PageNumber, bool readable, bool writable) => throw new NotImplementedException();
        int IDspUser.ModifyMemoryMapEx(DspValue startAddress, DspValue endAddress, short PageNumber, string attribute, int waitState) => throw new NotImplementedException();
        void IDspUser.MultipleAsmStepInto(int nIterations) => throw new NotImplementedException();
        void IDspUser.MultipleAsmStepOver(int nIterations) => throw new NotImplementedException();
        void IDspUser.MultipleRun(string condition, int nIterations) => throw new NotImplementedException();
        void IDspUser.MultipleSrcStepInto(int nIterations) => throw new NotImplementedException();
        void IDspUser.MultipleSrcStepOver(int nIterations) => throw new NotImplementedException();
        void IDspUser.MultipleStepInto(int nIterations) => throw new NotImplementedException();
        void IDspUser.MultipleStepOut(int nIterations) => throw new NotImplementedException();
        void IDspUser.MultipleStepOver(int nIterations) => throw new NotImplementedException();
        void IDspUser.PauseCPU(string sMessage) => throw new NotImplementedException();
        void IDspUser.ReadProfileClock(DspValue profileTickCount) => throw new NotImplementedException();
        void IDspUser.ReadSectionDataFromFile(DspMemory Mem, bool byLoadAddr, string sectionName) => throw new NotImplementedException();
        void IDspUser.RemoveBreakPoint(DspValue bkptAddr) => throw new NotImplementedException();
        void IDspUser.RemoveBreakPointByLine(string srcFileName, int lineNumber) => throw new NotImplementedException();
        void IDspUser.RemoveProbePoint(IDspUser connectTo, DspValue probeptAddr) => throw new NotImplementedException();
        void IDspUser.RemoveProbePointByLine(IDspUser connectTo, string srcFileName, int lineNumber) => throw new NotImplementedException();
        void IDspUser.RemoveProfilePoint(DspValue profileAddr) => throw new NotImplementedException();
        void IDspUser.RemoveProfilePointByLine(string srcFileName, int lineNumber) => throw new NotImplementedException();
        void IDspUser.RequestFileLoad(string fullFilePathName, bool symbolsOnly) => throw new NotImplementedException();
        void IDspUser.RequestMemoryRead2(DspMemory Mem, bool broadcast, bool bRemovingDebugState) => throw new NotImplementedException();
        void IDspUser.RequestMemoryWrite2(DspMemory Mem, bool broadcast, bool bRemovingDebugState) => throw new NotImplementedException();
        void IDspUser.RequestRegisterRead2(DspRegister regs, bool broadcast, bool bRemovingDebugState) => throw new NotImplementedException();
        void IDspUser.RequestRegisterWrite2(DspRegister regs, bool broadcast, bool bRemovingDebugState) => throw new NotImplementedException();
        void IDspUser.Reset() => throw new NotImplementedException();
        void IDspUser.Restart() => throw new NotImplementedException();
        void IDspUser.RestoreDebugState() => throw new NotImplementedException();
        void IDspUser.Run(string condition) => throw new NotImplementedException();
        void IDspUser.SetLocalFrame(DspValue pc, DspValue fp) => throw new NotImplementedException();
        void IDspUser.SetSimMode(int mode) => throw new NotImplementedException();
        void IDspUser.SrcStepInto() => throw new NotImplementedException();
        void IDspUser.SrcStepOver() => throw new NotImplementedException();
        void IDspUser.StepInto() => throw new NotImplementedException();
        void IDspUser.StepOut() => throw new NotImplementedException();
        void IDspUser.StepOver() => throw new NotImplementedException();
        void IDspUser.TargetConnect() => throw new NotImplementedException();
        void IDspUser.TargetDisconnect() => throw new NotImplementedException();
        void IDspUser.TargetDisconnect2(bool bRemoveAll) => throw new NotImplementedException();
        void IDspUser.UnPauseCPU() => throw new NotImplementedException();
        bool IDspUser.get_BreakPointSet(DspValue bkptAddr) => throw new NotImplementedException();
        bool IDspUser.get_BreakPointSetByLine(string srcFileName, int lineNumber) => throw new NotImplementedException();
        string IDspUser.get_DspRegisterNameAtIndex(uint nRegisterIndex) => throw new NotImplementedException();
        int IDspUser.get_DspRegisterSize(int registerId) => throw new NotImplementedException();
        DspValue IDspUser.get_NextBreakPoint(DspValue bkptStartAddr, bool enabled) => throw new NotImplementedException();
        int IDspUser.get_NextBreakPointByLine(string srcFileName, int lineStartNumber, bool enabled) => throw new NotImplementedException();
        DspValue IDspUser.get_NextProbePoint(DspValue probeptStartAddr, bool enabled) => throw new NotImplementedException();
        int IDspUser.get_NextProbePointByLine(string srcFileName, int lineStartNumber, bool enabled) => throw new NotImplementedException();
        bool IDspUser.get_ProbePointSet(DspValue probeptAddr) => throw new NotImplementedException();
        bool IDspUser.get_ProbePointSetByLine(string srcFileName, int lineNumber) => throw new NotImplementedException();
        bool IDspUser.get_ProfilePointSet(DspValue profileAddr) => throw new NotImplementedException();
        bool IDspUser.get_ProfilePointSetByLine(string srcFileName, int lineNumber) => throw new NotImplementedException();
    }
    public partial class SimSymbols : Symbols
    {

    }
    public partial class SimSymbol : symbol
    {
        /// <summary>
        /// GetValue throws NotImplementedException here and leaves the passed DspValue untouched,
        /// whereas the host's symbol object carries the call out.
        /// </summary>
        void ISymbol.GetValue(DspValue v) => throw new NotImplementedException();
    }
    public partial class SimSymbolManager : SymbolManager
    {
        SymbolPackage ISymbolManager.CreateOfflineSymbolPackage() => throw new NotImplementedException();
    }
    public partial class SimSymbolPackage : SymbolPackage { }
    public partial class SimSymbolInfo : SymbolInfo
    {
        string ISymbolInfo.GetFileName() => throw new NotImplementedException();
        string ISymbolInfo.GetMangledName() => throw new NotImplementedException();
        void ISymbolInfo.IsRegisterSymbol(out bool bREg, out int regNo) => throw new NotImplementedException();
    }
    public partial class SimFunctionInfo : FunctionInfo
    {
        string IFunctionInfo.GetCategory(int nIndex) => throw new NotImplementedException();
        int IFunctionInfo.GetEndLine() => throw new NotImplementedException();
        string IFunctionInfo.GetFileName() => throw new NotImplementedException();
        SymbolInfo IFunctionInfo.GetLocalInfo(int nLocalNum) => throw new NotImplementedException();
        LoopInfo IFunctionInfo.GetLoop(int index) => throw new NotImplementedException();
        string IFunctionInfo.GetMangledName() => throw new NotImplementedException();
        int IFunctionInfo.GetNumCategories() => throw new NotImplementedException();
        int IFunctionInfo.GetNumLocals() => throw new NotImplementedException();
        int IFunctionInfo.GetNumLoops() => throw new NotImplementedException();
        int IFunctionInfo.GetNumParameters() => throw new NotImplementedException();
        SymbolInfo IFunctionInfo.GetParameter(int nParamNum) => throw new NotImplementedException();
        value IFunctionInfo.GetPhysicalEndAddress() => throw new NotImplementedException();
        value IFunctionInfo.GetPhysicalStartAddress() => throw new NotImplementedException();
        string IFunctionInfo.GetReturnType() => throw new NotImplementedException();
        CodeComposer.Type IFunctionInfo.GetReturnType2() => throw new NotImplementedException();
        string IFunctionInfo.GetSignature() => throw new NotImplementedException();
        int IFunctionInfo.GetStartLine() => throw new NotImplementedException();
        bool IFunctionInfo.IsAssembly() => throw new NotImplementedException();
        bool IFunctionInfo.IsTrampoline() => throw new NotImplementedException();
        bool IFunctionInfo.IsVeneer() => throw new NotImplementedException();
    }
    public partial class SimSectionInfo : SectionInfo
    {
        int ISectionInfo.GetLength() => throw new NotImplementedException();
        int ISectionInfo.GetNumber() => throw new NotImplementedException();
        int ISectionInfo.GetOverlayRunPage() => throw new NotImplementedException();
    }
    public partial class SimLValue : LValue
    {
        bool ILValue.FunctionEvaluated() => throw new NotImplementedException();
        string ILValue.GetString() => throw new NotImplementedException();
        bool ILValue.RegisterLookupOccurred() => throw new NotImplementedException();
        bool ILValue.SymbolLookupOccurred() => throw new NotImplementedException();
        bool ILValue.TargetReadOccurred() => throw new NotImplementedException();
        bool ILValue.TargetWriteOccurred() => throw new NotImplementedException();
        CodeComposer.Type ILValue.GetType() => throw new NotImplementedException();
    }
    public partial class SimLocation : Location
    {
        ArrayLocation ILocation.GetArrayLocation() => throw new NotImplementedException();
        CompoundLocation ILocation.GetCompoundLocation() => throw new NotImplementedException();
        PrimitiveLocation ILocation.GetPrimitiveLocation() => throw new NotImplementedException();
        IRegisterLocation ILocation.GetRegisterLocation() => throw new NotImplementedException();
        string ILocation.GetString() => throw new NotImplementedException();
        bool ILocation.IsArray() => throw new NotImplementedException();
        bool ILocation.IsCompound() => throw new NotImplementedException();
        bool ILocation.IsPrimitive() => throw new NotImplementedException();
        bool ILocation.IsReadable() => throw new NotImplementedException();
        bool ILocation.IsRegister() => throw new NotImplementedException();
        bool ILocation.IsWriteable() => throw new NotImplementedException();
        CodeComposer.Type ILocation.GetType() => throw new NotImplementedException();
    }
    public partial class SimRawMemoryRange : RawMemoryRange
    {
        int IRawMemoryRange.GetBitOffset() => throw new NotImplementedException();
        int IRawMemoryRange.GetBitSize() => throw new NotImplementedException();
    }
    public partial class SimValueBox : value { }
    public partial class SimBoards : DspBoards
    {
        /// <summary>
        /// Unlike the host's board collection, which carries out this lookup, the stub throws
        /// NotImplementedException for any name.
        /// </summary>
        DspTask IDspBoards.GetDspTaskByFullName(string FullPathName) => throw new NotImplementedException();
    }
    public partial class SimBoard : DspBoard
    {
        void IDspBoard.BoardLoad(string sProgram) => throw new NotImplementedException();
        void IDspBoard.BoardReset() => throw new NotImplementedException();
        void IDspBoard.BoardSyncHalt() => throw new NotImplementedException();
        void IDspBoard.BoardSyncLoad() => throw new NotImplementedException();
        void IDspBoard.BoardSyncReset() => throw new NotImplementedException();
        void IDspBoard.BoardSyncRun() => throw new NotImplementedException();
    }
    public partial class SimTasks : DspTasks { }
    public partial class SimTask : DspTask
    {
        /// <summary>
        /// Each IDspTask member in this stub throws NotImplementedException, including the
        /// capability queries such as IsBigEndian, so none of them yields a value the way the
        /// host's task object does.
        /// </summary>
        void IDspTask.AddToGroup(int groupId) => throw new NotImplementedException();
        SrcLineRef IDspTask.CreateProbePointSLR(string strAttr, string strModule) => throw new NotImplementedException();
        SrcLineRef IDspTask.CreateSLR(string strAttr, string strModule) => throw new NotImplementedException();
        void IDspTask.EnableGlobalContinuousRefresh(bool bEnable) => throw new NotImplementedException();
        CallStack IDspTask.GetCallStack() => throw new NotImplementedException();
        ProfCollectorServer IDspTask.GetCollectorServer() => throw new NotImplementedException();
        OSAwareManager IDspTask.GetOSAwareManager() => throw new NotImplementedException();
        object IDspTask.GetServer(string strName, int nVersion) => throw new NotImplementedException();
        bool IDspTask.IsBigEndian(short nPage) => throw new NotImplementedException();
        bool IDspTask.IsGlobalContinuousRefreshEnabled() => throw new NotImplementedException();
        bool IDspTask.IsRealtimeCapable() => throw new NotImplementedException();
        bool IDspTask.IsRudePoliteSwitchCapable() => throw new NotImplementedException();
        bool IDspTask.IsStopModeCapable() => throw new NotImplementedException();
        bool IDspTask.IsTaskLevelDebugEnabled() => throw new NotImplementedException();
        bool IDspTask.MemberOfGroup(int groupId) => throw new NotImplementedException();
        void IDspTask.OpenDebugControlWindow() => throw new NotImplementedException();
        void IDspTask.RemoveFromGroup(int groupId) => throw new NotImplementedException();
        void IDspTask.ReportError(ErrorSeverity severity, string strModuleName, string strErrorMessage) => throw new NotImplementedException();
        void IDspTask.SetRefreshInterval(int refreshInterval) => throw new NotImplementedException();
    }
    public partial class SimDebugControlWindow : IDebugControlWindow { }
    public partial class SimTaskLevelDebugManager : TaskLevelDebugManager { }
    public partial class SimOSManager : OSManager
    {
        CUOE IOSManager.CreateUOEFromHandle(int Handle) => throw new NotImplementedException();
        object IOSManager.ExecCommand(int Command) => throw new NotImplementedException();
        int IOSManager.GetNumProcessLevels() => throw new NotImplementedException();
        int IOSManager.GetProcessLevelInfo(int levelIndex) => throw new NotImplementedException();
        int IOSManager.InitCommand(int Command) => throw new NotImplementedException();
        void IOSManager.Refresh() => throw new NotImplementedException();
    }
    public partial class SimTagRamReader : ICacheTagRamReader { }
    public partial class SimRegisterInfo : Register { }
    public partial class SimRegisterServer : RegisterServer
    {
        Register IRegisterServer.FindRegisterByAddress(int nAddress, int nPage, out int nIndex) => throw new NotImplementedException();
        Register IRegisterServer.FindRegisterByName(string sRegisterName, out int nIndex) => throw new NotImplementedException();
        int IRegisterServer.GetNumRegisters() => throw new NotImplementedException();
        Register IRegisterServer.GetRegisterByAddress(int nRegisterIndex) => throw new NotImplementedException();
        Register IRegisterServer.GetRegisterByName(int nRegisterIndex) => throw new NotImplementedException();
    }
    public partial class SimBreakpointManager : IBreakpointManager
    {
        BreakpointLocation IBreakpointManager.CreateLocation() => throw new NotImplementedException();
        Breakpoints IBreakpointManager.GetBreakpointsByLocation(BreakpointState eState, BreakpointLocation pLocation) => throw new NotImplementedException();
    }
    public partial class SimBreakpoints : Breakpoints { }
    public partial class SimBreakpoint : Breakpoint
    {
        void IBreakpoint.SetLogicalAction(BreakpointActionParameter pParameter, BreakpointActionListener pListener) => throw new NotImplementedException();
        void IBreakpoint.SetLogicalSkipCount(uint nCount) => throw new NotImplementedException();
    }
    public partial class SimActionListener : BreakpointActionListener { }
    public partial class SimActionParameter : BreakpointActionParameter
    {
        string IBreakpointActionParameter.get_IndexDescription(uint nIndex) => throw new NotImplementedException();
    }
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
    public partial class ApplicationClass : Application { }
}

namespace Host
{
    public partial class SimBreakpointShell : BREAKPOINTGUILib.BreakpointGUI, BREAKPOINTGUILib.IBreakpointUI
    {
        /// <summary>
        /// The explicit members of these GUI control stubs throw NotImplementedException, so a call
        /// made through the control's dispatch interface fails instead of being carried out as in
        /// the host's control.
        /// </summary>
        void BREAKPOINTGUILib._DBreakpointGUI.AboutBox() => throw new NotImplementedException();
        object BREAKPOINTGUILib._DBreakpointGUI.GetSelectedObject() => throw new NotImplementedException();
        void BREAKPOINTGUILib._DBreakpointGUI.OnContextMenuCommand(short __MIDL_0014) => throw new NotImplementedException();
        string BREAKPOINTGUILib._DBreakpointGUI.get_ContextMenuName(short index) => throw new NotImplementedException();
        void BREAKPOINTGUILib.IBreakpointUI.ModifyBreakpointWithPE(object pBreakpoint) => throw new NotImplementedException();
    }
    public partial class SimRegisterShell : REGISTERWINDOWLib.RegisterWindow
    {
        void REGISTERWINDOWLib._DRegisterWindow.AboutBox() => throw new NotImplementedException();
        int REGISTERWINDOWLib._DRegisterWindow.ContextMenuFlags(short index) => throw new NotImplementedException();
        string REGISTERWINDOWLib._DRegisterWindow.ContextMenuName(short index) => throw new NotImplementedException();
        void REGISTERWINDOWLib._DRegisterWindow.GELRequestRegisterRead(string reg) => throw new NotImplementedException();
        object REGISTERWINDOWLib._DRegisterWindow.GetSelectedObject() => throw new NotImplementedException();
        void REGISTERWINDOWLib._DRegisterWindow.OnContextMenuCommand(short index) => throw new NotImplementedException();
        void REGISTERWINDOWLib._DRegisterWindow.RequestMemoryWrite(int address, int length, short page, int v) => throw new NotImplementedException();
        void REGISTERWINDOWLib._DRegisterWindow.RequestRegisterWrite(string name, short page, int v) => throw new NotImplementedException();
        int REGISTERWINDOWLib._DRegisterWindow.ShowRegisterGroup(string group_name) => throw new NotImplementedException();
        int REGISTERWINDOWLib._DRegisterWindow.ShowRegisterGroupWithID(string group_name, string register_id) => throw new NotImplementedException();
    }
    public partial class SimMemoryWindowShell : MEMORYWINDOWPLUGINLib.MemoryWindowPlugin
    {
        void MEMORYWINDOWPLUGINLib._DMemoryWindowPlugin.AboutBox() => throw new NotImplementedException();
        void MEMORYWINDOWPLUGINLib._DMemoryWindowPlugin.OnContextMenuCommand(short index) => throw new NotImplementedException();
        string MEMORYWINDOWPLUGINLib._DMemoryWindowPlugin.get_ContextMenuName(short index) => throw new NotImplementedException();
    }
    public partial class SimCacheViewerShell : CACHETAGRAMVIEWERLib.CacheTagRAMViewer
    {
        void CACHETAGRAMVIEWERLib._DCacheTagRAMViewer.AboutBox() => throw new NotImplementedException();
        object CACHETAGRAMVIEWERLib._DCacheTagRAMViewer.GetSelectedObject() => throw new NotImplementedException();
        void CACHETAGRAMVIEWERLib._DCacheTagRAMViewer.OnContextMenuCommand(short index) => throw new NotImplementedException();
        void CACHETAGRAMVIEWERLib._DCacheTagRAMViewer.SetSelelectedObject(object obj) => throw new NotImplementedException();
        string CACHETAGRAMVIEWERLib._DCacheTagRAMViewer.get_ContextMenuName(short index) => throw new NotImplementedException();
    }
    public partial class SimMmuViewerShell : MMUPAGETABLEVIEWERLib.MMUPageTableViewer
    {
        void MMUPAGETABLEVIEWERLib._DMMUPageTableViewer.AboutBox() => throw new NotImplementedException();
        object MMUPAGETABLEVIEWERLib._DMMUPageTableViewer.GetSelectedObject() => throw new NotImplementedException();
        void MMUPAGETABLEVIEWERLib._DMMUPageTableViewer.OnContextMenuCommand(short index) => throw new NotImplementedException();
        void MMUPAGETABLEVIEWERLib._DMMUPageTableViewer.SetSelelectedObject(object obj) => throw new NotImplementedException();
        string MMUPAGETABLEVIEWERLib._DMMUPageTableViewer.get_ContextMenuName(short index) => throw new NotImplementedException();
    }
}
