/*
 * A user control that shows a description in a bordered gradient panel, with an optional help icon
 * at the top right. Callers set text through Description or SetDescriptionPanelText; the latter
 * also applies a color, font and back color. On Load the control loads the icon from an embedded
 * resource, records the label's starting color, font and back color, then subscribes to text
 * changes. When the revert flag is set, the next text change restores those recorded defaults.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;

using Syncfusion.Drawing;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
#endregion

namespace SeltaRia
{
	/// <summary>
	/// Panel that shows the description of the selected property.
	/// </summary>
	public class SeltaRiaDesc : System.Windows.Forms.UserControl
	{
		#region Private Members

		private Syncfusion.Windows.Forms.Tools.GradientLabel m_description;
		private Syncfusion.Windows.Forms.Tools.GradientPanel m_mainPanel;
		private bool m_descIconVisibility = false;
		private Bitmap m_descritionIcon = null;
		private int m_minimumDescHeight = 50;
		/// <summary>
		/// Set by SetDescriptionPanelText and cleared by the TextChanged handler, so a styled
		/// description lasts only until the text next changes.
		/// </summary>
		private bool m_revertOnNextSelection = false;
		private Color m_defaultColor;
		private Font m_defaultFont;
		private Color m_defaultPanelColor;
		#endregion

		#region Public Properties
		public string Description
		{
			get{ return m_description.Text;}
			set{m_description.Text = value;}
		}
		public bool DescriptionIconVisibility
		{
			get{ return m_descIconVisibility;}
			set
			{
				m_descIconVisibility = value;
				// The icon is loaded in the Load handler, so setting this to true before Load
				// shows no image.
				m_description.Image = value ? m_descritionIcon : null;
				m_description.TextAlign = ContentAlignment.TopLeft;

			}
		}
		public Control DescriptionPanel
		{
			get{ return m_description;}
		}
		public Font DescriptionPanelFont
		{
			set{m_description.Font = value;}
		}

		public int MinimumPanelHeight
		{
			get{ return m_minimumDescHeight;}
		}
		#endregion

		private System.ComponentModel.Container components = null;

		public SeltaRiaDesc()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_description = new Syncfusion.Windows.Forms.Tools.GradientLabel();
			this.m_mainPanel = new Syncfusion.Windows.Forms.Tools.GradientPanel();
			this.m_mainPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_description
			// 
			this.m_description.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_description.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.Control);
			this.m_description.BorderSides = ((System.Windows.Forms.Border3DSide)(((((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
				| System.Windows.Forms.Border3DSide.Right) 
				| System.Windows.Forms.Border3DSide.Bottom))));
			this.m_description.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
			this.m_description.ImageAlign = System.Drawing.ContentAlignment.TopRight;
			this.m_description.Location = new System.Drawing.Point(5, 4);
			this.m_description.Name = "m_description";
			this.m_description.Size = new System.Drawing.Size(282, 110);
			this.m_description.TabIndex = 0;
			this.m_description.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_mainPanel
			// 
			this.m_mainPanel.BorderColor = System.Drawing.Color.DarkGray;
			this.m_mainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_mainPanel.Controls.Add(this.m_description);
			this.m_mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_mainPanel.DockPadding.All = 1;
			this.m_mainPanel.Location = new System.Drawing.Point(0, 0);
			this.m_mainPanel.Name = "m_mainPanel";
			this.m_mainPanel.Size = new System.Drawing.Size(292, 120);
			this.m_mainPanel.TabIndex = 3;
			// 
			// SeltaRiaDesc
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.m_mainPanel);
			this.Name = "SeltaRiaDesc";
			this.Size = new System.Drawing.Size(292, 120);
			this.Load += new System.EventHandler(this.SeltaRiaDesc_Load);
			this.m_mainPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		public void SetDescriptionPanelText(
			string Heading,
			System.Drawing.Color HeadingColor,
			System.Drawing.Font HeadingFont,
			string Info,
			System.Drawing.Color InfoColor,
			System.Drawing.Font InfoFont,
			System.Drawing.Color PanelColor,
            bool revertOnNextItemSelection, bool isDelayRequired)
		{
			m_description.ForeColor = InfoColor;
			m_description.Font = InfoFont;
			// Cleared before the text is written so that the TextChanged raised by that write does
			// not restore the defaults over the styles just applied.
			m_revertOnNextSelection = false;
			m_description.Text = Info;
            m_description.BackColor = PanelColor;
			m_revertOnNextSelection = revertOnNextItemSelection;

		}

		private void SeltaRiaDesc_Load(object sender, System.EventArgs e)
		{
			m_descritionIcon = new Bitmap(this.GetType().Module.Assembly.GetManifestResourceStream(
				"SeltaRia.Images.Help.ICO"));
			this.DescriptionIconVisibility = false;
			m_defaultColor = m_description.ForeColor;
			m_defaultFont = m_description.Font;
			m_defaultPanelColor = m_description.BackgroundColor.BackColor;
			// Subscribed only after the defaults above are recorded, so a revert always has values
			// to restore.
			m_description.TextChanged+=new EventHandler(m_description_TextChanged);
		}

		private void m_description_TextChanged(object sender, EventArgs e)
		{
			if (m_revertOnNextSelection)
			{
				m_revertOnNextSelection = false;
				m_description.ForeColor = m_defaultColor;
				m_description.Font = m_defaultFont;
				m_description.BackColor = m_defaultPanelColor;
			}
		}
	}
}
