/*
 * Gives COM classes of the server the interface names that callers declare as types. Most entries
 * pair a Guid, the interface ID that COM queries use, with a CoClass attribute that names the
 * ComImport class standing behind it. Each interface except DspMemory adds no members and only
 * inherits its I-prefixed base. Other files in this namespace hand these names around, for example
 * FileInfoClass.GetFunctionInfo returning FunctionInfo, so they are the types callers hold.
 */
namespace CodeComposer {
    using System.Runtime.InteropServices;
    // Coclass interfaces of the coclasses declared beside them.
    [CoClass(typeof(BreakpointClass)), Guid("1AF968A3-B667-41CC-A8D3-8BC35B1845C2")]
    public interface Breakpoint : IBreakpoint { }
    /// <summary>
    /// BreakpointActionListeners and the entries after it, down to rtdx, follow the same
    /// CoClass-plus-Guid pattern as Breakpoint above. Only the names and IDs change, and each base
    /// is an I-prefixed interface.
    /// </summary>
    [CoClass(typeof(BreakpointActionListenersClass)), Guid("5A5C1C27-E21E-4DA3-90D2-47B961DB5D6A")]
    public interface BreakpointActionListeners : IBreakpointActionListeners { }
    [CoClass(typeof(BreakpointActionParameterClass)), Guid("C08BF8EC-D8E8-4420-B9D1-A1B369B9B97E")]
    public interface BreakpointActionParameter : IBreakpointActionParameter { }
    [CoClass(typeof(BreakpointIntegerPropertyClass)), Guid("CF372689-52BC-4789-8075-4170C17847DF")]
    public interface BreakpointIntegerProperty : IBreakpointIntegerProperty { }
    [CoClass(typeof(BreakpointLocationClass)), Guid("59585FD7-9917-4871-B677-40A7FC062EDC")]
    public interface BreakpointLocation : IBreakpointLocation { }
    [CoClass(typeof(BreakpointManagerListenerClass)), Guid("91C0C0C7-38F9-4BA9-AC0B-4D1BEBB51B9C")]
    public interface BreakpointManagerListener : IBreakpointManagerListener { }
    [CoClass(typeof(BreakpointPropertiesClass)), Guid("44EB2090-3471-441F-BDE0-B55CBF93307D")]
    public interface BreakpointProperties : IBreakpointProperties { }
    [CoClass(typeof(BreakpointsClass)), Guid("2E23702C-4335-4A41-8D98-36223BAC3F8B")]
    public interface Breakpoints : IBreakpoints { }
    [CoClass(typeof(CCSBreakpointManagerClass)), Guid("7D453A01-3E77-44A8-9193-3EA816A6A38E")]
    public interface CCSBreakpointManager : IBreakpointManager { }
    [CoClass(typeof(CallStackClass)), Guid("E70AAE8A-EA02-43AD-BD4C-67143D0977D5")]
    public interface CallStack : ICallStack { }
    [CoClass(typeof(CodeComposerErrorCodesClass)), Guid("E6517B0A-A08A-11D4-A9AB-00500408A2DF")]
    public interface CodeComposerErrorCodes : ICodeComposerErrorCodes { }
    [CoClass(typeof(CompoundLocationClass)), Guid("FAC1B26D-3CA0-11D4-8122-0050DA92BD5A")]
    public interface CompoundLocation : ICompoundLocation { }
    [CoClass(typeof(CompoundTypeClass)), Guid("8D91D12C-93BB-11D3-8287-00105A9E1BC5")]
    public interface CompoundType : ICompoundType { }
    [CoClass(typeof(DisAssembleClass)), Guid("35B3AB91-3D24-11D2-BAC9-0040055AA9CD")]
    public interface DisAssemble : IDisAssemble { }
    [CoClass(typeof(DspBoardClass)), Guid("B05C43A7-176E-11D2-8BC7-0040055AA9DB")]
    public interface DspBoard : IDspBoard { }
    [CoClass(typeof(DspBoardsClass)), Guid("B18C0DCD-1770-11D2-8BC7-0040055AA9DB")]
    public interface DspBoards : IDspBoards { }
    [CoClass(typeof(DspRegisterClass)), Guid("EF58F0F2-D85F-11D1-932D-0040055C1964")]
    public interface DspRegister : IDspRegister { }
    [CoClass(typeof(DspTaskClass)), Guid("7D5E0F53-BEB8-11D1-9327-0040055C1964")]
    public interface DspTask : IDspTask { }
    [CoClass(typeof(DspTasksClass)), Guid("7D5E0F52-BEB8-11D1-9327-0040055C1964")]
    public interface DspTasks : IDspTasks { }
    [CoClass(typeof(FunctionInfoClass)), Guid("82C8B688-7A6C-11D3-827B-00105A9E1BC5")]
    public interface FunctionInfo : IFunctionInfo { }
    [CoClass(typeof(LValueClass)), Guid("23B8AB60-7D7F-11D3-827C-00105A9E1BC5")]
    public interface LValue : ILValue { }
    [CoClass(typeof(LineInfoClass)), Guid("167D4D48-9C3D-11D3-828A-00105A9E1BC5")]
    public interface LineInfo : ILineInfo { }
    [CoClass(typeof(LoadedSectionClass)), Guid("8AA2DB26-104A-11D2-97DD-0040055C1964")]
    public interface LoadedSection : ILoadedSection { }
    [CoClass(typeof(LoadedSectionsClass)), Guid("8AA2DB24-104A-11D2-97DD-0040055C1964")]
    public interface LoadedSections : ILoadedSections { }
    [CoClass(typeof(LocationClass)), Guid("151C6187-7D80-11D3-827C-00105A9E1BC5")]
    public interface Location : ILocation { }
    [CoClass(typeof(LoopInfoClass)), Guid("B286B6B6-975A-4DCC-9A1D-14C961580E32")]
    public interface LoopInfo : ILoopInfo { }
    [CoClass(typeof(OSAwareManagerClass)), Guid("CF81BC02-25B4-449F-95D9-CE039F89191D")]
    public interface OSAwareManager : IOSAwareManager { }
    [CoClass(typeof(OSManagerClass)), Guid("4AD619B4-63ED-11D4-B63D-000102487E91")]
    public interface OSManager : IOSManager { }
    [CoClass(typeof(OSObjClass)), Guid("295BB829-6126-416C-9329-1B59D484FD9C")]
    public interface OSObj : IOSObj { }
    [CoClass(typeof(OSObjNodeInfoClass)), Guid("CD668E79-334E-450A-B28E-7F9A66AA9AE0")]
    public interface OSObjNodeInfo : IOSObjNodeInfo { }
    [CoClass(typeof(OSObjPropInfoClass)), Guid("024CD5CE-D835-4B99-9C54-643F2348D13F")]
    public interface OSObjPropInfo : IOSObjPropInfo { }
    [CoClass(typeof(OnChipAnalysisClass)), Guid("AD9CB116-62B2-11D2-981B-0080ADC9C0FE")]
    public interface OnChipAnalysis : IOnChipAnalysis { }
    [CoClass(typeof(OutputParagraphClass)), Guid("E33C816B-4939-11D4-814F-00010234BD96")]
    public interface OutputParagraph : IOutputParagraph { }
    [CoClass(typeof(OutputWindowClass)), Guid("E33C816A-4939-11D4-814F-00010234BD96")]
    public interface OutputWindow : IOutputWindow { }
    [CoClass(typeof(RawMemoryRangeClass)), Guid("8CBBD2B8-8626-11D3-8282-00105A9E1BC5")]
    public interface RawMemoryRange : IRawMemoryRange { }
    [CoClass(typeof(RegisterClass)), Guid("45EF3FD3-254F-4120-9E6C-13C8B63F0A25")]
    public interface Register : IRegister { }
    [CoClass(typeof(RegisterServerClass)), Guid("7704C375-61D1-40C2-8207-C07F6A38CD56")]
    public interface RegisterServer : IRegisterServer { }
    [CoClass(typeof(RtdxChannelClass)), Guid("15C0E701-1B21-11D2-8BC7-0040055AA9DB")]
    public interface RtdxChannel : IRtdxChannel { }
    [CoClass(typeof(SectionInfoClass)), Guid("BEFF8785-7074-4BDA-87BD-E2F1ACF9EB90")]
    public interface SectionInfo : ISectionInfo { }
    [CoClass(typeof(SourceFileDocumentClass)), Guid("E3ADD142-CE06-11D1-8FDA-44455354616F")]
    public interface SourceFileDocument : ISourceFileDocument { }
    /// <summary>
    /// The trailing 2 appears only here and on SourceFileDocuments2Class. The base is
    /// ISourceFileDocuments, and no interface in this file is named SourceFileDocuments.
    /// </summary>
    [CoClass(typeof(SourceFileDocuments2Class)), Guid("DE3BD486-C8DA-11D1-9329-0040055C1964")]
    public interface SourceFileDocuments2 : ISourceFileDocuments { }
    /// <summary>
    /// symbol and rtdx are lower-case names, used as they stand. They pair with the ComImport
    /// classes symbolClass and rtdxClass in this namespace.
    /// </summary>
    [CoClass(typeof(symbolClass)), Guid("8AA2DB22-104A-11D2-97DD-0040055C1964")]
    public interface symbol : ISymbol { }
    [CoClass(typeof(rtdxClass)), Guid("023BD20F-1DC3-11D2-8BC7-0040055AA9DB")]
    public interface rtdx : IRtdx { }
    /// <summary>
    /// From here on the interfaces carry only CoClass and no Guid attribute, so their interface ID
    /// is not fixed by any attribute in this file.
    /// </summary>
    [CoClass(typeof(ArrayLocationClass))]
    public interface ArrayLocation : IArrayLocation { }
    /// <summary>
    /// The base is IUOE; the leading C belongs to this interface's name alone.
    /// </summary>
    [CoClass(typeof(CUOEClass))]
    public interface CUOE : IUOE { }
    [CoClass(typeof(DebugControlWindowClass))]
    public interface DebugControlWindow : IDebugControlWindow { }
    /// <summary>
    /// DebugControlWindow2 and DebugControlWindow have the same base and no members of their own,
    /// so they differ only in the class their CoClass attribute names.
    /// </summary>
    [CoClass(typeof(DebugControlWindow2Class))]
    public interface DebugControlWindow2 : IDebugControlWindow { }
    [CoClass(typeof(DspValueClass))]
    public interface DspValue : IDspValue { }
    [CoClass(typeof(EditorButtonClass))]
    public interface EditorButton : IEditorButton { }
    [CoClass(typeof(ExecObjClass))]
    public interface ExecObj : IExecObj { }
    [CoClass(typeof(FileInfoClass))]
    public interface FileInfo : IFileInfo { }
    [CoClass(typeof(ParallelDebugManagerClass))]
    public interface ParallelDebugManager : IParallelDebugManager { }
    /// <summary>
    /// The base is spelled IPDMProcessorGroups, with PDM in capitals, unlike the Pdm in this
    /// interface and in its class.
    /// </summary>
    [CoClass(typeof(PdmProcessorGroupsClass))]
    public interface PdmProcessorGroups : IPDMProcessorGroups { }
    [CoClass(typeof(PinConnectClass))]
    public interface PinConnect : IPinConnect { }
    [CoClass(typeof(PipeLineClass))]
    public interface PipeLine : IPipeLine { }
    [CoClass(typeof(PortConnectClass))]
    public interface PortConnect : IPortConnect { }
    [CoClass(typeof(PrimitiveLocationClass))]
    public interface PrimitiveLocation : IPrimitiveLocation { }
    [CoClass(typeof(ProfCollectorClass))]
    public interface ProfCollector : IProfCollector { }
    [CoClass(typeof(ProfCollectorServerClass))]
    public interface ProfCollectorServer : IProfCollectorServer { }
    [CoClass(typeof(ProfileManagerClass))]
    public interface ProfileManager : IProfileManager { }
    [CoClass(typeof(ProfileSessionClass))]
    public interface ProfileSession : IProfileSession { }
    [CoClass(typeof(TaskLevelDebugManagerClass))]
    public interface TaskLevelDebugManager : ITaskLevelDebugManager { }
    /// <summary>
    /// Inside namespace CodeComposer, an unqualified Type means this interface, not System.Type,
    /// because the enclosing namespace's members are looked up before a file's top-level using
    /// directives. So valueClass.GetType returns this interface, and code here that needs
    /// reflection's type must write System.Type.
    /// </summary>
    [CoClass(typeof(TypeClass))]
    public interface Type : IType { }
    [CoClass(typeof(valueClass))]
    public interface value : IValue { }
    // DspMemory also carries the per-MAU status of IDspMemory2 and the memory level to read, which the memory server uses.
    [Guid("4C259150-D306-11D1-932B-0040055C1964")]
    public interface DspMemory : IDspMemory
    {
        /// <summary>
        /// The two get_ members are methods rather than properties because each needs an addrOffset
        /// argument, which a non-indexer C# property cannot take. DispIds 5 and 6 are the numbers
        /// late-bound calls dispatch by.
        /// </summary>
        [DispId(5)]
        int get_errorCode([In] int addrOffset);
        [DispId(6)]
        int get_MemoryHitTypeCode([In] int addrOffset);
        /// <summary>
        /// DispId 0x13 is 19. The level is a bare int with no range check on this side, so whatever
        /// a caller sets goes to the server unchanged.
        /// </summary>
        [DispId(0x13)]
        int MemoryAccessLevel { get; set; }
    }
    /// <summary>
    /// SrcLineRef, SymbolInfo and SymbolManager carry a Guid but no CoClass, so no class is tied to
    /// them by an attribute.
    /// </summary>
    [Guid("75EBB4F1-4680-11D3-AF79-0050047B815E")]
    public interface SrcLineRef : ISrcLineRef { }
    [Guid("A4BBD91C-7B3B-11D3-827C-00105A9E1BC5")]
    public interface SymbolInfo : ISymbolInfo { }
    [Guid("5B0F24E9-712D-11D3-8278-00105A9E1BC5")]
    public interface SymbolManager : ISymbolManager { }
}
