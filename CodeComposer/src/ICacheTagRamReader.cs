namespace CodeComposer
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// <para>Generated from IDL: interface ICodeComposer.ICacheTagRamReader</para>
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
	[Guid("AF7683ED-45C6-4045-A86C-DAA4FE26E9F3")]
	public interface ICacheTagRamReader
	{
		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.ICacheTagRamReader.ReadCacheTagRam</para>
		/// <para>Argument cache_level is [in]</para>
		/// <para>Argument ulLineCount is [in]</para>
		/// <para>Argument tag_ram_data_array is [out]</para>
		/// <para>Argument intf_error is [out]</para>
		/// <para>Return type is HRESULT</para>
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(1)]
		int ReadCacheTagRam([In, ComAliasName("CodeComposer.cache_level_t")] cache_level_t cache_level, [In] uint ulLineCount, [MarshalAs(UnmanagedType.Struct)] out object tag_ram_data_array, [ComAliasName("CodeComposer.tag_ram_error_intf_t")] out tag_ram_error_intf_t intf_error);
	}
}
