using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace CodeComposer
{
	[ComImport]
	[Guid("DA166C2D-5089-46D6-AC31-C90985A78299")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class BreakpointManagerListenerClass : IBreakpointManagerListener, BreakpointManagerListener
	{
		/// <summary>
		///   Called when another breakpoint object is added to the breakpoint manager. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void BreakpointAdded([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Breakpoint pAddedBreakpoint);

		/// <summary>
		///   Called when a breakpoint object is remove from the breakpoint manager. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void BreakpointRemoved([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Breakpoint pRemovedBreakpoint);

		/// <summary>
		///   Called when a breakpoint object is enabled. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void BreakpointEnabled([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Breakpoint pEnabledBreakpoint);

		/// <summary>
		///   Called when a breakpoint object is disabled. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void BreakpointDisabled([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Breakpoint pDisabledBreakpoint);

		/// <summary>
		///   Called when a breakpoint object is triggered. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void BreakpointHit([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Breakpoint pTriggeredBkpt, [In] bool bActionTriggered);

		/// <summary>
		///   Called when a breakpoint group is created. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GroupCreated([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sGroupName);

		/// <summary>
		///   Called when a breakpoint group is deleted. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GroupDeleted([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sGroupName);

		/// <summary>
		///   Called when a breakpoint action listener is added to the breakpoint manager. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ActionListenerAdded([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] BreakpointActionListener pListener);

		/// <summary>
		///   Called when a breakpoint action listener is removed from the breakpoint manager. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ActionListenerRemoved([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] BreakpointActionListener pListener);

		/// <summary>
		///   Called when the breakpoint manager starts a batch update. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void BatchUpdateStarted();

		/// <summary>
		///   Called when the breakpoint manager finishes a batch update. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void BatchUpdateFinished();
	}
}
