/*
 * Declares the COM interface for a source line reference, through which callers register numbered,
 * named states with an icon ID. Callers can also set and query whether its range can be extended.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer
{
    [Guid("75EBB4F1-4680-11D3-AF79-0050047B815E")]
    [TypeLibType(4160)]
    [ComImport]
    public interface ISrcLineRef
    {
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddState([In] int nState, [MarshalAs(UnmanagedType.BStr)][In] string strState, [In] int IconID);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRangeExtendable([In] bool bCanExtend);

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsRangeExtendable();
    }
}
