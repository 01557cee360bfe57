/*
 * Declares the COM interface that describes one symbol: its plain and mangled names, its LValue
 * and SectionInfo objects, its file name, and whether it is held in a register. Strings come back
 * as BSTRs, and object results come back as COM interface pointers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer
{
    [Guid("A4BBD91C-7B3B-11D3-827C-00105A9E1BC5")]
    [TypeLibType(4160)]
    [ComImport]
    public interface ISymbolInfo
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string GetName();

        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string GetMangledName();

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        LValue GetLValue();

        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        SectionInfo GetSection();

        /// <summary>
        /// Both results return through out parameters rather than a return value, so each call must
        /// supply a bool variable and an int variable.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsRegisterSymbol(out bool bREg, out int regNo);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFileName();
    }
}
