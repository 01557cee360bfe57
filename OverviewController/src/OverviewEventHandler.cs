namespace OverviewController
{
	/// <summary>
	/// An overview event handler
	/// </summary>
	public delegate void OverviewEventHandler (object sender, OverviewEventArgs e);
}
