using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace CodeComposer
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("542C1C3A-9CC0-4B8F-96AB-0DA4FA6B780D")]
	public partial class BreakpointClass : IBreakpoint, Breakpoint
	{
		/// <summary>
		///   Creates a clone of this Breakpoint object. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern Breakpoint Clone();

		/// <summary>
		///   Sets a logical condition associated with this breakpoint. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void SetLogicalCondition([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sCondition);

		/// <summary>
		///   Gets a logical condition, if present, associated with this breakpoint. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string GetLogicalCondition();

		/// <summary>
		///   Sets the initial skip count for this breakpoint. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern void SetLogicalSkipCount([In] uint nCount);

		/// <summary>
		///   Returns an initial skip count and remaining skip count for this breakpoint. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern uint GetLogicalSkipCount(out uint pnCountRemaining);

		/// <summary>
		///   Sets a logic action object and action parameter object for this breakpoint. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		public virtual extern void SetLogicalAction([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] BreakpointActionParameter pParameter, [In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] BreakpointActionListener pListener);

		/// <summary>
		///   Returns the logical action object and parameter object for this breakpoint. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern BreakpointActionListener GetLogicalAction([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out BreakpointActionParameter ppParameter);

		/// <summary>
		///   Tests if another breakpoint object is equivalent to this object. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern bool IsEqual([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Breakpoint pBreakpoint);
	}
}
