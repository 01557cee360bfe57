namespace MMUPAGETABLEVIEWERLib
{
    using System.Runtime.InteropServices;

    // The coclass interface and the event interfaces (the control raises no events to managed code) that
    // the declarations beside them name.
    [ComImport, Guid("A997B705-46F4-4100-A3C7-74E5C0EE32B1"), CoClass(typeof(MMUPageTableViewerClass))]
    public interface MMUPageTableViewer : _DMMUPageTableViewer { }

    [ComImport, Guid("734DECC3-BE3B-48A7-8545-3E6663951F90"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DMMUPageTableViewerEvents { }

    public interface _DMMUPageTableViewerEvents_Event { }
}
