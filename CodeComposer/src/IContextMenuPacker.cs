/*
 * Builds a context menu item by item: text entries carry a numeric command id, separators split
 * groups, and a submenu call returns a new packer that fills the nested menu.
 */
namespace CodeComposer
{
	using System.Runtime.InteropServices;

	// Interface IContextMenuPacker
	[ComImport()]
	[Guid("239F5CF3-7B48-11D3-9EBF-0040055D63F5")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IContextMenuPacker
	{
	  void AppendMenuItem([MarshalAs(UnmanagedType.BStr), In] string strText, [In] uint nCmdID);
	  void AppendSeparator();
	  [return: MarshalAs(UnmanagedType.Interface)]
	  IContextMenuPacker AppendSubMenu([MarshalAs(UnmanagedType.BStr), In] string strText);
	}
}
