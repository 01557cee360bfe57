using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace MemoryWindow {
	/// <summary>
	/// Summary description for MemoryHierarchyControl.
	/// </summary>
	public class MemoryHierarchyControl : System.Windows.Forms.UserControl {

		#region Members

		private Panel m_panelMain;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		//Whether to show panels with LabelEx text
		private bool m_ShowLabelPanels = false;

		#endregion

		#region Constructors


		public MemoryHierarchyControl() : base() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion

		#region Public Methods
		
		public void AddMemLayer(Control newCntrl) {
			SuspendLayout();
			this.Controls.Add(newCntrl);
			if (newCntrl is CheckBox) {
				(newCntrl as CheckBox).CheckAlign = ContentAlignment.MiddleLeft;
			}
			newCntrl.Dock = DockStyle.Left; 
			ResumeLayout();
			
			Refresh();
		}

		public void CalculateControlWidths(int controlWidth) {
			if ((controlWidth == 0) || (Controls.Count == 0)) {
				// Bail out if we've recieved an invalid control width or Controls.Count == 0
				return;
			}

			int controlCount = 0;

			if (ShowLabelPanels) {
				// When showing label panels, base divided control width on # of Controls in this.Controls
				controlCount = this.Controls.Count;
			} else {
				// Otherwise, base it on the # of non-label controls in this.Controls
				foreach (Control cntrl in this.Controls) {
					if (!(cntrl is Label)) {
						controlCount++;
					}
				}
			}

			int width = 0;
			if (controlCount > 0) {
				width = controlWidth / controlCount;
			}

			foreach (Control cntrl in this.Controls) {
				cntrl.Width = (ShowLabelPanels || !(cntrl is Label)) ? width : 0;
			}

			if (controlCount == 0) {
				// If we're not showing label panels, and we only have label panels in Controls,
				// there is nothing to show, so set this.Width to zero.
				this.Width = 0;
			}
		}

		#endregion

		#region Public Overridden Methods
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Public Properties

		public bool ShowLabelPanels
		{
			get { return m_ShowLabelPanels; }
			set { m_ShowLabelPanels = value; }
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.m_panelMain = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// m_panelMain
			// 
			this.m_panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_panelMain.Location = new System.Drawing.Point(0, 0);
			this.m_panelMain.Name = "m_panelMain";
			this.m_panelMain.Size = new System.Drawing.Size(256, 24);
			this.m_panelMain.TabIndex = 0;
			this.Controls.Add(m_panelMain);
			this.Name = "MemoryHierarchyControl";
			this.Size = new System.Drawing.Size(256, 24);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
