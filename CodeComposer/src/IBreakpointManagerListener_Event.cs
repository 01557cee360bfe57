/*
 * Declares the managed side of the breakpoint manager's events as add_ and remove_ method pairs,
 * one pair per event, which the event provider implements by connecting each handler to the COM
 * event source. Each pair shares one DispId, grouped in the 1000s for groups, the 2000s for batch
 * updates and action listeners, and the 4000s for single breakpoints.
 */
using System;
using System.Runtime.InteropServices;

namespace CodeComposer
{
	/// <summary>
	/// ComVisible(false) keeps this interface out of reach of COM clients, and InterfaceIsIUnknown
	/// declares it as a plain vtable interface rather than a dispatch interface.
	/// </summary>
	[ComVisible(false), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("70AA6C1C-AC5B-46A2-89C0-26EA2D9FAD3A")]
	public interface IBreakpointManagerListener_Event
	{
		/// <summary>
		/// The add_ and remove_ methods of one event must carry the same DispId, since that number
		/// ties both to one member of the event source; keep them matched when adding or changing
		/// events.
		/// </summary>
		[DispId(2000)]
		void add_BatchUpdateFinished(IBreakpointManagerListener_BatchUpdateFinishedEventHandler handler);

		[DispId(2000)]
		void remove_BatchUpdateFinished(IBreakpointManagerListener_BatchUpdateFinishedEventHandler handler);

		[DispId(2001)]
		void add_BatchUpdateStarted(IBreakpointManagerListener_BatchUpdateStartedEventHandler handler);

		[DispId(2001)]
		void remove_BatchUpdateStarted(IBreakpointManagerListener_BatchUpdateStartedEventHandler handler);

		[DispId(2002)]
		void add_ActionListenerRemoved(IBreakpointManagerListener_ActionListenerRemovedEventHandler handler);

		[DispId(2002)]
		void remove_ActionListenerRemoved(IBreakpointManagerListener_ActionListenerRemovedEventHandler handler);

		[DispId(2003)]
		void add_ActionListenerAdded(IBreakpointManagerListener_ActionListenerAddedEventHandler handler);

		[DispId(2003)]
		void remove_ActionListenerAdded(IBreakpointManagerListener_ActionListenerAddedEventHandler handler);

		[DispId(1000)]
		void add_GroupDeleted(IBreakpointManagerListener_GroupDeletedEventHandler handler);

		[DispId(1000)]
		void remove_GroupDeleted(IBreakpointManagerListener_GroupDeletedEventHandler handler);

		[DispId(1001)]
		void add_GroupCreated(IBreakpointManagerListener_GroupCreatedEventHandler handler);

		[DispId(1001)]
		void remove_GroupCreated(IBreakpointManagerListener_GroupCreatedEventHandler handler);

		[DispId(4000)]
		void add_BreakpointHit(IBreakpointManagerListener_BreakpointHitEventHandler handler);

		[DispId(4000)]
		void remove_BreakpointHit(IBreakpointManagerListener_BreakpointHitEventHandler handler);

		[DispId(4001)]
		void add_BreakpointDisabled(IBreakpointManagerListener_BreakpointDisabledEventHandler handler);

		[DispId(4001)]
		void remove_BreakpointDisabled(IBreakpointManagerListener_BreakpointDisabledEventHandler handler);

		[DispId(4002)]
		void add_BreakpointEnabled(IBreakpointManagerListener_BreakpointEnabledEventHandler handler);

		[DispId(4002)]
		void remove_BreakpointEnabled(IBreakpointManagerListener_BreakpointEnabledEventHandler handler);

		[DispId(4003)]
		void add_BreakpointRemoved(IBreakpointManagerListener_BreakpointRemovedEventHandler handler);

		[DispId(4003)]
		void remove_BreakpointRemoved(IBreakpointManagerListener_BreakpointRemovedEventHandler handler);

		[DispId(4004)]
		void add_BreakpointAdded(IBreakpointManagerListener_BreakpointAddedEventHandler handler);

		[DispId(4004)]
		void remove_BreakpointAdded(IBreakpointManagerListener_BreakpointAddedEventHandler handler);
	}
}
