/*
 * Parameterless handler signature matching OnCancelButtonClicked in IStatusBarEvents.
 */
using System.Runtime.InteropServices;

namespace CodeComposer
{
    [ComVisible(false)]
    public delegate void IStatusBarEvents_OnCancelButtonClickedEventHandler();
}
