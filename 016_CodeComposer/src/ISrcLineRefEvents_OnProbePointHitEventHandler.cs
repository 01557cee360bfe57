using System.Runtime.InteropServices;

namespace CodeComposer
{
    [TypeLibType(16)]
    [ComVisible(false)]
    public delegate void ISrcLineRefEvents_OnProbePointHitEventHandler();
}
