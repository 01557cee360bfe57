namespace CACHETAGRAMVIEWERLib
{
    using System.Runtime.InteropServices;

    // The coclass interface and the event interfaces (the control raises no events to managed code) that
    // the declarations beside them name.
    [ComImport, Guid("B4751399-67E4-465F-8AAF-28EA94EB8300"), CoClass(typeof(CacheTagRAMViewerClass))]
    public interface CacheTagRAMViewer : _DCacheTagRAMViewer { }

    [ComImport, Guid("BAA7883E-EFE4-43D6-8B4B-D916E939F7EB"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DCacheTagRAMViewerEvents { }

    public interface _DCacheTagRAMViewerEvents_Event { }
}
