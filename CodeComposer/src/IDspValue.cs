/*
 * Gives each attributed member a fixed dispatch number, so a call reaches the host member with
 * that number. Results that are host objects come back typed as DspValue, DspTask, OSManager or
 * DspBoards, and callers make further calls on them. IApplication alone declares its members
 * without dispatch numbers.
 */
namespace CodeComposer
{
    using System.Runtime.InteropServices;

    // Default interfaces of DspValueClass, valueClass, CUOEClass, TaskLevelDebugManagerClass and
    // DebugControlWindowClass, with the members the windows call (DispIds as on the classes), and the
    // application object that the windows create (its coclass is the host's).
    public interface IDspValue
    {
        [DispId(1)]
        enumDspValueType Type { get; }
        [DispId(2)]
        double ToDouble();
        [DispId(3)]
        int ToLong();
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ToString([In] DSP_VALUE_FMT dspValueFmt, [In] short Q = 0);
        [DispId(5)]
        string ToStringCStyleHex();
        [DispId(6)]
        string ToStringTIStyleHex();
        [DispId(7)]
        string ToStringSignedInt();
        [DispId(8)]
        string ToStringUnsignedInt();
        [DispId(9)]
        string ToStringOctal();
        [DispId(10)]
        string ToStringChar();
        [DispId(11)]
        string ToStringPackedChar();
        [DispId(12)]
        string ToStringBinary();
        [DispId(13)]
        string ToStringReal([In] short Q = 0);
        [DispId(14)]
        string ToStringScientific([In] short Q = 0);
        /// <summary>
        /// Gaps in the numbering, such as 14 to 19 and 28 to 37, are expected. A renumbered member
        /// would reach a different host method.
        /// </summary>
        [DispId(19)]
        int SizeOf();
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DspValue PlusLong([In] int val);
        [DispId(37)]
        void Assign([In, MarshalAs(UnmanagedType.Interface)] DspValue pVal);
        [DispId(38)]
        void AssignLong([In] int val);
        [DispId(39)]
        void AssignDouble([In] double val);
        [DispId(57)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DspValue TypeCast([In] enumDspValueType nDspValueType, [In] int nQValue = 0);
        /// <summary>
        /// Unlike the other optional parameters here, whose defaults are 0, pageNum defaults to 1.
        /// </summary>
        [DispId(58)]
        int SizeOf2([In] short pageNum = 1);
    }

    public interface IValue
    {
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DspValue GetDspValue();
    }

    public interface IUOE
    {
        [DispId(1)]
        int GetNumUOE();
        /// <summary>
        /// The list arrives as a VARIANT, so the caller must check its runtime type before casting
        /// it.
        /// </summary>
        [DispId(4)]
        void GetListOfUOEHandles([MarshalAs(UnmanagedType.Struct)] out object listOfChildren);
        [DispId(7)]
        int GetStatus();
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DspTask GetDspTask();
    }

    public interface ITaskLevelDebugManager
    {
        [DispId(5)]
        bool IsTaskLevelDebugEnabled();
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        OSManager GetOSManager();
    }

    public interface IDebugControlWindow
    {
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetCommandObject([In, MarshalAs(UnmanagedType.BStr)] string strCLSID);
        [DispId(27)]
        void OutputMessage([In, MarshalAs(UnmanagedType.BStr)] string strMessage, [In, MarshalAs(UnmanagedType.BStr)] string strColor);
        /// <summary>
        /// The storage argument goes out as IUnknown and the control comes back as IDispatch, so
        /// calls on the result are late-bound.
        /// </summary>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateActiveXControl([In, MarshalAs(UnmanagedType.BStr)] string strCLSID, [In] int nOptions, [In, MarshalAs(UnmanagedType.IUnknown)] object pStorage);
    }

    public interface IApplication
    {
        string AppDirectory { get; }
        DspBoards DspBoards { get; }
        uint GetColorFromPalette(string colorName);
    }

    /// <summary>
    /// Adds no members and only gives the application interface the name Application, so code can
    /// refer to the host object by that name.
    /// </summary>
    public interface Application : IApplication { }
}
