/*
 * Declares ComImport wrappers for the FileInfo, ExecObj, DspValue and EditorButton COM classes,
 * plus two plain status enums. Each class has TypeLibType 2, which is FCanCreate, and
 * ClassInterface 0, which is ClassInterfaceType.None, so members are reached through the
 * interfaces the class lists. Every member is extern with InternalCall and the Runtime code type,
 * so the runtime supplies the body and forwards the call to the COM object; the DispId is the
 * number late-bound callers dispatch by. Objects pass between members as interfaces: FileInfoClass
 * yields FunctionInfo and LineInfo, ExecObjClass yields a DspTask, and most DspValueClass
 * operations take and return DspValue.
 */
namespace CodeComposer
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Creating this with new makes COM instantiate the class whose ID is the Guid below; each
    /// member then forwards to that object.
    /// </summary>
    [ComImport()]
    [Guid("C9EB233B-A1BC-11D3-8A13-0080ADC9C0C7")]
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    public class FileInfoClass : IFileInfo, FileInfo
    {
        
        // Methods
        [DispId(1)]
        [return :
        MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetName();
        
        /// <summary>
        /// The count comes back as a 32-bit int, and GetFunctionInfo below reaches a function by
        /// number.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetNumFunctions();
        
        /// <summary>
        /// nFunctionNum goes to the server with no check on this side, so the server decides which
        /// numbers are valid and what happens outside them. The result comes back as a FunctionInfo
        /// interface.
        /// </summary>
        [DispId(3)]
        [return :
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern FunctionInfo GetFunctionInfo([In()] int nFunctionNum);

        /// <summary>
        /// Takes no index, unlike GetFunctionInfo. The LineInfo comes back as an interface, so its
        /// members are reached through ILineInfo.
        /// </summary>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern LineInfo GetStaticLineInfo();
    }

    /// <summary>
    /// Follows the same creation and forwarding pattern as FileInfoClass, with a count, a list and
    /// a DspTask as its three results.
    /// </summary>
    [ComImport()]
    [Guid("893A3827-A287-418B-B6A1-4DFC7993265A")]
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    public class ExecObjClass : IExecObj, ExecObj
    {
        
        // Methods
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetNumExecObj();
        
        /// <summary>
        /// MarshalAs Struct on an object return means a VARIANT, so the result's CLR type depends
        /// on what the server stores; a VARIANT array, for one, arrives as a managed array. Test
        /// the type before casting, and don't take its length from GetNumExecObj without checking.
        /// </summary>
        [DispId(2)]
        [return : MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetListOfExecObjHandles();
        
        /// <summary>
        /// Takes no argument and returns a DspTask interface, so the task is whichever one the
        /// server associates with this object.
        /// </summary>
        [DispId(3)]
        [return :
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspTask GetDspTask();
    }
    
    /// <summary>
    /// Wraps one target data value. The arithmetic, bitwise, shift and comparison members each take
    /// another DspValue, a host int or short, or nothing. The Type getter, the size members and the
    /// string forms read the value's kind and text.
    /// </summary>
    [ComImport()]
    [Guid("E9204884-CD74-11D1-932A-0040055C1964")]
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    public class DspValueClass : IDspValue, DspValue
    {
        
        // Methods
        [DispId(1)]
        public virtual extern enumDspValueType Type { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double ToDouble();
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ToLong();
        
        /// <summary>
        /// This is an overload, not an override: ToString() with no arguments still runs
        /// object.ToString. Q defaults to 0, and the C# compiler writes that 0 into any call that
        /// omits it, so the server receives a Q on every call from C#.
        /// </summary>
        [DispId(4)]
        [return :
        MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string ToString([In()] DSP_VALUE_FMT dspValueFmt, [In()] short Q = 0);
        
        /// <summary>
        /// The string forms from here through ToStringBinary take no arguments, so each method name
        /// alone fixes the format. Only ToStringReal and ToStringScientific accept a Q, again
        /// defaulting to 0.
        /// </summary>
        [DispId(5)]
        [return :
        MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string ToStringCStyleHex();
        
        [DispId(6)]
        [return :
        MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string ToStringTIStyleHex();
        
        [DispId(7)]
        [return :
        MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string ToStringSignedInt();
        
        [DispId(8)]
        [return :
        MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string ToStringUnsignedInt();
        
        [DispId(9)]
        [return :
        MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string ToStringOctal();
        
        [DispId(10)]
        [return :
        MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string ToStringChar();
        
        [DispId(11)]
        [return :
        MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string ToStringPackedChar();
        
        [DispId(12)]
        [return :
        MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string ToStringBinary();
        
        [DispId(13)]
        [return :
        MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string ToStringReal([In()] short Q = 0);
        
        [DispId(14)]
        [return :
        MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string ToStringScientific([In()] short Q = 0);
        
        /// <summary>
        /// bitPos is a short, and GetBit returns the bit as a short too. SetBit and ClearBit return
        /// nothing, so any effect they have shows only on later reads of this same object.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short GetBit([In()] short bitPos);
        
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetBit([In()] short bitPos);
        
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearBit([In()] short bitPos);
        
        /// <summary>
        /// BitSizeOf returns a short and SizeOf an int. SizeOf2 below also takes a page number,
        /// which the parameterless SizeOf cannot pass.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short BitSizeOf();
        
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SizeOf();
        
        /// <summary>
        /// Negate and the binary operators after it return a DspValue interface rather than void,
        /// so calls can chain, as in a.Plus(b).Multiply(c).
        /// </summary>
        [DispId(20)]
        [return :
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspValue Negate();
        
        /// <summary>
        /// The operand is marshalled as an interface pointer, so pVal must be a DspValue the COM
        /// side can call, such as a DspValueClass instance or one returned by another member here.
        /// </summary>
        [DispId(21)]
        [return :
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspValue Plus([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pVal);
        
        [DispId(22)]
        [return :
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspValue Minus([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pVal);
        
        [DispId(23)]
        [return :
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspValue Multiply([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pVal);
        
        [DispId(24)]
        [return :
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspValue Divide([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pVal);
        
        [DispId(25)]
        [return :
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspValue Modulus([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pVal);
        
        [DispId(26)]
        [return :
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspValue ShiftLeft([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pVal);
        
        [DispId(27)]
        [return :
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspValue ShiftRight([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pVal);
        
        /// <summary>
        /// The Long forms take a plain 32-bit int in place of a DspValue, so a constant needs no
        /// second COM object: x.PlusLong(1) instead of building a DspValue that holds 1.
        /// </summary>
        [DispId(28)]
        [return :
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspValue PlusLong([In()] int val);
        
        [DispId(29)]
        [return :
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspValue MinusLong([In()] int val);
        
        [DispId(30)]
        [return :
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspValue MultiplyLong([In()] int val);
        
        /// <summary>
        /// ShiftLeftShort and ShiftRightShort take the shift count as a short, whereas ShiftLeft
        /// and ShiftRight take it as a DspValue.
        /// </summary>
        [DispId(31)]
        [return :
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspValue ShiftLeftShort([In()] short val);
        
        [DispId(32)]
        [return :
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspValue ShiftRightShort([In()] short val);
        
        [DispId(33)]
        [return :
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspValue Complement();
        
        [DispId(34)]
        [return :
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspValue Or([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pVal);
        
        [DispId(35)]
        [return :
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspValue And([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pVal);
        
        [DispId(36)]
        [return :
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspValue Xor([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pVal);
        
        /// <summary>
        /// The Assign members return nothing, unlike the operators above, so anything they do is
        /// seen only through this object. AssignLong and AssignDouble take host numbers directly.
        /// </summary>
        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Assign([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pVal);
        
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AssignLong([In()] int val);
        
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AssignDouble([In()] double val);
        
        /// <summary>
        /// Comparisons return a C# bool. COM interop marshals bool as VARIANT_BOOL by default, so
        /// the server's -1 and 0 arrive as true and false.
        /// </summary>
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool LessThan([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pVal);
        
        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool LessEq([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pVal);
        
        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GreaterThan([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pVal);
        
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GreaterEq([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pVal);
        
        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool NotEqual([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pVal);
        
        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Equal([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pVal);
        
        /// <summary>
        /// LogicalOr, LogicalAnd and LogicalNot give a host bool, whereas Or, And and Complement
        /// return a DspValue.
        /// </summary>
        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool LogicalOr([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pVal);
        
        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool LogicalAnd([In()] [MarshalAs(UnmanagedType.Interface)] DspValue pVal);
        
        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool LogicalNot();
        
        /// <summary>
        /// The Long comparison forms compare against a 32-bit int, so x.LessThanLong(0) tests
        /// against zero without a second DspValue.
        /// </summary>
        [DispId(49)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool LessThanLong([In()] int val);
        
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool LessEqLong([In()] int val);
        
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GreaterThanLong([In()] int val);
        
        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GreaterEqLong([In()] int val);
        
        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool NotEqualLong([In()] int val);
        
        [DispId(54)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool EqualLong([In()] int val);
        
        /// <summary>
        /// LogicalOrBool and LogicalAndBool combine the value with a host bool and return a bool,
        /// with no DspValue on the other side.
        /// </summary>
        [DispId(55)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool LogicalOrBool([In()] bool val);
        
        [DispId(56)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool LogicalAndBool([In()] bool val);
        
        /// <summary>
        /// nDspValueType takes an enumDspValueType member. nQValue defaults to 0, and as with Q
        /// above, the compiler fills it in when a caller omits it.
        /// </summary>
        [DispId(57)]
        [return :
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspValue TypeCast([In()] enumDspValueType nDspValueType, [In()] int nQValue = 0);
        
        /// <summary>
        /// pageNum defaults to 1, not 0, so SizeOf2() and SizeOf2(0) ask about different pages.
        /// </summary>
        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SizeOf2([In()] short pageNum = 1);
        
        /// <summary>
        /// The result is an enumDspValueType, which gives several names to one value, so compare
        /// results by value rather than by the text Enum.ToString prints.
        /// </summary>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern enumDspValueType BestMatchedUDataType([In()] int nBits, [In()] short nPage);
    }
    
    /// <summary>
    /// Has a single member, with DispId 3 and SpecialName, which marks the name as special to tools
    /// the way property accessors are. C# still calls it directly as get_NextTextBuffer(n).
    /// </summary>
    [ComImport()]
    [Guid("920EE50C-2AB7-11D4-8E69-00105A9E1AF8")]
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    public class EditorButtonClass : IEditorButton, EditorButton
    {
        
        // Methods
        [DispId(3)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_NextTextBuffer([In()] int bufferStartNum);
    }

    /// <summary>
    /// A load result is a plain int: 0 is success and 1 to 14 each name one failure, so one test
    /// against FILELOAD_NOERROR separates success from every failure.
    /// </summary>
    public enum FileLoadError
    {
        FILELOAD_NOERROR = 0,
        INVALID_FILE_NAME = 1,
        NO_LISTING_FILE = 2,
        NO_TAG_FILE = 3,
        LISTING_FILE_TOO_OLD = 4,
        FILE_NOT_AVAILABLE = 5,
        INVALID_FILE_FORMAT = 6,
        USER_ABORT = 7,
        RELOAD_ERROR = 8,
        PROGRAM_LOADER_BUSY = 9,
        CL_DATA_ERROR = 10,
        INVALID_ENDIAN = 11,
        FILE_SIZE_ERROR = 12,
        TARGET_ERROR = 13,
        MEMORY_NOT_WRITABLE = 14,
    }

    /// <summary>
    /// Values rise from 0 for warning to 2 for fatal. So s &gt;= ERROR_SEVERE catches both severe
    /// and fatal, and default(ErrorSeverity) is ERROR_WARNING.
    /// </summary>
    public enum ErrorSeverity
    {
        ERROR_WARNING = 0,
        ERROR_SEVERE = 1,
        ERROR_FATAL = 2,
    }
}
