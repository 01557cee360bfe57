/*
 * Three breakpoint states, with bs-prefixed aliases for each.
 */
namespace CodeComposer
{
	public enum BreakpointState { 
		BKPT_ENABLED = 0,
		BKPT_DISABLED = 1,
		BKPT_ENABLED_OR_DISABLED = 2,
		/// <summary>
		/// State_UserBP_Enabled shares value 2 with bsALL.
		/// </summary>
		bsENABLED = BKPT_ENABLED, State_UserBP_Enabled = BKPT_ENABLED_OR_DISABLED,
		bsDISABLED = BKPT_DISABLED,
		bsALL = BKPT_ENABLED_OR_DISABLED,
	}
}
