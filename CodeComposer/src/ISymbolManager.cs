/*
 * Declares the COM interface that returns SymbolPackage objects in two ways, through
 * GetSymbolPackage and CreateOfflineSymbolPackage, with both results marshaled as interface
 * pointers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer
{
    [Guid("5B0F24E9-712D-11D3-8278-00105A9E1BC5")]
    [ComImport]
    [TypeLibType(4160)]
    public interface ISymbolManager
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        SymbolPackage GetSymbolPackage();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SymbolPackage CreateOfflineSymbolPackage();
    }
}
