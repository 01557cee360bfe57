namespace CodeComposer
{
	public enum BreakpointState { 
		BKPT_ENABLED = 0,
		BKPT_DISABLED = 1,
		BKPT_ENABLED_OR_DISABLED = 2,
	}
}
