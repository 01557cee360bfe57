/*
 * Declares COM wrappers for expression results and their storage locations, source line tables,
 * loaded program sections, loop information, and two operating-system managers. Every member is an
 * extern method the runtime forwards to the COM object. Many methods return further wrapper
 * interfaces, so a caller walks from one object to the next: an LValue gives a Location, a
 * Location gives its array, compound, primitive, register or raw-memory view, a LoopInfo gives
 * nested LoopInfo objects, and the OS managers turn integer handles into objects.
 */
namespace CodeComposer {
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// TypeLibType is the raw short 2, the value of TypeLibTypeFlags.FCanCreate that the other
    /// wrapper classes name. The class declares its own GetType under dispatch ID 1; because it
    /// hides Object.GetType, a call through a variable typed as LValueClass reaches the COM method,
    /// while a call through object still returns the CLR type.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.GuidAttribute("C9EB233F-A1BC-11D3-8A13-0080ADC9C0C7")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class LValueClass : ILValue, LValue {
        
        // Methods
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Type GetType();
        
        /// <summary>
        /// The text form comes back as a BSTR and is converted to a managed string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetString();
        
        /// <summary>
        /// HasValue and HasLocation report which of GetValue and GetLocation this LValue can
        /// answer; checking first avoids asking for a part the object reports it lacks.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool HasValue();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool HasLocation();
        
        /// <summary>
        /// The result type is the interface named value, returned as a COM interface pointer;
        /// LocationClass.GetAddress returns the same type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern value GetValue();
        
        /// <summary>
        /// The Location returned here is the entry to LocationClass's queries on arrays, compounds,
        /// primitives, registers and raw memory.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Location GetLocation();
        
        /// <summary>
        /// This and the next four bool queries take no arguments; each is a separate COM call, and
        /// their signatures require no order among them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool TargetReadOccurred();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool TargetWriteOccurred();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool SymbolLookupOccurred();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool RegisterLookupOccurred();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool FunctionEvaluated();
    }
    
    /// <summary>
    /// Line data is a table of entries addressed by an int entry index, with GetNumLineEntries
    /// giving the count.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.GuidAttribute("C9EB233C-A1BC-11D3-8A13-0080ADC9C0C7")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class LineInfoClass : ILineInfo, LineInfo {
        
        // Methods
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNumLineEntries();
        
        /// <summary>
        /// Entry indices, not line numbers, are the key for this and the two address getters; the
        /// Lookup methods translate between them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetLineNum([In()] [MarshalAs(UnmanagedType.I4)] int nLineEntry);
        
        /// <summary>
        /// Addresses are signed 32-bit ints, so one at or above 0x80000000 comes back negative:
        /// 0x80000000 reads as -2147483648 and needs unchecked((uint)value) to compare as an
        /// address.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetBeginAddress([In()] [MarshalAs(UnmanagedType.I4)] int nLineEntry);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetEndAddress([In()] [MarshalAs(UnmanagedType.I4)] int nLineEntry);
        
        /// <summary>
        /// Maps a source line to an entry index through nLineEntry and reports success as a bool;
        /// pass that index to GetBeginAddress or GetEndAddress for the code range. The bool is the
        /// only sign of whether nLineEntry holds a match.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool LookupAddressByLine([In()] [MarshalAs(UnmanagedType.I4)] int nLineNum, [Out()] out int nLineEntry);
        
        /// <summary>
        /// The reverse of LookupAddressByLine: an address goes in, an entry index comes out, and
        /// GetLineNum on that index gives the line.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool LookupLineByAddress([In()] [MarshalAs(UnmanagedType.I4)] int nAddress, [Out()] out int nLineEntry);
    }
    
    /// <summary>
    /// Its only member, GetStartAddress, returns nothing and writes the start address into the
    /// DspValue the caller supplies; ofLoadAddr is marshalled as a VARIANT_BOOL, where true is -1.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.GuidAttribute("8AA2DB27-104A-11D2-97DD-0040055C1964")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class LoadedSectionClass : ILoadedSection, LoadedSection {
        
        // Methods
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetStartAddress([In()] [MarshalAs(UnmanagedType.VariantBool)] bool ofLoadAddr, [In()] [MarshalAs(UnmanagedType.Interface)] DspValue addr);
    }
    
    /// <summary>
    /// DefaultMember("Item") with Item at dispatch ID 0 makes Item the default indexer for
    /// late-bound callers. TypeLibFunc (short)1 on GetEnumerator is FRestricted written as a
    /// number; that method is the DISPID_NEWENUM enumerator converted to IEnumerator for foreach.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.GuidAttribute("8AA2DB25-104A-11D2-97DD-0040055C1964")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [DefaultMember("Item")]
    public class LoadedSectionsClass : ILoadedSections, LoadedSections, System.Collections.IEnumerable {
        
        // Methods
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler," +
            " CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f" +
            "11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The index is a VARIANT, so the kinds of key accepted are decided on the COM side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern LoadedSection Item([In()] [MarshalAs(UnmanagedType.Struct)] object index);
        
        /// <summary>
        /// Looks up a section by address on the given 16-bit page; byLoadAddr, sent as a
        /// VARIANT_BOOL, is the same kind of flag as ofLoadAddr in
        /// LoadedSectionClass.GetStartAddress.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern LoadedSection GetSectionByAddr([In()] [MarshalAs(UnmanagedType.Interface)] DspValue addr, short pageNum, [In()] [MarshalAs(UnmanagedType.VariantBool)] bool byLoadAddr);
        
        /// <summary>
        /// Returns the section after the one passed in, so sections can be walked by feeding each
        /// result back in; how the end of the chain is signalled is up to the COM side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern LoadedSection GetNextSection([In()] [MarshalAs(UnmanagedType.Interface)] LoadedSection section);
    }
    
    /// <summary>
    /// Like LValueClass, declares GetType under dispatch ID 1 and so hides Object.GetType for
    /// callers holding a LocationClass reference.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.GuidAttribute("C9EB2341-A1BC-11D3-8A13-0080ADC9C0C7")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class LocationClass : ILocation, Location {
        
        // Methods
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Type GetType();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetString();
        
        /// <summary>
        /// IsArray, IsCompound and IsPrimitive pair with GetArrayLocation, GetCompoundLocation and
        /// GetPrimitiveLocation; query the kind first, then request the matching view.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsArray();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsCompound();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsPrimitive();
        
        /// <summary>
        /// Raw memory has the same query-then-get pair as the kinds above: HasRawMemoryRange, then
        /// GetRawMemoryRange.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool HasRawMemoryRange();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RawMemoryRange GetRawMemoryRange();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ArrayLocation GetArrayLocation();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CompoundLocation GetCompoundLocation();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PrimitiveLocation GetPrimitiveLocation();
        
        /// <summary>
        /// Returns the same value interface that LValueClass.GetValue returns.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern value GetAddress();
        
        /// <summary>
        /// Register storage has its own pair, IsRegister then GetRegisterLocation, which is the
        /// only view here typed with an I-prefixed interface name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsRegister();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRegisterLocation GetRegisterLocation();
        
        /// <summary>
        /// IsReadable and IsWriteable are separate checks, so a location can be tested for each
        /// direction of access before reading or writing through it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsReadable();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsWriteable();
    }
    
    /// <summary>
    /// A loop has a start and end given by file name and line, a list of address ranges read by
    /// index, and a list of nested loops also read by index.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.GuidAttribute("C4A14EB3-9F04-4910-9879-4C643D6AF3EE")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class LoopInfoClass : ILoopInfo, LoopInfo {
        
        // Methods
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLoopName();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetStartFileName();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetEndFileName();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetStartLine();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetEndLine();
        
        /// <summary>
        /// GetNestedLoop returns another LoopInfo, so the full nest is a tree walked by recursing
        /// from each loop over the indices GetNumNestedLoops counts.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNumNestedLoops();
        
        /// <summary>
        /// Ranges are read by index through GetRangeStartAddress and GetRangeEndAddress; a loop can
        /// have several, and addresses are signed 32-bit ints as in LineInfoClass.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNumRanges();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetRangeStartAddress([In()] [MarshalAs(UnmanagedType.I4)] int index);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetRangeEndAddress([In()] [MarshalAs(UnmanagedType.I4)] int index);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern LoopInfo GetNestedLoop([In()] [MarshalAs(UnmanagedType.I4)] int index);
    }
    
    /// <summary>
    /// Three index or handle spaces meet here: OS drivers by driverIndex, execution objects by
    /// handle, and OS objects by handle. The ComSourceInterfaces string names IOSAwareManagerEvents
    /// as the event interface, and the trailing \0\0 ends the null-separated list.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.GuidAttribute("B9EEEB3C-FFF8-447C-BA10-47C6303D0712")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("CodeComposer.IOSAwareManagerEvents\0\0")]
    public class OSAwareManagerClass : IOSAwareManager, OSAwareManager {
        
        // Methods
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNumOSDrivers();
        
        /// <summary>
        /// Returns an int and also the OS name through OSName; GetOSName takes the same driverIndex
        /// and returns only the name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetOSDriverInfo([In()] [MarshalAs(UnmanagedType.I4)] int driverIndex, [MarshalAs(UnmanagedType.BStr)] [Out()] out string OSName);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetCapabilities([In()] [MarshalAs(UnmanagedType.I4)] int driverIndex);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetOSDriverName([In()] [MarshalAs(UnmanagedType.I4)] int driverIndex);
        
        /// <summary>
        /// The selected driver is reported as an index in the same space as driverIndex, and
        /// SetSelectedOSDriver takes such an index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetSelectedOSDriver();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsTaskLevelDebugEnabled();
        
        /// <summary>
        /// Task-level debug is enabled against a chosen driver index but disabled without one, and
        /// IsTaskLevelDebugEnabled reads the current state.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnableTaskLevelDebug([In()] [MarshalAs(UnmanagedType.I4)] int driverIndex);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisableTaskLevelDebug();
        
        /// <summary>
        /// A driver is added by path but removed by index, so after AddDriver the caller has to
        /// find the new index through GetNumOSDrivers and GetOSDriverName before RemoveDriver can
        /// name it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddDriver([In()] [MarshalAs(UnmanagedType.BStr)] string Path);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveDriver([In()] [MarshalAs(UnmanagedType.I4)] int driverIndex);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSelectedOSDriver([In()] [MarshalAs(UnmanagedType.I4)] int driverIndex);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNumExecObj();
        
        /// <summary>
        /// Execution-object handles come back as a VARIANT converted to a managed object; each
        /// handle goes to CreateExecObjFromHandle to get an ExecObj.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetListOfExecObjHandles();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ExecObj CreateExecObjFromHandle([In()] [MarshalAs(UnmanagedType.I4)] int Handle);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNumExecutionLevels();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetExecutionLevelProperties([In()] [MarshalAs(UnmanagedType.I4)] int levelIndex);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Refresh();
        
        /// <summary>
        /// Unlike OSObjClass.GetOSObjProperty, the index argument here is named levelIndex; both
        /// return an OSObjPropInfo read through the typed accessors of OSObjPropInfoClass.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern OSObjPropInfo GetOSObjProperty([In()] [MarshalAs(UnmanagedType.I4)] int levelIndex);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern OSObjNodeInfo GetOSObjNodeInfo();
        
        /// <summary>
        /// The OS-object methods from here to CreateOSObjFromHandle match those of OSObjClass, so
        /// the handles from GetListOfOSObjHandles can be turned into OSObj objects here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNumOSObj();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetListOfOSObjHandles();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern OSObj CreateOSObjFromHandle([In()] [MarshalAs(UnmanagedType.I4)] int Handle);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCurrentExecObjName();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetExecutionRegion();
        
        /// <summary>
        /// The current execution object is available both as a name and as a handle; the handle can
        /// be passed to CreateExecObjFromHandle.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetCurrentExecObjHandle();
        
        /// <summary>
        /// NodeType is the same kind of int that OSObjNodeInfoClass.GetNodeType returns, and
        /// bEnable is marshalled as a VARIANT_BOOL, where true is -1 and false is 0.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnableOSObj([In()] [MarshalAs(UnmanagedType.I4)] int NodeType, [In()] [MarshalAs(UnmanagedType.VariantBool)] bool bEnable);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetResourcePath();
        
        /// <summary>
        /// Path is sent as a BSTR; nothing comes back, so the result can only be checked at that
        /// path.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DumpServerData([In()] [MarshalAs(UnmanagedType.BStr)] string Path);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetOSName([In()] [MarshalAs(UnmanagedType.I4)] int driverIndex);
    }
    
    /// <summary>
    /// Follows the handle pattern of OSAwareManagerClass for UOE objects: count with GetNumUOE,
    /// list handles with GetListOfUOEHandles, and build a CUOE with CreateUOEFromHandle.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.GuidAttribute("4AD619B6-63ED-11D4-B63D-000102487E91")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class OSManagerClass : IOSManager, OSManager {
        
        // Methods
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNumProcessLevels();
        
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetProcessLevelInfo([In()] [MarshalAs(UnmanagedType.I4)] int levelIndex);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetNumUOE();
        
        /// <summary>
        /// InitCommand and ExecCommand take the same int command code; InitCommand returns an int,
        /// while ExecCommand returns a VARIANT converted to a managed object whose type is set by
        /// the COM side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int InitCommand([In()] [MarshalAs(UnmanagedType.I4)] int Command);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object ExecCommand([In()] [MarshalAs(UnmanagedType.I4)] int Command);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Refresh();
        
        /// <summary>
        /// Unlike the other handle lists, this one comes through an out parameter rather than the
        /// return value, still as a VARIANT converted to a managed object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetListOfUOEHandles([Out()] [MarshalAs(UnmanagedType.Struct)] out object listOfChildren);
        
        /// <summary>
        /// Turns one handle from GetListOfUOEHandles into a CUOE object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CUOE CreateUOEFromHandle([In()] [MarshalAs(UnmanagedType.I4)] int Handle);
    }
}
