/*
 * Exposes a COM-owned collection of IAdvancedReset objects to .NET code. Callers can read Count,
 * fetch one entry through Item (DispId 0, so it is the default member), or walk every entry with
 * foreach. Every call is forwarded to the native object.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer;

/// <summary>
/// Collection of <see cref="IAdvancedReset" /> structures.
/// </summary>
[ComImport, TypeLibType((short)0x1040), Guid("F0D45699-0970-4A89-A781-4166064B2AB1")]
[DefaultMember("Item")]
public interface IAdvancedResets : IEnumerable {

    /// <returns>Number of items in the collection.</returns>
    [DispId( 1 )]
    int Count {[MethodImpl(MethodImplOptions.InternalCall )] [DispId( 1 )] get; }

    /// <returns>The <see cref="IAdvancedReset" /> encapsulation at <c>nIndex</c>.</returns>
    [MethodImpl(MethodImplOptions.InternalCall )]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId( 0 )]
    IAdvancedReset Item([In, MarshalAs(UnmanagedType.Struct)] object nIndex);

    /// <summary>
    /// DispId -4 is the standard COM new-enum id. The custom marshaler wraps the returned native
    /// IEnumVARIANT as an IEnumerator, and the restricted flag hides the method from type-library
    /// browsers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    [TypeLibFunc((short)1)]
    new IEnumerator GetEnumerator();
}
