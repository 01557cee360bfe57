/*
 * Hosts the MMU page table viewer control. The constructor builds the connection manager, plugin
 * adaptor, grid controller and memory window manager, but the property set and the core handler
 * are only created once the connection manager reports Connected. The core handler is the state
 * most members depend on: CreateCoreHdlr builds it, DestroyCoreHdlrs discards it on disconnect,
 * and most handlers test it for null first. Reads go from ReadAndDisplayPageTables through
 * UpdateCoreView into the core handler, and its ready event fills the grid and the status panel.
 * Dashboard checkboxes, the start address combo box and property change events feed settings back
 * into the MMU handler and start new reads.
 */
using MMUPageTableViewer;
using System;
using MptvAdaptor;
using System.Diagnostics;
using CcsMemoryServer;
using MMUPageTableViewer.Properties;
using System.Text;
using System.IO;
using System.Collections.Generic;
namespace MMUPageTableViewer
{
   public partial class FormPageTableView : System.Windows.Forms.UserControl, IMptvTargetObserver
	{
      #region Constructor
      /// <summary>
      /// InitializeComponent must run first, because the grid controller wraps virtualGrid and
      /// events are attached to virtualGrid and pnlStatus. properties and propertyMgr stay null
      /// until a Connected event arrives, so any member that can run earlier has to cope with null.
      /// The plugin adaptor is built around the same connection manager instance this control owns.
      /// </summary>
      public FormPageTableView()
      {
         InitializeComponent();
         connectionMgr = new MptvConnectionMgr(this);
         properties = null;
         propertyMgr = null;
         pluginAdaptor = new MptvPluginAdaptor(connectionMgr);
         // Connection state changes drive the lifecycle. Connected builds the properties and the
         // core handler, and Disconnected destroys the core handler.
         connectionMgr.OnConnectionStatusChanged += new MptvConnectionMgr.OnConnectionStatusChangedEventHandler(MptvConnectionMgr_OnConnectionStatusChanged);
         gridController = new MMUPageTableViewer.VirtualGrid.MptvGridController(virtualGrid);
         pnlPageTableView.Parent = this;
         pnlStatus.Parent = pnlPageTableView;
         // The grid controller, the core handler and its MMU handler all report progress through
         // this one handler, so they share a single progress bar and status strip.
         gridController.UpdateProgressBar += new EventHandler(UpdateProgressBarCmdHandler);
         gridController.OnPageTableEntryClicked += new MMUPageTableViewer.VirtualGrid.MptvGridController.OnPageTableEntryClickedEventHandler(gridController_OnRowClicked);
         memoryWindowMgr = new MptvMemoryWindowMgr();
         // Wheel events on the control itself are passed to the grid, so scrolling over the
         // dashboard or status area still scrolls the table.
         this.MouseWheel += new System.Windows.Forms.MouseEventHandler(FormPageTableView_MouseWheel);
         virtualGrid.OnScrollingEvent += new EventHandler(virtualGrid_OnScrollingEvent);
      }
      #endregion

      #region Fields + properties

      #region fields
      /// <summary>
      /// Set only through SetParentActiveXControl. SetTitle returns at once while it is null.
      /// </summary>
      MMUPAGETABLEVIEWERLib._DMMUPageTableViewer m_parentControl = null;
               
         /// <summary>
         /// Read when closing, to decide whether Disconnect should be called.
         /// </summary>
         bool connectedToCcs = false;
         /// <summary>
         /// Created through the out parameter of the MptvPropertyMgr constructor on the first
         /// Connected event, or when the host task item changes. It is null before that.
         /// </summary>
         MMUPageTableViewer.Properties.MptvProperties properties = null;
        internal MMUPageTableViewer.VirtualGrid.MptvGridController gridController = null;
        MptvPluginAdaptor pluginAdaptor = null;
        /// <summary>
        /// Replaced only when a connection reports a host task item different from the one it was
        /// built for.
        /// </summary>
        MMUPageTableViewer.Properties.MptvPropertyMgr propertyMgr = null;
        MptvMemoryWindowMgr memoryWindowMgr = null;
        /// <summary>
        /// Default name offered by the save dialog.
        /// </summary>
        string SaveToFileName = "MMUPageTable.xml";
        internal MptvConnectionMgr connectionMgr = null;
        /// <summary>
        /// One tooltip shared by the hover handlers and SetCmboBoxStartAdrsText. It is created
        /// lazily in the components container so it is disposed with the control.
        /// </summary>
        System.Windows.Forms.ToolTip toolTip3 = null;
        /// <summary>
        /// Null whenever no connection has produced one. Almost every handler that touches MMU
        /// state checks it first.
        /// </summary>
        MptvCoreHdlr coreHdlr = null;
        string homeDir = System.Windows.Forms.Application.StartupPath;
        string pluginTitle = "MMU Page Table Viewer";
        /// <summary>
        /// Set by Esc while the cancel button is visible, or by the status panel's cancel event.
        /// </summary>
        bool isCancelled = false;
        /// <summary>
        /// True while a page table read owns the progress bar. It is handed to progress sources on
        /// GetProperties. Several places write the field directly, which skips the cursor reset
        /// done in the property setter.
        /// </summary>
        bool isProgressBarShared = false;
        /// <summary>
        /// Only the low 32 bits of these two fields are ever returned, through the AdrsRangeMin and
        /// AdrsRangeMax accessors.
        /// </summary>
        ulong adrsRangeMin = 0x00000000;
        ulong adrsRangeMax = 0xFFFFFFFF;
        
      #endregion
      #region properties
      #region HomeDir
      public string HomeDir
      {
         get { return homeDir; }
         set { homeDir = value; }
      }
      #endregion
      #region PluginTitle
      /// <summary>
      /// The setter copies the title into the properties when they exist, then passes it to
      /// SetTitle.
      /// </summary>
      public string PluginTitle
      {
         get { return pluginTitle; }
         set { pluginTitle = value;
         if (properties != null)
         {
            properties.WindowTitle = value;
         }
         SetTitle(pluginTitle);
         }
      }
      #endregion
      #region IsCancelled
      public bool IsCancelled
      {
         get { return isCancelled; }
         set { isCancelled = value; }
      }
      #endregion
      #region IsProgressBarShared
      /// <summary>
      /// Clearing the flag through this property also restores the default cursor. Setting it to
      /// true leaves the cursor unchanged.
      /// </summary>
      public bool IsProgressBarShared
      {
         get { return isProgressBarShared; }
         set {
            isProgressBarShared = value;
            if (!isProgressBarShared)
            {
               System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
         }
      }
      #endregion
      #region IsDashboardVisible
      /// <summary>
      /// Acts only on a real change. Hiding the dashboard moves the grid to the top and gives it
      /// all the height except the status strip. Showing it pushes the grid below the dashboard.
      /// Example: a control height of 176 with a 24-pixel status strip and a 24-pixel dashboard
      /// gives the grid 152 pixels when hidden and 128 when shown.
      /// </summary>
      public bool IsDashboardVisible
      {
         get
         {
            return pnlDashboard.Visible;
         }
         set
         {
            if (value != pnlDashboard.Visible)
            {
               pnlDashboard.Visible = value;
               if (!pnlDashboard.Visible)
               {
                  virtualGrid.Top = 0;
                  virtualGrid.Height = this.Height - pnlStatus.Height;
               }
               else
               {
                  virtualGrid.Top = pnlDashboard.Height;
                  virtualGrid.Height = this.Height - pnlStatus.Height - pnlDashboard.Height;
               }
            }
         }
      }
		#endregion
      #region StrAdrsRange
      public string StrAdrsRange
      {
         get
         {
            // Example: a minimum of 0x1000 and a maximum of 0xFFFFFFFF give "Physical Address
            // Range: 0x00001000 to 0xFFFFFFFF".
            string adrsrange = "Physical Address Range: 0x" + AdrsRangeMin.ToString("X8") + " to 0x" + AdrsRangeMax.ToString("X8");
            return adrsrange;
         }
      }
      #endregion
      #region AdrsRangeMin
      public ulong AdrsRangeMin
      {
         get 
         {
            // Keeps only the low 32 bits, so a stored 0x100000010 reads back as 0x00000010. This
            // makes X8 formatting give exactly eight digits.
            ulong val = 0x00000000FFFFFFFF & adrsRangeMin;
            return val;
         }
         set 
         { adrsRangeMin = value;
         // The label is resized as soon as the bound changes, so the dashboard text tracks the
         // property.
         UpdateLblAdrsRange();
         }
      }
      #endregion
      #region AdrsRangeMax
      public ulong AdrsRangeMax
      {
         get {
            ulong val = 0x00000000FFFFFFFF & adrsRangeMax;
            return val;
         }
         set { 
            adrsRangeMax = value;
            UpdateLblAdrsRange();
         }
      }
      /// <summary>
      /// Sets the label text to StrAdrsRange and widens the label to the text's measured width in
      /// the control's font, plus one pixel. The designer gives the label a fixed 48-pixel width,
      /// too narrow for the range string. A Graphics object is created for each call and disposed
      /// here.
      /// </summary>
      private void UpdateLblAdrsRange()
      {
         System.Drawing.Graphics g = this.CreateGraphics();
         lblAdrsRange.Text = StrAdrsRange;
         lblAdrsRange.Width = System.Drawing.Size.Round(g.MeasureString(lblAdrsRange.Text, this.Font)).Width + 1;
         g.Dispose();
         lblAdrsRange.Invalidate();      
      }
      #endregion
      #endregion

      #endregion

      #region methods

      #region Update Display
      /// <summary>
      /// Entry point for most refreshes, and it does nothing until a core handler exists. With
      /// newDisplayFilter true, the MMU handler first recomputes which entries are displayable. If
      /// the CPU is running, only a message is posted. If connected, UpdateCoreView starts the
      /// update. If disconnected, the processor status is cleared. When no asynchronous read was
      /// started, completion is reported here; otherwise coreHdlr_OnMmuInfoReadyToDisplay reports
      /// it when the read finishes. The finally block always restores the cursor.
      /// </summary>
      public void ReadAndDisplayPageTables(bool newDisplayFilter)
      {
         if (coreHdlr == null)
         {
            return;
         }
         // Claims the progress bar before any progress source can ask for it with GetProperties
         // during the read.
         IsProgressBarShared = true;
         pnlStatus.ProgressBar1.Value = 0;
         bool isPageTableReadingInProgress = false;
         
         bool success = false;
         bool bContinue = true;

         System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
         
         try
         {
            if (newDisplayFilter)
            {
               // Needed when a filter property such as the address range or domain changed, so the
               // displayable set matches the new settings before reading.
               coreHdlr.MmuHdlr.SetDisplayableAttribute();
            }
            // Brings the checkboxes in line with the MMU handler before reading. This can raise
            // their CheckedChanged_1 handlers.
            RefreshDashboard();
            if (coreHdlr.IsRunning)
            {
               pluginAdaptor.SendMessageToOutputWindow("Cannot display page Tables while the CPU is running.", System.Drawing.Color.Black);
               pnlStatus.StrCurrentProcessorStatus = "";
            }
            else if (!coreHdlr.IsDisconnected)
            {
               bContinue = UpdateCoreView(coreHdlr, out isPageTableReadingInProgress);
               // A true flag means the read continues asynchronously. success is set so the
               // completion step below is skipped and left to the ready event.
               if (isPageTableReadingInProgress)
               {
                  success = true;
               }
            }
            else
            {
               pnlStatus.StrCurrentProcessorStatus = "";
            }

            // Reached when the CPU was running, the target was disconnected, or the read finished
            // without going asynchronous.
            if (bContinue && !success)
            {
               int x = virtualGrid.RowCount;

               string strActionStatus = "";
               strActionStatus = "Page Table Display complete";

               pnlStatus.StrActionStatus = strActionStatus;
               pnlStatus.ProgressBar1.Visible = false;
               // Written to the field directly, so the property's cursor reset does not run; the
               // finally block resets the cursor instead.
               isProgressBarShared = false;
            }
         }
         finally
         {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
         }
      }
      #endregion

      #region load + save config

      private void LoadSymbols()
      {

      }
      #endregion
      
      #region Core Handler and Configuration

      /// <summary>
      /// Removes each handler CreateCoreHdlr attaches, one for one, so a discarded core handler can
      /// no longer call back into this control. Removal works because a new delegate for the same
      /// method and target compares equal to the attached one. coreHdlr ends as null even when it
      /// already was.
      /// </summary>
      private void DestroyCoreHdlrs()
        {
           if (coreHdlr != null)
           {
              coreHdlr.OnMmuInfoReadyToDisplay -= new EventHandler(coreHdlr_OnMmuInfoReadyToDisplay);
              coreHdlr.OnRefreshRequired -= new EventHandler(coreHdlr_OnRefreshRequired);

              coreHdlr.OnMmuEnableValueChangedEvent -= new MptvCoreHdlr.OnMmuEnableValueChangedHandler(coreHdlr_OnMmuEnableValueChangedEvent);
              coreHdlr.OnMmuReadOnlyAccessFlagChangedEvent -= new MptvCoreHdlr.OnMmuReadOnlyAccessFlagChangedHandler(coreHdlr_OnMmuReadOnlyAccessFlagChangedEvent);
              coreHdlr.OnMmuSystemReadAccessFlagChangedEvent -= new MptvCoreHdlr.OnMmuSystemReadAccessFlagChangedHandler(coreHdlr_OnMmuSystemReadAccessFlagChangedEvent);
              coreHdlr.OnPhysicalMemoryUpdateEvent -= new MptvCoreHdlr.OnPhysicalMemoryUpdateHandler(coreHdlr_OnPhysicalMemoryUpdateEvent);
              coreHdlr.OnMmuConfigurationChangedEvent -= new MptvCoreHdlr.OnMmuConfigurationChangedHandler(coreHdlr_OnMmuConfigurationChangedEvent);

              coreHdlr.UpdateProgressBar -= new EventHandler(UpdateProgressBarCmdHandler);
              coreHdlr.MmuHdlr.UpdateProgressBar -= new EventHandler(UpdateProgressBarCmdHandler);
           }
            coreHdlr = null; 
        }

      /// <summary>
      /// Always discards the previous handler first, so events are never attached twice. A new
      /// handler is built only when properties exist, from the connection's host task item, the
      /// property manager, the grid controller and this control. The layout then follows the
      /// ShowDashboard property. The grid controller is configured in both cases and receives null
      /// when no handler was built.
      /// </summary>
      private void CreateCoreHdlr()
        {
            DestroyCoreHdlrs();
            if (properties != null)
            {
                MptvDspTaskItem targetItem = connectionMgr.HostDspTaskItem;
                coreHdlr = new MptvCoreHdlr(targetItem, propertyMgr, gridController, this);
                coreHdlr.OnMmuInfoReadyToDisplay += new EventHandler(coreHdlr_OnMmuInfoReadyToDisplay);
                coreHdlr.OnRefreshRequired += new EventHandler(coreHdlr_OnRefreshRequired);

                coreHdlr.OnMmuEnableValueChangedEvent += new MptvCoreHdlr.OnMmuEnableValueChangedHandler(coreHdlr_OnMmuEnableValueChangedEvent);
                coreHdlr.OnMmuReadOnlyAccessFlagChangedEvent += new MptvCoreHdlr.OnMmuReadOnlyAccessFlagChangedHandler(coreHdlr_OnMmuReadOnlyAccessFlagChangedEvent);
                coreHdlr.OnMmuSystemReadAccessFlagChangedEvent += new MptvCoreHdlr.OnMmuSystemReadAccessFlagChangedHandler(coreHdlr_OnMmuSystemReadAccessFlagChangedEvent);
                coreHdlr.OnPhysicalMemoryUpdateEvent += new MptvCoreHdlr.OnPhysicalMemoryUpdateHandler(coreHdlr_OnPhysicalMemoryUpdateEvent);
                coreHdlr.OnMmuConfigurationChangedEvent += new MptvCoreHdlr.OnMmuConfigurationChangedHandler(coreHdlr_OnMmuConfigurationChangedEvent);

                coreHdlr.UpdateProgressBar += new EventHandler(UpdateProgressBarCmdHandler);
                coreHdlr.MmuHdlr.UpdateProgressBar += new EventHandler(UpdateProgressBarCmdHandler);

                UpdateLayout();
            }
            gridController.Config(coreHdlr);
        }

      /// <summary>
      /// Requires properties to be non-null. The label is measured only when the dashboard is
      /// visible.
      /// </summary>
      private void UpdateLayout()
        {
         IsDashboardVisible = properties.ShowDashboard;            
         if (IsDashboardVisible)
         {
            UpdateLblAdrsRange();
         }

        }

      /// <summary>
      /// Copies the MMU enable, read-only and system read flags from the MMU handler into the
      /// checkboxes, writing only when they differ. Each write raises the matching CheckedChanged_1
      /// handler, which finds the handler already equal and does not write back. The system read
      /// and ROM handlers still start a page table read. Requires a core handler.
      /// </summary>
      public void RefreshDashboard()
        {
         if (coreHdlr.MmuHdlr.IsMmuEnabled != chkBoxMmuEnable.Checked)
         {
            chkBoxMmuEnable.Checked = coreHdlr.MmuHdlr.IsMmuEnabled;
         }

         if (coreHdlr.MmuHdlr.IsReadOnlyAccessEnabled != chkBoxRomMode.Checked)
         {
            chkBoxRomMode.Checked = coreHdlr.MmuHdlr.IsReadOnlyAccessEnabled;
         }

         if (coreHdlr.MmuHdlr.IsSystemReadAccessEnabled != chkBoxSystemReadAccess.Checked)
         {
            chkBoxSystemReadAccess.Checked = coreHdlr.MmuHdlr.IsSystemReadAccessEnabled;
         }
        }

      #endregion

      #region Progress Bar
      /// <summary>
      /// Single sink for progress commands from the grid controller, core handler and MMU handler.
      /// The sender's ProgressBarCmd selects the action. The first switch sets the status icon
      /// state, then the description is copied and the panel repainted, then the second switch acts
      /// on the bar itself. GetProperties runs the other way: it writes the bar's value, maximum
      /// and shared flag back into the sender so the sender can plan its next update.
      /// </summary>
      private void UpdateProgressBarCmdHandler(object sender, EventArgs e)
        {

            // Senders must implement IProgressBarUpdater, because as gives null for any other
            // type.
            IProgressBarUpdater hdlr = sender as IProgressBarUpdater;

            EnumProgressBarUpdateCmd cmd = hdlr.ProgressBarCmd;

            // The cancel button's visibility follows each command's sender. Esc and scrolling use
            // it to tell whether a cancellable read is running.
            pnlStatus.BtnCancel.Visible = hdlr.IsCancelButtonVisible;

           switch (cmd)
            {
                
                case EnumProgressBarUpdateCmd.Show:
                    // A plain Show hides any status icon left over from an earlier alert.
                    pnlStatus.IsStatusIconVisible = false;
                    break;
                case EnumProgressBarUpdateCmd.ShowMessageWithStatusIcon:
                    pnlStatus.StatusIcon = hdlr.StatusBarIcon;
                    break;
                default:
                    break;
            }

            pnlStatus.StrCurrentProcessorStatus = hdlr.ProgressDescription;
            pnlStatus.Invalidate();
            pnlStatus.BtnCancel.Invalidate();

            switch (cmd)
            {
                case EnumProgressBarUpdateCmd.Hide:
                    pnlStatus.ProgressBar1.Visible = false;
                    break;
                case EnumProgressBarUpdateCmd.Show:
                    pnlStatus.ProgressBar1.Visible = true;
                    break;
                case EnumProgressBarUpdateCmd.Reset:
                    pnlStatus.ProgressBar1.Value = 0;
                    break;
                case EnumProgressBarUpdateCmd.GetProperties:
                    // The sender reads the bar's state back from these properties, including
                    // whether a page table read currently owns the bar.
                    hdlr.ProgressBarCurrentValue = pnlStatus.ProgressBar1.Value;
                    hdlr.ProgressBarMaxValue = pnlStatus.ProgressBar1.Maximum;
                    hdlr.IsProgressBarShared = isProgressBarShared;
                    break;
                case EnumProgressBarUpdateCmd.SetMaximum:
                    pnlStatus.ProgressBar1.Maximum = hdlr.ProgressBarMaxValue;
                    break;
                case EnumProgressBarUpdateCmd.SetCurrentValue:
                    // Values within the bar's Maximum are applied directly. Larger values fall
                    // back to the sender's ProgressBarMaxValue, which matches the bar when the
                    // sender set it earlier with SetMaximum. Example: with Maximum set to 100 that
                    // way, a value of 120 becomes 100.
                    if (hdlr.ProgressBarCurrentValue <= pnlStatus.ProgressBar1.Maximum)
                    {
                        pnlStatus.ProgressBar1.Value = hdlr.ProgressBarCurrentValue;
                    }
                    else
                    {
                        pnlStatus.ProgressBar1.Value = hdlr.ProgressBarMaxValue;
                    }
                    break;
               case EnumProgressBarUpdateCmd.ShowMessageWithStatusIcon:
                  // The bar is hidden so that only the icon and the message show in the status
                  // strip.
                  pnlStatus.ProgressBar1.Visible = false;
                  pnlStatus.StrCurrentProcessorStatus = hdlr.ProgressDescription;

                    break;
                default:
                    break;
            }

            pnlStatus.ProgressBar1.Invalidate();

        }
      #endregion

      #region Updating from other sources
      /// <summary>
      /// Syncs the dashboard, then asks the given core handler to update the view from the MMU
      /// handler's logical start address and the grid's current top row. The out flag is the core's
      /// report of whether a read is still running. The method always returns true. The start
      /// address comes from this control's coreHdlr, so core is expected to be that same handler.
      /// </summary>
      public bool UpdateCoreView(MptvCoreHdlr core, out bool  isPageTableReadingInProgress)
      {
         isPageTableReadingInProgress = false;
         RefreshDashboard();
         isPageTableReadingInProgress = core.UpdatePageTableView(coreHdlr.MmuHdlr.DisplayLogicalStartAdrs, virtualGrid.TopRowIndex);

         return true;
      }
      #endregion

      #region Miscellaneous
      /// <summary>
      /// Parses decimal or hex text into a long. The text is lower-cased, and if it contains "0x"
      /// anywhere, that first occurrence is removed and the rest is parsed as hex. Example: "0x1F"
      /// gives 31, while "ff" without the prefix fails as decimal. On any failure, including null
      /// input or a value outside the long range, a message box shows the entry, longValue stays 0
      /// and the result is false.
      /// </summary>
      public bool GetLongFromString(string strToConvert, out long longValue)
      {
            bool success = false;
            longValue = 0;
            try
            {
                string str = strToConvert.ToLower();
                bool isHex = false;
                if (str.IndexOf("0x") >= 0 && str.Length > 0)
                {
                    isHex = true;
                    str = str.Remove(str.IndexOf("0x"), 2);
                }

                if (isHex)
                {
                    longValue = long.Parse(str, System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    longValue = long.Parse(str);
                }
                success = true;
                return success;
             }
         catch (Exception e)
         {
            System.Windows.Forms.MessageBox.Show(strToConvert + " is not a valid entry.  Hex numbers should be in the form 0x12345678, decimal numbers in the form 12345678." + e.Message);
         }
            
            return success;
        }

      #endregion

        #endregion

      #region Adaptor Interface Functions
      /// <summary>
      /// Returns the plugin adaptor through the out parameter, or null if it has not been built.
      /// </summary>
      public void GetTargetAdaptor(out IMptvTargetAdaptor adaptor)
        {
            if (pluginAdaptor == null)
            {
                adaptor = null;
                return;
            }
            adaptor = pluginAdaptor;
        }

      public void SetScrollingRange(uint max)
        {
        }

      public void RefreshMemoryLegend(bool one)
        {
        }

      public void StartReadSequence(uint one, string two, int three, int four, int five, int six, bool seven, bool eight, bool nine)
        {
        }

      /// <summary>
      /// Scrolls the grid by exactly one row. The arrow keys in ProcessKeys use it.
      /// </summary>
      public void MoveViewOneLine(bool linedown)
        {
            if (linedown)
            {
               virtualGrid.ScrollGridDown(1);
            }
            else
            {
               virtualGrid.ScrollGridUp(1);
            }
        }

      /// <summary>
      /// Can jump back to the first row before repainting, then resyncs the checkboxes.
      /// RefreshDashboard needs a core handler to exist.
      /// </summary>
      public void RefreshDisplay(bool setScrollToMin)
        {
         if (setScrollToMin)
         {
            virtualGrid.TopRowIndex = 0;
         }
         virtualGrid.RefreshGrid();
         RefreshDashboard();
        }

      public void AdjustColsAndRefresh()
        {
         virtualGrid.RefreshGrid();
        }

      public void StartReadSequence(uint startAdrs)
        {
        }

      public void ReadComplete(bool bReplace)
        {
        }

      public void InitialzeDisplay(object memTable)
        {
        }

      public void RefreshMemoryRegions()
        {
        }

      public void SetCPUNames(System.Collections.ArrayList tasks, System.Collections.ArrayList pages, int currentTaskInd)
        {
        }

      public void ExpressionEvaluated(long val, string valStr)
        {
        }

      public void ExpressionFailed(string error)
        {
        }

      public void OnEnterKeyDown()
        {
        }

      /// <summary>
      /// Receives Windows virtual key codes. It returns true when the key was handled here and
      /// false to let the host handle it. Up and Down scroll one line. Page Up and Page Down scroll
      /// a visible page less one row. Left and Right move the current cell. Insert and F2 start
      /// editing the current cell.
      /// </summary>
      public bool ProcessKeys(uint key)
      {
          switch (key)
          {
              case 0x24:          /* HOME */
              case 0x23:          /* END */
                  {
                      return false;
                  }
              case 0x1b:			/* Esc */
                  {
                      // Esc counts only while the cancel button shows a cancellable operation. It
                      // sets isCancelled but, unlike pnlStatus_OnCancelled, does not set the MMU
                      // handler's DownloadCancelled.
                      if (pnlStatus.BtnCancel.Visible)
                      {
                          isCancelled = true;
                          return true;
                      }
                      break;
                  }
              case 0x0D:			/* Enter */
                  {

                      return false;
                  }
              case 0x2E:			/* Delete */
                  {

                      return false;
                  }
              case 0x20:			/* Space */
                  {

                      return false;
                  }
              case 0x2D:			/* Insert */
                  {

                      // Editing starts only if the grid is not already editing and accepts focus.
                      // Otherwise the key falls through and false is returned.
                      if (!virtualGrid.Grid.CurrentCell.IsEditing && virtualGrid.Focus())
                      {
                          virtualGrid.Grid.CurrentCell.BeginEdit(true);
                          return true;
                      }
                      break;
                  }
              case 0x27:			/* Arrow Right */
                  {
                      if (!virtualGrid.Grid.CurrentCell.IsEditing)
                      {
                          // Without Ctrl the selection is cleared before moving. Whether Ctrl is
                          // held is also passed as MoveRight's second argument.
                          if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) != System.Windows.Forms.Keys.Control)
                          {
                              virtualGrid.Grid.Selections.Clear();
                          }
                          virtualGrid.Grid.CurrentCell.MoveRight(1, (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control);
                          return true;
                      }

                      break;
                  }
              case 0x25:			/* Arrow Left */
                  {
                      if (!virtualGrid.Grid.CurrentCell.IsEditing)
                      {
                          if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) != System.Windows.Forms.Keys.Control)
                          {
                              virtualGrid.Grid.Selections.Clear();
                          }
                          virtualGrid.Grid.CurrentCell.MoveLeft(1, (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control);
                          return true;
                      }
                      break;
                  }
              case 0x26:			/* Arrow Up */
                  {
                      MoveViewOneLine(false);
                      return true;
                  }
              case 0x28:			/* Arrow Down */
                  {

                      MoveViewOneLine(true);
                      return true;
                  }
              case 0x21:			/* Page Up */
                  {
                      // Keeps one row of overlap between pages. Example: 12 visible rows scroll
                      // 11, while 1 visible row still scrolls 1.
                      int scrollLines = virtualGrid.GetNumRowsVisible(true);
                      if (scrollLines > 1)
                      {
                          scrollLines--;
                      }
                      virtualGrid.ScrollGridUp(scrollLines);
                      return true;
                  }
              case 0x22:			/* Page Down */
                  {
                      int scrollLines = virtualGrid.GetNumRowsVisible(true);
                      if (scrollLines > 1)
                      {
                          scrollLines--;
                      }
                      virtualGrid.ScrollGridDown(scrollLines);
                      return true;
                  }
              case 0x71:			/* F2 for user input*/
                  {
                      if (!virtualGrid.Grid.CurrentCell.IsEditing && virtualGrid.Focus())
                      {
                          virtualGrid.Grid.CurrentCell.BeginEdit(true);
                          return true;
                      }
                      break;
                  }
          }

          return false;
      }

      public void ScrollDown(int offset)
        {
        }

      public void ScrollUp(int offset)
        {
        }

      public void MoveViewToLine(int line)
        {
        }

      /// <summary>
      /// Serializes the current properties to an XML string. Before the first connection it returns
      /// an empty string.
      /// </summary>
      public string GetMptvProperties()
        {
            string xmlprops = "";
            if (properties != null)
            {
                MMUPageTableViewer.Properties.MptvPropertyPersistence perHdlr = new MMUPageTableViewer.Properties.MptvPropertyPersistence(properties);
                xmlprops = perHdlr.SaveContextToXml();
            }
            return xmlprops;
        }

      /// <summary>
      /// Restores properties from XML. Before the first connection there is no property object, so
      /// the input is ignored.
      /// </summary>
      public void SetMptvProperties(string xmlProperties)
        {
            if (properties != null)
            {
                MMUPageTableViewer.Properties.MptvPropertyPersistence perHdlr = new MMUPageTableViewer.Properties.MptvPropertyPersistence(properties);
                perHdlr.RestoreContextFromXml(xmlProperties);
            }
        }

      /// <summary>
      /// Copies only the first cell of the active selection range. Grid row 0 is skipped, and grid
      /// row n maps through the controller to display row n - 1. If the first cell is in column 0,
      /// the texts of columns 1 through ColCount are joined, for example "a, b, c" for three
      /// columns. Otherwise only that one cell's text is copied. A selection starting on row 0 puts
      /// an empty string on the clipboard.
      /// </summary>
      public void CopySelectionToClipboard()
        {
            Syncfusion.Windows.Forms.Grid.GridRangeInfoList rangeInfoList;
            int startRowNumber = 0;
            int startColNumber = 0;
            int virtualRowNumber = 0;
            virtualGrid.Grid.Selections.GetSelectedRanges(out rangeInfoList, true);
            rangeInfoList.ActiveRange.GetFirstCell(out startRowNumber, out startColNumber);
            string clipString = "";
            if (startRowNumber > 0)
            {
                virtualRowNumber = gridController.GetVirtualRowNumber(startRowNumber - 1);
                if (startColNumber == 0)
                {
                    for (int i = 1; i <= virtualGrid.Grid.ColCount; i++)
                    {
                        clipString += gridController.GetCellText(virtualRowNumber, i, true);
                        if (i < virtualGrid.Grid.ColCount)
                        {
                            clipString += ", ";
                        }
                    }
                }
                else
                {
                    clipString = gridController.GetCellText(virtualRowNumber, startColNumber, false);
                }
            }

            System.Windows.Forms.Clipboard.SetDataObject(clipString);
        }

      public bool AreCellsSelected()
      {
         Syncfusion.Windows.Forms.Grid.GridRangeInfoList rangeInfo;
         virtualGrid.Grid.Selections.GetSelectedRanges(out rangeInfo, true);
         // True when the grid reports at least one selected range.
         bool result = rangeInfo.Count > 0;
         return result;
      }

      public void SetParentActiveXControl(object parentControl)
        {
            // A non-null object of any other type throws InvalidCastException here. Null is
            // accepted and leaves SetTitle inactive.
            m_parentControl = (MMUPAGETABLEVIEWERLib._DMMUPageTableViewer)parentControl;
        }

      public void SetTitle(string title)
        {
         if (m_parentControl == null)
         {
            return;
         }
        }

      public void AddToRollDown(string expression, uint exprAdress)
        {
        }

      public void SetDisplayedAddress(string adrs)
        {
        }

      /// <summary>
      /// style is a bit mask: 1 is bold, 2 italic, 8 strikeout and 16 underline, and the 4 bit
      /// leaves the style unchanged. Example: style 3 gives bold italic. "Courier" is mapped to
      /// "Courier New". Any failure, such as an unknown family, is logged, and the grid keeps its
      /// previous font.
      /// </summary>
      public void SetFont(string family, int size, int style)
        {
            try
            {
                string strFont = family;
                if (family.Equals("Courier"))
                {
                    strFont = "Courier New";
                }
                System.Drawing.FontFamily ff = new System.Drawing.FontFamily(strFont);
                System.Drawing.FontStyle fs = 0;
                if ((style & 1) != 0)
                {
                    fs = fs | System.Drawing.FontStyle.Bold;
                }
                if ((style & 2) != 0)
                {
                    fs = fs | System.Drawing.FontStyle.Italic;
                }
                if ((style & 4) != 0)
                {
                    fs = fs | 0;
                }
                if ((style & 8) != 0)
                {
                    fs = fs | System.Drawing.FontStyle.Strikeout;
                }
                if ((style & 16) != 0)
                {
                    fs = fs | System.Drawing.FontStyle.Underline;
                }
                System.Drawing.Font txtFont = new System.Drawing.Font(ff, size, fs);
                virtualGrid.Font = txtFont;
            }
            catch (Exception ex)
            {
                CcsMemoryServer.CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "Exception setting font for Page Table Viewer. Font = " + family, "FormPageTableView.SetFont", ex, "");
            }

        }

      /* used this refreah the view with new memory*/
      public void RefreshWindow(bool flushMemory)
        {
         // flushMemory becomes reReadAllData. The MMU cache is always flushed, and true also
         // forces the whole page table to be read.
         RefreshMmuPageTableViewer(flushMemory);
        }

      public bool CanPrint()
        {
            return true;
        }

      /// <summary>
      /// Shows the print dialog modally over the grid and disposes it after it closes.
      /// </summary>
      public void Print_Select()
        {
            string TargetName = "MMU Page Table View for ";
            MMUPageTableViewer.Printing.PrintConfig pconf = new MMUPageTableViewer.Printing.PrintConfig();
            pconf.MemGrid = this.virtualGrid.Grid;
            pconf.FormParent = this;
            pconf.TargetName = TargetName;
            pconf.ShowDialog();
            pconf.Dispose();
        }


      /// <summary>
      /// Keeps the inner panel the same size as the control and ignores a zero height or width.
      /// </summary>
      public void RefreshMemoryLegend()
        {
            if (this.Height != pnlPageTableView.Height && this.Height > 0)
            {
                pnlPageTableView.Height = this.Height;
            }
            if (this.Width != pnlPageTableView.Width && this.Width > 0)
            {
                pnlPageTableView.Width = this.Width;
            }
        }

      public void SetTopControlBarVisibility(bool visible)
        {
        }

      public void SetBottomControlBarVisibility(bool visible)
        {
        }


      public void Freeze()
        {
        }

      public void UnFreeze()
        {
        }

      public void WndKillFocus(int HndWnd)
        {
        }

      /// <summary>
      /// Detaches the connection and property handlers, and disconnects first when connectedToCcs
      /// is set.
      /// </summary>
      private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (connectionMgr != null)
            {
                if (connectedToCcs)
                {
                    connectionMgr.Disconnect();
                }
                connectionMgr.OnConnectionStatusChanged -= new MptvConnectionMgr.OnConnectionStatusChangedEventHandler(MptvConnectionMgr_OnConnectionStatusChanged);
            }
            if (gridController != null)
            {
                gridController.UpdateProgressBar -= new EventHandler(UpdateProgressBarCmdHandler);
            }
            if (properties != null)
            {
                properties.SortByObj.OnPropertyChanged -= new EventHandler(RefreshGridOnSortByChanged);
                properties.DomainIdObj.OnPropertyChanged -= new EventHandler(ReReadPageTablesOnPropertyChanged);
                properties.L1PteTypeObj.OnPropertyChanged -= new EventHandler(ReReadPageTablesOnPropertyChanged);
                properties.PageTableToEditObj.OnPropertyChanged -= new EventHandler(ReReadPageTablesOnPropertyChanged);
                properties.ShowDashboardObj.OnPropertyChanged -= new EventHandler(ShowDashboardObj_OnPropertyChanged);
                properties.ShowOnlyMasterPageTableObj.OnPropertyChanged -= new EventHandler(ShowOnlyMasterPageTableObj_OnPropertyChanged);
               properties.MaxAdrsToDisplayObj.OnPropertyChanged -= new EventHandler(MaxAdrsToDisplayObj_OnPropertyChanged);
               properties.MinAdrsToDisplayObj.OnPropertyChanged -= new EventHandler(MinAdrsToDisplayObj_OnPropertyChanged);
               properties.ShowPageFaultEntriesObj.OnPropertyChanged -= new EventHandler(ShowPageFaultEntriesObj_OnPropertyChanged);
            }
        }

      #region Adaptor Events
      /// <summary>
      /// The status text always mirrors the connection manager. Disconnected destroys the core
      /// handler but keeps the properties. Connecting and Disconnecting change nothing else.
      /// Connected builds the property manager, property hooks and core handler when there is no
      /// property manager yet or the host task item differs from the one it was built for.
      /// </summary>
      private void MptvConnectionMgr_OnConnectionStatusChanged(object sender, EventArgs e)
        {
            // The event arguments are expected to be ConnectionStateEventArgs.
            ConnectionStateEventArgs evt = e as ConnectionStateEventArgs;
            pnlStatus.StrActionStatus = connectionMgr.StrConnectionStatus;
            switch (evt.ConnectionState)
            {
                case EnumConnectionStates.Disconnected:
                    {
                        DestroyCoreHdlrs();
                        break;
                    }
                case EnumConnectionStates.Connecting:
                case EnumConnectionStates.Disconnecting:
                    {
                        break;
                    }
                case EnumConnectionStates.Connected:
                    {
                        if (propertyMgr == null
                            || !connectionMgr.HostDspTaskItem.Equals(propertyMgr.HostDspTaskItem))
                        {
                            // The property manager supplies the properties object through the out
                            // parameter. That object then serves as the shared settings for the
                            // grid, the core handler and the dashboard.
                            propertyMgr = new MMUPageTableViewer.Properties.MptvPropertyMgr(connectionMgr.HostDspTaskItem, connectionMgr.ListOfDspTaskItems, out properties);
                            propertyMgr.ColorChangedEvent += new EventHandler(propertyMgr_ColorChangedEvent);

                            properties.WindowTitleObj.OnPropertyChanged += new EventHandler(WindowTitleObj_OnPropertyChanged);
                            if (properties != null)
                            {
                                properties.SortByObj.OnPropertyChanged += new EventHandler(RefreshGridOnSortByChanged);
                                // Domain, L1 entry type and the edited page table all need a full
                                // re-read with recomputed display filters.
                                properties.DomainIdObj.OnPropertyChanged += new EventHandler(ReReadPageTablesOnPropertyChanged);
                                properties.L1PteTypeObj.OnPropertyChanged += new EventHandler(ReReadPageTablesOnPropertyChanged);
                                properties.ShowDashboardObj.OnPropertyChanged += new EventHandler(ShowDashboardObj_OnPropertyChanged);
                                properties.ShowOnlyMasterPageTableObj.OnPropertyChanged += new EventHandler(ShowOnlyMasterPageTableObj_OnPropertyChanged);
                                properties.PageTableToEditObj.OnPropertyChanged += new EventHandler(ReReadPageTablesOnPropertyChanged);
                                properties.UseTestDataObj.OnPropertyChanged+=new EventHandler(UseTestDataObj_OnPropertyChanged);
                               properties.MaxAdrsToDisplayObj.OnPropertyChanged += new EventHandler(MaxAdrsToDisplayObj_OnPropertyChanged);
                               properties.MinAdrsToDisplayObj.OnPropertyChanged += new EventHandler(MinAdrsToDisplayObj_OnPropertyChanged);
                               properties.LogicalStartAdrsObj.OnPropertyChanged += new EventHandler(LogicalStartAdrsObj_OnPropertyChanged);
                               properties.ShowPageFaultEntriesObj.OnPropertyChanged += new EventHandler(ShowPageFaultEntriesObj_OnPropertyChanged);
										 properties.PageTableEntryDataObj.OnPropertyChanged += new EventHandler(PageTableEntryDataObj_OnPropertyChanged);
                            }
                            // Order matters here. The adaptor and the core handler need
                            // propertyMgr, CreateCoreHdlr needs properties to be non-null, and
                            // GetRegistersAndRefreshWhenReady needs the handler that
                            // CreateCoreHdlr just built.
                            pluginAdaptor.PropertyHdlr = propertyMgr;
                            pluginAdaptor.PropertyHdlr = propertyMgr;
                            CreateCoreHdlr();
                            gridController.ConfigureProperties(propertyMgr.Properties);
                            coreHdlr.GetRegistersAndRefreshWhenReady();
                        }
                        break;
                    }
            }
        }

      private void gridControl_Resize(object sender, EventArgs e)
        {
            // The null check covers resizes before the grid controller exists.
            if (gridController != null)
            {
                gridController.ResizeLastColumn(virtualGrid.Grid.Width);
            }
        }

      /// <summary>
      /// The actual save happens in dlg_FileOk, which runs only after the user confirms a name.
      /// Cancelling the dialog writes nothing.
      /// </summary>
      private void btnFileSave_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.DefaultExt = "xml";
            dlg.FileName = SaveToFileName;
            dlg.Filter = "xml files (*.xml)|*.xml|txt files (*.txt)|*.txt|All files (*.*)|*.*";
            dlg.FileOk += new System.ComponentModel.CancelEventHandler(dlg_FileOk);
            dlg.ShowDialog();
            dlg.Dispose();
        }

      /// <summary>
      /// Writes the grid controller's DisplayList to the chosen path with MptvSaveToXmlFile. The
      /// txt filter changes only the extension, not the format.
      /// </summary>
      private void dlg_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog dlg = sender as System.Windows.Forms.SaveFileDialog;
            MMUPageTableViewer.VirtualGrid.MptvSaveToXmlFile save = new MMUPageTableViewer.VirtualGrid.MptvSaveToXmlFile();
            save.CreateXMLFile(gridController.DisplayList, dlg.FileName);
        }

        /// <summary>
        /// Need to force a refresh when certain properties change
        /// </summary>
      private void ReReadPageTablesOnPropertyChanged(object sender, EventArgs e)
        {
            // Passing true makes the MMU handler recompute displayable entries before the read
            // starts.
            ReadAndDisplayPageTables(true);
        }

      /// <summary>
      /// Sort the grid by the new property first, then force a refresh if required
      /// </summary>
      private void RefreshGridOnSortByChanged(object sender, EventArgs e)
        {
         // The grid sorts first. Then, if page table data is still incomplete, the MMU handler
         // gets the new sort and reads again.
         gridController.SortByObj_OnPropertyChanged(sender, e);
         if (coreHdlr != null)
         {

            // The MMU handler keeps its own copy of the sort option, and the scrolling handler
            // reads it there.
            coreHdlr.MmuHdlr.SortBy = properties.SortBy;
            if (!coreHdlr.MmuHdlr.IsAllPageTableDataReady)
            {
               if (coreHdlr.MmuHdlr.SortBy == EnumSortOptions.LogicalAdrs)
               { // logical sorting on entries so don't need to read the entire page table 
                  coreHdlr.MmuHdlr.IsAllPageTableDataReady = false;
               }
               else
               { // sorting on effective permissions or no initial sort requires the entire page table be refreshed
                  coreHdlr.MmuHdlr.IsAllPageTableDataRequired = true;
               }
               // No read starts when IsAllPageTableDataReady is already true. The grid sort above
               // handles that case alone.
               coreHdlr.MmuHdlr.ReadMmu();
            }
         }
        }

      /// <summary>
      /// Flushes the MMU handler's cached data and can require the full page table. It then
      /// re-reads without recomputing display filters. Before a core handler exists it does
      /// nothing.
      /// </summary>
      public void RefreshMmuPageTableViewer(bool reReadAllData)
      {
         if (coreHdlr != null)
         {
            coreHdlr.MmuHdlr.FlushMmu();
            if (reReadAllData)
            {
               coreHdlr.MmuHdlr.IsAllPageTableDataRequired = true;
            }
            ReadAndDisplayPageTables(false);
         }
      }

      private void propertyMgr_ColorChangedEvent(object sender, EventArgs e)
        {
            virtualGrid.RefreshGrid();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshMmuPageTableViewer(true);
        }

        /// <summary>
        /// Completion path for asynchronous reads started by ReadAndDisplayPageTables. It fills the
        /// grid, reports the counts, hides the bar and releases the shared progress bar flag.
        /// Example: "Page Table Read complete: 3 L2 page tables (1 read from target) 768 page table
        /// entries (256 displayed)."
        /// </summary>
        private void coreHdlr_OnMmuInfoReadyToDisplay(object sender, EventArgs e)
        {
            int numL2Tables = 0;
            int numPageTableEntries = 0;
            int numDisplayed = gridController.UpdateVirtualGrid(out numL2Tables, out numPageTableEntries);
            int numRead = coreHdlr.MmuHdlr.ListOfPteDisplayHdlrs.NumPageTablesReadFromTarget;

            pnlStatus.StrActionStatus = "Page Table Read complete: " + numL2Tables.ToString() + " L2 page tables (" + numRead.ToString() + " read from target) " + numPageTableEntries.ToString() + " page table entries (" + numDisplayed.ToString() + " displayed).";
            pnlStatus.ProgressBar1.Visible = false;
            pnlStatus.IsStrActionStatusVisible = true;
            // Written to the field directly, so the cursor reset in IsProgressBarShared does not
            // run from here.
            isProgressBarShared = false;
            pnlStatus.Invalidate();
        }

        /// <summary>
        /// Follows AutoUpdate: when it is off, only a status message is shown. When it is on and
        /// the CPU is halted, cached MMU data is flushed and the view updated. If no asynchronous
        /// read started, the grid row count is set from the displayable entry count. When the CPU
        /// is running, the grid is only repainted. properties is read first, so a connection must
        /// already have created it.
        /// </summary>
        private void coreHdlr_OnRefreshRequired(object sender, EventArgs e)
        {
            bool isReadingInProgress = false;
            bool bContinue = true;
            MptvCoreHdlr core = sender as MptvCoreHdlr;
            if (properties.AutoUpdate)
            {
                if (coreHdlr != null)
                {
                    if (!core.IsRunning)
                    {
                        // Flushing first makes the update read fresh target data instead of
                        // entries cached before the CPU ran.
                        coreHdlr.MmuHdlr.FlushMmu();                         
                        bContinue = UpdateCoreView(core, out isReadingInProgress);

                        if (bContinue && !isReadingInProgress)
                        {
                            int numPageTableEntries = 0;
                           numPageTableEntries += coreHdlr.MmuHdlr.ListOfPteDisplayHdlrs.NumDisplayablePageTableEntries;
                              // Matching RowCount to the displayable entries keeps the scroll
                              // range in step with the data.
                              virtualGrid.RowCount = numPageTableEntries;
                        }
                    }
                    else
                    {
                        virtualGrid.RefreshGrid();
                    }
                }
            }
            else
            {
                pnlStatus.StrActionStatus = "Auto-update disabled.";
            }
        }

        private void virtualGrid_OnShowPageTableInMemoryWindow(object sender, Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs e)
        {
            // Turns the clicked grid row into a data row. Example: grid row 1 with top row 40
            // gives data row 40. Rows with no display handler are ignored.
            int displayDataRow = e.RowIndex - 1 + virtualGrid.TopRowIndex;
            MMUHandlers.MptvPteDisplayHdlr pteDisplay = gridController.GetPteDisplayHdlrForRowNumber(displayDataRow);
            if (pteDisplay != null)
            {
                ulong tableAdrs = 0;
                // For L1 entries the memory window opens at the L1 table address, and for all
                // others at the L2 table address.
                if (pteDisplay.IsL1PageTableEntry)
                {
                    tableAdrs = pteDisplay.L1TableAdrs;
                }
                else
                {
                    tableAdrs = pteDisplay.L2TableAdrs;
                }
                memoryWindowMgr.OpenMemoryWindow(tableAdrs, propertyMgr.HostDspTaskItem);
            }
        }

        private void gridController_OnRowClicked(object sender, MMUHandlers.MptvPteDisplayHdlr pteDisplayHdlr)
      {
         if (coreHdlr != null)
         {
            MMUHandlers.MptvPageTableEntryHdlr pteHdlr = pteDisplayHdlr.PageTableEntryHdlr;
            // Passes the clicked entry's page table entry handler to the properties through
            // SetPteHdlr.
            propertyMgr.Properties.SetPteHdlr(pteHdlr);
         }
      }

        private void WindowTitleObj_OnPropertyChanged(object sender, EventArgs e)
        {
            // Goes through PluginTitle so the title is also handed to SetTitle.
            PluginTitle = properties.WindowTitle;
        }

        private void ShowDashboardObj_OnPropertyChanged(object sender, EventArgs e)
        {
            // Moves the grid and resizes the range label to match the new ShowDashboard value.
            UpdateLayout();
        }

        private void pnlPageTableView_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        private void chkBoxMmuEnable_CheckedChanged(object sender, EventArgs e)
        {
           if (coreHdlr != null)
           {
              // Writes the checkbox state into the MMU enable register through its register
              // decoder.
              CcsMemoryServer.TargetAbstractionClasses.CcsRegisterDecoder rd = coreHdlr.MmuHdlr.RegDecoderMmuEnable;
              rd.Encode_Bool(chkBoxMmuEnable.Checked, true);
           }
        }

        private void chkBoxSystemReadAccess_CheckedChanged(object sender, EventArgs e)
      {
         if (coreHdlr != null)
         {
            CcsMemoryServer.TargetAbstractionClasses.CcsRegisterDecoder rd = coreHdlr.MmuHdlr.RegDecoderSystemReadAccessEnabled;
            // After writing the register, the view is refreshed from flushed data without
            // requiring the full table.
            rd.Encode_Bool(chkBoxSystemReadAccess.Checked, true);
            RefreshMmuPageTableViewer(false);
         }
      }

        private void chkBoxRomMode_CheckedChanged(object sender, EventArgs e)
      {
         if (coreHdlr != null)
         {
            CcsMemoryServer.TargetAbstractionClasses.CcsRegisterDecoder rd = coreHdlr.MmuHdlr.RegDecoderReadOnlyAccess;
            // After writing the register, the view is refreshed from flushed data without
            // requiring the full table.
            rd.Encode_Bool(chkBoxRomMode.Checked, true);
            RefreshMmuPageTableViewer(false);
         }
      }

        private void UseTestDataObj_OnPropertyChanged(object sender, EventArgs e)
      {
         // This flag is static, so it switches every page table entry handler at once. The view
         // then returns to the first row and repaints.
         MMUHandlers.MptvPageTableEntryHdlr.UseFakePageTableEntryData = properties.UseTestData;
         RefreshDisplay(true);
      }

        private void btnShowProperties_Click(object sender, EventArgs e)
        {
            pluginAdaptor.ViewProperties(true);
        }

      private void MaxAdrsToDisplayObj_OnPropertyChanged(object sender, EventArgs e)
      {
         // The setter also resizes the range label. The read then recomputes displayable entries
         // against the new upper bound.
         AdrsRangeMax = properties.MaxAdrsToDisplay;         
         ReadAndDisplayPageTables(true);
      }

      private void MinAdrsToDisplayObj_OnPropertyChanged(object sender, EventArgs e)
      {
         // Same as the maximum: the label is updated, then displayable entries are recomputed and
         // read against the new lower bound.
         AdrsRangeMin = properties.MinAdrsToDisplay;
         ReadAndDisplayPageTables(true);
      }

      private void LogicalStartAdrsObj_OnPropertyChanged(object sender, EventArgs e)
      {
         // Sends the text the user entered into SetCmboBoxStartAdrsText, which updates the history
         // and the MMU start address and starts a read.
         SetCmboBoxStartAdrsText(properties.LogicalStartAdrsObj.UserEnteredText);
      }

      private void FormPageTableView_Resize(object sender, EventArgs e)
      {
         // The label width is measured each time, so a resize also re-applies the measured text
         // width.
         UpdateLblAdrsRange();
      }

      private void coreHdlr_OnMmuEnableValueChangedEvent(object sender, bool isEnabled)
      {
         // Changes from the target update the checkbox only when it differs. The CheckedChanged_1
         // handler then finds the MMU handler already equal and does not write back.
         if (chkBoxMmuEnable.Checked != isEnabled)
         {
            chkBoxMmuEnable.Checked = isEnabled;
            chkBoxMmuEnable.Refresh();
         }
      }

      private void coreHdlr_OnMmuReadOnlyAccessFlagChangedEvent(object sender, bool isEnabled)
      {
         // The ROM checkbox's CheckedChanged_1 handler still starts a page table read after this
         // update.
         if (chkBoxRomMode.Checked != isEnabled)
         {
            chkBoxRomMode.Checked = isEnabled;
            chkBoxRomMode.Refresh();
         }
      }

      private void coreHdlr_OnMmuSystemReadAccessFlagChangedEvent(object sender, bool isEnabled)
      {
         // The system read checkbox's CheckedChanged_1 handler still starts a page table read
         // after this update.
         if (chkBoxSystemReadAccess.Checked != isEnabled)
         {
            chkBoxSystemReadAccess.Checked = isEnabled;
            chkBoxSystemReadAccess.Refresh();
         }
      }

      private void chkBoxMmuEnable_CheckedChanged_1(object sender, EventArgs e)
      {
         // Writes a user toggle into the MMU handler only when it differs, so an update coming
         // from RefreshDashboard is not written straight back. No read follows, unlike the other
         // two checkboxes.
         if (coreHdlr != null && coreHdlr.MmuHdlr != null && chkBoxMmuEnable.Checked != coreHdlr.MmuHdlr.IsMmuEnabled)
         {
            coreHdlr.MmuHdlr.IsMmuEnabled = chkBoxMmuEnable.Checked;
         }       
      }

      private void chkBoxSystemReadAccess_CheckedChanged_1(object sender, EventArgs e)
      {
         if (coreHdlr != null && coreHdlr.MmuHdlr != null && chkBoxSystemReadAccess.Checked != coreHdlr.MmuHdlr.IsSystemReadAccessEnabled)
         {
            coreHdlr.MmuHdlr.IsSystemReadAccessEnabled = chkBoxSystemReadAccess.Checked;
         }
         // Runs even when the flag already matched, so every state change of this checkbox
         // re-reads with recomputed filters.
         ReadAndDisplayPageTables(true);
      }

      private void chkBoxRomMode_CheckedChanged_1(object sender, EventArgs e)
      {
         if (coreHdlr != null && coreHdlr.MmuHdlr != null && chkBoxRomMode.Checked != coreHdlr.MmuHdlr.IsReadOnlyAccessEnabled)
         {
            coreHdlr.MmuHdlr.IsReadOnlyAccessEnabled = chkBoxRomMode.Checked;
         }
         // Runs even when the flag already matched, so every state change of this checkbox
         // re-reads with recomputed filters.
         ReadAndDisplayPageTables(true);
      }

      private void FormPageTableView_VisibleChanged(object sender, EventArgs e)
      {
      }

      private void ShowOnlyMasterPageTableObj_OnPropertyChanged(object sender, EventArgs e)
      {
         RefreshMmuPageTableViewer(false);
      }

      private void ShowPageFaultEntriesObj_OnPropertyChanged(object sender, EventArgs e)
      {
         RefreshMmuPageTableViewer(false);
      }

      private void FormPageTableView_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
      {
         // Wheel input over the whole control goes to the grid's own wheel handler.
         virtualGrid.MptvVirtualGrid_MouseWheel(sender,e);
      }

      private void cmboBoxStartAdrs_SelectedIndexChanged(object sender, EventArgs e)
      {
         // Copies the chosen history entry into the text and hands it to the start address
         // property.
         cmboBoxStartAdrs.Text = (string)cmboBoxStartAdrs.Items[cmboBoxStartAdrs.SelectedIndex];
         properties.LogicalStartAdrsObj.SetUserEnteredText(cmboBoxStartAdrs.Text);
      }

      private void cmboBoxStartAdrs_KeyUp_1(object sender, System.Windows.Forms.KeyEventArgs e)
      {
         // Only Enter commits typed text, so partial input does not start reads while the user
         // types.
         if (e.KeyCode == System.Windows.Forms.Keys.Enter)
         {
            properties.LogicalStartAdrsObj.SetUserEnteredText(cmboBoxStartAdrs.Text);
         }
      }

      /// <summary>
      /// Keeps a most-recent-first history of at most ten entries, compared case-insensitively. It
      /// then sets the MMU handler's start address from the property's evaluated LogicalStartAdrs,
      /// updates the tooltip and re-reads. Example: text "main" with LogicalStartAdrs 0x8000 gives
      /// "Enter a Logical Address to Display ( main = 0x00008000 )". Requires a core handler.
      /// </summary>
      public void SetCmboBoxStartAdrsText(string text)
      {
         int maxToDisplay = 10;
         string strCompare = text.ToLower();
         bool matchFound = false;
         int itemIndex = 0;
         foreach (string item in cmboBoxStartAdrs.Items)
         {
            if (item.ToLower().Equals(strCompare))
            {
               matchFound = true;
               break;
            }
            itemIndex++;
         }

         // The list is left alone only when the text already sits at index 0. An entry found lower
         // down is moved to the top, and a new text is inserted there.
         if (!matchFound || (itemIndex != 0))
         {
            if (matchFound)
            {
               cmboBoxStartAdrs.Items.RemoveAt(itemIndex);
            }
            cmboBoxStartAdrs.Items.Insert(0, text);
            // Example: ten entries plus a new text make eleven, and the last one is removed.
            if (cmboBoxStartAdrs.Items.Count > maxToDisplay)
            {
               cmboBoxStartAdrs.Items.RemoveAt(cmboBoxStartAdrs.Items.Count - 1);
            }

            cmboBoxStartAdrs.Text = text;
            cmboBoxStartAdrs.Refresh();
         }
         coreHdlr.MmuHdlr.DisplayLogicalStartAdrs = (long)properties.LogicalStartAdrs;
         if (toolTip3 == null)
         {
            toolTip3 = new System.Windows.Forms.ToolTip(components);
         }
         {
            StringBuilder sb = new StringBuilder("Enter a Logical Address to Display ( " + text);
            // The hex value is appended only when the text has no "0x", because hex input already
            // shows the number.
            if (text.ToLower().IndexOf("0x") < 0)
            {
               // Masked to the low 32 bits so X8 prints exactly eight hex digits.
               sb.Append(" = 0x" + (0x00000000FFFFFFFF & properties.LogicalStartAdrs).ToString("X8"));
            }
            sb.Append(" )");

            toolTip3.SetToolTip(cmboBoxStartAdrs, sb.ToString());
            ReadAndDisplayPageTables(false);
         }
      }

      private void btnRefresh_MouseHover(object sender, EventArgs e)
      {
         // Each hover handler creates the shared tooltip on first use, then sets its own text.
         if (toolTip3 == null)
         {
            toolTip3 = new System.Windows.Forms.ToolTip(components);
         }
         toolTip3.SetToolTip(btnRefresh, "Refresh MMU Page Table View");
      }

      private void btnFileSave_MouseHover(object sender, EventArgs e)
      {
         if (toolTip3 == null)
         {
            toolTip3 = new System.Windows.Forms.ToolTip(components);
         }
         toolTip3.SetToolTip(btnFileSave, "Save to File (XML)");
      }

      private void btnShowProperties_MouseHover(object sender, EventArgs e)
      {
         if (toolTip3 == null)
         {
            toolTip3 = new System.Windows.Forms.ToolTip(components);
         }
         toolTip3.SetToolTip(btnShowProperties, "Show Properties");
      }

      private void cmboBoxStartAdrs_MouseHover(object sender, EventArgs e)
      {
         if (toolTip3 == null)
         {
            toolTip3 = new System.Windows.Forms.ToolTip(components);
         }
         // The generic hint is set only while the combo box has no tooltip yet, so the address
         // text from SetCmboBoxStartAdrsText is not overwritten.
         if (toolTip3.GetToolTip(cmboBoxStartAdrs).Length == 0)
         {
            toolTip3.SetToolTip(cmboBoxStartAdrs, "Prefix hex numbers with 0x.  Symbolic names and C expressions can be used to specify the address");
         }
      }

      private void lblAdrsRange_MouseHover(object sender, EventArgs e)
      {
         if (toolTip3 == null)
         {
            toolTip3 = new System.Windows.Forms.ToolTip(components);
         }
         // Built from the 32-bit masked accessors, so both bounds appear as eight hex digits.
         toolTip3.SetToolTip(lblAdrsRange, "Display configured to show only physical addresses between 0x" + AdrsRangeMin.ToString("X8") + " to " + AdrsRangeMax.ToString("X8") + "\n(Right click and select Properties to configure)");
      }

      private void virtualGrid_OnScrollingEvent(object sender, EventArgs e)
      {
         // Scrolling clears the status icon and message. Unless a download was already cancelled,
         // scrolling while the cancel button shows cancels the running read. Otherwise, if page
         // table data is incomplete, the MMU handler is prepared the same way
         // RefreshGridOnSortByChanged does it, and the table is re-read.
         if (coreHdlr != null && coreHdlr.MmuHdlr != null)
         {
            pnlStatus.IsStatusIconVisible = false;
            pnlStatus.StrCurrentProcessorStatus = "";
            if (!coreHdlr.MmuHdlr.DownloadCancelled)
            {
               if (pnlStatus.BtnCancel.Visible)
               {
                  pnlStatus_OnCancelled(sender, e);
               }
               else
               {
                  if (!coreHdlr.MmuHdlr.IsAllPageTableDataReady)
                  {
                     if (coreHdlr.MmuHdlr.SortBy == EnumSortOptions.LogicalAdrs)
                     {
                        coreHdlr.MmuHdlr.IsAllPageTableDataReady = false;
                     }
                     else
                     {
                        coreHdlr.MmuHdlr.IsAllPageTableDataRequired = true;
                     }
                     ReadAndDisplayPageTables(false);
                  }
               }
            }
         }
      }

      private void coreHdlr_OnPhysicalMemoryUpdateEvent(object sender, bool isFullRefreshRequired)
      {
         // Only flags the change in the status panel with an alert icon. No read starts here, so
         // the grid keeps its current data until the user refreshes.
         pnlStatus.StrCurrentProcessorStatus = "Page Table Data modification detected.";
         pnlStatus.StatusIcon = EnumStatusIcon.Alert;
         pnlStatus.StrActionStatus = "Please refresh this view.";
      }

      private void PageTableEntryDataObj_OnPropertyChanged(object sender, EventArgs e)
      {
         // Edited entry data forces a flush and a full re-read.
         RefreshMmuPageTableViewer(true);
      }

      private void pnlStatus_OnScrollLeft(object sender, EventArgs e)
      {
         // Scrolls one column left and stops at column 1.
         if (virtualGrid.Grid.LeftColIndex > 1)
         {
            virtualGrid.Grid.LeftColIndex = virtualGrid.Grid.LeftColIndex - 1;
         }
      }

      private void pnlStatus_Load(object sender, EventArgs e)
      {

      }

      private void pnlStatus_OnScrollRight(object sender, EventArgs e)
      {
         // Scrolls one column right and stops at ColCount.
         if (virtualGrid.Grid.LeftColIndex < virtualGrid.Grid.ColCount)
         {
            virtualGrid.Grid.LeftColIndex = virtualGrid.Grid.LeftColIndex + 1;
         }
      }

      private void pnlStatus_OnCancelled(object sender, EventArgs e)
      {
         // Sets both the control's own flag and the MMU handler's DownloadCancelled flag, which
         // the scrolling handler reads. Requires a core handler.
         IsCancelled = true;
         coreHdlr.MmuHdlr.DownloadCancelled = true;
      }

      private void coreHdlr_OnMmuConfigurationChangedEvent(object sender, bool isSupported)
      {
         MMUPageTableViewer.MptvCoreHdlr core = sender as MMUPageTableViewer.MptvCoreHdlr;
         bool isPageTableReadingInProgress = false;
         // Resyncs the dashboard and restarts the view update from the sending core handler.
         UpdateCoreView(core, out isPageTableReadingInProgress);
      }

      #endregion
      #endregion
   }
}
