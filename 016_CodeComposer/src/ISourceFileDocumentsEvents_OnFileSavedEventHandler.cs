using System.Runtime.InteropServices;

namespace CodeComposer
{
    [ComVisible(false)]
    [TypeLibType(16)]
    public delegate void ISourceFileDocumentsEvents_OnFileSavedEventHandler([MarshalAs(UnmanagedType.IDispatch)][In] object fileSaved);
}
