/*
 * Enumerations for target state, connection lifecycle state and the kinds of values a property
 * grid entry can display; each starts at zero and counts upward.
 */
using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace MMUPageTableViewer
{
	public enum EnumTargetStates
	{
		NotInitialized = 0,
		Disconnected,
		Connected,
		Halted,
		Running,
	}

    public enum EnumConnectionStates
    {
        Disconnected = 0,
        Connecting,
        Connected,
        Disconnecting,
    }

	public enum EnumPropertyGridDisplayTypes
	{
		None = 0,
		Bool,
		Int,
		String,
		StringList,
		CheckBox,
		NestedPropertyBag,
		ListOfPropertyBags,
	}
}
