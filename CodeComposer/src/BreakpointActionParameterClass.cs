/*
 * Wraps a COM breakpoint action parameter whose shown member is implemented outside managed code.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace CodeComposer
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("6ED4867A-11BB-4AC4-94C7-8B4C52F0C76E")]
	public class BreakpointActionParameterClass : IBreakpointActionParameter, BreakpointActionParameter
	{
		/// <summary>
		/// SpecialName and the get_ prefix mark this as the COM getter for IndexDescription, taking
		/// an unsigned index and returning a BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_IndexDescription([In] uint nIndex);
	}
}
