namespace MemoryWindow
{
	/// <summary>
	/// Summary description for Delegate_Definitions.
	/// </summary>
	/// 
	public delegate void PropertyChangeDelegate(object sender,
		PropertyChangeArgs args);
}
