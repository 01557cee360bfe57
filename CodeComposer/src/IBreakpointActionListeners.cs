/*
 * Exposes a COM-owned collection of BreakpointActionListener objects. Item has DispId 0, so it is
 * the default member, and GetEnumerator lets callers walk the collection with foreach.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer;

/// <summary>
/// Collection of <see cref="BreakpointActionListener" />
/// structures.
/// </summary>
[ComImport, TypeLibType((short)0x1040), Guid("5A5C1C27-E21E-4DA3-90D2-47B961DB5D6A")]
[DefaultMember("Item")]
public interface IBreakpointActionListeners : IEnumerable {
    /// <returns>
    /// <para>The <see cref="BreakpointActionListener" />
    /// encapsulation at <c>nIndex</c>.</para>
    /// </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall )]
    [DispId( 0 )]
    BreakpointActionListener Item([In, MarshalAs(UnmanagedType.Struct)] object nIndex);

    /// <summary>
    /// DispId -4 marks the COM new-enum method, and the custom marshaler turns the native
    /// IEnumVARIANT into an IEnumerator.
    /// </summary>
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    [TypeLibFunc((short)1)]
    new IEnumerator GetEnumerator();
}
