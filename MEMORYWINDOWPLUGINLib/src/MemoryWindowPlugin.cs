namespace MEMORYWINDOWPLUGINLib
{
    using System.Runtime.InteropServices;

    // The coclass interface and the event interfaces (the control raises no events to managed code) that
    // the declarations beside them name.
    [ComImport, Guid("827C66C5-E068-4213-85E8-83DABC91CA4A"), CoClass(typeof(MemoryWindowPluginClass))]
    public interface MemoryWindowPlugin : _DMemoryWindowPlugin { }

    [ComImport, Guid("9DFB4523-82F3-44CE-B5E9-0BCF6542B891"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DMemoryWindowPluginEvents { }

    public interface _DMemoryWindowPluginEvents_Event { }
}
