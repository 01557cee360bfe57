using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace OverviewController
{
	/// <summary>
	/// A small dialog to enter a hexadecimal address for one bound of the overview range.
	/// </summary>
	public class OverviewBounds : Form
	{
		private TextBox m_txtAddress = new TextBox();
		private Button m_btnOK = new Button();
		private Button m_btnCancel = new Button();
		private long m_boundsValue = 0;

		public OverviewBounds()
		{
			this.Text = "Address";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = this.ShowInTaskbar = false;
			this.ClientSize = new Size(170, 60);
			m_txtAddress.SetBounds(6, 6, 158, 20);
			m_btnOK.SetBounds(6, 32, 75, 23);
			m_btnOK.Text = "OK";
			m_btnOK.Click += new System.EventHandler(m_btnOK_Click);
			m_btnCancel.SetBounds(89, 32, 75, 23);
			m_btnCancel.Text = "Cancel";
			m_btnCancel.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { m_txtAddress, m_btnOK, m_btnCancel });
			this.AcceptButton = m_btnOK;
			this.CancelButton = m_btnCancel;
		}

		/// <summary>
		/// The address shown when the dialog opens, and the one entered once OK is pressed.
		/// </summary>
		public long BoundsValue
		{
			get { return m_boundsValue; }
			set
			{
				m_boundsValue = value;
				m_txtAddress.Text = "0x" + value.ToString("X8");
			}
		}

		private void m_btnOK_Click(object sender, System.EventArgs e)
		{
			string text = m_txtAddress.Text.Trim();
			if (text.StartsWith("0x") || text.StartsWith("0X"))
				text = text.Substring(2);
			long value;
			if (long.TryParse(text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value))
				m_boundsValue = value;
			this.DialogResult = DialogResult.OK;
		}
	}
}
