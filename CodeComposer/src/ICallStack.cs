namespace CodeComposer
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// <para>Generated from IDL: interface ICodeComposer.ICallStack</para>
	/// </summary>
	[Guid("E70AAE8A-EA02-43AD-BD4C-67143D0977D5")]
	[ComImport, 
	 TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface ICallStack
	{
		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.ICallStack.GetNumFrames</para>
		/// <para>Return type is long</para>
		/// </summary>
		[DispId(1)]
		int GetNumFrames();

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.ICallStack.GetFrameInfo</para>
		/// <para>Argument nFrame is [in]</para>
		/// <para>Argument ppFunctionInfo is [out]</para>
		/// <para>Argument ppFP is [out]</para>
		/// <para>Argument ppPC is [out]</para>
		/// </summary>
		[DispId(2)]
		void GetFrameInfo([In] int nFrame, [MarshalAs(UnmanagedType.Interface)] out FunctionInfo ppFunctionInfo, [MarshalAs(UnmanagedType.Interface)] out DspValue ppFP, [MarshalAs(UnmanagedType.Interface)] out DspValue ppPC);

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.ICallStack.SwitchFrame</para>
		/// <para>Argument nFrame is [in]</para>
		/// </summary>
		[DispId(3)]
		void SwitchFrame([In] int nFrame);
	}
}
