/*
 * COM source interface for source line reference callbacks: a change that carries an integer item
 * code, a probe point being hit, and selection.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer
{
    [Guid("BA1E1980-49D6-11D3-AF7B-0050047B815E")]
    [TypeLibType(4352)]
    [ComImport]
    public interface ISrcLineRefEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnChange([In] int itemChanged);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnProbePointHit();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnSelected();
    }
}
