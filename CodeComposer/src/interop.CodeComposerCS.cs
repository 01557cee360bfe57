/*
 * Declares managed COM import wrappers for a register server, a Real-Time Data Exchange channel,
 * COFF section information, and source-file documents. Each class is marked ComImport and has only
 * extern virtual members, so the runtime creates the COM object from the class Guid and forwards
 * every call to it. ClassInterfaceType.None means no class interface is generated, and calls go
 * through the implemented interfaces. String arguments and results cross as BSTRs, object
 * arguments as VARIANTs, and Register or SourceFileDocument results as COM interface pointers
 * wrapped by the runtime.
 */
namespace CodeComposer
{
  using System;
  using System.Reflection;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The RegisterServerClass class provides a managed representation of the
  /// IRegisterServer interface.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("256AF311-EF43-41B3-AC79-032C2526BC52")]
  [ComSourceInterfaces("CodeComposer.IRegisterServerEvents\0\0")]
  [ComImport]
  public class RegisterServerClass : IRegisterServer, RegisterServer
  {
    /// <summary>
    /// Each DispId is the dispatch number that late-bound callers use, and it must match the COM
    /// interface; changing one sends such calls to a different method.
    /// </summary>
    [DispId(1)]
    public virtual extern int GetNumRegisters();
    /// <summary>
    /// The argument is an integer passed by value, and the Register result is a COM interface
    /// pointer that the runtime wraps as a managed object.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(2)]
    public virtual extern Register GetRegisterByName([In] int nRegisterIndex);
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(3)]
    public virtual extern Register GetRegisterByAddress([In] int nRegisterIndex);
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(4)]
    public virtual extern Register FindRegisterByName([MarshalAs(UnmanagedType.BStr), In] string sRegisterName, out int nIndex);
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(5)]
    public virtual extern Register FindRegisterByAddress([In] int nAddress, [In] int nPage, out int nIndex);
    [DispId(6)]
    public virtual extern int GetNumGroups();
    /// <summary>
    /// The runtime converts the returned BSTR into a managed string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(7)]
    public virtual extern string GetGroupName([In] int nGroupIndex);
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(8)]
    public virtual extern string GetGroupDescription([In] int nGroupIndex);
    [DispId(9)]
    public virtual extern int GetNumRegistersInGroup([In] int nGroupIndex);
    /// <summary>
    /// The register is selected by two indices, a group index and an index within that group.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(10)]
    public virtual extern Register GetRegisterInGroup([In] int nGroupIndex, [In] int nRegisterIndex);
  }

  /// <summary>
  /// The RtdxChannelClass class provides a managed representation of the
  /// IRtdxChannel interface.
  /// </summary>
  /// <remarks>
  /// A class that represents a  Real-Time Data Exchange (RTDX) channel used to transfer
  /// data between the host and the target DSP processor.
  /// </remarks>
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("62863EAF-1B22-11D2-8BC7-0040055AA9DB")]
  [ComImport]
  public class RtdxChannelClass : IRtdxChannel, RtdxChannel
  {
    /// <summary>
    /// Both strings cross as BSTRs, and the int result is the call's status.
    /// </summary>
    [DispId(1)]
    public virtual extern int Open([MarshalAs(UnmanagedType.BStr), In] string Channel_String, [MarshalAs(UnmanagedType.BStr), In] string Read_Write);
    [DispId(2)]
    public virtual extern int Close();
    /// <summary>
    /// pArr receives a VARIANT that the marshaler converts to a managed object; dataType and
    /// numBytes are passed by value, and the int result is the status.
    /// </summary>
    [DispId(3)]
    public virtual extern int Read([MarshalAs(UnmanagedType.Struct)] out object pArr, [In] int dataType, [In] int numBytes);
    [DispId(4)]
    public virtual extern int ReadI1(out byte pData);
    [DispId(5)]
    public virtual extern int ReadI2(out short pData);
    [DispId(6)]
    public virtual extern int ReadI4(out int pData);
    [DispId(7)]
    public virtual extern int ReadF4(out float pData);
    [DispId(8)]
    public virtual extern int ReadF8(out double pData);
    /// <summary>
    /// The ReadSA methods return their data through an out VARIANT and use the int return value for
    /// status.
    /// </summary>
    [DispId(9)]
    public virtual extern int ReadSAI1([MarshalAs(UnmanagedType.Struct)] out object pArr);
    [DispId(10)]
    public virtual extern int ReadSAI2([MarshalAs(UnmanagedType.Struct)] out object pArr);
    [DispId(11)]
    public virtual extern int ReadSAI4([MarshalAs(UnmanagedType.Struct)] out object pArr);
    [DispId(12)]
    public virtual extern int ReadSAF4([MarshalAs(UnmanagedType.Struct)] out object pArr);
    [DispId(13)]
    public virtual extern int ReadSAF8([MarshalAs(UnmanagedType.Struct)] out object pArr);
    /// <summary>
    /// The layout is reversed here: the data is the VARIANT return value, and the status comes back
    /// through pStatus.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Struct)]
    [DispId(14)]
    public virtual extern object ReadSAI2V(out int pStatus);
    [return: MarshalAs(UnmanagedType.Struct)]
    [DispId(15)]
    public virtual extern object ReadSAI4V(out int pStatus);
    /// <summary>
    /// arr goes out as a VARIANT; pNumBytes receives a count from the callee, and the int return
    /// value is the status.
    /// </summary>
    [DispId(16)]
    public virtual extern int Write([In, MarshalAs(UnmanagedType.Struct)] object arr, out int pNumBytes);
    [DispId(17)]
    public virtual extern int WriteI1([In] byte data, out int pNumBytes);
    [DispId(18)]
    public virtual extern int WriteI2([In] short data, out int pNumBytes);
    [DispId(19)]
    public virtual extern int WriteI4([In] int data, out int pNumBytes);
    [DispId(20)]
    public virtual extern int WriteF4([In] float data, out int pNumBytes);
    [DispId(21)]
    public virtual extern int WriteF8([In] double data, out int pNumBytes);
    [DispId(22)]
    public virtual extern int StatusOfWrite(out int pNumBytes);
    [DispId(23)]
    public virtual extern int Rewind();
    [DispId(24)]
    public virtual extern int Flush();
    [DispId(25)]
    public virtual extern int Seek([In] int MsgNum);
    [DispId(26)]
    public virtual extern int SeekData([In] int numBytes);
    [DispId(27)]
    public virtual extern int GotoNextMsg();
    [DispId(28)]
    public virtual extern int GetChannelID([MarshalAs(UnmanagedType.BStr), In] string Channel_String, out int chanId);
    [DispId(29)]
    public virtual extern int GetMsgID(out int pMsgId);
    [DispId(30)]
    public virtual extern int GetMsgNumber(out int pMsgNum);
    /// <summary>
    /// 0x1f is 31, so the numbering continues the decimal sequence above; either notation gives the
    /// same attribute value.
    /// </summary>
    [DispId(0x1f)]
    public virtual extern int GetNumMsgs(out int pNum);
    [DispId(0x20)]
    public virtual extern int GetMsgLength(out int pNumBytes);
    [DispId(0x21)]
    public virtual extern int Reset();
  }

  /// <summary>
  /// The SectionInfoClass class provides a managed representation of the
  /// ISectionInfo interface.
  /// </summary>
  /// <remarks>
  /// An object that accesses information about COFF file sections.
  /// </remarks>
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("6B92875E-AD96-4DC0-8768-9D05B03B517F")]
  [ComImport]
  public class SectionInfoClass : ISectionInfo, SectionInfo
  {
    /// <summary>
    /// The section name is returned as a BSTR and converted to a managed string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1)]
    public virtual extern string GetName();
    [DispId(2)]
    public virtual extern int GetNumber();
    [DispId(3)]
    public virtual extern int GetLength();
    [DispId(4)]
    public virtual extern int GetOverlayRunPage();
    [DispId(5)]
    public virtual extern int GetLoadLocation();
    [DispId(6)]
    public virtual extern int GetRunLocation();
    /// <summary>
    /// A bool return on a COM import method marshals as VARIANT_BOOL by default.
    /// </summary>
    [DispId(7)]
    public virtual extern bool IsCode();
    [DispId(8)]
    public virtual extern bool IsData();
  }

  /// <summary>
  /// The SourceFileDocumentClass class provides a managed representation of the
  /// ISourceFileDocument interface.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("E3ADD143-CE06-11D1-8FDA-44455354616F")]
  [ComImport]
  public class SourceFileDocumentClass : ISourceFileDocument, SourceFileDocument
  {
    /// <summary>
    /// Dispatch numbers for this interface start at 7.
    /// </summary>
    [DispId(7)]
    public virtual extern void Save();
    [DispId(8)]
    public virtual extern void Activate();
    [DispId(9)]
    public virtual extern void Close();
    [DispId(10)]
    public virtual extern void PrintDocument();
    /// <summary>
    /// A string parameter without [In] is still passed in only, because that is the default
    /// direction for strings.
    /// </summary>
    [DispId(11)]
    public virtual extern void SaveAs([MarshalAs(UnmanagedType.BStr)] string str_save_as);
    [DispId(12)]
    public virtual extern void Undo();
    [DispId(13)]
    public virtual extern void Redo();
    [DispId(14)]
    public virtual extern void Cut();
    [DispId(15)]
    public virtual extern void Paste();
    [DispId(0x10)]
    public virtual extern void GetMarkedText();
    [DispId(0x11)]
    public virtual extern void InsertText([MarshalAs(UnmanagedType.BStr)] string text_to_insert);
    /// <summary>
    /// The found or not-found result crosses as a VARIANT_BOOL.
    /// </summary>
    [DispId(0x18)]
    public virtual extern bool FindAndMarkText([MarshalAs(UnmanagedType.BStr), In] string string_to_find);
    [DispId(0x19)]
    public virtual extern void GoToEndOfFile();
    [DispId(0x1a)]
    public virtual extern void GoToBegOfFile();
    [DispId(0x1b)]
    public virtual extern void GoToEndOfLine([In] int line_number);
    [DispId(0x1c)]
    public virtual extern void GoToBegOfLine([In] int line_number);
    /// <summary>
    /// This DispId is written in decimal among hex values; 30 equals 0x1e.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(30)]
    public virtual extern string GetLine([In] int line_number);
    [DispId(0x1f)]
    public virtual extern void SetLine([In] int line_number, [MarshalAs(UnmanagedType.BStr), In] string line_of_text);
    [DispId(0x20)]
    public virtual extern void AppendText([MarshalAs(UnmanagedType.BStr), In] string text_to_append);
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(0x23)]
    public virtual extern string GetMarkedWord();
    /// <summary>
    /// bReplace is marshaled as a VARIANT_BOOL, as bool parameters are by default in COM interop.
    /// </summary>
    [DispId(0x24)]
    public virtual extern void SaveAsWithReplace([MarshalAs(UnmanagedType.BStr), In] string str_save_as, bool bReplace);
  }
  /// <summary>
  /// The SourceFileDocuments2Class class provides a managed representation of the
  /// ISourceFileDocuments interface.
  /// </summary>
  /// <remarks>
  /// A collection of Source File documents.
  /// </remarks>
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("973B2CD2-E578-11D4-818F-00010234BD96")]
  [ComSourceInterfaces("CodeComposer.ISourceFileDocumentsEvents2\0\0")]
  [DefaultMember("Item")]
  [ComImport]
  public class SourceFileDocuments2Class : ISourceFileDocuments, SourceFileDocuments2, System.Collections.IEnumerable
  {
    /// <summary>
    /// The file name is a BSTR, while line_number and set_focus are passed by value; the opened
    /// document comes back as an interface pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(7)]
    public virtual extern SourceFileDocument OpenFileDocument([MarshalAs(UnmanagedType.BStr), In] string file_name, [In] int line_number, [In] bool set_focus);
    /// <summary>
    /// DispId 0 is the default dispatch member, which matches DefaultMember("Item"); index is a
    /// VARIANT, so its type is left to the COM side.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(0)]
    public virtual extern SourceFileDocument Item([MarshalAs(UnmanagedType.Struct), In] object index);
    /// <summary>
    /// DispId -4 is the standard new-enumerator ID; the custom marshaler turns the returned COM
    /// enumerator into an IEnumerator so foreach works through IEnumerable, and TypeLibFunc flag 1
    /// marks the function restricted.
    /// </summary>
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [TypeLibFunc((short) 1)]
    [DispId(-4)]
    public virtual extern System.Collections.IEnumerator GetEnumerator();
    /// <summary>
    /// This overload opens a file at a line number without returning a document object.
    /// </summary>
    [DispId(9)]
    public virtual extern void OpenExistingDocument([MarshalAs(UnmanagedType.BStr), In] string szFileName, [In] int lLineNumber);
    [DispId(10)]
    public virtual extern void CreateNewDocument([MarshalAs(UnmanagedType.BStr), In] string szFileName);
    /// <summary>
    /// This variant adds the use_external_editor flag to the arguments of OpenExistingDocument.
    /// </summary>
    [DispId(11)]
    public virtual extern void OpenExistingDocumentEx([MarshalAs(UnmanagedType.BStr), In] string szFileName, [In] int lLineNumber, [In] bool use_external_editor);
    /// <summary>
    /// This variant adds the use_external_editor flag to the arguments of CreateNewDocument.
    /// </summary>
    [DispId(12)]
    public virtual extern void CreateNewDocumentEx([MarshalAs(UnmanagedType.BStr), In] string szFileName, [In] bool use_external_editor);
  }
}
