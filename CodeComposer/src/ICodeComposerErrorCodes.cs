namespace CodeComposer
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// <para>Generated from IDL: interface ICodeComposer.ICodeComposerErrorCodes</para>
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
	[Guid("E6517B0A-A08A-11D4-A9AB-00500408A2DF")]
	public interface ICodeComposerErrorCodes
	{
		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.ICodeComposerErrorCodes.EditorCodes</para>
		/// <para>Argument eEditorError is [in]</para>
		/// </summary>
		[DispId(1)]
		void EditorCodes([In] enumCCS_E_EDITOR eEditorError);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.ICodeComposerErrorCodes.SymbolPackageCodes</para>
		/// <para>Argument eSymbolPackageError is [in]</para>
		/// </summary>
		[DispId(2)]
		void SymbolPackageCodes([In] enumCCS_E_SYMBOL_PACKAGE eSymbolPackageError);
	}
}
