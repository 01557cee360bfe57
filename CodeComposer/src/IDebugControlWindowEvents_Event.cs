/*
 * Declares the single add_ and remove_ pair for the layout-switch-completed event, both under
 * DispId 8000, for the debug control window provider.
 */
using System;
using System.Runtime.InteropServices;

namespace CodeComposer
{
	[Guid("05331E10-DD8E-4F18-9BCA-DA3819E788E2"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(false)]
	public interface IDebugControlWindowEvents_Event
	{
		[DispId(8000)]
		void add_OnLayoutSwitchCompleted(IDebugControlWindowEvents_OnLayoutSwitchCompletedEventHandler handler);

		[DispId(8000)]
		void remove_OnLayoutSwitchCompleted(IDebugControlWindowEvents_OnLayoutSwitchCompletedEventHandler handler);
	}
}
