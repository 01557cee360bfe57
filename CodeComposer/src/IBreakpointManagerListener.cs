namespace CodeComposer
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// <para>Generated from IDL: interface ICodeComposer.IBreakpointManagerListener</para>
	/// </summary>
	[Guid("91C0C0C7-38F9-4BA9-AC0B-4D1BEBB51B9C"), 
	 ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
	public interface IBreakpointManagerListener
	{
		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManagerListener.BreakpointAdded</para>
		/// <para>Argument pAddedBreakpoint is [in]</para>
		/// </summary>
		void BreakpointAdded([In, MarshalAs(UnmanagedType.Interface)] Breakpoint pAddedBreakpoint);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManagerListener.BreakpointRemoved</para>
		/// <para>Argument pRemovedBreakpoint is [in]</para>
		/// </summary>
		void BreakpointRemoved([In, MarshalAs(UnmanagedType.Interface)] Breakpoint pRemovedBreakpoint);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManagerListener.BreakpointEnabled</para>
		/// <para>Argument pEnabledBreakpoint is [in]</para>
		/// </summary>
		void BreakpointEnabled([In, MarshalAs(UnmanagedType.Interface)] Breakpoint pEnabledBreakpoint);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManagerListener.BreakpointDisabled</para>
		/// <para>Argument pDisabledBreakpoint is [in]</para>
		/// </summary>
		void BreakpointDisabled([In, MarshalAs(UnmanagedType.Interface)] Breakpoint pDisabledBreakpoint);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManagerListener.BreakpointHit</para>
		/// <para>Argument pTriggeredBkpt is [in]</para>
		/// <para>Argument bActionTriggered is [in]</para>
		/// </summary>
		void BreakpointHit([In, MarshalAs(UnmanagedType.Interface)] Breakpoint pTriggeredBkpt,
			[In] bool bActionTriggered);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManagerListener.GroupCreated</para>
		/// <para>Argument sGroupName is [in]</para>
		/// </summary>
		void GroupCreated([In, MarshalAs(UnmanagedType.BStr)] string sGroupName);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManagerListener.GroupDeleted</para>
		/// <para>Argument sGroupName is [in]</para>
		/// </summary>
		void GroupDeleted([In, MarshalAs(UnmanagedType.BStr)] string sGroupName);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManagerListener.ActionListenerAdded</para>
		/// <para>Argument pListener is [in]</para>
		/// </summary>
		void ActionListenerAdded([In, MarshalAs(UnmanagedType.Interface)] BreakpointActionListener pListener);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManagerListener.ActionListenerRemoved</para>
		/// <para>Argument pListener is [in]</para>
		/// </summary>
		void ActionListenerRemoved([In, MarshalAs(UnmanagedType.Interface)] BreakpointActionListener pListener);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManagerListener.BatchUpdateStarted</para>
		/// </summary>
		void BatchUpdateStarted();

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManagerListener.BatchUpdateFinished</para>
		/// </summary>
		void BatchUpdateFinished();
	}

	/// <summary>
	/// <para>Defines the event 'IBreakpointManagerListener.BreakpointAddedEventHandler'</para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void IBreakpointManagerListener_BreakpointAddedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Breakpoint pAddedBreakpoint);

	/// <summary>
	/// <para>Defines the event 'IBreakpointManagerListener.BreakpointRemovedEventHandler'</para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void IBreakpointManagerListener_BreakpointRemovedEventHandler([In, MarshalAs(UnmanagedType.Interface)] Breakpoint pRemovedBreakpoint);

	/// <summary>
	/// <para>Defines the event 'IBreakpointManagerListener.BreakpointEnabledEventHandler'</para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void IBreakpointManagerListener_BreakpointEnabledEventHandler([In, MarshalAs(UnmanagedType.Interface)] Breakpoint pEnabledBreakpoint);

	/// <summary>
	/// <para>Defines the event 'IBreakpointManagerListener.BreakpointDisabledEventHandler'</para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void IBreakpointManagerListener_BreakpointDisabledEventHandler([In, MarshalAs(UnmanagedType.Interface)] Breakpoint pDisabledBreakpoint);

	/// <summary>
	/// <para>Defines the event 'IBreakpointManagerListener.BreakpointHitEventHandler'</para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void IBreakpointManagerListener_BreakpointHitEventHandler([In, MarshalAs(UnmanagedType.Interface)] Breakpoint pTriggeredBkpt, [In] bool bActionTriggered);

	/// <summary>
	/// <para>Defines the event 'IBreakpointManagerListener.GroupCreatedEventHandler'</para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void IBreakpointManagerListener_GroupCreatedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string sGroupName);

	/// <summary>
	/// <para>Defines the event 'IBreakpointManagerListener.GroupDeletedEventHandler'</para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void IBreakpointManagerListener_GroupDeletedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string sGroupName);

	/// <summary>
	/// <para>Defines the event 'IBreakpointManagerListener.ActionListenerAddedEventHandler'</para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void IBreakpointManagerListener_ActionListenerAddedEventHandler([In, MarshalAs(UnmanagedType.Interface)] BreakpointActionListener pListener);

	/// <summary>
	/// <para>Defines the event 'IBreakpointManagerListener.ActionListenerRemovedEventHandler'</para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void IBreakpointManagerListener_ActionListenerRemovedEventHandler([In, MarshalAs(UnmanagedType.Interface)] BreakpointActionListener pListener);

	/// <summary>
	/// <para>Defines the event 'IBreakpointManagerListener.BatchUpdateStartedEventHandler'</para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void IBreakpointManagerListener_BatchUpdateStartedEventHandler();

	/// <summary>
	/// <para>Defines the event 'IBreakpointManagerListener.BatchUpdateFinishedEventHandler'</para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void IBreakpointManagerListener_BatchUpdateFinishedEventHandler();
}
