using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer;

/// <summary>
/// Allows <see cref="FormattedBreakpointListener" /> objects to designate
/// the parameter label for an item number.
/// </summary>
[ComImport, TypeLibType((short)0x1040), Guid("C08BF8EC-D8E8-4420-B9D1-A1B369B9B97E")]
public interface IBreakpointActionParameter {
    /// <returns>The parameter label for the specified item number.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall )]
    [SpecialName]
    [DispId( 5 )]
    string get_IndexDescription([In] uint nIndex);
}
