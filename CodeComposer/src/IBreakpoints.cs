namespace CodeComposer
{
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;

	/// <summary>
	/// <para>Generated from IDL: interface ICodeComposer.IBreakpoints</para>
	/// </summary>
	[Guid("2E23702C-4335-4A41-8D98-36223BAC3F8B")]
	[ComImport]
	[System.Reflection.DefaultMember("Item")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public partial interface IBreakpoints : IEnumerable
	{
		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpoints.Item</para>
		/// <para>Argument nIndex is [in]</para>
		/// <para>Return type is ICodeComposer.IBreakpoint</para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(0)]
		Breakpoint Item([MarshalAs(UnmanagedType.Struct), In] object nIndex);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBreakpoints._NewEnum</para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		new IEnumerator GetEnumerator();
	}
}
