using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer;

/// <summary>
/// Array types.
/// </summary>
[ComImport, Guid("8478C637-A27A-11D3-828B-00105A9E1BC5"), TypeLibType((short)0x1040)]
public interface IArrayType {
    /// <returns>a string representation.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    string GetString();

    /// <returns>the number of elements in the array.</returns>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    int GetNumElements();

    /// <returns>a type representing the element type.</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    Type GetElementType();
}
