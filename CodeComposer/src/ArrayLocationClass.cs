using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace CodeComposer
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("CE4C0331-A9E8-11D4-8151-0050DA92BD5A")]
	public class ArrayLocationClass : IArrayLocation, ArrayLocation
	{

		/// <summary>
		///   Returns the type descriptor for this location.
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern Type GetType();

		/// <summary>
		///   Returns a string describing the location.
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetString();

		/// <summary>
		///   Returns the number of elements in the array location.
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern int GetNumElements();

		/// <summary>
		///   Returns Nth element of location array.
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern Location GetElementLocation([In] int nElement);
	}
}
