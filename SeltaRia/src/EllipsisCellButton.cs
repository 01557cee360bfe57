using Syncfusion.Windows.Forms.Grid;

namespace SeltaRia
{
	/// <summary>
	/// The "..." button of the EllipsisCellRenderer.
	/// </summary>
	public class EllipsisCellButton : GridCellButton
	{
		public EllipsisCellButton(GridCellRendererBase control) : base(control)
		{
			this.Text = "...";
		}
	}
}
