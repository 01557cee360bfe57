namespace CodeComposer
{
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;

	/// <summary>
	/// <para>Generated from IDL: interface ICodeComposer.IBreakpointProperties</para>
	/// </summary>
	[Guid("44EB2090-3471-441F-BDE0-B55CBF93307D"), 
	 ComImport]
	[System.Reflection.DefaultMember("Item")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public partial interface IBreakpointProperties : IEnumerable
	{
		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointProperties.Item</para>
		/// <para>Argument nIndex is [in]</para>
		/// <para>Return type is ICodeComposer.IBreakpointProperty</para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(0)]
		BreakpointProperty Item([MarshalAs(UnmanagedType.Struct), In] object nIndex);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpointProperties._NewEnum</para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		new IEnumerator GetEnumerator();
	}
}
