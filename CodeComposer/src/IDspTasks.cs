/*
 * Declares the COM collection interface for tasks. Items come back by index through the default
 * member, and enumeration is bridged so foreach works.
 */
using System;
using System.Runtime.InteropServices;

namespace CodeComposer
{
	[ComImport, Guid("7D5E0F52-BEB8-11D1-9327-0040055C1964"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public partial interface IDspTasks : System.Collections.IEnumerable
	{
	[DispId(0)]
		[return:  MarshalAsAttribute(UnmanagedType.Interface)]
		CodeComposer.DspTask Item([In, MarshalAs(UnmanagedType.Struct)]  object index)  ;
	
	
	/// <summary>
	/// DispId -4 is the standard enumerator slot. The marshaler wraps the returned IEnumVARIANT as
	/// an IEnumerator.
	/// </summary>
	[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
		new System.Collections.IEnumerator GetEnumerator() ;
	}
}
