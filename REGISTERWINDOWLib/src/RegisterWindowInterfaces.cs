namespace REGISTERWINDOWLib
{
    using System.Runtime.InteropServices;

    // The coclass interface and the event interfaces (the control raises no events to managed code) that
    // the declarations beside them name.
    [ComImport, Guid("F2926050-F9F9-48D1-87C3-F31B56422EAC"), CoClass(typeof(RegisterWindowClass))]
    public interface RegisterWindow : _DRegisterWindow { }

    [ComImport, Guid("EE5558B1-C2A3-44B0-ABAC-F70AB3BC812D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DRegisterWindowEvents { }

    public interface _DRegisterWindowEvents_Event { }
}
