/*
 * Second debug window event set: one notification when the control window moves, and one when a
 * plugin is activated, carrying a handle as an int.
 */
namespace CodeComposer
{
	using System;
	using System.Runtime.InteropServices;

	// Interface IDebugControlWindowEvents2
	[ComImport()]
	[Guid("1919BD22-FB4F-4A94-AED4-5AD7F352F7D8")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
	public interface IDebugControlWindowEvents2
	{
		void OnControlWindowMoved();
		void OnPluginActivated([In] int hwndActivate);
	}
}
