namespace CodeComposer
{
	using System.Runtime.InteropServices;
	// Delegate declaration
	[ComVisible(false)]
	public delegate void IDebugControlWindowEvents2_OnControlWindowMovedEventHandler();
}
