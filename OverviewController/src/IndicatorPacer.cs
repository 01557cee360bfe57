using System.Drawing;
using System.Windows.Forms;

namespace OverviewController
{
	/// <summary>
	/// A borderless window that follows the scroll bar thumb while it is dragged
	/// and shows the address under it.
	/// </summary>
	public class IndicatorPacer : Form
	{
		private Label m_lblAddress = new Label();
		private long m_address = 0;

		public IndicatorPacer()
		{
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.Size = new Size(84, 18);
			m_lblAddress.Dock = DockStyle.Fill;
			m_lblAddress.BorderStyle = BorderStyle.FixedSingle;
			m_lblAddress.BackColor = SystemColors.Info;
			m_lblAddress.TextAlign = ContentAlignment.MiddleCenter;
			this.Controls.Add(m_lblAddress);
		}

		/// <summary>
		/// The address shown, as "0x" and at least eight uppercase hexits.
		/// </summary>
		public long Address
		{
			get { return m_address; }
			set
			{
				m_address = value;
				m_lblAddress.Text = "0x" + value.ToString("X8");
			}
		}
	}
}
