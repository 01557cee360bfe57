using MMUPageTableViewer;
using System;
using MptvAdaptor;
using CcsMemoryServer;
using MMUPageTableViewer.Properties;
namespace MMUPageTableViewer
{
   public partial class FormPageTableView : System.Windows.Forms.UserControl, MptvAdaptor.IMptvTargetObserver
	{
		private System.ComponentModel.IContainer components;
      private MptvStatusPanel pnlStatus;
      private System.Windows.Forms.Button btnRefresh;
      private System.Windows.Forms.Button btnFileSave;
      private MMUPageTableViewer.VirtualGrid.MptvVirtualGrid virtualGrid;
      private System.Windows.Forms.Panel pnlPageTableView;
      private System.Windows.Forms.Button btnShowProperties;
      private System.Windows.Forms.Panel pnlDashboard;
      private System.Windows.Forms.CheckBox chkBoxSystemReadAccess;
      private System.Windows.Forms.CheckBox chkBoxMmuEnable;
      private System.Windows.Forms.CheckBox chkBoxRomMode;
      private System.Windows.Forms.ComboBox cmboBoxStartAdrs;
      private System.Windows.Forms.Label lblAdrsRange;

      #region InitializeComponent()
      /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>

		private void InitializeComponent()
		{
		   this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormPageTableView));
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnFileSave = new System.Windows.Forms.Button();
            this.virtualGrid = new MMUPageTableViewer.VirtualGrid.MptvVirtualGrid(this.components);
            this.btnShowProperties = new System.Windows.Forms.Button();
            this.cmboBoxStartAdrs = new System.Windows.Forms.ComboBox();
            this.pnlPageTableView = new System.Windows.Forms.Panel();
            this.pnlDashboard = new System.Windows.Forms.Panel();
            this.lblAdrsRange = new System.Windows.Forms.Label();
            this.chkBoxSystemReadAccess = new System.Windows.Forms.CheckBox();
            this.chkBoxMmuEnable = new System.Windows.Forms.CheckBox();
            this.chkBoxRomMode = new System.Windows.Forms.CheckBox();
            this.pnlStatus = new MptvStatusPanel();
            this.pnlPageTableView.SuspendLayout();
            this.pnlDashboard.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRefresh
            // 
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.ForeColor = System.Drawing.SystemColors.Control;
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.Location = new System.Drawing.Point(0, 24);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(24, 26);
            this.btnRefresh.TabIndex = 59;
            this.btnRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            this.btnRefresh.MouseHover += new System.EventHandler(this.btnRefresh_MouseHover);
            // 
            // btnFileSave
            // 
            this.btnFileSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFileSave.ForeColor = System.Drawing.SystemColors.Control;
            this.btnFileSave.Image = ((System.Drawing.Image)(resources.GetObject("btnFileSave.Image")));
            this.btnFileSave.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFileSave.Location = new System.Drawing.Point(0, 72);
            this.btnFileSave.Name = "btnFileSave";
            this.btnFileSave.Size = new System.Drawing.Size(24, 26);
            this.btnFileSave.TabIndex = 60;
            this.btnFileSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFileSave.Click += new System.EventHandler(this.btnFileSave_Click);
            this.btnFileSave.MouseHover += new System.EventHandler(this.btnFileSave_MouseHover);
            // 
            // virtualGrid
            // 
            this.virtualGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.virtualGrid.Location = new System.Drawing.Point(24, 24);
            this.virtualGrid.Name = "virtualGrid";
            this.virtualGrid.RowCount = 50;
            this.virtualGrid.ScrollBarScaleFactor = 0.88;
            this.virtualGrid.Size = new System.Drawing.Size(580, 128);
            this.virtualGrid.TabIndex = 61;
            this.virtualGrid.TopRowIndex = 0;
            this.virtualGrid.Resize += new System.EventHandler(this.gridControl_Resize);
            this.virtualGrid.OnShowPageTableInMemoryWindow += new MMUPageTableViewer.VirtualGrid.MptvVirtualGrid.OnShowPageTableInMemoryWindowHandler(this.virtualGrid_OnShowPageTableInMemoryWindow);
            // 
            // btnShowProperties
            // 
            this.btnShowProperties.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShowProperties.ForeColor = System.Drawing.SystemColors.Control;
            this.btnShowProperties.Image = ((System.Drawing.Image)(resources.GetObject("btnShowProperties.Image")));
            this.btnShowProperties.Location = new System.Drawing.Point(0, 48);
            this.btnShowProperties.Name = "btnShowProperties";
            this.btnShowProperties.Size = new System.Drawing.Size(24, 26);
            this.btnShowProperties.TabIndex = 68;
            this.btnShowProperties.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnShowProperties.Click += new System.EventHandler(this.btnShowProperties_Click);
            this.btnShowProperties.MouseHover += new System.EventHandler(this.btnShowProperties_MouseHover);
            // 
            // cmboBoxStartAdrs
            // 
            this.cmboBoxStartAdrs.Location = new System.Drawing.Point(24, 0);
            this.cmboBoxStartAdrs.Name = "cmboBoxStartAdrs";
            this.cmboBoxStartAdrs.Size = new System.Drawing.Size(192, 21);
            this.cmboBoxStartAdrs.TabIndex = 68;
            this.cmboBoxStartAdrs.Text = "Enter a Logical Address";
            this.cmboBoxStartAdrs.MouseHover += new System.EventHandler(this.cmboBoxStartAdrs_MouseHover);
            this.cmboBoxStartAdrs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cmboBoxStartAdrs_KeyUp_1);
            this.cmboBoxStartAdrs.SelectedIndexChanged += new System.EventHandler(this.cmboBoxStartAdrs_SelectedIndexChanged);
            // 
            // pnlPageTableView
            // 
            this.pnlPageTableView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPageTableView.Controls.Add(this.pnlDashboard);
            this.pnlPageTableView.Controls.Add(this.btnShowProperties);
            this.pnlPageTableView.Controls.Add(this.virtualGrid);
            this.pnlPageTableView.Controls.Add(this.btnFileSave);
            this.pnlPageTableView.Controls.Add(this.btnRefresh);
            this.pnlPageTableView.Controls.Add(this.pnlStatus);
            this.pnlPageTableView.Location = new System.Drawing.Point(0, 0);
            this.pnlPageTableView.Name = "pnlPageTableView";
            this.pnlPageTableView.Size = new System.Drawing.Size(599, 175);
            this.pnlPageTableView.TabIndex = 53;
            this.pnlPageTableView.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPageTableView_Paint);
            // 
            // pnlDashboard
            // 
            this.pnlDashboard.Controls.Add(this.lblAdrsRange);
            this.pnlDashboard.Controls.Add(this.chkBoxSystemReadAccess);
            this.pnlDashboard.Controls.Add(this.chkBoxMmuEnable);
            this.pnlDashboard.Controls.Add(this.chkBoxRomMode);
            this.pnlDashboard.Controls.Add(this.cmboBoxStartAdrs);
            this.pnlDashboard.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDashboard.Location = new System.Drawing.Point(0, 0);
            this.pnlDashboard.Name = "pnlDashboard";
            this.pnlDashboard.Size = new System.Drawing.Size(599, 24);
            this.pnlDashboard.TabIndex = 69;
            // 
            // lblAdrsRange
            // 
            this.lblAdrsRange.Location = new System.Drawing.Point(545, 3);
            this.lblAdrsRange.Name = "lblAdrsRange";
            this.lblAdrsRange.Size = new System.Drawing.Size(48, 16);
            this.lblAdrsRange.TabIndex = 73;
            this.lblAdrsRange.Text = "Phys. Adrs: 0x00000000 to 0xFFFFFFFF";
            this.lblAdrsRange.MouseHover += new System.EventHandler(this.lblAdrsRange_MouseHover);
            // 
            // chkBoxSystemReadAccess
            // 
            this.chkBoxSystemReadAccess.Location = new System.Drawing.Point(330, 0);
            this.chkBoxSystemReadAccess.Name = "chkBoxSystemReadAccess";
            this.chkBoxSystemReadAccess.Size = new System.Drawing.Size(110, 24);
            this.chkBoxSystemReadAccess.TabIndex = 72;
            this.chkBoxSystemReadAccess.Text = "System Mode";
            this.chkBoxSystemReadAccess.CheckedChanged += new System.EventHandler(this.chkBoxSystemReadAccess_CheckedChanged_1);
            // 
            // chkBoxMmuEnable
            // 
            this.chkBoxMmuEnable.Location = new System.Drawing.Point(230, 0);
            this.chkBoxMmuEnable.Name = "chkBoxMmuEnable";
            this.chkBoxMmuEnable.TabIndex = 71;
            this.chkBoxMmuEnable.Text = "MMU Enable";
            this.chkBoxMmuEnable.CheckedChanged += new System.EventHandler(this.chkBoxMmuEnable_CheckedChanged_1);
            // 
            // chkBoxRomMode
            // 
            this.chkBoxRomMode.Location = new System.Drawing.Point(440, 0);
            this.chkBoxRomMode.Name = "chkBoxRomMode";
            this.chkBoxRomMode.Size = new System.Drawing.Size(112, 24);
            this.chkBoxRomMode.TabIndex = 70;
            this.chkBoxRomMode.Text = "ROM Mode";
            this.chkBoxRomMode.CheckedChanged += new System.EventHandler(this.chkBoxRomMode_CheckedChanged_1);
            // 
            // pnlStatus
            // 
            this.pnlStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.Bottom)));
            this.pnlStatus.ForeColor = System.Drawing.SystemColors.WindowText;
            this.pnlStatus.IsStrActionStatusVisible = true;
            this.pnlStatus.Location = new System.Drawing.Point(0, 151);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new System.Drawing.Size(599, 24);
            this.pnlStatus.StrActionStatus = "Not initialized";
            this.pnlStatus.StrCurrentProcessorStatus = "";
            this.pnlStatus.TabIndex = 58;
            this.pnlStatus.OnScrollRight += new System.EventHandler(this.pnlStatus_OnScrollRight);
            this.pnlStatus.Load += new System.EventHandler(this.pnlStatus_Load);
            this.pnlStatus.OnCancelled += new System.EventHandler(this.pnlStatus_OnCancelled);
            this.pnlStatus.OnScrollLeft += new System.EventHandler(this.pnlStatus_OnScrollLeft);
            // 
            // FormPageTableView
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlPageTableView);
            this.Name = "FormPageTableView";
            this.Size = new System.Drawing.Size(598, 176);
            this.VisibleChanged += new System.EventHandler(this.FormPageTableView_VisibleChanged);
            this.Resize += new System.EventHandler(this.FormPageTableView_Resize);
            this.pnlPageTableView.ResumeLayout(false);
            this.pnlDashboard.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
   }
}
