using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace CodeComposer
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("89270EB9-90EF-47E2-9346-E4ECA5700D64")]
	public partial class BreakpointLocationClass : IBreakpointLocation, BreakpointLocation
	{
		/// <summary>
		///   Queries if the object describes an address based location. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern bool IsAddressBased();

		/// <summary>
		///   Queries if the object describes a symbolically based location. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern bool IsSymbolicBased();

		/// <summary>
		///   Queries if the object describes a source based location. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern bool IsSourceBased();

		/// <summary>
		///   Queries if the object defines a location by address. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern bool HasAddressLocation();

		/// <summary>
		///   Queries if the object defines a location by symbol. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern bool HasSymbolicLocation();

		/// <summary>
		///   Queries if the object defines a location by source line number. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern bool HasSourceLocation();

		/// <summary>
		///   Sets the symbolic location of a breakpoint. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern void SetSymbolicLocation([In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sSymbol, [In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] LValue pLValue);

		/// <summary>
		///   Retrieves the source file and line number of the breakpoint. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0xa)]
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string GetSourceLocation(out uint pnLineNo);

		/// <summary>
		///   Sets the source file and line number of the breakpoint. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0xb)]
		public virtual extern void SetSourceLocation([In] uint nLineNo, [In, MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sSourceFile);
	}
}
