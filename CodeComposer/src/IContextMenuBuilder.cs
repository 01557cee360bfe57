/*
 * Lets a component fill a context menu through the packer it is handed.
 */
using System;
using System.Runtime.InteropServices;

namespace CodeComposer {
	// Interface IContextMenuBuilder
	[ComImport]
	[Guid("0E4120EB-7B34-11D3-9EBF-0040055D63F5")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComConversionLoss()]
	public interface IContextMenuBuilder {
		/// <summary>
		/// ppguidCmdGroup is a raw pointer passed by value, so the callee writes through it, while
		/// the command target comes back as an out interface reference.
		/// </summary>
		void BuildMenu([In, MarshalAs(UnmanagedType.Interface)] IContextMenuPacker pMenu, [Out] IntPtr ppguidCmdGroup, [MarshalAs(UnmanagedType.Interface)] out IOleCommandTarget ppOleCommandTarget);
	}
}
