/*
 * Describes a reference type in the COM object model. It gives the type's text form as a BSTR, its
 * size in bits, and the type it refers to, which is returned as a COM interface.
 */
namespace CodeComposer
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("9211B858-B3C7-11D3-829C-00105A9E1BC5"), TypeLibType(0x1040), ComImport]
    public interface IReferenceType
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetString();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetBitSize();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Type GetReferentType();
    }
}
