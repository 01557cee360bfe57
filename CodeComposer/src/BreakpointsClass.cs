using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;

namespace CodeComposer
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[DefaultMember("Item")]
	[Guid("79FF579B-35DA-4F0C-8170-804E1EFE69A8")]
	public partial class BreakpointsClass : IBreakpoints, Breakpoints, IEnumerable
	{
		/// <summary>
		///   Gets the Nth item in the collection. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0)]
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern Breakpoint Item([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object nIndex);

		/// <summary>
		///   Returns an enumerator that can enumerate a collection of breakpoint objects. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		public virtual extern IEnumerator GetEnumerator();
	}
}
