using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace SeltaRia
{
	/// <summary>
	/// A file name property: a text cell with a "..." button that opens a file dialog.
	/// </summary>
	public class CcsPropertyOpenDialog : CcsPropertySpec
	{
		private string m_filter = "";
		private bool m_checkFileExist = false;

		public string Filter
		{
			get { return m_filter; }
			set { m_filter = value; }
		}

		public bool CheckFileExist
		{
			get { return m_checkFileExist; }
			set { m_checkFileExist = value; }
		}

		public override void ConfigureGridCell(ref GridStyleInfo cell)
		{
			base.ConfigureGridCell(ref cell);
			cell.CellType = "EllipseText";
		}

		/// <summary>
		/// Called by the SeltaRialer when the cell's button is pressed: lets the user pick a file and sets it as the value.
		/// </summary>
		public void DialogButtonPressed(object sender, GridCellButtonClickedEventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = m_filter;
				dialog.CheckFileExists = m_checkFileExist;
				dialog.FileName = m_currentValue as string;
				if (dialog.ShowDialog() != DialogResult.OK)
					return;
				if (this.AlertListeners(CcsPropertyValueEventType.SetValue, dialog.FileName) == true)
					return;
				m_currentValue = dialog.FileName;
			}
			this.AlertValueChanged();
		}
	}
}
