/*
 * Event interface through which the debug control window reports that a switch to a named layout
 * has completed, with the name passed as a BSTR.
 */
namespace CodeComposer
{
	using System.Runtime.InteropServices;

	// Interface IDebugControlWindowEvents
    [ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("AF66D3AC-DECA-424C-850E-0CED09719660")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
    public interface IDebugControlWindowEvents
    {
		void OnLayoutSwitchCompleted([MarshalAs(UnmanagedType.BStr), In]string strLayoutName);
    }
}
