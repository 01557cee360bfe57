namespace CodeComposer
{
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;

	/// <summary>
	/// <para>Generated from IDL: interface ICodeComposer.IBuildTools</para>
	/// </summary>
	[Guid("03983BCE-F4C8-11D1-A809-0000861897E5"), 
	 ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IBuildTools : IEnumerable
	{
		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBuildTools._NewEnum</para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		new IEnumerator GetEnumerator();

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.IBuildTools.Item</para>
		/// <para>Argument index is [in]</para>
		/// <para>Return type is IUnknown *</para>
		/// </summary>
		[DispId(0)]
		object this[[MarshalAs(UnmanagedType.Struct), In] object index] { [return: MarshalAs(UnmanagedType.IUnknown)] get; }

		/// <summary>
		/// <para>Generated from IDL: property ICodeComposer.IBuildTools.Count</para>
		/// <para>Return type is int</para>
		/// </summary>
		[DispId(1)]
		int Count { get; }
	}
}
