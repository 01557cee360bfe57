namespace PROPERTYPAGEMANAGERLib
{
    using System.Runtime.InteropServices;

    // The coclass interface and the event interfaces (the control raises no events to managed code) that
    // the declarations beside them name.
    [ComImport, Guid("2B4AB828-9E75-4FB2-B10E-E0974ECFD11E"), CoClass(typeof(PropertyPageManagerClass))]
    public interface PropertyPageManager : _DPropertyPageManager { }

    [ComImport, Guid("3676A498-0B0B-4AA3-9D49-48583C8253C8"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DPropertyPageManagerEvents { }

    public interface _DPropertyPageManagerEvents_Event { }

    // Help icon modes for IPropMgr.SetHelpIconVisibility (0 hides the icon).
    public enum HELPMODE
    {
        IPM_HELP_ALL = 1,
    }
}
