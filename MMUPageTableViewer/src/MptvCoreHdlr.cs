/*
 * Ties one debug task item to an MMU handler and to the grid view. The constructor subscribes to
 * the task item's target-state and memory-update events and to the MMU register handlers, then
 * re-raises them as this class's own events, sometimes after refreshing the grid.
 * UpdatePageTableView starts MMU reads, first fetching the base-address register when it is not
 * yet valid. Progress is reported through the IProgressBarUpdater properties: every ProgressBarCmd
 * assignment raises UpdateProgressBar, so listeners read the other properties during that event.
 * Dispose removes the subscriptions and disposes the factories.
 */
using System;
using System.Diagnostics;

namespace MMUPageTableViewer
{
    public class MptvCoreHdlr : IProgressBarUpdater, IDisposable, CcsMemoryServerCOMInterface.ICcsMemoryRequestClient
    {
        MMUPageTableViewer.Properties.MptvPropertyMgr propertyMgr = null;

        MMUPageTableViewer.Factories.MptvPageTableHdlrFactory pageTableHdlrFactory = null;

        MMUPageTableViewer.Factories.MptvPageTableEntryHdlrFactory pageTableEntryHdlrFactory = null;

        MMUPageTableViewer.VirtualGrid.MptvGridController gridController = null;

        MMUPageTableViewer.Factories.MptvAdrsRegionFactory adrsRegionFactory = null;

        CcsMemoryServer.ICcsMemoryRequestParameters memoryServerRequestParams = null;

        /// <summary>
        /// Decremented once per completed memory request, never below zero; when it is zero on
        /// completion, OnMmuInfoReadyToDisplay is raised.
        /// </summary>
        int numOutstandingMemoryServerRequests = 0;

        MptvDspTaskItem dspTaskItem = null;
        public MptvDspTaskItem DspTaskItem
        {
            get { return dspTaskItem; }
        }

        MMUPageTableViewer.MMUHandlers.MptvMmuHdlr mmuHdlr = null;
        public MMUPageTableViewer.MMUHandlers.MptvMmuHdlr MmuHdlr
        {
            get { return  mmuHdlr; }
        }

        System.Windows.Forms.UserControl formPageTableView = null;
        public System.Windows.Forms.UserControl FormPageTableView
        {
            get { return  formPageTableView; }
        }

        MMUPageTableViewer.Factories.MptvPteDisplayHdlrFactory pteDisplayHdlrFactory = null;
        public MMUPageTableViewer.Factories.MptvPteDisplayHdlrFactory PteDisplayHdlrFactory
        {
            get { return  pteDisplayHdlrFactory; }
        }

        MMUPageTableViewer.Properties.MptvProperties properties = null;
        public MMUPageTableViewer.Properties.MptvProperties Properties
        {
            get { return  properties; }
        }

        /// <summary>
        /// Stays "0" until the constructor copies the core id from the task item.
        /// </summary>
        string strCoreId = "0";
        public string StrCoreId
        {
            get { return strCoreId; }
        }

        string strTargetProcessorId = "";
        public string StrTargetProcessorId
        {
            get { return strTargetProcessorId; }
        }



        /// <summary>
        /// Each of the first three events, and the configuration event, passes the flag read back
        /// from MmuHdlr after the matching register handler reports a change. The physical memory
        /// event passes whether a full refresh is needed.
        /// </summary>
        public delegate void OnMmuEnableValueChangedHandler(object sender, bool isEnabled);
        public event OnMmuEnableValueChangedHandler OnMmuEnableValueChangedEvent;

        public delegate void OnMmuReadOnlyAccessFlagChangedHandler(object sender, bool isEnabled);
        public event OnMmuReadOnlyAccessFlagChangedHandler OnMmuReadOnlyAccessFlagChangedEvent;

        public delegate void OnMmuSystemReadAccessFlagChangedHandler(object sender, bool isEnabled);
        public event OnMmuSystemReadAccessFlagChangedHandler OnMmuSystemReadAccessFlagChangedEvent;

        public delegate void OnMmuConfigurationChangedHandler(object sender, bool isSupported);
        public event OnMmuConfigurationChangedHandler OnMmuConfigurationChangedEvent;

        public delegate void OnPhysicalMemoryUpdateHandler(object sender, bool isFullRefreshRequired);
        public event OnPhysicalMemoryUpdateHandler OnPhysicalMemoryUpdateEvent;

       #region IProgressBarUpdater Members

        bool isProgressBarShared = false;
        public bool IsProgressBarShared
        {
            get { return isProgressBarShared; }
            set { isProgressBarShared = value; }
        }

        int maxProgress = 0;
        /// <summary>
        /// Stores the maximum first and then issues SetMaximum, so a listener reading
        /// ProgressBarMaxValue inside the event sees the new value.
        /// </summary>
        public int ProgressBarMaxValue
        {
            get { return maxProgress; }
            set
            {
                maxProgress = value;
                ProgressBarCmd = EnumProgressBarUpdateCmd.SetMaximum;
            }
        }

        /// <summary>
        /// Write-only and stateless. It only turns true or false into a Show or Hide command.
        /// </summary>
        bool IsProgressBarVisible
        {
            set
            {
                if (value)
                {
                    ProgressBarCmd = EnumProgressBarUpdateCmd.Show;
                }
                else
                {
                    ProgressBarCmd = EnumProgressBarUpdateCmd.Hide;
                }
            }
        }

        int currentProgress = 0;
        /// <summary>
        /// Issues SetCurrentValue only when the value actually changes. Assigning 0 while the value
        /// is already 0 raises no event at all.
        /// </summary>
        public int ProgressBarCurrentValue
        {
            get { return currentProgress; }
            set
            {
                if (currentProgress != value)
                {
                    currentProgress = value;
                    ProgressBarCmd = EnumProgressBarUpdateCmd.SetCurrentValue;
                }
            }
        }

        string progressDescription = "";
        public string ProgressDescription
        {
            get { return progressDescription; }
            set { progressDescription = value; }
        }

        bool isCancelButtonVisible = false;
        public bool IsCancelButtonVisible
        {
            get { return isCancelButtonVisible; }
            set { isCancelButtonVisible = value; }
        }

        EnumStatusIcon statusBarIcon = EnumStatusIcon.None;
        public EnumStatusIcon StatusBarIcon
        {
            get { return statusBarIcon; }
            set { statusBarIcon = value; }
        }

        EnumProgressBarUpdateCmd progressBarCmd = EnumProgressBarUpdateCmd.None;
        /// <summary>
        /// Every assignment raises UpdateProgressBar synchronously, even when it repeats the same
        /// command. Callers must therefore set the description, icon and cancel flag before setting
        /// the command that displays them.
        /// </summary>
        public EnumProgressBarUpdateCmd ProgressBarCmd
        {
            get { return progressBarCmd; }
            set
            {
                progressBarCmd = value;
                if (UpdateProgressBar != null)
                {
                    UpdateProgressBar(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler UpdateProgressBar;

        #endregion

        #region Event Handler Definitions

        void DspTaskItem_OnTargetRunningEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lets the minimum and maximum display-address objects update on each halt.
        /// OnRefreshRequired is raised only when AutoUpdate is on, and nothing happens while
        /// properties is null.
        /// </summary>
        void DspTaskItem_OnTargetHaltedEvent(object sender, EventArgs e)
        {
            if (properties != null)
            {
                properties.MinAdrsToDisplayObj.UpdateOnTargetHalt();
                properties.MaxAdrsToDisplayObj.UpdateOnTargetHalt();

                if (properties.AutoUpdate)
                {
                    if (OnRefreshRequired != null)
                    {
                        OnRefreshRequired(this, EventArgs.Empty);
                    }
                }
            }
        }

        #endregion
                
        /// <summary>
        /// Order matters here. The MMU handler must exist before its register handlers can be
        /// subscribed, and it receives this object as its owner along with the shared factories.
        /// </summary>
        public MptvCoreHdlr(MptvDspTaskItem dspTaskItem,
                          MMUPageTableViewer.Properties.MptvPropertyMgr propertyMgr,
                          MMUPageTableViewer.VirtualGrid.MptvGridController gridController,

                          System.Windows.Forms.UserControl formPageTableView)
        {


            this.dspTaskItem = dspTaskItem;
            DspTaskItem.OnTargetRunningEvent += new EventHandler(DspTaskItem_OnTargetRunningEvent);
            DspTaskItem.OnTargetHaltedEvent += new EventHandler(DspTaskItem_OnTargetHaltedEvent);
            DspTaskItem.OnTargetConnected += new EventHandler(DspTaskItem_OnTargetConnected);
            DspTaskItem.OnTargetDisconnected += new EventHandler(DspTaskItem_OnTargetDisconnected);
            DspTaskItem.OnMemoryUpdateEvent += new MptvDspTaskItem.OnMemoryUpdateHandler(DspTaskItem_OnMemoryUpdateEvent);

            strCoreId = dspTaskItem.StrCoreId;
            strTargetProcessorId = dspTaskItem.TaskName;

            this.propertyMgr = propertyMgr;
            this.properties = propertyMgr.Properties;
            this.gridController = gridController;

            // The three handler factories come from GetInstance, while the address-region factory
            // is created new for this core. Dispose later disposes all four.
            this.pageTableHdlrFactory = MMUPageTableViewer.Factories.MptvPageTableHdlrFactory.GetInstance();

            this.pageTableEntryHdlrFactory = MMUPageTableViewer.Factories.MptvPageTableEntryHdlrFactory.GetInstance();

            this.pteDisplayHdlrFactory = MMUPageTableViewer.Factories.MptvPteDisplayHdlrFactory.GetInstance();

            this.adrsRegionFactory = new MMUPageTableViewer.Factories.MptvAdrsRegionFactory();


            CcsMemoryServer.CcsMemoryServerClass memoryServer = this.dspTaskItem.MemoryServer;

            // The MMU handler is always built for MMU id 0.
            short mmuId = 0;
            this.formPageTableView = formPageTableView;

            mmuHdlr = new MMUPageTableViewer.MMUHandlers.MptvMmuHdlr(DspTaskItem.MemoryServer, 
                                                                     this,
                                                                     mmuId,
                                                                     pageTableHdlrFactory, 
                                                                     pageTableEntryHdlrFactory,
                                                                     pteDisplayHdlrFactory,
                                                                     adrsRegionFactory);
                            

            mmuHdlr.OnMmuInfoReadyEvent += new EventHandler(mmuHdlr_OnMmuInfoReadyEvent);



            // Each register handler is subscribed only when the MMU handler provides it. Dispose
            // repeats the same null checks when unsubscribing.
            if (MmuHdlr.RegHdlrMmuEnable != null)
            {
                MmuHdlr.RegHdlrMmuEnable.OnRegisterValueChangedEvent += new EventHandler(RegHdlrMmuEnable_OnRegisterValueChangedEvent);
            }

            if (MmuHdlr.RegHdlrReadOnlyAccess != null)
            {
                MmuHdlr.RegHdlrReadOnlyAccess.OnRegisterValueChangedEvent += new EventHandler(RegHdlrReadOnlyAccess_OnRegisterValueChangedEvent);
            }

            if (MmuHdlr.RegHdlrSystemReadAccess != null)
            {
                MmuHdlr.RegHdlrSystemReadAccess.OnRegisterValueChangedEvent += new EventHandler(RegHdlrSystemReadAccess_OnRegisterValueChangedEvent);
            }

            if (MmuHdlr.RegHdlrDomainAccessPermissions != null)
            {
                MmuHdlr.RegHdlrDomainAccessPermissions.OnRegisterValueChangedEvent += new EventHandler(RegHdlrDomainAccessPermissions_OnRegisterValueChangedEvent);
            }

            if (MmuHdlr.RegHdlrMmuVersionConfig != null)
            {
                MmuHdlr.RegHdlrMmuVersionConfig.OnRegisterValueChangedEvent += new EventHandler(RegHdlrMmuVersionConfig_OnRegisterValueChangedEvent);
            }

            // Create the GUI memory requestor classes
            memoryServerRequestParams = new CcsMemoryServer.RequestDescriptorClassesAndInterfaces.CcsMemoryRequestParameters(0,
                                                                                                                              CodeComposer.enumDspValueType.enumDSP_INT,
                                                                                                                              CcsMemoryServerCOMInterface.EnumMemoryViews.MemoryRead,
                                                                                                                              0,
                                                                                                                              CodeComposer.DspValueFmtConstants.ValueFormatHex,
                                                                                                                              0);

            // When the property manager has no properties, the request parameters carry no
            // client-owned GUI properties.
            if (properties != null)
            {
                memoryServerRequestParams.ClientOwnedGuiProperties = properties.ClientOwnedProperties;
            }
            else
            {
                memoryServerRequestParams.ClientOwnedGuiProperties = null;
            }


        }

        /// <summary>
        /// Reports false when there is no task item.
        /// </summary>
        public bool IsRunning
        {
            get
            {
                bool running = false;

                if (DspTaskItem != null)
                {
                    running = DspTaskItem.MemoryServer.Target.Running;
                }

                return running;
            }
        }

        /// <summary>
        /// Reports true when there is no task item, so a missing task counts as disconnected.
        /// </summary>
        public bool IsDisconnected
        {
            get
            {
                bool notConnected = true;

                if (DspTaskItem != null)
                {
                    notConnected = DspTaskItem.MemoryServer.Target.Disconnected;
                }

                return notConnected;
            }
        }

        /// <summary>
        /// Text for TargetState. In the halted case the PC is printed in uppercase hex without
        /// padding, so a PC of 6699 shows as "PC = 0x1A2B".
        /// </summary>
        public string StrTargetStatus
        {
            get
            {
                string strStatus = "";

                switch (TargetState)
                {
                    case EnumTargetStates.Connected:
                        {
                            strStatus = "Connected";
                            break;
                        }
                    case EnumTargetStates.Disconnected:
                        {
                            strStatus = "Disconnected";
                            break;
                        }
                    case EnumTargetStates.Running:
                        {
                            strStatus = "Running";
                            break;
                        }
                    case EnumTargetStates.Halted:
                        {
                            if (DspTaskItem.PC >= 0)
                            {
                                strStatus = "PC = 0x" + DspTaskItem.PC.ToString("X");
                            }
                            else
                            {
                                strStatus = "Halted";
                            }

                            break;
                        }
                    case EnumTargetStates.NotInitialized:
                        {
                            strStatus = "Not Initialized";
                            break;
                        }
                }

                return strStatus;
            }
        }

        /// <summary>
        /// Checks run in priority order: disconnected, then running, then a PC of zero or more
        /// gives Halted. A halted target whose PC is negative is reported as Connected.
        /// </summary>
        public EnumTargetStates TargetState
        {
            get
            {
                EnumTargetStates state = EnumTargetStates.Connected;

                if (IsDisconnected)
                {
                    state = EnumTargetStates.Disconnected;
                }
                else if (IsRunning)
                {
                    state = EnumTargetStates.Running;
                }
                else if (DspTaskItem.PC >= 0)
                {
                    state = EnumTargetStates.Halted;
                }

                return state;
            }
        }

        /// <summary>
        /// Acts only on a halted, connected target. The one-shot completion handler is attached
        /// before the request, so a completion raised during GetRegisterContextValues is not
        /// missed.
        /// </summary>
        public void GetRegistersAndRefreshWhenReady()
        {

            if (!IsRunning && !IsDisconnected)
            {
                MmuHdlr.ListOfRegHandlers.OnGetRegisterContextValuesComplete += new EventHandler(ListOfRegHandlers_OnGetRegisterContextValuesComplete);
                MmuHdlr.ListOfRegHandlers.GetRegisterContextValues(false);
            }
	    }

        /// <summary>
        /// Returns false while the target runs or when the MMU configuration is unsupported. In the
        /// unsupported case the version string is shown as an error message instead of reading. Any
        /// sort other than LogicalAdrs makes the MMU handler read all page table data.
        /// </summary>
        public bool UpdatePageTableView(long logicalStartAdrs, int topGridRowNumber)
        {
            bool rc = true;

            int numNonHeaderRowsVisible = gridController.NumNonHeaderRowsVisible();
           
            if (MmuHdlr.IsMmuConfigurationSupported)
            {
                if (!IsRunning)
                {
                    if (this.Properties.SortBy != EnumSortOptions.LogicalAdrs)
                    {
                        MmuHdlr.IsAllPageTableDataRequired = true;
                    }
                    else
                    {
                        MmuHdlr.IsAllPageTableDataRequired = false;
                    }

                    if (MmuHdlr.IsAllPageTableDataRequired)
                    {
                        // Raises GetProperties, then SetMaximum for 2, then SetCurrentValue only
                        // if the value was not already 0, then Show, each in turn. The cancel flag
                        // is set first so those listeners can see it.
                        this.IsCancelButtonVisible = true;
                        this.ProgressBarCmd = EnumProgressBarUpdateCmd.GetProperties;
                        ProgressBarMaxValue = 2;
                        ProgressBarCurrentValue = 0;
                        IsProgressBarVisible = true;
                    }

                    // A read starting at address 0 needs a valid translation table base. Without
                    // one, the domain access register and the base register are requested first,
                    // and their completion handler performs the read. In that path rc stays true
                    // even though nothing has been read yet.
                    if (logicalStartAdrs == 0 && !MmuHdlr.RegHdlrTranslationTableBaseAdrs.IsContextValid)
                    {
                        MmuHdlr.RegHdlrDomainAccessPermissions.RequestRegisterRead();
                        // The handler is attached before RequestRegisterRead, so a completion
                        // during the request still reaches it.
                        MmuHdlr.RegHdlrTranslationTableBaseAdrs.OnRegisterReadRequestCompleteEvent += new EventHandler(RegHdlrTranslationTableBaseAdrs_OnRegisterReadRequestCompleteEvent);
                        MmuHdlr.RegHdlrTranslationTableBaseAdrs.RequestRegisterRead();
                    }
                    else
                    {
                        // Passes the number of visible non-header grid rows, so only about one
                        // screen of entries is requested.
                        rc = MmuHdlr.ReadMmu(logicalStartAdrs, numNonHeaderRowsVisible, topGridRowNumber);
                    }

                }
                else
                {
                    rc = false;
                }
            }
            else
            {
                // Description and icon are set before the command, because the
                // ShowMessageWithStatusIcon assignment is what raises the event that displays
                // them.
                this.ProgressBarCurrentValue = 0;
                this.ProgressDescription = this.MmuHdlr.StrMmuVersionConfiguration;
                this.IsCancelButtonVisible = false;
                this.StatusBarIcon = EnumStatusIcon.Error;
                this.ProgressBarCmd = EnumProgressBarUpdateCmd.ShowMessageWithStatusIcon;
                rc = false;
            }

            return rc;
        }

        /// <summary>
        /// Shows the disconnect as an error message, then repaints the grid.
        /// </summary>
        void DspTaskItem_OnTargetDisconnected(object sender, EventArgs e)
        {
            this.StatusBarIcon = EnumStatusIcon.Error;
            this.ProgressDescription = "Target Disconnected";
            this.ProgressBarCmd = EnumProgressBarUpdateCmd.ShowMessageWithStatusIcon;

            gridController.RefreshGridDisplay();
        }

        void DspTaskItem_OnTargetConnected(object sender, EventArgs e)
        {
            gridController.RefreshGridDisplay();
        }

        /// <summary>
        /// Re-raises readiness to this object's listeners before repainting the grid.
        /// </summary>
        void mmuHdlr_OnMmuInfoReadyEvent(object sender, EventArgs e)
        {
            if (OnMmuInfoReadyToDisplay != null)
            {
                OnMmuInfoReadyToDisplay(this, EventArgs.Empty);
            }

            gridController.RefreshGridDisplay();
        }

        void RegHdlrMmuEnable_OnRegisterValueChangedEvent(object sender, EventArgs e)
        {
            if (OnMmuEnableValueChangedEvent != null)
            {
                OnMmuEnableValueChangedEvent(this, MmuHdlr.IsMmuEnabled);
            }
        }

        void RegHdlrReadOnlyAccess_OnRegisterValueChangedEvent(object sender, EventArgs e)
        {
            if (OnMmuReadOnlyAccessFlagChangedEvent != null)
            {
                OnMmuReadOnlyAccessFlagChangedEvent(this, MmuHdlr.IsReadOnlyAccessEnabled);
            }
        }

        void RegHdlrSystemReadAccess_OnRegisterValueChangedEvent(object sender, EventArgs e)
        {
            if (OnMmuSystemReadAccessFlagChangedEvent != null)
            {
                OnMmuSystemReadAccessFlagChangedEvent(this, MmuHdlr.IsSystemReadAccessEnabled);
            }
        }

        public event EventHandler OnMmuInfoReadyToDisplay;

        public event EventHandler OnRefreshRequired;

        /// <summary>
        /// One-shot handler. It unsubscribes first, which works because a new delegate for the same
        /// target and method compares equal to the one that was added. It then reads from address 0
        /// with top row 0, ignores the result, and repaints.
        /// </summary>
        void RegHdlrTranslationTableBaseAdrs_OnRegisterReadRequestCompleteEvent(object sender, EventArgs e)
        {
            MmuHdlr.RegHdlrTranslationTableBaseAdrs.OnRegisterReadRequestCompleteEvent -= new EventHandler(RegHdlrTranslationTableBaseAdrs_OnRegisterReadRequestCompleteEvent);

            MmuHdlr.ReadMmu(0, gridController.NumNonHeaderRowsVisible(),0);
            gridController.RefreshGridDisplay();
        }

        void RegHdlrDomainAccessPermissions_OnRegisterValueChangedEvent(object sender, EventArgs e)
        {
            gridController.RefreshGridDisplay();
        }

        /// <summary>
        /// When neither a full refresh was asked for nor the MMU is enabled, the event is raised
        /// only if the update overlaps the master table or one of its second-level tables.
        /// </summary>
        void DspTaskItem_OnMemoryUpdateEvent(object sender, long startAdrs, long lengthInMAUs, bool fullRefreshRequired)
        {
            // A full refresh or an enabled MMU counts as impacting the page table region without
            // any range check.
            bool isPtRegionImpacted = fullRefreshRequired || MmuHdlr.IsMmuEnabled;

            // If MMU is disabled, updates to Physical Memory will not cause an update to the page 
            // table viewer if the update does not affect started the master page table
            if (!fullRefreshRequired && !MmuHdlr.IsMmuEnabled) 
            {
                
                // Is the master page table impacted?
                MMUPageTableViewer.MMUHandlers.MptvPageTableHdlr m = MmuHdlr.MasterPageTableHdlr;
                
                MMUPageTableViewer.MMUHandlers.MptvPageTableHdlr pt = null;

                if (m != null)
                {


                    // Half-open overlap test of [TableAdrs, TableAdrs +
                    // NumMausPerEntry*NumEntries) against [startAdrs, startAdrs+lengthInMAUs). For
                    // example, a table at 0x4000 with 4 MAUs per entry and 4096 entries spans
                    // [0x4000,0x8000). An update at 0x7FFC of length 8 overlaps and forces a full
                    // refresh, while an update at 0x8000 does not.
                    if (m.TableAdrs < (ulong)(startAdrs + lengthInMAUs) && (m.TableAdrs + (m.NumMausPerEntry * m.NumEntries) > (ulong)(startAdrs)))
                    {
                        fullRefreshRequired = true;
                        isPtRegionImpacted = true;
                    }
                    else
                    {
                        if (m.ListOfPageTableHdlrs.Count > 0)
                        {
                            int index = 0;
                            while( index < m.ListOfPageTableHdlrs.Count)
                            {
                                pt = m.ListOfPageTableHdlrs[index] as MMUPageTableViewer.MMUHandlers.MptvPageTableHdlr;
                                // Is the secondary page table impacted?
                                if (pt.TableAdrs < (ulong)(startAdrs + lengthInMAUs) && (pt.TableAdrs + (pt.NumMausPerEntry * pt.NumEntries) > (ulong)(startAdrs)))
                                {
                                    // Delete the entire table and any table located under it
                                    // so that it will be updated the next time it requested
                                    m.ListOfPageTableHdlrs.RemoveAt(index);
                                    // The removed table is flushed so that it is reread on its
                                    // next request.
                                    pt.Flush();

                                    isPtRegionImpacted = true;
                                }
                                else
                                {
                                    // The index advances only when nothing was removed, because
                                    // RemoveAt shifts the next table into the current slot.
                                    index += 1;
                                }
                            }
                        }
                    }

                }
            }

            // The flag passed is true only if the caller asked for a full refresh or the master
            // table was hit; second-level hits alone pass false.
            if (isPtRegionImpacted)
            {
                if (OnPhysicalMemoryUpdateEvent != null)
                {
                    OnPhysicalMemoryUpdateEvent(this, fullRefreshRequired);
                }
            }
        }

        /// <summary>
        /// Removes each task-item and register subscription using new but equal delegates, with the
        /// same null checks as the constructor. It then disposes the four factories this object
        /// obtained.
        /// </summary>
        public void Dispose()
        {
            DspTaskItem.OnMemoryUpdateEvent -= new MptvDspTaskItem.OnMemoryUpdateHandler(DspTaskItem_OnMemoryUpdateEvent);

            DspTaskItem.OnTargetRunningEvent -= new EventHandler(DspTaskItem_OnTargetRunningEvent);
            DspTaskItem.OnTargetHaltedEvent -= new EventHandler(DspTaskItem_OnTargetHaltedEvent);
            DspTaskItem.OnTargetConnected -= new EventHandler(DspTaskItem_OnTargetConnected);
            DspTaskItem.OnTargetDisconnected -= new EventHandler(DspTaskItem_OnTargetDisconnected);

            if (MmuHdlr != null)
            {
                if (MmuHdlr.RegHdlrMmuEnable != null)
                {
                    MmuHdlr.RegHdlrMmuEnable.OnRegisterValueChangedEvent -= new EventHandler(RegHdlrMmuEnable_OnRegisterValueChangedEvent);
                }

                if (MmuHdlr.RegHdlrReadOnlyAccess != null)
                {
                    MmuHdlr.RegHdlrReadOnlyAccess.OnRegisterValueChangedEvent -= new EventHandler(RegHdlrReadOnlyAccess_OnRegisterValueChangedEvent);
                }

                if (MmuHdlr.RegHdlrSystemReadAccess != null)
                {
                    MmuHdlr.RegHdlrSystemReadAccess.OnRegisterValueChangedEvent -= new EventHandler(RegHdlrSystemReadAccess_OnRegisterValueChangedEvent);
                }

                if (MmuHdlr.RegHdlrDomainAccessPermissions != null)
                {
                    MmuHdlr.RegHdlrDomainAccessPermissions.OnRegisterValueChangedEvent -= new EventHandler(RegHdlrDomainAccessPermissions_OnRegisterValueChangedEvent);
                }

                if (MmuHdlr.RegHdlrMmuVersionConfig != null)
                {
                    MmuHdlr.RegHdlrMmuVersionConfig.OnRegisterValueChangedEvent -= new EventHandler(RegHdlrMmuVersionConfig_OnRegisterValueChangedEvent);
                }
            }

            pteDisplayHdlrFactory.Dispose();
            pageTableEntryHdlrFactory.Dispose();
            pageTableHdlrFactory.Dispose();
            adrsRegionFactory.Dispose();
        }

     #region ICcsMemoryRequestClient Members

        public void OnCcsCExpressionEvaluationCompleteHandler(object ccsCExprEvalRequestDescriptor)
        {

        }

        /// <summary>
        /// Completion callback for one memory request. Each call advances the progress bar, hides
        /// it once the current value reaches the maximum (with a maximum of 2, the second
        /// completion hides it), and counts down the outstanding requests. Failures are logged with
        /// the descriptor text and task name, and are not rethrown.
        /// </summary>
        public void OnCcsMemoryRequestCompleteHandler(object ccsMemoryRequestDescriptor, long requestStartAdrs, long requestLengthInMAUs)
        {
            try
            {

                // GetProperties is raised before the increment, so listeners refresh their view of
                // the settings before SetCurrentValue arrives.
                this.ProgressBarCmd = EnumProgressBarUpdateCmd.GetProperties;
                this.ProgressBarCurrentValue += 1;
                if (this.ProgressBarMaxValue == this.ProgressBarCurrentValue)
                {
                    this.IsProgressBarVisible = false;
                }

                if (numOutstandingMemoryServerRequests > 0)
                {
                    numOutstandingMemoryServerRequests--;
                }


                CcsMemoryServer.CcsMemoryRequestDescriptor ccsMemoryRequestDescr = ccsMemoryRequestDescriptor as CcsMemoryServer.CcsMemoryRequestDescriptor;

                // The request's client tag is expected to be the address region that issued it.
                // Any other tag leaves adrsRegion null, and the exception that follows is caught
                // and logged below.
                MptvAdrsRegion adrsRegion = ccsMemoryRequestDescr.ClientTagObject as MptvAdrsRegion;

                CcsMemoryServer.CcsMemoryServerClass memoryServer = this.dspTaskItem.MemoryServer;

                int numMausPerMemoryItem = this.dspTaskItem.MemoryServer.GetNumMAUsPerMemoryItem(ccsMemoryRequestDescr);

                foreach (MMUPageTableViewer.MMUHandlers.MptvPageTableHdlr pageTableHdlr in adrsRegion.ListOfPageTablesInThisRegion)
                {
                    ulong tableAdrs = pageTableHdlr.TableAdrs;
                }

                // With no requests left outstanding, listeners are told the MMU information can be
                // displayed.
                if (numOutstandingMemoryServerRequests == 0 && this.OnMmuInfoReadyToDisplay != null)
                {
                    this.OnMmuInfoReadyToDisplay(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                CcsMemoryServer.CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "Exception while doing memory analysis for " + ccsMemoryRequestDescriptor.ToString(), "MptvCoreHdlr.OnCcsMemoryRequestCompleteHandler", ex, DspTaskItem.TaskName);
            }
        }

        #endregion

        /// <summary>
        /// Only copies the chosen sort key to the display list. The list is not re-sorted until its
        /// Sort method runs.
        /// </summary>
        public void SortByObj_OnPropertyChanged(object sender, EventArgs e)
        {
            MmuHdlr.ListOfPteDisplayHdlrs.SortBy = properties.SortBy;
        }
        
        /// <summary>
        /// One-shot handler attached by GetRegistersAndRefreshWhenReady. It detaches itself before
        /// raising OnRefreshRequired, so the next request attaches it again cleanly.
        /// </summary>
        void ListOfRegHandlers_OnGetRegisterContextValuesComplete(object sender, EventArgs e)
        {
            MmuHdlr.ListOfRegHandlers.OnGetRegisterContextValuesComplete -= new EventHandler(ListOfRegHandlers_OnGetRegisterContextValuesComplete);
            
            if (OnRefreshRequired != null)
            {
                OnRefreshRequired(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Passes whether the MMU handler now supports the configuration. UpdatePageTableView
        /// checks the same flag before reading.
        /// </summary>
        void RegHdlrMmuVersionConfig_OnRegisterValueChangedEvent(object sender, EventArgs e)
        {
            if (OnMmuConfigurationChangedEvent != null)
            {
                OnMmuConfigurationChangedEvent(this, MmuHdlr.IsMmuConfigurationSupported);
            }
        }

    }
}
