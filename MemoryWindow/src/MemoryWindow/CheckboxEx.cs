/*
 * Shows a checkbox whose label is cut to fit its width with "..." appended, while a tooltip always
 * carries the full text. Setting Text stores the full string, updates the tooltip and measures a
 * shortened copy, which is what the base control draws and what the Text getter returns. Each
 * resize runs the same path again from the stored full string.
 */
namespace MemoryWindow
{
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary>
    /// CheckBox that shortens long label text with "..." and shows the full text in a tooltip.
    /// </summary>
    public class CheckboxEx : CheckBox
    {
        /// <summary>
        /// Pixels reserved beyond the measured text and "...", which covers the check box glyph;
        /// the WidthPadding setter ignores negative values.
        /// </summary>
        private int m_widthPadding = 25;
        private ToolTip m_toolTip;
        /// <summary>
        /// Full string last assigned to Text; it stays null until the first assignment, which lets
        /// OnResize skip measuring.
        /// </summary>
        private string m_actualText;
        private string m_displayText = "";


        /// <summary>
        /// Reading Text returns the shortened label, not the full string; the full string is only
        /// in the tooltip and m_actualText.
        /// </summary>
        public override string Text {
            get {
                return m_displayText;
            }
            set {
                m_actualText = value;
                m_toolTip.SetToolTip(this, m_actualText);
                SetLabelText(m_actualText);
                base.Text = m_displayText;
                Refresh();
            }
        }

        public int WidthPadding {
            get {
                return m_widthPadding;
            }
            set {
                if (value >= 0) {
                    m_widthPadding = value;
                }
            }
        }

      public bool ToolTipActive
      {
        get {return m_toolTip.Active;}
        set {m_toolTip.Active = value;}
      }
      
        public CheckboxEx()
            : base() {
            m_toolTip = new ToolTip();
            this.CheckAlign = ContentAlignment.MiddleLeft;
        }

        /// <summary>
        /// Properly resize long label text.
        /// </summary>
        protected override void OnResize(System.EventArgs e) {
            base.OnResize(e);
            if (m_actualText != null) {
                // Reassigning the full string runs the setter again, so the label is measured
                // against the new Width.
                Text = m_actualText;
            }
        }

        /// <summary>
        /// Cut long text and append "...".
        /// </summary>
        private void SetLabelText(string text) {
            Graphics g = null;
            g = CreateGraphics();
            if (g == null) {
                return;
            }

            SizeF textSize;
            SizeF extraSize = g.MeasureString("...", Font);
            bool cut = false;

            string displayText = "";

            foreach (char c in text) {
                displayText += c;
                textSize = g.MeasureString(displayText, Font);
                if (textSize.Width + extraSize.Width + m_widthPadding > Width) {
                    cut = true;
                    break;
                }
            }
            if (cut) {
                displayText += "...";
            }
            m_displayText = displayText;
            g.Dispose();
        }
    }
}
