/*
 * Declares the COM interface that adds and removes a cancel button and a progress element on the
 * status bar. Each Create method has a matching Remove method, and all four calls are forwarded to
 * the COM object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer
{
    [Guid("BDFA3672-A753-11D3-99BF-0040055C1964")]
    [TypeLibType(4160)]
    [ComImport]
    public interface IStatusBar
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void CreateCancelButton();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void RemoveCancelButton();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void CreateProgress();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void RemoveProgress();
    }
}
