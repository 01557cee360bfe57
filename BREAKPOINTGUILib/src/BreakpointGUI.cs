namespace BREAKPOINTGUILib
{
    using System.Runtime.InteropServices;

    // The coclass interface and the event interfaces (the control raises no events to managed code) that
    // the declarations beside them name.
    [ComImport, Guid("50C3DE91-B5B7-470A-86D3-9965495F1C50"), CoClass(typeof(BreakpointGUIClass))]
    public interface BreakpointGUI : _DBreakpointGUI { }

    [ComImport, Guid("3B2CEA6D-AA1E-4840-97B1-A047479AB2B2"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DBreakpointGUIEvents { }

    public interface _DBreakpointGUIEvents_Event { }
}
