/*
 * Declares the COM collection of source documents, through which callers open existing files at a
 * given line, create new ones, fetch a document by index and enumerate them. Methods typed as
 * SourceFileDocument return live COM objects.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer
{
    [Guid("DE3BD486-C8DA-11D1-9329-0040055C1964")]
    [TypeLibType(4160)]
    [ComImport]
    [DefaultMember("Item")]
    public interface ISourceFileDocuments : System.Collections.IEnumerable
    {
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        SourceFileDocument OpenFileDocument([MarshalAs(UnmanagedType.BStr)][In] string file_name, [In] int line_number, [In] bool set_focus);

        /// <summary>
        /// DispId 0 and the DefaultMember attribute make Item the default member. The index is
        /// marshaled as a VARIANT, so its COM type follows the boxed managed value, such as an int
        /// or a string.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        SourceFileDocument Item([MarshalAs(UnmanagedType.Struct)][In] object index);

        /// <summary>
        /// DispId -4 marks the standard COM new-enum member, and the custom marshaler wraps the
        /// returned COM enumerator as an IEnumerator. The new modifier hides
        /// IEnumerable.GetEnumerator, so foreach reaches this version.
        /// </summary>
        [TypeLibFunc((short)1)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OpenExistingDocument([MarshalAs(UnmanagedType.BStr)][In] string szFileName, [In] int lLineNumber);

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateNewDocument([MarshalAs(UnmanagedType.BStr)][In] string szFileName);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OpenExistingDocumentEx([MarshalAs(UnmanagedType.BStr)][In] string szFileName, [In] int lLineNumber, [In] bool use_external_editor);

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateNewDocumentEx([MarshalAs(UnmanagedType.BStr)][In] string szFileName, [In] bool use_external_editor);
    }
}
