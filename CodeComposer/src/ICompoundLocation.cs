namespace CodeComposer
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// <para>Generated from IDL: interface ICodeComposer.ICompoundLocation</para>
	/// </summary>
	[Guid("FAC1B26D-3CA0-11D4-8122-0050DA92BD5A"), 
	 ComImport, 
	 TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface ICompoundLocation
	{
		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.ICompoundLocation.GetType</para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1)]
		Type GetType();


		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.ICompoundLocation.GetString</para>
		/// <para>Return type is BSTR</para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(2)]
		string GetString();

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.ICompoundLocation.GetNumMembers</para>
		/// <para>Return type is int</para>
		/// </summary>
		[DispId(3)]
		int GetNumMembers();

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.ICompoundLocation.GetMemberName</para>
		/// <para>Argument nMember is [in]</para>
		/// <para>Return type is BSTR</para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(4)]
		string GetMemberName([In] int nMember);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.ICompoundLocation.GetMemberLocation</para>
		/// <para>Argument nMember is [in]</para>
		/// <para>Return type is ICodeComposer.ILocation</para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(5)]
		Location GetMemberLocation([In] int nMember);
	}
}
