namespace MMUPageTableViewer
{
	/// <summary>
	/// Summary description for Factories.
	/// </summary>
	public enum EnumFactoryObjectStates
	{
		Created = 0,
		Recycled,
		Configured,
		Released,
	}
}
