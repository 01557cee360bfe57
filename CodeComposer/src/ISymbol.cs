/*
 * Declares the COM symbol interface with GetValue, which passes a DspValue interface reference to
 * the COM side as an input argument.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer
{
    [Guid("8AA2DB22-104A-11D2-97DD-0040055C1964")]
    [ComImport]
    [TypeLibType(4160)]
    public partial interface ISymbol
    {
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetValue([MarshalAs(UnmanagedType.Interface)][In] DspValue value);
    }
}
