namespace CodeComposer
{
	using System;
	using System.Runtime.InteropServices;

    [Guid("7D453A01-3E77-44A8-9193-3EA816A6A38E")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public partial interface IBreakpointManager
    {

        /// <summary>
        /// <para>Generated from IDL: method ICodeComposer.IBreakpointManager.CreateLocation</para>
        /// <para>Return type is ICodeComposer.IBreakpointLocation</para>
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(4)]
        BreakpointLocation CreateLocation();

        /// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManager.CreateBreakpoint</para>
		/// <para>Argument nType is [in]</para>
		/// <para>Return type is ICodeComposer.IBreakpoint</para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(7)]
        Breakpoint CreateBreakpoint([In] uint nType);


		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManager.Add</para>
		/// <para>Argument pBkptToAdd is [in]</para>
		/// </summary>
		[DispId(8)]
		void Add([In, MarshalAs(UnmanagedType.Interface)] Breakpoint pBkptToAdd);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManager.Enable</para>
		/// <para>Argument pBkptToEnable is [in]</para>
		/// </summary>
		[DispId(9)]
		void Enable([In, MarshalAs(UnmanagedType.Interface)] Breakpoint pBkptToEnable);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManager.Disable</para>
		/// <para>Argument pBkptToDisable is [in]</para>
		/// </summary>
		[DispId(10)]
		void Disable([In, MarshalAs(UnmanagedType.Interface)] Breakpoint pBkptToDisable);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManager.Remove</para>
		/// <para>Argument pBkptToRemove is [in]</para>
		/// </summary>
		[DispId(11)]
		void Remove([In, MarshalAs(UnmanagedType.Interface)] Breakpoint pBkptToRemove);

		/// <summary>
		/// <para>Generated from IDL: property ICodeComposer.IBreakpointManager.Group</para>
		/// <para>Argument nGroupNum is [in]</para>
		/// <para>Argument pVal is [out]</para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(13)]
        string get_Group([In] uint nGroupNum);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManager.CreateGroup</para>
		/// <para>Argument psGroupName is [in]</para>
		/// </summary>
		[DispId(14)]
		void CreateGroup([In, MarshalAs(UnmanagedType.BStr)] string psGroupName);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManager.DeleteGroup</para>
		/// <para>Argument psGroupName is [in]</para>
		/// </summary>
		[DispId(15)]
		void DeleteGroup([In, MarshalAs(UnmanagedType.BStr)] string psGroupName);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManager.GetBreakpoints</para>
		/// <para>Argument eState is [in]</para>
		/// <para>Argument pBkptCollection is [out], dim: 0</para>
		/// <para>Return type is ICodeComposer.IBreakpoints</para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(16)]
        Breakpoints GetBreakpoints([In] BreakpointState eState);

        /// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManager.GetBreakpoints</para>
		/// <para>Argument eState is [in]</para>
		/// <para>Argument pLocation is [in]</para>
		/// <para>Argument pBkptCollection is [out], dim: 0</para>
		/// <para>Return type is ICodeComposer.IBreakpoints</para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(17)]
        Breakpoints GetBreakpointsByLocation([In] BreakpointState eState,
			[In, MarshalAs(UnmanagedType.Interface)] BreakpointLocation pLocation);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManager.GetUserBreakpoints</para>
		/// <para>Argument eState is [in]</para>
		/// <para>Argument pBkptCollection is [out], dim: 0</para>
		/// <para>Return type is ICodeComposer.IBreakpoints</para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(18)]
        Breakpoints GetUserBreakpoints([In] BreakpointState eState);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManager.SaveConfiguration</para>
		/// <para>Argument psFileName is [in]</para>
		/// <para>Argument psError is [out], dim: 0</para>
		/// <para>Return type is BSTR</para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(19)]
        string SaveConfiguration([In, MarshalAs(UnmanagedType.BStr)] string psFileName);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointManager.RestoreConfiguration</para>
		/// <para>Argument psFileName is [in]</para>
		/// <para>Argument psError is [out], dim: 0</para>
		/// <para>Return type is BSTR</para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(20)]
        string RestoreConfiguration([In, MarshalAs(UnmanagedType.BStr)] string psFileName);


	}
}
