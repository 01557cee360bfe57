/*
 * Declares managed wrappers for several COM classes of the type library, plus two enums and a
 * class holding one constant. Each ComImport class carries its class GUID, so constructing it with
 * new makes the runtime create the COM object. Each extern InternalCall method has no managed
 * body: the runtime forwards the call to the COM object, marshalling strings as BSTR, object
 * results as VARIANT and object arguments as interface pointers. The breakpoint manager and call
 * stack classes also name an event source interface in a list that ends with a double null.
 */
namespace CodeComposer
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("CodeComposer.IBreakpointManagerListener\0\0")]
    [Guid("D228894B-C077-4245-A184-2A09466E5208")]
    public partial class CCSBreakpointManagerClass : IBreakpointManager, CCSBreakpointManager
    {
        /// <summary>
        /// Each DispId must match the member's dispatch ID in the type library; in this class they
        /// run 4, 7, 8 to 11 and 13 to 20, so they do not follow declaration order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern BreakpointLocation CreateLocation();

        /// <summary>
        /// nType is an unsigned value passed as is; no managed code limits its range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Breakpoint CreateBreakpoint([In] uint nType);

        /// <summary>
        /// Add, Enable, Disable and Remove return nothing, so a failing HRESULT reaches the caller
        /// only as the exception the runtime raises for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void Add([In] [MarshalAs(UnmanagedType.Interface)] Breakpoint pBkptToAdd);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void Enable([In] [MarshalAs(UnmanagedType.Interface)] Breakpoint pBkptToEnable);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void Disable([In] [MarshalAs(UnmanagedType.Interface)] Breakpoint pBkptToDisable);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void Remove([In] [MarshalAs(UnmanagedType.Interface)] Breakpoint pBkptToRemove);

        /// <summary>
        /// get_Group looks a group up by number, while CreateGroup and DeleteGroup below name it by
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Group([In] uint nGroupNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void CreateGroup([In] [MarshalAs(UnmanagedType.BStr)] string psGroupName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void DeleteGroup([In] [MarshalAs(UnmanagedType.BStr)] string psGroupName);

        /// <summary>
        /// All three query methods filter by BreakpointState and return a Breakpoints collection
        /// object; the by-location form also takes a BreakpointLocation, such as one made by
        /// CreateLocation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Breakpoints GetBreakpoints([In] BreakpointState eState);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Breakpoints GetBreakpointsByLocation([In] BreakpointState eState, [In] [MarshalAs(UnmanagedType.Interface)] BreakpointLocation pLocation);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Breakpoints GetUserBreakpoints([In] BreakpointState eState);

        /// <summary>
        /// SaveConfiguration and RestoreConfiguration send a file name and return a string from the
        /// COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string SaveConfiguration([In] [MarshalAs(UnmanagedType.BStr)] string psFileName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string RestoreConfiguration([In] [MarshalAs(UnmanagedType.BStr)] string psFileName);
    }

    [ComImport]
    [Guid("4AD619B7-63ED-11D4-B63D-000102487E91")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CUOEClass : IUOE, CUOE
    {
        /// <summary>
        /// Unlike the breakpoint manager and call stack classes, CUOEClass names no event source
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern int GetNumUOE();

        /// <summary>
        /// InitCommand and ExecCommand both take an int command code; ExecCommand's result is a
        /// VARIANT unpacked into an object, so callers must check its runtime type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern int InitCommand([In] int Command);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object ExecCommand([In] int Command);

        /// <summary>
        /// The list comes back through an out parameter, not a return value, as whatever object the
        /// VARIANT holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void GetListOfUOEHandles([MarshalAs(UnmanagedType.Struct)] out object listOfChildren);

        /// <summary>
        /// Run and Halt take no arguments and return nothing; the only state shown is the int from
        /// GetStatus.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Run();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Halt();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern int GetStatus();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void OpenTaskWindow();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspTask GetDspTask();
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("CodeComposer.ICallStackEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("05A1CB7F-F8AB-4BB4-B9B4-909561D655A8")]
    public class CallStackClass : ICallStack, CallStack
    {
        /// <summary>
        /// GetNumFrames returns a count, and GetFrameInfo and SwitchFrame take a frame index; no
        /// managed code checks that index against the count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern int GetNumFrames();

        /// <summary>
        /// One call fills three out parameters: the function info and two DspValue objects, ppFP
        /// and ppPC.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void GetFrameInfo([In] int nFrame, [MarshalAs(UnmanagedType.Interface)] out FunctionInfo ppFunctionInfo, [MarshalAs(UnmanagedType.Interface)] out DspValue ppFP, [MarshalAs(UnmanagedType.Interface)] out DspValue ppPC);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void SwitchFrame([In] int nFrame);
    }

    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("F62B8847-BBEB-11D4-BDE6-000102756756")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CodeComposerErrorCodesClass : ICodeComposerErrorCodes, CodeComposerErrorCodes
    {
        /// <summary>
        /// Both methods take only an enum value and return nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void EditorCodes([In] enumCCS_E_EDITOR eEditorError);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void SymbolPackageCodes([In] enumCCS_E_SYMBOL_PACKAGE eSymbolPackageError);
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("CE4C0332-A9E8-11D4-8151-0050DA92BD5A")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CompoundLocationClass : ICompoundLocation, CompoundLocation
    {
        /// <summary>
        /// The new modifier hides object.GetType: a call through a CompoundLocationClass reference
        /// reaches the COM method, while a call through an object reference still returns the
        /// runtime type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public new virtual extern Type GetType();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetString();

        /// <summary>
        /// GetNumMembers gives the count; GetMemberName and GetMemberLocation take a member index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern int GetNumMembers();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetMemberName([In] int nMember);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Location GetMemberLocation([In] int nMember);
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C9EB2344-A1BC-11D3-8A13-0080ADC9C0C7")]
    public class CompoundTypeClass : ICompoundType, CompoundType
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetString();

        /// <summary>
        /// With no MarshalAs, the bool results of IsClass, IsStruct and IsUnion are marshalled as
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern bool IsClass();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern bool IsStruct();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern bool IsUnion();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern int SizeOf();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern int GetNumMembers();

        /// <summary>
        /// The dispatch IDs jump from 6 to 8 here; each must match the type library, not its
        /// position in the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetMemberName([In] int nMember);

        /// <summary>
        /// GetMemberName, GetMemberOffset, GetMemberType and GetMemAccessSpec all take the same
        /// member index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern int GetMemberOffset([In] int nMember);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Type GetMemberType([In] int nMember);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern int GetMemAccessSpec([In] int nMember);

        /// <summary>
        /// Static members have their own count and index, separate from GetNumMembers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern int GetNumStaticMembers();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetStaticMemberName([In] int nStaticMember);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Type GetStaticMemberType([In] int nStaticMember);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern int GetStaticMemAccessSpec([In] int nMember);

        /// <summary>
        /// Methods and bases below follow the same pattern: one count, then lookups by index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern int GetNumMethods();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetMethodName([In] int nMethod);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Type GetMethodType([In] int nMethod);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern int GetMethAccessSpec([In] int nMethod);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern int GetNumBases();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetBaseName([In] int nBase);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern int GetBaseOffset([In] int nBase);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Type GetBaseType([In] int nBase);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern int GetBaseAccessSpec([In] int nBase);
    }

    /// <summary>
    /// Values 0 to 3 pass to and from COM as plain ints.
    /// </summary>
    public enum ConnectionStatus : int
    {
        CONNECTED = 0,
        CONNECTING = 1,
        DISCONNECTED = 2,
        DISCONNECTING = 3,
    }

    /// <summary>
    /// Formats 0 to 9 are the base values; every name after NUMCONVFUNC except DSP_VALUE_FMT_HEX8
    /// is an alias of one of them.
    /// </summary>
    public enum DSP_VALUE_FMT : int
    {
        FMT_CSTYLEHEX = 0,
        FMT_TISTYLEHEX = 1,
        FMT_SIGNEDINT = 2,
        FMT_UNSIGNEDINT = 3,
        FMT_CHARACTER = 4,
        FMT_PACKEDCHAR = 5,
        FMT_BINARY = 6,
        FMT_REAL = 7,
        FMT_SCIENTIFIC = 8,
        FMT_OCTAL = 9,
        /// <summary>
        /// Its value, 10, equals the number of formats 0 to 9 above it.
        /// </summary>
        NUMCONVFUNC = 10,
        // Names the windows use, by meaning; where one switch has two names of one format, the second gets
        // a value of its own (DSP_VALUE_FMT_CHAR, DSP_VALUE_FMT_HEX8).
        N_CSTYLE_HEX = FMT_CSTYLEHEX, DSP_VALUE_FORMAT_HEX = FMT_CSTYLEHEX,
        /// <summary>
        /// Because these names share values, one switch cannot hold case labels for two names of
        /// one value, and ToString on such a value may give any of its names; for example, 2 may
        /// print as FMT_SIGNEDINT or one of its five aliases.
        /// </summary>
        VALUE_FMT_HEX = FMT_CSTYLEHEX, FORMAT_UBYTE_HEX = FMT_CSTYLEHEX, DSP_FMT_Hex_Val = FMT_CSTYLEHEX,
        /// <summary>
        /// With these, nine names share 0, so default(DSP_VALUE_FMT) equals each of them.
        /// </summary>
        DSP_VALUE_FMT_IEEE32 = FMT_CSTYLEHEX, DSP_VALUE_FMT_DEFAULT = FMT_CSTYLEHEX, DSP_VALUE_FMT_NONE = FMT_CSTYLEHEX,
        N_TISTYLE_HEX = FMT_TISTYLEHEX, DSP_VALUE_FMT_HEX = FMT_TISTYLEHEX,
        N_DECIMAL = FMT_SIGNEDINT, DSP_VALUE_FMT_INT = FMT_SIGNEDINT, VALUE_FMT_DEC = FMT_SIGNEDINT,
        DVF_DECIMAL = FMT_SIGNEDINT, DSFmtDecimal = FMT_SIGNEDINT,
        N_UNSIGNED_DEC = FMT_UNSIGNEDINT, DSP_VALUE_FMT_UINT = FMT_UNSIGNEDINT,
        /// <summary>
        /// DSP_VALUE_HEX equals FMT_CHARACTER, 4, and DSP_VALUE_HEX0x on the next line equals
        /// FMT_PACKEDCHAR, 5; each name means only the value assigned to it.
        /// </summary>
        N_CHARACTER = FMT_CHARACTER, DSP_VALUE_FMT_ASCII = FMT_CHARACTER, DSP_VALUE_HEX = FMT_CHARACTER,
        N_PACKED_CHAR = FMT_PACKEDCHAR, DSP_VALUE_FMT_CHAR = FMT_PACKEDCHAR, DSP_VALUE_HEX0x = FMT_PACKEDCHAR,
        N_BINARY = FMT_BINARY, DSP_VALUE_BIN = FMT_BINARY, DSP_VALUE_FMT_IEEE = FMT_BINARY,
        N_FLOATING = FMT_REAL, DSP_VALUE_FMT_FLOAT = FMT_REAL,
        N_SCIENTIFIC = FMT_SCIENTIFIC, DSP_VALUE_FMT_EFLOAT = FMT_SCIENTIFIC,
        N_OCTAL = FMT_OCTAL, DSP_VALUE_OCT = FMT_OCTAL,
        /// <summary>
        /// 11 skips 10, so DSP_VALUE_FMT_HEX8 does not equal NUMCONVFUNC.
        /// </summary>
        DSP_VALUE_FMT_HEX8 = 11,
    }

    // Format constants of the type library's module.
    public abstract class DspValueFmtConstants
    {
        /// <summary>
        /// A const is copied into each calling assembly when it is compiled, so a change to the
        /// enum value reaches those callers only after they are rebuilt; the class is abstract, so
        /// it cannot be instantiated.
        /// </summary>
        public const int ValueFormatHex = (int)DSP_VALUE_FMT.FMT_CSTYLEHEX;
    }
}
