/*
 * Status strip control that shows a processor-status line with an optional icon, a right-aligned
 * action message, and a progress bar with its label and cancel button, between left and right
 * scroll buttons. After the designer builds the controls, the constructor moves the labels,
 * progress bar and cancel button into the docked status bar. The text setters measure their
 * strings to size and place the labels, and the action message is fitted between the processor
 * status and the right scroll button. Showing the progress bar swaps the action message for the
 * progress label and cancel button, and resizing reapplies both strings. Button clicks are passed
 * on as the panel's own events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace MMUPageTableViewer
{
	/// <summary>
	/// Summary description for MptvStatusPanel.
	/// </summary>
	public class MptvStatusPanel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Stays null until the mouse first enters one of the labels; setters that touch it check
		/// for null first.
		/// </summary>
		private System.Windows.Forms.ToolTip                            toolTip1;
		private System.ComponentModel.IContainer                        components;
		private System.Windows.Forms.Label                              lblProgress;
		private System.Windows.Forms.StatusBar                          statusBar1;
		private System.Windows.Forms.Label                              lblStatusRegInfo;
		private System.Windows.Forms.ProgressBar                        progressBarMmuDisplay;
		private System.Windows.Forms.Button                             btnScrollRight;
		private System.Windows.Forms.Button                             btnScrollLeft;
        private System.Windows.Forms.Button                             btnCancel;
        private System.Windows.Forms.ImageList                          imageListIcons;
		private System.Windows.Forms.PictureBox                         pictureBoxStatusIcon;
        private System.Windows.Forms.Label                              lblActionInfo;
        /// <summary>
        /// Backing value for StatusIcon; None means the picture box is hidden.
        /// </summary>
        private EnumStatusIcon                                          statusIcon = EnumStatusIcon.None;

		/// <summary>
		/// The Horizontal Scroll Left Button has just been clicked.
		/// </summary>
		public event System.EventHandler OnScrollLeft;

		/// <summary>
		/// The Horizontal Scroll Right Button has just been clicked.
		/// </summary>
		public event System.EventHandler OnScrollRight;

		/// <summary>
		/// The cancel button has just been clicked.
		/// </summary>
		public event System.EventHandler OnCancelled;

		/// <summary>
		/// InitializeComponent must run first because the reparenting below needs the controls it
		/// creates.
		/// </summary>
		public MptvStatusPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Reparent all of the controls in this status panel to
			//  now reside in our status bar.
			this.progressBarMmuDisplay.Parent  = this.statusBar1;
			// The status bar sits at (0,0) and fills the panel, so positions inside it line up
			// with positions of the scroll buttons and icon left on the panel itself.
			this.lblProgress.Parent            = this.statusBar1;
			this.lblStatusRegInfo.Parent       = this.statusBar1;
            this.lblActionInfo.Parent          = this.statusBar1;
            this.btnCancel.Parent              = this.statusBar1;
 
			// Progress bar visibility drives the visibility of the progress label, cancel button
			// and action message.
			this.progressBarMmuDisplay.VisibleChanged += new EventHandler(this.progressBarMmuDisplay_VisibleChanged);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // The container holds the image list and, once created, the tooltip, so disposing it
            // releases both.
            if (disposing && (components != null))
			{
				components.Dispose();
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MptvStatusPanel));
			this.progressBarMmuDisplay = new System.Windows.Forms.ProgressBar();
			this.lblStatusRegInfo = new System.Windows.Forms.Label();
			this.btnScrollRight = new System.Windows.Forms.Button();
			this.btnScrollLeft = new System.Windows.Forms.Button();
			this.lblProgress = new System.Windows.Forms.Label();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.lblActionInfo = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pictureBoxStatusIcon = new System.Windows.Forms.PictureBox();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.statusBar1.SuspendLayout();
			this.SuspendLayout();
			// 
			// progressBarMmuDisplay
			// 
			this.progressBarMmuDisplay.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.progressBarMmuDisplay.Location = new System.Drawing.Point(430, 5);
			this.progressBarMmuDisplay.Name = "progressBarMmuDisplay";
			this.progressBarMmuDisplay.Size = new System.Drawing.Size(140, 16);
			this.progressBarMmuDisplay.TabIndex = 36;
			this.progressBarMmuDisplay.Visible = false;
			this.progressBarMmuDisplay.Click += new System.EventHandler(this.progressBarMmuDisplay_Click);

			// 
			// lblStatusRegInfo
			// 
			this.lblStatusRegInfo.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblStatusRegInfo.BackColor = System.Drawing.Color.Transparent;
			this.lblStatusRegInfo.Font = new System.Drawing.Font("Tahoma", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblStatusRegInfo.Location = new System.Drawing.Point(8, 14);
			this.lblStatusRegInfo.Name = "lblStatusRegInfo";
			this.lblStatusRegInfo.Size = new System.Drawing.Size(5, 12);
			this.lblStatusRegInfo.TabIndex = 37;
			this.lblStatusRegInfo.Visible = false;
			this.lblStatusRegInfo.MouseEnter += new System.EventHandler(this.initializeLabelToolTip);
			// 
			// btnScrollRight
			// 
			this.btnScrollRight.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.btnScrollRight.BackColor = System.Drawing.SystemColors.Control;
			this.btnScrollRight.Image = ((System.Drawing.Image)(resources.GetObject("btnScrollRight.Image")));
			this.btnScrollRight.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnScrollRight.Location = new System.Drawing.Point(581, 6);
			this.btnScrollRight.Name = "btnScrollRight";
			this.btnScrollRight.Size = new System.Drawing.Size(15, 15);
			this.btnScrollRight.TabIndex = 40;
			this.btnScrollRight.Click += new System.EventHandler(this.btnScrollRight_Click);
			// 
			// btnScrollLeft
			// 
			this.btnScrollLeft.Image = ((System.Drawing.Image)(resources.GetObject("btnScrollLeft.Image")));
			this.btnScrollLeft.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnScrollLeft.Location = new System.Drawing.Point(4, 6);
			this.btnScrollLeft.Name = "btnScrollLeft";
			this.btnScrollLeft.Size = new System.Drawing.Size(15, 15);
			this.btnScrollLeft.TabIndex = 41;
			this.btnScrollLeft.Click += new System.EventHandler(this.btnScrollLeft_Click);
			// 
			// lblProgress
			// 
			this.lblProgress.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.lblProgress.AutoSize = true;
			this.lblProgress.BackColor = System.Drawing.Color.Transparent;
			this.lblProgress.Font = new System.Drawing.Font("Tahoma", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProgress.Location = new System.Drawing.Point(380, 5);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new System.Drawing.Size(46, 16);
			this.lblProgress.TabIndex = 38;
			this.lblProgress.Text = "Progress:";
			this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblProgress.MouseEnter += new System.EventHandler(this.initializeLabelToolTip);
			// 
			// statusBar1
			// 
			this.statusBar1.Controls.Add(this.lblProgress);
			this.statusBar1.Controls.Add(this.lblStatusRegInfo);
			this.statusBar1.Controls.Add(this.progressBarMmuDisplay);
			this.statusBar1.Controls.Add(this.lblActionInfo);
			this.statusBar1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.statusBar1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.statusBar1.Location = new System.Drawing.Point(0, 0);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(599, 24);
			this.statusBar1.SizingGrip = false;
			this.statusBar1.TabIndex = 39;
			this.statusBar1.Text = "statusBar1";
			// 
			// lblActionInfo
			// 
			this.lblActionInfo.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lblActionInfo.BackColor = System.Drawing.Color.Transparent;
			this.lblActionInfo.Font = new System.Drawing.Font("Tahoma", 7.5F);
			this.lblActionInfo.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblActionInfo.Location = new System.Drawing.Point(200, 4);
			this.lblActionInfo.Name = "lblActionInfo";
			this.lblActionInfo.Size = new System.Drawing.Size(5, 16);
			this.lblActionInfo.TabIndex = 35;
			this.lblActionInfo.Text = "Not Initialized";
			this.lblActionInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblActionInfo.MouseEnter += new System.EventHandler(this.initializeLabelToolTip);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.btnCancel.Location = new System.Drawing.Point(296, 3);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 18);
			this.btnCancel.TabIndex = 42;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Visible = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// pictureBoxStatusIcon
			// 
			this.pictureBoxStatusIcon.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStatusIcon.Image")));
			this.pictureBoxStatusIcon.Location = new System.Drawing.Point(24, 4);
			this.pictureBoxStatusIcon.Name = "pictureBoxStatusIcon";
			this.pictureBoxStatusIcon.Size = new System.Drawing.Size(16, 16);
			this.pictureBoxStatusIcon.TabIndex = 43;
			this.pictureBoxStatusIcon.TabStop = false;
			// 
			// imageListIcons
			// 
			this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// MptvStatusPanel
			// 
			this.Controls.Add(this.pictureBoxStatusIcon);
            this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnScrollLeft);
			this.Controls.Add(this.btnScrollRight);
			this.Controls.Add(this.statusBar1);
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Name = "MptvStatusPanel";
			this.Size = new System.Drawing.Size(599, 24);
            this.Resize += new EventHandler(this.MptvStatusPanel_Resize);
			this.statusBar1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// This is the standard action status which occupies the center of the
		///  statusbar.
		/// </summary>
		public string StrActionStatus
		{
			// Right-aligns the message against the right scroll button without overlapping the
			// processor status. For example, with the scroll button at 581 the limit is 579; with
			// the status label ending at 127 and text measuring 81, Left is 579-81=498. Text
			// measuring 500 gives 79, which is not past 127, so the label starts at 127 and is
			// clipped to a width of 452.
			set
			{
                int                         statusRegInfoRight = lblStatusRegInfo.Left + lblStatusRegInfo.Width + 1;
                int                         scrollRightLeft = btnScrollRight.Left - 2;
                // A Graphics is needed only to measure the text, and it is disposed right after
                // measuring.
                Graphics                    drawingOptions = CreateGraphics();

                lblActionInfo.Text = value;
                int                         actionInfoWidth = Size.Round(drawingOptions.MeasureString(lblActionInfo.Text, lblActionInfo.Font)).Width + 1;
                drawingOptions.Dispose();

                if ((scrollRightLeft - actionInfoWidth) > statusRegInfoRight)
                {
                    lblActionInfo.Left = scrollRightLeft - actionInfoWidth;
                    lblActionInfo.Width = actionInfoWidth;
                }
                else
                {
                    lblActionInfo.Left = statusRegInfoRight;
                    lblActionInfo.Width = scrollRightLeft - statusRegInfoRight;
                }

                // Setting any text forces the label visible, so callers that want it hidden must
                // set the text first and hide it afterwards.
                lblActionInfo.Visible = true;
                lblActionInfo.Invalidate();
			}
			get { return lblActionInfo.Text;}
		}

		/// <summary>
		/// This is the status panel's icon, which is displayed at the left side
        ///  of the current processor status string.
		/// </summary>
		public EnumStatusIcon StatusIcon
		{
			set
			{
                // The value is stored before the early return so the getter still reports None.
                statusIcon = value;
                if (statusIcon == EnumStatusIcon.None)
                {
                    pictureBoxStatusIcon.Visible = false;
                    return;
                }

                // OK maps to image 0, Alert to 1 and Error to 2, so the image list must hold at
                // least three images.
                int                     imageListIndex = (int) statusIcon - 1;

				pictureBoxStatusIcon.Image = imageListIcons.Images[imageListIndex];
                pictureBoxStatusIcon.Visible = true;
			}
            get { return statusIcon; }
        }

		public bool IsStatusIconVisible
		{
			// Passing false also clears the icon to None, so a later true shows nothing until a
			// StatusIcon is assigned again; true never shows an empty picture box.
			set
			{
				if (!value)
				{
					StatusIcon = EnumStatusIcon.None;
					return;
				}

				if (StatusIcon == EnumStatusIcon.None)
					return;

				pictureBoxStatusIcon.Visible = value;		
			}
            get
            {
                return pictureBoxStatusIcon.Visible;
			}
		}

		public bool IsStrActionStatusVisible
		{
			set
			{
				// The StrActionStatus setter makes the label visible, so the Visible assignment
				// below has to come after it to hide the label again.
				if (!value)
					this.StrActionStatus = "";

				lblActionInfo.Visible = value;
			}
			get { return lblActionInfo.Visible;}
		}

		/// <summary>
		/// This is the current processor status string, which is displayed at the
        ///  left side of the statusbar, adjacent to the status icon.  It reports all 
		///  registers, if available, plus the target state, in either raw or 
		///  displayable form, depending upon the current state of the display.
		/// </summary>
		public string StrCurrentProcessorStatus
		{
			// Places the label two pixels past the icon's left edge, plus the icon width when the
			// icon shows; with the icon at 24 and 16 wide that gives 26 or 42. The action message
			// is not moved here, even though its placement depends on where this label ends.
			set 
			{
                Graphics                drawingOptions = CreateGraphics();

                lblStatusRegInfo.Text = value;

                lblStatusRegInfo.Left = pictureBoxStatusIcon.Left + 2;
                if (pictureBoxStatusIcon.Visible)
                    lblStatusRegInfo.Left += pictureBoxStatusIcon.Width;

				lblStatusRegInfo.Width 
                    = Size.Round(drawingOptions.MeasureString(lblStatusRegInfo.Text, lblStatusRegInfo.Font)).Width + 1;
                lblStatusRegInfo.Height 
                    = Size.Round(drawingOptions.MeasureString(lblStatusRegInfo.Text, lblStatusRegInfo.Font)).Height + 1;
                drawingOptions.Dispose();

                // A visible cancel button cuts the label short at the button's left edge.
                if (btnCancel.Visible && ((lblStatusRegInfo.Width + lblStatusRegInfo.Left) > btnCancel.Left))
                    lblStatusRegInfo.Width = btnCancel.Left - lblStatusRegInfo.Left;

                // Centers vertically in the panel; a height of 24 with a 13-pixel label gives
                // (24-13)>>1 = 5.
                lblStatusRegInfo.Top = (Height - lblStatusRegInfo.Height) >> 1;

                lblStatusRegInfo.Visible = true;
                // Keeps the icon's tooltip in step with the status text, but only once the tooltip
                // has been created.
                if (toolTip1 != null)
                    toolTip1.SetToolTip(this.pictureBoxStatusIcon, lblStatusRegInfo.Text);
                lblStatusRegInfo.Invalidate();
			}
			get {return this.lblStatusRegInfo.Text;}
		}

		/// <summary>
		/// This is the statusbar's progress bar.
		/// </summary>
		public ProgressBar ProgressBar1
		{
			// Callers show or hide the bar through this; each visibility change runs
			// progressBarMmuDisplay_VisibleChanged.
			get { return this.progressBarMmuDisplay;}
		}

		/// <summary>
		/// This is the statusbar's cancel button.
		/// </summary>
		public Button BtnCancel
		{
			get { return this.btnCancel;}
		}

        /// <summary>
        /// The first test fires only as the bar appears while its label is still hidden, and then
        /// clears both texts. The texts are set directly, so the labels keep their old sizes.
        /// </summary>
        private void progressBarMmuDisplay_VisibleChanged(object sender, System.EventArgs e)
        {
            if (!lblProgress.Visible && progressBarMmuDisplay.Visible)
            {
                lblStatusRegInfo.Text = "";
                lblActionInfo.Text = "";
            }
            lblProgress.Visible = this.progressBarMmuDisplay.Visible;
            // Hiding the action message through this property also clears its text; showing it
            // again leaves the text as it is.
            this.IsStrActionStatusVisible = !this.progressBarMmuDisplay.Visible;
            btnCancel.Visible = this.progressBarMmuDisplay.Visible;
            lblProgress.Invalidate();
		}

		#region COM Event Handlers

		/// <summary>
        /// Handles any updates which need to be provided to this module as a result
        ///  of evaluating C expressions.
		/// </summary>
        /// <param name="ccsCExprEvalRequestDescriptor"></param>
        /// <remarks>COM Event Handler</remarks>
		public void OnCcsCExpressionEvaluationCompleteHandler(
			object ccsCExprEvalRequestDescriptor)
		{
		}
		#endregion
		
		private void progressBarMmuDisplay_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Each button handler passes the clicked button on as sender and does nothing when there
		/// are no subscribers.
		/// </summary>
		private void btnScrollRight_Click(object sender, System.EventArgs e)
		{
			if (OnScrollRight != null)
				OnScrollRight(sender, e);
		}

		private void btnScrollLeft_Click(object sender, System.EventArgs e)
		{
            if (OnScrollLeft != null)
				OnScrollLeft(sender, e);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
            if (OnCancelled != null)
				OnCancelled(sender, e);
		}

        /// <summary>
        /// Creates the shared tooltip on first use, inside the components container, with fixed
        /// texts for the non-label controls, auto-pop after 3000 ms and a 1500 ms delay before
        /// showing. Each later mouse entry refreshes the entering label's tooltip to its current
        /// text. Only labels subscribe, so sender is a Label.
        /// </summary>
        private void initializeLabelToolTip(object sender, System.EventArgs e)
        {
            Label                   labelControlSender = sender as Label;

            if (toolTip1 == null)
            {
                toolTip1 = new ToolTip(this.components);
                toolTip1.ShowAlways = true;
                toolTip1.SetToolTip(this.progressBarMmuDisplay, "% complete uploading page table data");
                toolTip1.SetToolTip(this.btnScrollRight, "Scroll right");
                toolTip1.SetToolTip(this.btnScrollLeft, "Scroll Left");
                toolTip1.SetToolTip(this.btnCancel, "Cancel the operation");
                toolTip1.SetToolTip(this.pictureBoxStatusIcon, this.lblStatusRegInfo.Text);
                toolTip1.AutoPopDelay = 3000;
                toolTip1.InitialDelay = 1500;
                toolTip1.ReshowDelay = 1500;
            }

            if (toolTip1 != null)
            {
                toolTip1.SetToolTip(labelControlSender, labelControlSender.Text);
                toolTip1.Active = true;
            }
        }

        /// <summary>
        /// The scroll buttons and progress controls are anchored right, so a resize moves the limit
        /// the action message is fitted against. The processor status is reapplied first because
        /// the action message is placed after the end of that label, and the message is then
        /// reapplied to lay it out again. The visibility checks stop the StrActionStatus setter
        /// from showing a hidden message.
        /// </summary>
        private void MptvStatusPanel_Resize(
            object                  sender,
            EventArgs               e)
        {
            string                  strCurStatus = StrActionStatus;
            string                  strCurrentProcessorStatus = StrCurrentProcessorStatus;

            if (IsStrActionStatusVisible)
                StrActionStatus = "";

            StrCurrentProcessorStatus = strCurrentProcessorStatus;

            if (IsStrActionStatusVisible)
                StrActionStatus = strCurStatus;
        }

	}
}
