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
	[Guid("C8F28573-E84E-40B6-87FE-7DF31594C507")]
	public partial class BreakpointPropertiesClass : IBreakpointProperties, BreakpointProperties, IEnumerable
	{
		/// <summary>
		///   Gets the Nth item in the collection. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0)]
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern BreakpointProperty Item([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object nIndex);

		/// <summary>
		///   Returns an enumerator that can enumerate a collection of breakpoint properties.
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		public virtual extern IEnumerator GetEnumerator();
	}
}
