using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace CodeComposer
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("73BC5731-DF92-4059-AB03-727BD56C05C8")]
	public partial class BreakpointIntegerPropertyClass : IBreakpointIntegerProperty, BreakpointIntegerProperty
	{
		/// <summary>
		///   Get value as 64-bit integer. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern uint GetValue(out uint pnUpperBits);

		/// <summary>
		///   Set value as 64-bit value. 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern void SetValue([In] uint nUpperBits, [In] uint nLowerBits);

		/// <summary>
		///   Does the breakpoint property define an allowed range of values? 
		///</summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern bool HasAllowedRange(out uint pnUpperMin, out uint pnLowerMin, out uint pnUpperMax, out uint pnLowerMax);
	}
}
