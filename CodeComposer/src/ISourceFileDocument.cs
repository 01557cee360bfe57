/*
 * Declares the COM contract for one open source document, through which managed code saves,
 * closes, prints and edits it, moves the caret and reads or replaces lines by number. ComImport
 * with InternalCall methods means no managed body exists, so the runtime forwards every call to
 * the COM object behind the reference. Strings cross as BSTRs, and each method is addressed by its
 * DispId when a caller binds late.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer
{
    /// <summary>
    /// Members keep the declaration order of the COM interface because the runtime maps that order
    /// to vtable slots. Reordering or inserting members would send early-bound calls to the wrong
    /// method.
    /// </summary>
    [Guid("E3ADD142-CE06-11D1-8FDA-44455354616F")]
    [TypeLibType(4160)]
    [ComImport]
    public interface ISourceFileDocument
    {
        /// <summary>
        /// DispIds must match the COM type library, because late-bound IDispatch calls find a
        /// method by this number, not by its name.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Save();

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Activate();

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Close();

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PrintDocument();

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveAs ([MarshalAs(UnmanagedType.BStr)] string str_save_as);

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Undo();

        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Redo();

        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Cut();

        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Paste();

        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMarkedText();

        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InsertText([MarshalAs(UnmanagedType.BStr)] string text_to_insert);

        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool FindAndMarkText([MarshalAs(UnmanagedType.BStr)][In] string string_to_find);

        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GoToEndOfFile();

        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GoToBegOfFile();

        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GoToEndOfLine([In] int line_number);

        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GoToBegOfLine([In] int line_number);

        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLine([In] int line_number);

        /// <summary>
        /// SetLine takes the same kind of line_number as GetLine, so a line read with GetLine can
        /// be written back at that index.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLine([In] int line_number, [MarshalAs(UnmanagedType.BStr)][In] string line_of_text);

        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AppendText([MarshalAs(UnmanagedType.BStr)][In] string text_to_append);

        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMarkedWord();

        /// <summary>
        /// bReplace has no MarshalAs, so it is marshaled with the COM interop default for bool, a
        /// VARIANT_BOOL.
        /// </summary>
        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveAsWithReplace(
            [MarshalAs(UnmanagedType.BStr)] string str_save_as,
            bool bReplace);
    }
}
