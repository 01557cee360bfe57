using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer;

/// <summary>
/// Class representing standard arithmetic types, namely:
/// <ul>
/// <li>void (no value)</li>
/// <li>integers (signed and unsigned), characters</li>
/// <li>floating point values</li>
/// </ul>
/// The specific mapping of these to sizes depends on the
/// target processor and is generally one of the platform's standard
/// ABIs.
/// </summary>
[ComImport, TypeLibType((short)0x1040), Guid("8478C636-A27A-11D3-828B-00105A9E1BC5")]
public interface IArithmeticType {
    /// <returns>String representation of this type.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    string GetString();

    /// <returns>Number of bits of data represented by this type.</returns>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    int GetBitSize();
}
