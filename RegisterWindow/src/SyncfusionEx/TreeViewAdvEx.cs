namespace SyncfusionEx
{
	/// <summary>
	/// A subclass of TreeViewAdv that is publicized protected methods
	/// of TreeViewAdv      
	/// </summary>
	public class TreeViewAdvEx : Syncfusion.Windows.Forms.Tools.TreeViewAdv
	{
		public TreeViewAdvEx()
		{
		}
		// Publicize the method from the base class
		public void OnKeyDownEx(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyDown(e);
		}
	}
}
