/*
 * Parameterless handler signature matching the OnSelected callback of ISrcLineRefEvents.
 */
using System.Runtime.InteropServices;

namespace CodeComposer
{
    [ComVisible(false)]
    public delegate void ISrcLineRefEvents_OnSelectedEventHandler();
}
