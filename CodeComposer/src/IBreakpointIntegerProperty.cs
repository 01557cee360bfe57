using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer;

/// <summary>
/// Breakpoint property whose notion of "value" is a 64-bit integer,
/// represented as a pair of 32-bit unsigned integers.
/// </summary>
[ComImport, TypeLibType((short)0x1040), Guid("CF372689-52BC-4789-8075-4170C17847DF")]
public partial interface IBreakpointIntegerProperty : IBreakpointProperty {
    /// <summary>
    /// Returns the 64-bit representation of the property value.
    /// </summary>
    /// <param name="pnUpperBits">Upper 32 bits of value.</param>
    /// <returns>Lower 32 bits of value.</returns>
    [MethodImpl(MethodImplOptions.InternalCall )]
    [DispId( 7 )]
    uint GetValue(out uint pnUpperBits);

    /// <summary>
    /// Sets the value of the property.
    /// </summary>
    /// <param name="nUpperBits">Upper 32 bits of value.</param>
    /// <param name="nLowerBits">Lower 32 bits of value.</param>
    [MethodImpl(MethodImplOptions.InternalCall )]
    [DispId( 8 )]
    void SetValue([In] uint nUpperBits, [In] uint nLowerBits);

    /// <summary>
    /// Tells whether an allowed value range exists for the property,
    /// and if so, reports its bounds.
    /// </summary>
    /// <param name="pnUpperMin">Upper 32 bits of minimum range value.</param>
    /// <param name="pnLowerMin">Lower 32 bits of minimum range value.</param>
    /// <param name="pnUpperMax">Upper 32 bits of maximum range value.</param>
    /// <param name="pnLowerMax">Lower 32 bits of maximum range value.</param>
    /// <returns><c>true</c> if allowed value ranges exist.</returns>
    [MethodImpl(MethodImplOptions.InternalCall )]
    [DispId( 10 )]
    bool HasAllowedRange(out uint pnUpperMin, out uint pnLowerMin, out uint pnUpperMax, out uint pnLowerMax);
}
