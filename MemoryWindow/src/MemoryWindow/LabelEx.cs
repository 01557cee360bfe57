using System;
using System.Drawing;
using System.Windows.Forms;

namespace MemoryWindow {
	public class LabelEx : System.Windows.Forms.Label {
		#region Members
		private ToolTip m_toolTip;
		private string m_actualText;
		private string m_displayText = "";
		private int m_widthPadding = 10;
		#endregion

		#region Construction
		public LabelEx() {
			m_toolTip = new ToolTip();
		}
		#endregion 

		#region Properties
		public override string Text {
			get { return m_displayText; }
			set {
				m_actualText = value;
				m_toolTip.SetToolTip(this, m_actualText);
				this.SetLabelText(m_actualText);
				base.Text = m_displayText;
				this.Refresh();
			}
		}

		public int WidthPadding
		{
			get { return m_widthPadding; }
			set {
				if (value >= 0) {
					m_widthPadding = value;	
				}
			}
		}

		public bool ToolTipActive
		{
			get { return m_toolTip.Active; }
			set { m_toolTip.Active = value; }
		}
		#endregion

		#region Methods
		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize(e);
			if (m_actualText != null) {
				this.Text = m_actualText; // Will insert elipsis as appropriate.
			}
		}

		private void SetLabelText(string text)
		{
			if (text == null) return;
			
			// Get the graphics for this control
			Graphics g = null;

			g = this.CreateGraphics();
			
			if (g == null) return;

			// Calculate how much room we have to work with
			// Compare that with how much space the given text takes to draw
			SizeF textSize;
			SizeF elipsisSize = g.MeasureString("...", this.Font);
			bool insertElipsis = false;
			string newText = "";

			foreach(char ch in text) {
				newText += ch;
				textSize = g.MeasureString(newText, this.Font);
				if ((textSize.Width + elipsisSize.Width + m_widthPadding) > this.Width) {
					// Need to insert elipsis					
					insertElipsis = true;
					break;
				}
			}
			
			if (insertElipsis) {
				newText += "...";
			}
			
			m_displayText = newText;
			
			g.Dispose();
		}
		#endregion

	}
}
