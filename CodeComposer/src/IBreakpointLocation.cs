namespace CodeComposer
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// <para>Generated from IDL: interface ICodeComposer.IBreakpointLocation</para>
	/// </summary>
	[Guid("59585FD7-9917-4871-B677-40A7FC062EDC"), 
     ComImport, 
     TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public partial interface IBreakpointLocation
	{
        /// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointLocation.IsAddressBased</para>
		/// <para>Argument pVal is [out]</para>
		/// </summary>
		[DispId(1)]
        bool IsAddressBased();

        /// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointLocation.IsSymbolicBased</para>
		/// <para>Argument pVal is [out]</para>
		/// </summary>
		[DispId(2)]
        bool IsSymbolicBased();

        /// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointLocation.IsSourceBased</para>
		/// <para>Argument pVal is [out]</para>
		/// </summary>
		[DispId(3)]
        bool IsSourceBased();

        /// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointLocation.HasAddressLocation</para>
		/// <para>Argument pVal is [out]</para>
		/// </summary>
		[DispId(4)]
        bool HasAddressLocation();

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointLocation.HasSymbolicLocation</para>
		/// <para>Argument pVal is [out]</para>
		/// </summary>
		[DispId(5)]
        bool HasSymbolicLocation();

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointLocation.HasSourceLocation</para>
		/// <para>Argument pVal is [out]</para>
		/// </summary>
		[DispId(6)]
        bool HasSourceLocation();

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointLocation.SetSymbolicLocation</para>
		/// <para>Argument sSymbol is [in]</para>
		/// <para>Argument pLValue is [in]</para>
		/// </summary>
		[DispId(9)]
        void SetSymbolicLocation([In, MarshalAs(UnmanagedType.BStr)] string sSymbol,
			[In, MarshalAs(UnmanagedType.Interface)] LValue pLValue);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointLocation.GetSourceLocation</para>
		/// <para>Argument pnLineNo is [out]</para>
		/// <para>Return type is BSTR</para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(10)]
        string GetSourceLocation(out uint pnLineNo);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointLocation.SetSourceLocation</para>
		/// <para>Argument nLineNo is [in]</para>
		/// <para>Argument sSourceFile is [in]</para>
		/// </summary>
		[DispId(11)]
        void SetSourceLocation([In] uint nLineNo,
			[In, MarshalAs(UnmanagedType.BStr)] string sSourceFile);

    }
}
