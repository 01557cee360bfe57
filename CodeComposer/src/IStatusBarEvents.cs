/*
 * COM source interface with one parameterless callback, raised when the status bar's cancel button
 * is clicked.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer
{
    [TypeLibType(4352)]
    [ComImport]
    [Guid("21F0189C-A43E-11D3-99BD-0040055C1964")]
    public interface IStatusBarEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnCancelButtonClicked();
    }
}
