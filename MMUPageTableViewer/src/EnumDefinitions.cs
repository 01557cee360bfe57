/*
 * Enumerations for progress-bar update commands, status-panel icons and grid controller
 * initialization states.
 */
namespace MMUPageTableViewer
{
	public enum EnumProgressBarUpdateCmd
	{
		None = 0,
		Show = 1,
		Reset = 2,
		GetProperties = 3,
		SetMaximum = 4,
		SetCurrentValue = 5,
		Hide = 6,
        ShowMessageWithStatusIcon = 7,
	};

	/// <summary>
	/// OK, Alert and Error are 1 to 3, and MptvStatusPanel.StatusIcon shows image list entry value
	/// minus one, so their order matters.
	/// </summary>
	public enum EnumStatusIcon
	{
		None = 0,
		OK, 
		Alert,
		Error,
	};

	public enum EnumGridControllerInitStates
	{
		NotInitialized = 0,
		GridInitialized = 1,
		CoreListInitialized = 2,
		InitializationComplete = 2,
	};
}
