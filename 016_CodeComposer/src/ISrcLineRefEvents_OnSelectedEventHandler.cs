using System.Runtime.InteropServices;

namespace CodeComposer
{
    [ComVisible(false)]
    [TypeLibType(16)]
    public delegate void ISrcLineRefEvents_OnSelectedEventHandler();
}
