/*
 * Declares more ComImport classes, plus the enums and structs their members use. In rtdxClass, the
 * configure calls pair with getters that read the same settings back, and events leave through the
 * two source interfaces named in ComSourceInterfaces. valueClass gives a Type; TypeClass answers
 * Is* questions and hands out the matching detail interface; symbolClass takes a DspValue from the
 * caller. TaskLevelDebugManagerClass works on a list of drivers addressed by index. Several enums
 * give one value more than one name, which matters for Enum.ToString and Enum.Parse.
 */
using System;
using System.Runtime.InteropServices;

namespace CodeComposer {
    /// <summary>
    /// ComSourceInterfaces takes interface names separated by \0 and ended by a double \0, so this
    /// attribute names two event interfaces, IRtdxExEvents and IRtdxEvents.
    /// </summary>
    [Guid("3E3A5A31-1B42-11D2-8BC7-0040055AA9DB"), ComSourceInterfaces("CodeComposer.IRtdxExEvents\0CodeComposer.IRtdxEvents\0\0"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class rtdxClass : IRtdx, rtdx, IInternalRtdx {
        /// <summary>
        /// Most members return an int and hand back further data through out parameters;
        /// GetChannelStatus, for example, delivers the status through pChannelStatus rather than
        /// through the int.
        /// </summary>
        [DispId(1)]
        public virtual extern int EnableRtdx();
        [DispId(2)]
        public virtual extern int DisableRtdx();
        /// <summary>
        /// Writes the three settings that GetRtdxConfig reads back in the same order (mode, main
        /// buffer size, buffer count), so a read after a write can confirm them.
        /// </summary>
        [DispId(3)]
        public virtual extern int ConfigureRtdx([In, ComAliasName("CodeComposer.RTDX_MODE")] RTDX_MODE mode, [In] int MainBufferSize, [In] int NumOfMainBuffers);
        /// <summary>
        /// Pairs with GetLogFileConfig, which returns the same four fields as out parameters.
        /// </summary>
        [DispId(4)]
        public virtual extern int ConfigureLogFile([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] int FileSize, [In, ComAliasName("CodeComposer.RTDX_FILE_FULL_MODE")] RTDX_FILE_FULL_MODE FileFullMode, [In, ComAliasName("CodeComposer.RTDX_FILE_OPEN_MODE")] RTDX_FILE_OPEN_MODE FileOpenMode);
        /// <summary>
        /// Returns an RtdxChannel interface. Elsewhere in this class, channels are named by string
        /// in EnableChannel, DisableChannel, GetChannelStatus and GetChannelID.
        /// </summary>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RtdxChannel CreateRtdxChannel();
        [DispId(6)]
        public virtual extern int EnableChannel([In, MarshalAs(UnmanagedType.BStr)] string ChannelName);
        [DispId(7)]
        public virtual extern int DisableChannel([In, MarshalAs(UnmanagedType.BStr)] string ChannelName);
        [DispId(8)]
        public virtual extern int GetChannelStatus([In, MarshalAs(UnmanagedType.BStr)] string ChannelName, [ComAliasName("CodeComposer.RTDX_CHAN_STATUS")] out RTDX_CHAN_STATUS pChannelStatus);
        /// <summary>
        /// Every parameter here is passed in, TestInfo included, so RunDiagnostics reports back
        /// only through its int. GetDiagFilePath takes the same TestType and returns a path string.
        /// </summary>
        [DispId(9)]
        public virtual extern int RunDiagnostics([In, ComAliasName("CodeComposer.RTDX_TEST_TYPE")] RTDX_TEST_TYPE TestType, [In, ComAliasName("CodeComposer.RTDX_TEST_MODE")] RTDX_TEST_MODE TestMode, [In, ComAliasName("CodeComposer.RTDX_TEST_RESULT")] RTDX_TEST_RESULT TestInfo);
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetDiagFilePath([In, ComAliasName("CodeComposer.RTDX_TEST_TYPE")] RTDX_TEST_TYPE TestType);
        [DispId(11)]
        public virtual extern int GetChannelID([In, MarshalAs(UnmanagedType.BStr)] string Channel_String, out int chanId);
        [DispId(12)]
        public virtual extern int GetStatusString([MarshalAs(UnmanagedType.BStr)] out string StatusString);
        /// <summary>
        /// Capability is passed by ref, so the caller's current value goes in and the server may
        /// replace it; C# requires the variable to be assigned before the call.
        /// </summary>
        [DispId(13)]
        public virtual extern int GetCapability(ref int Capability);
        [DispId(14)]
        public virtual extern int GetRTDXRev(out int RevNum);
        [DispId(15)]
        public virtual extern int IsEnabled(out bool enabled);
        [DispId(16)]
        public virtual extern int GetRtdxConfig([ComAliasName("CodeComposer.RTDX_MODE")] out RTDX_MODE mode, out int MainBufferSize, out int NumOfMainBuffers);
        [DispId(17)]
        public virtual extern int GetLogFileConfig([MarshalAs(UnmanagedType.BStr)] out string FileName, out int FileSize, [ComAliasName("CodeComposer.RTDX_FILE_FULL_MODE")] out RTDX_FILE_FULL_MODE FileFullMode, [ComAliasName("CodeComposer.RTDX_FILE_OPEN_MODE")] out RTDX_FILE_OPEN_MODE FileOpenMode);
        [DispId(18)]
        public virtual extern int Record([In] bool bEnableMessageLog);
        [DispId(19)]
        public virtual extern int EraseLogFile();
        /// <summary>
        /// inBuf is one int passed by reference, with its size given separately in sizeInBuf.
        /// outBuf and sizeOutBuf both come back as out ints, readable only after the call returns.
        /// </summary>
        [DispId(20)]
        public virtual extern int Command([In] int Command, [In] ref int inBuf, [In] int sizeInBuf, out int outBuf, out int sizeOutBuf);
        [DispId(21)]
        public virtual extern int IsRTDXConfigurable(out bool bIsConfigurable);
        /// <summary>
        /// TypeLibFunc flag 1 is FRestricted. This member also has no DispId, unlike every other
        /// member of the class.
        /// </summary>
        [TypeLibFunc((short)1)]
        public virtual extern void FireEvent([In] short nEvent, [In, MarshalAs(UnmanagedType.BStr)] string strName);
    }

    [Guid("8AA2DB23-104A-11D2-97DD-0040055C1964"), TypeLibType((short)2), ClassInterface(ClassInterfaceType.None), ComImport()]
    public partial class symbolClass : ISymbol, symbol {
        /// <summary>
        /// symbolClass is partial, so other files may add members. GetValue returns nothing and
        /// takes a DspValue, so the symbol's value can only reach the caller through that object;
        /// the caller must create it first, for example with new DspValueClass().
        /// </summary>
        [DispId(2)]
        public virtual extern void GetValue([In, MarshalAs(UnmanagedType.Interface)] DspValue value);
    }

    /// <summary>
    /// Exposes one value as a Type via GetType, as text via GetString and as a DspValue via
    /// GetDspValue. IsPointer pairs with GetPointerValue.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("C9EB2340-A1BC-11D3-8A13-0080ADC9C0C7"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class valueClass : IValue, value {
        /// <summary>
        /// This GetType hides object.GetType. A valueClass reference calls this COM member, while
        /// the same object held as object calls the runtime's method and gets a System.Type.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Type GetType();
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetString();
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspValue GetDspValue();
        /// <summary>
        /// IsPointer and GetPointerValue form a pair by name; what GetPointerValue returns for a
        /// non-pointer is up to the server.
        /// </summary>
        [DispId(4)]
        public virtual extern bool IsPointer();
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPointerValue GetPointerValue();
    }

    /// <summary>
    /// Each Is* predicate pairs with a Get*Type accessor for the same kind, for example IsArray
    /// with GetArrayType, so a caller tests before fetching the detail interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("C9EB2343-A1BC-11D3-8A13-0080ADC9C0C7"), TypeLibType((short)2), ComImport()]
    public class TypeClass : IType, Type {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetString();
        [DispId(2)]
        public virtual extern bool IsArray();
        [DispId(3)]
        public virtual extern bool IsArithmetic();
        [DispId(4)]
        public virtual extern bool IsCompound();
        [DispId(5)]
        public virtual extern bool IsEnum();
        [DispId(6)]
        public virtual extern bool IsFunction();
        [DispId(7)]
        public virtual extern bool IsMasked();
        [DispId(8)]
        public virtual extern bool IsPointer();
        [DispId(9)]
        public virtual extern bool IsReference();
        [DispId(10)]
        public virtual extern bool IsVoid();
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IArithmeticType GetArithmeticType();
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IArrayType GetArrayType();
        /// <summary>
        /// GetCompoundType is the one accessor that returns a coclass interface, CompoundType;
        /// every other Get*Type here returns an I-prefixed interface.
        /// </summary>
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CompoundType GetCompoundType();
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IEnumType GetEnumType();
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFunctionType GetFunctionType();
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMaskedType GetMaskedType();
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPointerType GetPointerType();
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IReferenceType GetReferenceType();
        /// <summary>
        /// IsTypedef pairs with GetTypedefName the way IsArray pairs with GetArrayType.
        /// </summary>
        [DispId(19)]
        public virtual extern bool IsTypedef();
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetTypedefName();
    }

    /// <summary>
    /// Works on a list of OS drivers addressed by an int driverIndex. Info, name, capabilities,
    /// enabling and removal all take that index, and none of them checks it on this side.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("3C40219E-6332-11D4-B63C-000102487E91"), TypeLibType((short)2), ComImport()]
    public class TaskLevelDebugManagerClass : ITaskLevelDebugManager, TaskLevelDebugManager {
        [DispId(1)]
        public virtual extern int GetNumOSDrivers();
        /// <summary>
        /// Returns an int and also passes the driver's OS name out through OSName; GetOSDriverName
        /// returns the name alone.
        /// </summary>
        [DispId(2)]
        public virtual extern int GetOSDriverInfo([In] int driverIndex, [MarshalAs(UnmanagedType.BStr)] out string OSName);
        [DispId(3)]
        public virtual extern void EnableTaskLevelDebug([In] int driverIndex);
        [DispId(4)]
        public virtual extern void DisableTaskLevelDebug();
        [DispId(5)]
        public virtual extern bool IsTaskLevelDebugEnabled();
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern OSManager GetOSManager();
        [DispId(7)]
        public virtual extern void AddDriver([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [DispId(8)]
        public virtual extern void RemoveDriver([In] int driverIndex);
        [DispId(9)]
        public virtual extern int GetCapabilities([In] int driverIndex);
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetOSDriverName([In] int driverIndex);
        [DispId(11)]
        public virtual extern int GetSelectedOSDriver();
    }

    /// <summary>
    /// Has the same member names and values as the first three members of cache_level_t, but it is
    /// a separate type, so converting between the two needs an explicit cast.
    /// </summary>
    public enum __MIDL___MIDL_itf_cc_app_0000_0001 : int {
        L1P_CACHE = 0,
        L1D_CACHE = 1,
        L2_CACHE = 2,
    }

    /// <summary>
    /// tag_ram_error_intf_t repeats these two members and adds TAG_RAM_ERROR_INTF_NONE = 2.
    /// </summary>
    public enum __MIDL___MIDL_itf_cc_app_0000_0003 : int {
        ERR_INVALID_CACHE_LEVEL = 0,
        ERR_NULL_TAG_RAM_ARRAY = 1,
    }

    public enum __MIDL___MIDL_itf_cc_app_0252_0002 : int {
        RTDX_READ_ONLY = 0,
        RTDX_APPEND = 1,
        RTDX_OVER_WRITE = 2,
    }

    public enum __MIDL___MIDL_itf_cc_app_0252_0004 : int {
        /// <summary>
        /// ENABLED is 0, so default(…) and any zero-initialised field of this type read as enabled.
        /// </summary>
        RTDX_CHANNEL_ENABLED = 0,
        RTDX_CHANNEL_DISABLED = 1,
    }

    public enum __MIDL___MIDL_itf_cc_app_0252_0005 : int {
        /// <summary>
        /// DISCARD is 0, so an unset value of this type reads as DISCARD.
        /// </summary>
        DISCARD = 0,
        CIRCULAR = 1,
    }

    public enum __MIDL___MIDL_itf_cc_app_0252_0006 : int {
        NON_CONTINUOUS = 0,
        CONTINUOUS = 1,
    }

    public enum __MIDL___MIDL_itf_cc_app_0252_0007 : int {
        INTERNAL_TEST = 0,
        TARGET2HOST_TEST = 1,
        HOST2TARGET_TEST = 2,
    }

    public enum __MIDL___MIDL_itf_cc_app_0252_0008 : int {
        /// <summary>
        /// Start is mixed case, while STOP and GETRESULT are in capitals. Enum.Parse is
        /// case-sensitive unless told otherwise, so parsing "START" fails and "Start" succeeds.
        /// </summary>
        Start = 0,
        STOP = 1,
        GETRESULT = 2,
    }

    public enum __MIDL___MIDL_itf_cc_app_0252_0009 : int {
        /// <summary>
        /// TEST_SUCCESS is 0, so a zero-initialised result reads as success even if nothing wrote
        /// it.
        /// </summary>
        TEST_SUCCESS = 0,
        TEST_FAILURE = 1,
        TEST_TIMEOUT = 2,
    }

    /// <summary>
    /// Two uints in sequential layout with 4-byte packing: cmdID sits at offset 0 and cmdf at 4,
    /// for 8 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct _tagOLECMD {
        public uint cmdID;
        public uint cmdf;
    }

    /// <summary>
    /// Three uints come first, so with 4-byte packing rgwz sits at offset 12. The struct is
    /// therefore 16 bytes in a 32-bit process and 20 in a 64-bit one, with no padding to 8 because
    /// Pack is 4.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4), ComConversionLoss]
    public struct _tagOLECMDTEXT {
        public uint cmdtextf;
        public uint cwActual;
        public uint cwBuf;
        /// <summary>
        /// rgwz is a raw IntPtr, so marshalling copies only the address. Reading the text it points
        /// to takes manual calls such as Marshal.PtrToStringUni, and the struct frees nothing.
        /// </summary>
        [ComConversionLoss]
        public IntPtr rgwz;
    }

    /// <summary>
    /// Each level has two names sharing one value, so Enum.ToString on 0 may print either L1P_CACHE
    /// or CACHE_L1P; compare by value, not by name.
    /// </summary>
    public enum cache_level_t : int {
        L1P_CACHE = 0,
        L1D_CACHE = 1,
        L2_CACHE = 2,
        // Names the memory server uses.
        CACHE_L1P = L1P_CACHE,
        CACHE_L1D = L1D_CACHE,
        CACHE_L2 = L2_CACHE,
    }

    /// <summary>
    /// The codes start at -2147213312 and rise by one per member. enumCCS_E_SYMBOL_PACKAGE starts
    /// at the same number, so a raw code maps to a member only once you know which enum it belongs
    /// to.
    /// </summary>
    public enum enumCCS_E_EDITOR : int {
        CCS_E_FILE_INVALID_FILENAME = -2147213312,
        CCS_E_FILE_INVALID_PATH = -2147213311,
        CCS_E_FILE_INVALID_VOLUME = -2147213310,
        CCS_E_FILE_ALREADY_EXISTS = -2147213309,
        CCS_E_FILE_NOT_EXISTS = -2147213308,
        CCS_E_FILE_ACCESS_DENY_READ = -2147213307,
        CCS_E_FILE_ACCESS_DENY_WRITE = -2147213306,
        CCS_E_FILE_UNABLE_TO_OPEN = -2147213305,
        CCS_E_FILE_DELETE_TEMP_FILE = -2147213304,
        CCS_E_FILE_READ_ONLY_FILE = -2147213303,
        CCS_E_EDIT_VIEW_ONLY_DOCUMENT = -2147213302,
        CCS_E_EDIT_VIEW_ONLY_SOURCELINE = -2147213301,
        CCS_E_EDIT_INVALID_LINE_NUMBER = -2147213300,
        CCS_E_EDIT_INVALID_INSERTION_POINT = -2147213299,
        CCS_E_EDIT_INVALID_COLUMN_POSITION = -2147213298,
        CCS_E_EDIT_UNDO_STACK_IS_EMPTY = -2147213297,
        CCS_E_EDIT_REDO_STACK_IS_EMPTY = -2147213296,
        CCS_E_EDIT_INVALID_TAB_VALUE = -2147213295,
        CCS_E_EDIT_UNDO_ERROR = -2147213294,
        CCS_E_EDIT_NO_MARKED_AREA = -2147213293,
        CCS_E_EDIT_CLIPBOARD_COPY_FAIL = -2147213292,
    }

    public enum enumCCS_E_SYMBOL_PACKAGE : int {
        CCS_E_SYMBOL_PACKAGE_INVALID_FILE_NAME = -2147213312,
        CCS_E_SYMBOL_PACKAGE_CAN_NOT_TAKE_ADDRESS_OF_REGISTER = -2147213311,
        CCS_E_SYMBOL_PACKAGE_INVALID_SECTION = -2147213310,
        CCS_E_SYMBOL_PACKAGE_NO_SYMBOLS_HIDDEN = -2147213309,
    }

    // The host's kinds of code value: the memory window creates an INTEGER value to learn the size of the target's char.
    public enum CODEDSPVALUETYPE : int {
        CODEDSPVALUETYPE_INTEGER = 0,
    }

    /// <summary>
    /// Signed sized types take even numbers from 12 to 24, each followed by its unsigned partner on
    /// the next odd number, e.g. enumDSP_DATA16 = 14 and enumDSP_UDATA16 = 15. Numbers such as 5,
    /// 10 and 26 have no name, so casting them gives a value that ToString prints as digits.
    /// </summary>
    public enum enumDspValueType : int {
        enumDSP_CHAR = 0,
        enumDSP_UCHAR = 1,
        enumDSP_SHORT = 2,
        enumDSP_USHORT = 3,
        enumDSP_ENUM = 4,
        enumDSP_INT = 6,
        enumDSP_UINT = 7,
        enumDSP_LONG = 8,
        enumDSP_ULONG = 9,
        enumDSP_POINTER = 11,
        enumDSP_DATA8 = 12,
        enumDSP_DATA16 = 14,
        enumDSP_DATA24 = 16,
        enumDSP_DATA32 = 18,
        enumDSP_DATA40 = 20,
        enumDSP_DATA48 = 22,
        enumDSP_DATA64 = 24,
        enumDSP_UDATA8 = 13,
        enumDSP_UDATA16 = 15,
        enumDSP_UDATA24 = 17,
        enumDSP_UDATA32 = 19,
        enumDSP_UDATA40 = 21,
        enumDSP_UDATA48 = 23,
        enumDSP_UDATA64 = 25,
        enumDSP_FARPOINTER = 27,
        enumDSP_NEARPOINTER = 29,
        enumDSP_LONGLONG = 30,
        enumDSP_ULONGLONG = 31,
        enumDSP_FLOAT = 32,
        enumDSP_IEEE_FLOAT = 34,
        enumDSP_DOUBLE = 36,
        enumDSP_IEEE_DOUBLE = 38,
        enumDSP_LDOUBLE = 40,
        /// <summary>
        /// Shares 40 with enumDSP_LDOUBLE, the highest value in use, so (enumDspValueType)40 may
        /// print as either name.
        /// </summary>
        enumDSP_LASTVAL_INDEX = 40,
        // Names the windows use, by meaning: sized types to the enumDSP_(U)DATAn of that size, C type names to
        // the C types, "T" floats to the TI formats and the others to the IEEE ones, addresses to pointers
        // (page-specific near, page-independent far); NONE is no type.
        UINT8 = enumDSP_UDATA8, DSP_DATA_TYPE_HEXU8 = enumDSP_UDATA8,
        UINT16 = enumDSP_UDATA16, DSP_VAL_UINT16 = enumDSP_UDATA16, DSP_DATA_TYPE_HEXU16 = enumDSP_UDATA16,
        INT24 = enumDSP_DATA24,
        DSP_TYPE_INT32 = enumDSP_DATA32,
        DVT_UINT32 = enumDSP_UDATA32, DRT_INT4U = enumDSP_UDATA32, DSP_VAL_UINT32 = enumDSP_UDATA32,
        DSP_TYPE_UINT32 = enumDSP_UDATA32, DSP_DATA_TYPE_HEXU32 = enumDSP_UDATA32,
        LongLongInt_40 = enumDSP_DATA40, DSP_DATA_TYPE_INT40 = enumDSP_DATA40,
        LongLongInt_u40 = enumDSP_UDATA40, UINT40 = enumDSP_UDATA40, DSP_DATA_TYPE_UINT40 = enumDSP_UDATA40,
        LongLongInt_48 = enumDSP_DATA48,
        LongLongInt_u48 = enumDSP_UDATA48, UINT48 = enumDSP_UDATA48,
        LongLongInt_64 = enumDSP_DATA64,
        LongLongInt_u64 = enumDSP_UDATA64, UINT64 = enumDSP_UDATA64, DSP_DATA_TYPE_HEXU64 = enumDSP_UDATA64,
        ASCII = enumDSP_CHAR, DSP_DATA_TYPE_CHAR = enumDSP_CHAR,
        UNSIGNED = enumDSP_UINT, DSPVALTYPE_UINT = enumDSP_UINT, DSP_VALUE_TYPE_UNSIGNED_INT = enumDSP_UINT,
        enumDspValueType_UNSIGNED_INT = enumDSP_UINT, enumDspValueSizeUnspecifiedUnsigned = enumDSP_UINT,
        DSPVALTYPE_BIG = enumDSP_ULONGLONG,
        DSP_ADDRESS = enumDSP_POINTER, DSP_TYPE_ADDRESS = enumDSP_POINTER, HWADDR = enumDSP_POINTER,
        DVT_ADDRESS_DATA = enumDSP_POINTER, DVT_ADDRESS_FUNCTION = enumDSP_POINTER,
        enumDspValueCpuPageSpecificAddress = enumDSP_NEARPOINTER, enumDspValueCpuPageIndependentAddress = enumDSP_FARPOINTER,
        DSP_DATA_TYPE_TFLOAT = enumDSP_FLOAT, DSP_VALUE_TYPE_FLOAT = enumDSP_FLOAT, DSP_VT_FLOAT = enumDSP_FLOAT,
        FLOAT = enumDSP_IEEE_FLOAT, DSP_DATA_TYPE_FLOAT = enumDSP_IEEE_FLOAT,
        DSP_DATA_TYPE_TDOUBLE = enumDSP_DOUBLE, DSP_VALUE_TYPE_DOUBLE = enumDSP_DOUBLE, DSP_VT_DOUBLE = enumDSP_DOUBLE,
        DOUBLE = enumDSP_IEEE_DOUBLE, DSP_DATA_TYPE_DOUBLE = enumDSP_IEEE_DOUBLE,
        DSP_VALUE_TYPE_LONGDOUBLE = enumDSP_LDOUBLE, DSP_VT_LONG_DOUBLE = enumDSP_LDOUBLE,
        /// <summary>
        /// NONE is -1, below every other member, so a range test from 0 to enumDSP_LASTVAL_INDEX
        /// excludes it.
        /// </summary>
        DSP_VALUE_TYPE_NONE = -1,
    }

    /// <summary>
    /// Zero here is ERR_INVALID_CACHE_LEVEL, so a zero-initialised field reads as an error rather
    /// than as TAG_RAM_ERROR_INTF_NONE.
    /// </summary>
    public enum tag_ram_error_intf_t : int {
        ERR_INVALID_CACHE_LEVEL = 0,
        ERR_NULL_TAG_RAM_ARRAY = 1,
        TAG_RAM_ERROR_INTF_NONE = 2,
    }
}
