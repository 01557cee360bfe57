using System;
using System.Collections;
using System.Timers;

using System.Diagnostics;
using System.Xml.XPath;

using CcsMemoryServerCOMInterface;
using CcsMemoryServer;
using CcsMemoryServer.MemoryRegionClassesAndInterfaces;
using CcsMemoryServer.RequestDescriptorClassesAndInterfaces;
using CcsMemoryServer.XmlHandlers;
using CcsMemoryServer.TargetAbstractionClasses;

using MMUPageTableViewer.Factories;

namespace MMUPageTableViewer.MMUHandlers
{
    /// <summary>
    /// Summary description for MptvMmuHdlr.
    /// </summary>
    public class MptvMmuHdlr: ICcsMemoryRequestClient, IProgressBarUpdater, IDisposable
    {
        private MptvCoreHdlr owner = null;

        private System.Timers.Timer guiUpdateTimer = null;

        private CcsMemoryServerClass     memoryServer = null;
        private CcsRegisterList          listOfRegHandlers = null;
        private CcsTargetHandler         target = null;

        private short memoryPageNumber = 0;

        private MptvPageTableHdlrFactory pageTableHdlrFactory = null;
        private MptvPageTableEntryHdlrFactory pteHdlrFactory = null;
        private MptvPteDisplayHdlrFactory pteDisplayHdlrFactory = null;
        private MptvAdrsRegionFactory adrsRegionFactory = null;

        //The following information is read from the memory server device
        //description xml file.

        private string strAttributesToolTip = "";

        private bool  canBeDisabled = true;
        private double averageElapsedTimeToReadPageTableEntry = 0.0;

        //MMU Enable flag
        private bool isMmuEnabled = false;
        private bool areAllMmuVersionConfigsSupported = true;

        // Zero-ed register = MMU Version 5.  We will assume this is the case if there
        // are no regHdlrMmuVersionConfig register decoders
        private CcsRegisterHandler regHdlrMmuVersionConfig = null;
        private CcsRegisterDecoder regDecoderMmuConfigNotSupported = null;
        private CcsRegisterDecoder regDecoderMmuVersionString = null;

        private CcsRegisterHandler regHdlrMmuEnable = null;
        private CcsRegisterDecoder regDecoderMmuEnable = null;

        //System Read Access
        private bool isSystemReadAccessSupported = false;
        private bool isSystemReadAccessEnabled = false;
        private CcsRegisterHandler regHdlrSystemReadAccess = null;
        private CcsRegisterDecoder regDecoderSystemReadAccessEnabled = null;

        //Translation Table Base Register
        private CcsRegisterHandler regHdlrTranslationTableBaseAdrs = null;
        private CcsRegisterDecoder regDecoderTranslationTableBaseAdrs = null;

        //Read Only Access
        private bool isReadOnlyAccessSupported = false;
        private bool isReadOnlyAccessEnabled = false;
        private CcsRegisterHandler regHdlrReadOnlyAccess = null;
        private CcsRegisterDecoder regDecoderReadOnlyAccess = null;

        //Process ID
        private bool isProcessIdSupported = false;
        private bool isProcessIdDecodedFromLogicalAdrs = false;
        private CcsRegisterDecoder logicalAdrsDecoder_ProcessId = null;

        //Domain Access Permissions
        //
        //  The domain access permissions element is optional in the xml target device
        //  description file.
        //
        //  If this element exists, the register and decoders are supported.
        //
        //  If this element wasn't in the xml target device description file,
        //  then the isDomainAccessPermissionSupported will be false, so no need to
        //  fetch the register and decoders from the xml target device description file.
        private ArrayList listOfDecodersForDomainAP = null;
        private bool           isDomainAccessPermissionSupported = false;
        private int            numDomains = 0;
        private CcsRegisterHandler regHdlrDomainAccessPermissions = null;

        //Start of local storage for the page table information.

        //These values are copied from the MMU configuration register
        private UInt64 translationTableBaseAdrs = 0;
        private UInt64 maxVirtualAdrs = 0xFFFFFFFF;

        //Physical adrs range is limited by the number of program bus address lines
        private Int64 maxPhysicalAdrs  = 0x7FFFFFFF;

        //Master list of PTE handlers read from the physical memory (or from the cached data).
        //The MasterPageTableHdlr contains indexes into the following lists.
        private int numPageTablesLeftToRead = 0;
        private UInt64 numL2PtesLeftToRead = 0;

        //Note that the following list is in the same order that the page tables appear in the xml file
        protected ArrayList listOfPageTableHdlrTemplates = null;

        private MptvPageTableHdlr masterPageTableHdlr = null;
        private bool isMasterPageTableDataReady = false;
        private bool isAllPageTableDataReady = false;
        private bool isAllPageTableDataRequired = true;

        // Use the following sort order to analyze the contents of the Master Page Table.
        // 1) Sorts the page table entries in master page table order (by master table index)
        // 2) All other entries in logical address order
        // The following must be sorted BY Logical Address
        private EnumSortOptions sortBy = EnumSortOptions.LogicalAdrs;

        //This list contains a PageTableEntryHdlr for each of the base pages
        //that are decoded into the page table view.
        private MptvListOfPteDisplayHdlrs listOfPteDisplayHdlrs = null;

        //This list contains address regions that need to be read
        //from the physical memory (or from the cached data).
        //After all of the regions are read, this data is merged into the listOfPteDisplayHdlrs
        private MptvAdrsRegionMergeList listOfPageTableAdrsRegions = null;


        //These values are copied from the currently displayed widget in the tabbed view
        private long displayLogicalStartAdrs = 0;
        private int displayNumGridRows = 0;

        //When a page table view update is requested, this control must
        //return to the same location after the update is complete.  In
        //The first row to display in the grid.
        private int topGridRowNumberToDisplay = 0;

        //This is the first row in the grid that contained valid data
        private int previousTopGridRowNumber = -1;

        //There are four ways to update the MMU view.
        // 1) After a page table entry has been edited, return to the
        //    page table entry that was edited after the update.
        // 2) From the view logical address dialog, go to the master page
        //    table hierarchy before displaying the logical address
        // 3) From the dump page table to dump.dat or mmu_pt.dat list,
        //    need to read in all of the pages before dumping the contents
        // 4) After the page table is initially read, need to read in all
        //    of the pages tables (increases time spent gathering data before
        //    being able to view data, and subsequent updates to the MMU
        //    are faster)

        private int indexOfLastRequestedPageTableAdrsRegion = 0;
        private MptvPteDisplayHdlr bookMarkPteHdlr = null;

        //The user can cancel if read is taking too long
        private bool downloadCancelled = false;

        //For testing:
        public EnumDomainAccessControlPrivilege FakeDomainAccessControlPrivilegeForTesting = EnumDomainAccessControlPrivilege.Client;


        //Signal to the memory dialog that there is data available
        public event System.EventHandler OnMmuInfoReadyEvent = null;

        //Start of the IProgressBarUpdate Event Handler
        public event System.EventHandler UpdateProgressBar = null;

        //Progress Bar Wrappers - Not really needed (you could manage /xlate
        //these gui update values from here, but I like the encapsulation.
        private bool isProgressBarShared = false;
        private int  maxProgress = 0;
        private int  currentProgress = 0;
        private string progressDescription = "";
        private EnumProgressBarUpdateCmd progressBarCmd = EnumProgressBarUpdateCmd.None;
        private bool isCancelButtonVisible = false;

        private EnumStatusIcon statusBarIcon = EnumStatusIcon.None;
        //End of the IProgressBarUpdate Event Handler



        public MptvMmuHdlr
        (
            CcsMemoryServerClass         memoryServer,
            MptvCoreHdlr                 owner,
            short                        memoryPageNumber,
            MptvPageTableHdlrFactory     pageTableHdlrFactory,
            MptvPageTableEntryHdlrFactory     pteHdlrFactory,
            MptvPteDisplayHdlrFactory    pteDisplayHdlrFactory,
            MptvAdrsRegionFactory        adrsRegionFactory
        )
        {
            this.memoryServer = memoryServer;

            this.memoryPageNumber = memoryPageNumber;

            this.target = memoryServer.Target;
            this.owner = owner;

            guiUpdateTimer = new System.Timers.Timer();
            guiUpdateTimer.Enabled = false;
            guiUpdateTimer.AutoReset = false;
            guiUpdateTimer.Elapsed += new ElapsedEventHandler(guiUpdateTimer_Elapsed);
            guiUpdateTimer.SynchronizingObject = this.owner.FormPageTableView;

            this.listOfRegHandlers = memoryServer.ListOfRegisterHandlers;

            this.pageTableHdlrFactory = pageTableHdlrFactory;
            this.pteHdlrFactory = pteHdlrFactory;
            this.pteDisplayHdlrFactory = pteDisplayHdlrFactory;
            this.adrsRegionFactory = adrsRegionFactory;

            listOfPageTableAdrsRegions = new MptvAdrsRegionMergeList();

            // Always configure some values so debug / gui display is correct
            if (!target.Info.XmlDeviceInfoHandler.IsVirtualMemorySupported)
            {
                isMmuEnabled = false;
                return;
            }

            try
            {
                // check if have valid xmlDeviceInfoHandler
                //
                if (!(target.Info.XmlDeviceInfoHandler.XPathNav == null))
                {
                    // Clone Xml xPath Navigator
                    XPathNavigator xPathNav = target.Info.XmlDeviceInfoHandler.XPathNav.Clone();

                    //
                    CcsXmlHelper xmlHelper = new CcsXmlHelper("MemoryManagementUnit", xPathNav);

                    strAttributesToolTip = xmlHelper.GetString("Attributes/ToolTip", "");

                    areAllMmuVersionConfigsSupported = xmlHelper.GetBool("MmuVersionConfig/AreAllVersionConfigsSupported", true);

                    string strRegName = xmlHelper.GetString("MmuVersionConfig/ConfigReg", "");

                    if (strRegName.Length > 0)
                    {
                        // Get register handle to start register being viewed
                        regHdlrMmuVersionConfig = listOfRegHandlers.GetRegisterHandler(strRegName);

                        string strMmuIsNotSupported = xmlHelper.GetString("MmuVersionConfig/Decoder_CurrentVersionConfigNotSupported", "");

                        regDecoderMmuConfigNotSupported = FindDecoderByName(strMmuIsNotSupported);

                        if ((regDecoderMmuConfigNotSupported != null) && (regDecoderMmuConfigNotSupported.Owner == null))
                           regDecoderMmuConfigNotSupported.Owner = regHdlrMmuVersionConfig;

                        string strVersionString = xmlHelper.GetString("MmuVersionConfig/Decoder_VersionString", "");

                        regDecoderMmuVersionString = FindDecoderByName(strVersionString);

                        if ((regDecoderMmuVersionString != null) && (regDecoderMmuVersionString.Owner == null))
                        {
                            regDecoderMmuVersionString.Owner = regHdlrMmuVersionConfig;
                        }
                    }

                    isMmuEnabled = true;

                    //Configure can be disabled must come before reading the register Decoder....

                    //Can the Mmu be Disabled
                    canBeDisabled = xmlHelper.GetBool("Control/CanBeDisabled", canBeDisabled);

                    if (canBeDisabled)
                    {
                        // Get register handle for Mmu enable / disable
                        //-----------------------------------------------------------

                        string strRegNameMmuEnable = xmlHelper.GetString("Control/ConfigReg", "");
                        string strRegDecoderMmuEnable = xmlHelper.GetString("Control/DecoderName", "");

                        if ((strRegNameMmuEnable.Length > 0) && (strRegDecoderMmuEnable.Length > 0))
                        {
                            regHdlrMmuEnable = listOfRegHandlers.GetRegisterHandler(strRegNameMmuEnable);

                            if (regHdlrMmuEnable != null)
                            {
                                // get register decoder for reading 'mmu enable'
                                regDecoderMmuEnable = regHdlrMmuEnable.GetDecoder(strRegDecoderMmuEnable);

                                if (!regHdlrMmuEnable.IsContextValid)
                                {
                                    try
                                    {
                                        regHdlrMmuEnable.RequestRegisterRead();
                                    }
                                    catch
                                    (
                                        Exception ex
                                    )
                                    {
                                        if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceError == true)
                                        {
                                            CcsMemoryServerMgr.TraceLog
                                            (
                                                false,
                                                TraceLevel.Error,
                                                true,
                                                "Exception trying to read RegHdlrMmuEnable",
                                                "MptvMmuHdlr constructor",
                                                ex,
                                                target.Info.StrTargetProcessorId
                                            );
                                        }
                                    }
                                }
                            }
                        }
                    }

                    isSystemReadAccessSupported = false;
                    isSystemReadAccessSupported = xmlHelper.GetBool("SystemReadAccess/IsSupported", isSystemReadAccessSupported);

                    if (isSystemReadAccessSupported)
                    {
                        // Get register handle for System Read Access enable / disable
                        //-----------------------------------------------------------

                        string strRegNameSystemReadAccess = xmlHelper.GetString("SystemReadAccess/ConfigReg", "");
                        string strRegDecoderSystemReadAccess = xmlHelper.GetString("SystemReadAccess/DecoderName", "");

                        if ((strRegNameSystemReadAccess.Length > 0) && (strRegDecoderSystemReadAccess.Length > 0))
                        {
                            regHdlrSystemReadAccess = listOfRegHandlers.GetRegisterHandler(strRegNameSystemReadAccess);

                            if (regHdlrSystemReadAccess != null)
                            {
                                // get register decoder for reading 'system read access'
                                regDecoderSystemReadAccessEnabled = regHdlrSystemReadAccess.GetDecoder(strRegDecoderSystemReadAccess);

                                if (!regHdlrSystemReadAccess.IsContextValid)
                                {
                                    try
                                    {
                                        regHdlrSystemReadAccess.RequestRegisterRead();
                                    }
                                    catch
                                    (
                                        Exception ex
                                    )
                                    {
                                        if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceError == true)
                                        {
                                            CcsMemoryServerMgr.TraceLog
                                            (
                                                false,
                                                TraceLevel.Error,
                                                true,
                                                "Exception trying to read RegHdlrSystemReadAccess",
                                                "MptvMmuHdlr constructor",
                                                ex,
                                                target.Info.StrTargetProcessorId
                                            );
                                        }
                                    }
                                }
                            }
                        }
                    }

                    isReadOnlyAccessSupported = false;
                    isReadOnlyAccessSupported = xmlHelper.GetBool("ReadOnlyAccess/IsSupported", isReadOnlyAccessSupported);

                    if (isReadOnlyAccessSupported)
                    {
                        // Get register handle for Read Only Access enable / disable
                        //-----------------------------------------------------------

                        string strRegNameReadOnlyAccess = xmlHelper.GetString("ReadOnlyAccess/ConfigReg", "");
                        string strRegDecoderReadOnlyAccess = xmlHelper.GetString("ReadOnlyAccess/DecoderName", "");

                        if ((strRegNameReadOnlyAccess.Length > 0) && (strRegDecoderReadOnlyAccess.Length > 0))
                        {
                            regHdlrReadOnlyAccess = listOfRegHandlers.GetRegisterHandler(strRegNameReadOnlyAccess);

                            if (regHdlrReadOnlyAccess != null)
                            {
                                // get register decoder for reading 'read only access'
                                regDecoderReadOnlyAccess = regHdlrReadOnlyAccess.GetDecoder(strRegDecoderReadOnlyAccess);

                                if (!regHdlrReadOnlyAccess.IsContextValid)
                                {
                                    try
                                    {
                                        regHdlrReadOnlyAccess.RequestRegisterRead();
                                    }
                                    catch
                                    (
                                        Exception ex
                                    )
                                    {
                                        if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceError == true)
                                        {
                                             CcsMemoryServerMgr.TraceLog
                                             (
                                                false,
                                                TraceLevel.Error,
                                                true,
                                                "Exception trying to read RegHdlrReadOnlyAccess",
                                                "MptvMmuHdlr constructor",
                                                ex,
                                                target.Info.StrTargetProcessorId
                                             );
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // It's ok to read this even if Domain Access Permissions Don't exist
                    listOfDecodersForDomainAP = new ArrayList();

                    isDomainAccessPermissionSupported = xmlHelper.GetBool("DomainAccessPermissions/IsSupported", isDomainAccessPermissionSupported);

                    if (isDomainAccessPermissionSupported)
                    {
                        string strRegNameDomainAp = xmlHelper.GetString("DomainAccessPermissions/ConfigReg", "");

                        regHdlrDomainAccessPermissions = listOfRegHandlers.GetRegisterHandler(strRegNameDomainAp);

                        numDomains = xmlHelper.GetInt("DomainAccessPermissions/NumDomains", 0);

                        if ((strRegNameDomainAp.Length > 0) && (numDomains > 0))
                        {
                            regHdlrDomainAccessPermissions = listOfRegHandlers.GetRegisterHandler(strRegNameDomainAp);

                            ReadListOfDecodersForThisElement(xmlHelper.XPathNav, "MemoryManagementUnit/DomainAccessPermissions/", regHdlrDomainAccessPermissions, listOfDecodersForDomainAP);

                            if (!regHdlrDomainAccessPermissions.IsContextValid)
                            {
                                try
                                {
                                    regHdlrDomainAccessPermissions.RequestRegisterRead();
                                }
                                catch
                                (
                                    Exception ex
                                )
                                {
                                    if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceError == true)
                                    {
                                        CcsMemoryServerMgr.TraceLog
                                            (
                                            false,
                                            TraceLevel.Error,
                                            true,
                                            "Exception trying to read RegHdlrDomainAccessPermissions",
                                            "MptvMmuHdlr constructor",
                                            ex,
                                            target.Info.StrTargetProcessorId
                                        );
                                    }
                                }
                            }
                        }
                    }

                    isProcessIdSupported = xmlHelper.GetBool("ProcessId/IsSupported", isProcessIdSupported);

                    if (isProcessIdSupported)
                    {
                        isProcessIdDecodedFromLogicalAdrs = xmlHelper.GetBool("ProcessId/IsDecodedFromLogicalAdrs", isProcessIdDecodedFromLogicalAdrs);

                        if (isProcessIdDecodedFromLogicalAdrs)
                        {
                            string strRegDecoderProcId = xmlHelper.GetString("ProcessId/DecoderName", "");

                            logicalAdrsDecoder_ProcessId = FindDecoderByName(strRegDecoderProcId);

                        }
                    }

                    //Creating the Page Table(s) : get the PageTable XPath Element Information
                    listOfPageTableHdlrTemplates = new ArrayList();
                    listOfPteDisplayHdlrs = new MptvListOfPteDisplayHdlrs(owner);

                    ReadPageTableInfoFromXmlFile(xPathNav, listOfPageTableHdlrTemplates, listOfRegHandlers);

                    MptvPageTableHdlr pthMaster = listOfPageTableHdlrTemplates[0] as MptvPageTableHdlr;
                    masterPageTableHdlr = PageTableHdlrFactory.CreatePageTableHdlr(pthMaster, 0, TranslationTableBaseAdrs, null);

                    this.IsMasterPageTableDataReady = false;
                    this.IsAllPageTableDataReady = false;

                    if (this.MasterPageTableHdlr != null)
                    {
                        this.MasterPageTableHdlr.OnMasterPageTableReadCompleteEvent
                            += new EventHandler(MasterPageTableHdlr_OnMasterPageTableReadCompleteEvent);
                    }

                    //Force a master table read to get the master table base address
                    regDecoderTranslationTableBaseAdrs = MasterPageTableHdlr.Decoder_TableAdrs;
                    if (regDecoderTranslationTableBaseAdrs != null)
                    {
                        regHdlrTranslationTableBaseAdrs = regDecoderTranslationTableBaseAdrs.Owner;

                        if (!regHdlrTranslationTableBaseAdrs.IsContextValid)
                        {
                            regHdlrTranslationTableBaseAdrs.RequestRegisterRead();
                        }
                    }
                }
            }
            catch
            (
                Exception e
            )
            {
                CcsMemoryServerMgr.TraceLog
                (
                    true,
                    TraceLevel.Error,
                    true, //true = show message box if MemoryServerTraceErrors = true
                    "Error attempting to read MMU information from Memory Server XML file " + this.Target.Info.XmlDeviceDescriptionFileName,
                    "MMUPageTableViewerForm.MptvMmuHdlr xml constructor",
                    e,
                    this.Target.Info.StrTargetProcessorId
                );
            }
        }


        //Configuration info accessors ----------------------

        public CcsMemoryServerClass MemoryServer
        {
            get { return memoryServer; }
        }

        public CcsRegisterList ListOfRegHandlers
        {
            get { return listOfRegHandlers; }
        }

        public CcsTargetHandler Target
        {
            get { return target; }
        }

        public short MemoryPageNumber
        {
            get { return memoryPageNumber; }
        }

        public MptvPageTableHdlrFactory PageTableHdlrFactory
        {
            get { return pageTableHdlrFactory; }
        }

        public MptvPageTableEntryHdlrFactory PteHdlrFactory
        {
            get { return pteHdlrFactory; }
        }

        public MptvPteDisplayHdlrFactory PteDisplayHdlrFactory
        {
            get { return pteDisplayHdlrFactory; }
        }

        public MptvAdrsRegionFactory AdrsRegionFactory
        {
            get { return adrsRegionFactory; }
        }

        public string StrAttributesToolTip
        {
            get { return strAttributesToolTip; }
            set { strAttributesToolTip = value; }
        }

        public bool CanBeDisabled
        {
            get { return canBeDisabled; }
            set { canBeDisabled = value; }
        }

        public double AverageElapsedTimeToReadPageTableEntry
        {
            get { return averageElapsedTimeToReadPageTableEntry; }
            set { averageElapsedTimeToReadPageTableEntry = value; }
        }


        public bool IsMmuEnabled
        {
            get
            {
                if (regDecoderMmuEnable != null)
                {
                    isMmuEnabled = regDecoderMmuEnable.Decode_Bool();
                }
                return isMmuEnabled;
            }

            set
            {
                isMmuEnabled = value;

                if (regDecoderMmuEnable != null)
                {
                    regDecoderMmuEnable.Encode_Bool(value, true);
                }
            }
        }

        public bool IsMmuConfigurationSupported
        {
            get
            {
                bool  MmuConfigurationSupported = AreAllMmuVersionConfigsSupported;

                if (!MmuConfigurationSupported)
                {
                    if (regDecoderMmuConfigNotSupported != null)
                    {
                        MmuConfigurationSupported = !regDecoderMmuConfigNotSupported.Decode_Bool();
                    }
                }

                return MmuConfigurationSupported;
            }
        }

        public string StrMmuVersionConfiguration
        {
            get
            {
                string strVersionConfig = "MMU v5";

                if (regDecoderMmuVersionString != null)
                    strVersionConfig = regDecoderMmuVersionString.Decode_String();

                return strVersionConfig;
            }
        }

        public bool AreAllMmuVersionConfigsSupported
        {
            get {return areAllMmuVersionConfigsSupported;}
        }

        public CcsRegisterHandler RegHdlrMmuVersionConfig
        {
            get {return regHdlrMmuVersionConfig;}
        }

        public CcsRegisterDecoder RegDecoderMmuConfigNotSupported
        {
            get {return regDecoderMmuConfigNotSupported;}
        }

        public CcsRegisterDecoder RegDecoderMmuVersionString
        {
            get {return regDecoderMmuVersionString;}
        }

        public CcsRegisterHandler RegHdlrMmuEnable
        {
            get {return regHdlrMmuEnable;}
        }

        public CcsRegisterDecoder RegDecoderMmuEnable
        {
            get {return regDecoderMmuEnable;}
        }


        public bool IsSystemReadAccessSupported
        {
             get { return isSystemReadAccessSupported; }
        }

        public bool IsSystemReadAccessEnabled
        {
            get
            {
                if (regDecoderSystemReadAccessEnabled != null)
                {
                    isSystemReadAccessEnabled = regDecoderSystemReadAccessEnabled.Decode_Bool();
                }
                return isSystemReadAccessEnabled;
            }

            set
            {
                isSystemReadAccessEnabled = value;

                if (regDecoderSystemReadAccessEnabled != null)
                {
                    regDecoderSystemReadAccessEnabled.Encode_Bool(value, true);
                }
            }
        }

        public CcsRegisterHandler RegHdlrSystemReadAccess
        {
            get { return regHdlrSystemReadAccess;}
        }

        public CcsRegisterDecoder RegDecoderSystemReadAccessEnabled
        {
            get {return regDecoderSystemReadAccessEnabled;}
        }

        public CcsRegisterHandler RegHdlrTranslationTableBaseAdrs
        {
            get {return regHdlrTranslationTableBaseAdrs;}
        }

        public CcsRegisterDecoder RegDecoderTranslationTableBaseAdrs
        {
            get {return regDecoderTranslationTableBaseAdrs;}
        }


        public bool IsReadOnlyAccessSupported
        {
            get { return isReadOnlyAccessSupported; }
        }

        public bool IsReadOnlyAccessEnabled
        {
            get
            {
                if (regDecoderReadOnlyAccess != null)
                {
                    isReadOnlyAccessEnabled = regDecoderReadOnlyAccess.Decode_Bool();
                }
                return isReadOnlyAccessEnabled;
            }

            set
            {
                isReadOnlyAccessEnabled = value;

                if (regDecoderReadOnlyAccess != null)
                {
                    regDecoderReadOnlyAccess.Encode_Bool(value, true);
                }
            }
        }

        public CcsRegisterHandler RegHdlrReadOnlyAccess
        {
            get {return regHdlrReadOnlyAccess;}
        }

        public CcsRegisterDecoder RegDecoderReadOnlyAccess
        {
            get {return regDecoderReadOnlyAccess;}
        }

        public bool IsProcessIdSupported
        {
            get { return isProcessIdSupported; }
        }

        public bool IsProcessIdDecodedFromLogicalAdrs
        {
            get { return isProcessIdDecodedFromLogicalAdrs; }
        }

        public CcsRegisterDecoder LogicalAdrsDecoder_ProcessId
        {
            get {return logicalAdrsDecoder_ProcessId;}
        }


        public ArrayList ListOfDecodersForDomainAP
        {
            get {return listOfDecodersForDomainAP;}
        }

        public bool IsDomainAccessPermissionSupported
        {
            get { return isDomainAccessPermissionSupported; }
        }

        public int NumDomains
        {
            get { return numDomains; }
        }

        public CcsRegisterHandler RegHdlrDomainAccessPermissions
        {
            get {return regHdlrDomainAccessPermissions;}
        }


        public UInt64 TranslationTableBaseAdrs
        {
            get
            {
                UInt64 xlateTableBaseAdrs  = translationTableBaseAdrs;

                if (listOfPageTableHdlrTemplates.Count > 0)
                {
                    MptvPageTableHdlr pth   = listOfPageTableHdlrTemplates[0] as MptvPageTableHdlr;
                    xlateTableBaseAdrs      = pth.TableAdrs;
                }

                return xlateTableBaseAdrs;
            }
        }

        public UInt64 MaxVirtualAdrs
        {
            get { return this.maxVirtualAdrs; }
            set { this.maxVirtualAdrs = value; }
        }

        public Int64 MaxPhysicalAdrs
        {
            get { return maxPhysicalAdrs;}
            set { maxPhysicalAdrs = value;}
        }

        public int NumPageTablesLeftToRead
        {
            get { return numPageTablesLeftToRead; }
            set { numPageTablesLeftToRead = value; }
        }

        public UInt64 NumL2PtesLeftToRead
        {
            get { return numL2PtesLeftToRead; }
            set { numL2PtesLeftToRead = value; }
        }

        public MptvListOfPteDisplayHdlrs ListOfPteDisplayHdlrs
        {
            get { return listOfPteDisplayHdlrs; }
        }

        public MptvAdrsRegionMergeList ListOfPageTableAdrsRegions
        {
            get { return listOfPageTableAdrsRegions; }
        }

        public int IndexOfLastRequestedPageTableAdrsRegion
        {
            get { return indexOfLastRequestedPageTableAdrsRegion; }
            set {indexOfLastRequestedPageTableAdrsRegion = value; }
        }

        public bool DownloadCancelled
        {
            get { return downloadCancelled; }
            set
            {
                downloadCancelled = value;
                if (downloadCancelled == true)
                {
                    this.IsCancelButtonVisible = false;
                    this.ProgressDescription = "Cancelling...";

                    //Signal to the View that new data is available
                    if (UpdateProgressBar != null)
                    {
                        UpdateProgressBar(this, EventArgs.Empty);
                    }

                    CcsMemoryServerMgr.TraceLog
                    (
                        false,
                        TraceLevel.Info,
                        false,
                        "Download Cancelled",
                        "MMUPageTableViewer.MptvMmuHdlr.DownloadCancelled property",
                        null,
                        target.Info.StrTargetProcessorId
                    );
                }
            }
       }

        public ArrayList ListOfPageTableHdlrTemplates
        {
            get { return listOfPageTableHdlrTemplates; }
        }

        public MptvPageTableHdlr MasterPageTableHdlr
        {
            get { return masterPageTableHdlr; }
        }

        public bool IsMasterPageTableDataReady
        {
            get { return isMasterPageTableDataReady; }
            set { isMasterPageTableDataReady = value; }
        }

        public bool IsAllPageTableDataReady
        {
            get { return isAllPageTableDataReady; }
            set { isAllPageTableDataReady = value; }
        }

        public bool IsAllPageTableDataRequired
        {
            get { return isAllPageTableDataRequired; }
            set { isAllPageTableDataRequired = value; }
        }


        // Use the following sort order to analyze the contents of the Master Page Table.
        // 1) Sorts the page table entries in master page table order (by master table index)
        // 2) All other entries in logical address order
        // The following must be sorted BY Logical Address
        public EnumSortOptions SortBy
        {
            get
            {
                if (owner.Properties != null)
                {
                    SortBy = owner.Properties.SortBy;
                }
                return sortBy;
            }

            set
            {
                if (sortBy != value)
                {
                    sortBy = value;

                    if (masterPageTableHdlr != null)
                    {
                        masterPageTableHdlr.ListOfPteHdlrs.SortBy = value;
                    }
                }
            }
        }


        public long DisplayLogicalStartAdrs
        {
               get {return displayLogicalStartAdrs;}
            set
            {
                displayLogicalStartAdrs = value;
            }
        }

        public int DisplayNumGridRows
        {
            get { return displayNumGridRows;}

            set
            {
                displayNumGridRows = value;
            }
        }

        public MptvPteDisplayHdlr BookMarkPteHdlr
        {
            get { return this.bookMarkPteHdlr; }
            set { this.bookMarkPteHdlr = value; }
        }

        public int TopGridRowNumberToDisplay
        {
            get
            {
                if (this.topGridRowNumberToDisplay < 0)
                {
                    this.topGridRowNumberToDisplay = 0;
                }

                return this.topGridRowNumberToDisplay;
            }
            set
            {
                this.topGridRowNumberToDisplay = value;
                if (this.topGridRowNumberToDisplay < 0)
                {
                    this.topGridRowNumberToDisplay = 0;
                }
            }
        }

        public int PreviousTopGridRowNumber
        {
            get { return this.previousTopGridRowNumber; }
            set { this.previousTopGridRowNumber = value; }
        }

        protected bool ReadPageTableInfoFromXmlFile
        (
            XPathNavigator              xPathNav,
            ArrayList                   listOfPageTableHdlrTemplates,
            CcsRegisterList          listOfRegHandlers
        )
        {
            bool    isSuccess = false;

            XPathNodeIterator   xPathNodeIter     = null;
            MptvPageTableHdlr   ptHdlr           = null;

            XPathNavigator      xPathNav_MMU      = null;
            XPathNavigator      xPathNav_PageTable = null;

            try
            {
                xPathNodeIter = xPathNav.Select("MemoryManagementUnit");

                if (xPathNodeIter.MoveNext())
                {
                    xPathNav_MMU = xPathNodeIter.Current.Clone();
                    xPathNodeIter = xPathNav_MMU.Select("PageTable");

                    while (xPathNodeIter.MoveNext())
                    {
                        xPathNav_PageTable = xPathNodeIter.Current.Clone();

                        ptHdlr = new MptvPageTableHdlr(this, -1, "", xPathNav_PageTable);

                        if (!(ptHdlr == null))
                        {
                            listOfPageTableHdlrTemplates.Add(ptHdlr);
                        }
                    }
                }
            }
            catch
            (
                Exception ex
            )
            {
                CcsMemoryServerMgr.TraceLog
                (
                    true,
                    TraceLevel.Error,
                    false,
                    "Failure reading xml Memory Hierarchy description file " + target.Info.XmlDeviceDescriptionFileName + " : " + ex.Message,
                    "MptvMmuHdlr.ReadPageTableInfoFromXmlFile",
                    ex,
                    target.Info.StrTargetProcessorId
                );

                isSuccess = false;
            }

            if (listOfPageTableHdlrTemplates.Count > 0)
            {
                isSuccess = true;
            }

            return isSuccess;
        }


        public bool ReadListOfDecodersForThisElement(XPathNavigator XPathNav,
                                                     string         strXmlElementName,
                                                     CcsRegisterHandler regHdlr,
                                                     ArrayList      listOfDecodersForElement
        )
        {
            bool        isSuccess = false;
            bool        anyMissing = false;
            string      strDecoderName = "";
            string      strDecoderError = "";

            XPathNavigator      xPathNav_Name         = null;
            XPathNodeIterator   xPathNodeIter_Decoder = null;

            string strFullReadDecoderPath = strXmlElementName;

            if ((strFullReadDecoderPath.Length > 0) && (!strFullReadDecoderPath.EndsWith("/")))
            {
                strFullReadDecoderPath += "/";
            }

            xPathNodeIter_Decoder = XPathNav.Select(strFullReadDecoderPath + "RegDecoder");

            while (xPathNodeIter_Decoder.MoveNext())
            {
                xPathNav_Name = xPathNodeIter_Decoder.Current.Clone();
                strDecoderError = xPathNav_Name.Value;
                strDecoderName = strDecoderError.Trim().ToLower();
                isSuccess = false;
                CcsRegisterDecoder theDecoder = FindDecoderByName
                (
                    strDecoderName,
                    regHdlr.ListOfDecoders
                );

                if (theDecoder  != null)
                {
                    isSuccess = true;
                    listOfDecodersForElement.Add(theDecoder);

                    CcsMemoryServerMgr.TraceLog
                    (
                        false,
                        TraceLevel.Info,
                        false,
                        "RegisterDecoder " + strDecoderError + " added to register " + regHdlr.Name,
                        "MptvMmuHdlr.ReadListOfDecodersForThisElement",
                        null,
                        target.Info.StrTargetProcessorId
                    );
                }

                // Need to flag error if didn't find correct decoder
                if (!isSuccess)
                {
                    anyMissing = true;
                    CcsMemoryServerMgr.TraceLog
                    (
                        true,
                        TraceLevel.Error,
                        false,
                        "Error reading xml file for register " + regHdlr.Name + ": could not find decoder " + strDecoderError,
                        "CcsXmlHelper.ReadListOfDecodersForThisRegister",
                        null,
                        ""
                    );
                }
            }

            return isSuccess && !anyMissing;
        }


        private CcsRegisterDecoder FindDecoderByName
        (
            string str
        )
        {
            return FindDecoderByName(str, this.ListOfRegHandlers.ListOfDecoders);
        }

        private CcsRegisterDecoder FindDecoderByName(string str, ArrayList listOfDecoders)
        {

            CcsRegisterDecoder decoder = null;
            string strDecoder = str.ToLower();

            if (str.Length > 0)
            {
                foreach (CcsRegisterDecoder decoder2 in listOfDecoders)
                {
                    if (decoder2.Name.Trim().ToLower().Equals(strDecoder))
                    {
                        decoder = decoder2;
                        break;
                    }
                }
            }

            return decoder;
        }



        public void FlushMmu()
        {
            DownloadCancelled = false;
            this.ListOfPteDisplayHdlrs.Clear();
            this.MasterPageTableHdlr.Flush();

            this.IsMasterPageTableDataReady = false;

            this.IsAllPageTableDataRequired = false;
            this.IsAllPageTableDataReady = false;

        }

        public bool ReadMmu()
        {
            this.DownloadCancelled = false;

            //Action:  Read the PTEs using the normal sort options.
            return ReadMmu(1, 0, 1);
        }

        public bool ReadMmu(long logicalStartAdrs, int numRows, int topGridRowNumber)
        {
            bool isSuccess = true;

            this.DownloadCancelled = false;
            this.DisplayLogicalStartAdrs = logicalStartAdrs;

            //Action: Update the MMU View to Start at the Logical Address
            isSuccess = ReadMmu(topGridRowNumber, numRows, -1);

            return isSuccess;
        }

        public bool ReadMmu(int topGridRowNumber, int numRows, int previousTopGridRowNumber)
        {
            bool isSuccess = true;
            int gridRowNumber = 0;

            this.DownloadCancelled = false;

            //Sort-cut:  Walking down the page table and reading all of the L2 page tables
            //           can be quite slow. Start reading the master page table (which takes a second
            //           or two), then start decoding the rows that are displayed.
            //           This gives the user something to look at while the remainder of the pages are
            //           being read.

            //Action: Page table information only read when needed.  Need to update from top of page table
            //        up to at least the row being displayed.
            this.IndexOfLastRequestedPageTableAdrsRegion = 0;
            if (numRows == 0)
            {
                //Read all of the tables down to the requested row
                this.IsAllPageTableDataRequired = true;
            }

            //Need to update all address regions
            this.ListOfPageTableAdrsRegions.Clear();

            this.DisplayNumGridRows = numRows;
            this.TopGridRowNumberToDisplay = topGridRowNumber;
            this.PreviousTopGridRowNumber = previousTopGridRowNumber;

            //We want to return to the same location after all of the tables are read in
            this.BookMarkPteHdlr = null;

            //I'll bookmark the location
            int rowNumOfRowToBookmark = previousTopGridRowNumber;
            if (previousTopGridRowNumber <= 0)
            {
                rowNumOfRowToBookmark = topGridRowNumber;
            }

            this.BookMarkPteHdlr =
              this.ListOfPteDisplayHdlrs.GetPageTableEntryHdlrForRowNumber(
                rowNumOfRowToBookmark,
                out gridRowNumber);

            IsCancelButtonVisible = true;
            ProgressBarCurrentValue = 0;
            ProgressDescription = "Reading Page Tables...";

            //The master table read consists of 2 steps...
            //1) First round, read the master page table
            //2) Second round, read any pages that are referenced in the master table (if needed by the
            //   viewable address range)
            ProgressBarMaxValue = 2;
            ProgressBarCurrentValue = 1;
            IsCancelButtonVisible = true;
            this.ProgressBarCmd = EnumProgressBarUpdateCmd.Show;

            if (!this.IsMasterPageTableDataReady)
            {
                this.guiUpdateTimer.Interval = 100;
                this.guiUpdateTimer.Enabled = true;
            }
            else
            {
                //Need to read the 2nd and 3rd level page tables
                ReadL2PageTables();
            }

            return isSuccess;
        }


        public EnumDomainAccessControlPrivilege GetAccessPrivilegeForDomain(int domainId)
        {
            EnumDomainAccessControlPrivilege accessPrivilege = EnumDomainAccessControlPrivilege.NoAccess;

            if ((domainId >= 0) && (domainId < listOfDecodersForDomainAP.Count))
            {
                 CcsRegisterDecoder decoder = listOfDecodersForDomainAP[domainId] as CcsRegisterDecoder;
                accessPrivilege = (EnumDomainAccessControlPrivilege) decoder.Decode();
            }

            if (!(MptvPageTableEntryHdlr.UseFakePageTableEntryData == false)
                && (FakeDomainAccessControlPrivilegeForTesting != EnumDomainAccessControlPrivilege.Reserved))
            {
                accessPrivilege = FakeDomainAccessControlPrivilegeForTesting;
            }

            return accessPrivilege;
        }

        public void MmuInfoReady()
        {
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo == true)
            {
                CcsMemoryServerMgr.TraceLog
                (
                    false,
                    TraceLevel.Info,
                    true,
                    "MMU Info Ready",
                    "MMUPageTableViewer.MptvMmuHdlr.MMUInfoReady",
                    null,
                    target.Info.StrTargetProcessorId
                );
            }

            //The user has requested data - return to the DataSink so
            //the MHTreeControl can be updated, and
            SetDisplayableAttribute();

            //Reset the progress bar
            this.IsCancelButtonVisible = false;
            this.IsProgressBarVisible = false;

            if (DownloadCancelled)
            {
                this.StatusBarIcon = EnumStatusIcon.Alert;
                this.ProgressDescription = "Update Cancelled";
                this.ProgressBarCmd = EnumProgressBarUpdateCmd.ShowMessageWithStatusIcon;
            }
            else
            {
                this.StatusBarIcon = EnumStatusIcon.None;
                this.ProgressDescription = "Update Complete";
                this.ProgressBarCmd = EnumProgressBarUpdateCmd.ShowMessageWithStatusIcon;
            }


            int delta_RowNumber = 0;
            if (this.DisplayLogicalStartAdrs >= 0)
            {
                //We store the index of the PTE containing the logical address start adrs.
                int index = 0;
                MptvPteDisplayHdlr hdlr =
                  ListOfPteDisplayHdlrs.GetPteDisplayHdlrForAdrs(
                    (UInt64) DisplayLogicalStartAdrs,
                    false,
                    out index);
                if (hdlr != null)
                {
                    this.TopGridRowNumberToDisplay = hdlr.GridRowNumber;
                }
            }
            else
            {
                // Try to keep the viewable page table entry the same if user is
                // changing between flat and hierarchical views.
                if (PreviousTopGridRowNumber >= 1)
                {
                    delta_RowNumber = TopGridRowNumberToDisplay - PreviousTopGridRowNumber;
                }

                if (this.BookMarkPteHdlr != null)
                {
                    if ((this.BookMarkPteHdlr.GridRowNumber != this.TopGridRowNumberToDisplay)
                        && (this.BookMarkPteHdlr.GridRowNumber != this.PreviousTopGridRowNumber))
                    {
                        this.TopGridRowNumberToDisplay = this.BookMarkPteHdlr.GridRowNumber + delta_RowNumber;
                    }
                }
            }

            //Signal to the View that new data is available
            if (OnMmuInfoReadyEvent != null)
            {
                OnMmuInfoReadyEvent(this, EventArgs.Empty);
            }
        }


        //For Testing the PTE Access Control Panels
        public EnumDomainAccessControlPrivilege GetDomainAccessPermission(int domainId)
        {
            EnumDomainAccessControlPrivilege ap = EnumDomainAccessControlPrivilege.Manager;

            if ((domainId > 0) && (domainId < listOfDecodersForDomainAP.Count))
            {
                 CcsRegisterDecoder regDecoderDomainAp = listOfDecodersForDomainAP[domainId] as CcsRegisterDecoder;

                if (regDecoderDomainAp != null)
                {
                    ap = (EnumDomainAccessControlPrivilege) regDecoderDomainAp.Decode();
                }
            }
            return ap;
        }

        public void ReadL2PageTables()
        {
            DateTime   tStart = System.DateTime.Now;

            //We're going to update the master page table based on the following search order.
            //1) Find the pages that are pointed to by PTEs in the region we're going to display
            //2) if the user wants to see the pages before we're done with step 1, that's ok
            //3) Start at the bottom of the master page table, and work back up.
            //Note that we need to update all of the MPHdlrs IN the master table, which means
            //walking through the entire master table as well.
            //The downside of doing it this way is that the amount of data moved around twice

            int numL1 = masterPageTableHdlr.ListOfPteHdlrs.NumPtesThatPointToPageTables;
            int numL2 = masterPageTableHdlr.ListOfPteHdlrs.NumL2PtesInPointedToPageTables;

            this.NumPageTablesLeftToRead = 0;
            this.NumL2PtesLeftToRead = 0; //Update values based on master page table data

            int indexOfPTE = -1;
            int minL2SizeToReadInEntireTable = 3;

            bool isDownloadCancelled = this.DownloadCancelled;

            // Checking if we should just read everything.
            if (IsAllPageTableDataReady == false && IsAllPageTableDataRequired == false
                && numL1 < minL2SizeToReadInEntireTable)
            {
                IsAllPageTableDataRequired = true;
            }

            // Determine which rows are currently displayed
            int rowNum = TopGridRowNumberToDisplay;
            int lastRowNumToUpdate = (TopGridRowNumberToDisplay + DisplayNumGridRows - 1);
            if (lastRowNumToUpdate >= this.ListOfPteDisplayHdlrs.Count)
            {
                lastRowNumToUpdate = this.ListOfPteDisplayHdlrs.Count;
            }
            int indexOfPteHdlrToUpdate = 0;

            //I've determined that the page tables pointed to by the demand PTEs are the most important.
            //Therefore I'm going to scan the portion of the master page table that is displayed, and
            //pull in the page tables pointed to by those PTEs first.
            MptvPteDisplayHdlr   pte_DisplayHdlr = null;
            if (!(IsAllPageTableDataRequired))
            {
                pte_DisplayHdlr =
                  this.ListOfPteDisplayHdlrs.GetPteDisplayHdlrForAdrs(
                    (UInt64) DisplayLogicalStartAdrs,
                    true,
                    out indexOfPteHdlrToUpdate);
                if (pte_DisplayHdlr == null)
                {
                    indexOfPteHdlrToUpdate = Math.Max(rowNum - 1, 0);
                }
            }

            bool noNewPageTablesFound = true;

            MptvPageTableHdlr    pth = null;
            MptvPageTableHdlr    pth_New = null;

            MptvPageTableEntryHdlr pteHdlr = null;

            //Use the following to pass page table address information to the
            // target memory server...
            MptvAdrsRegion   r = null;

            if (isDownloadCancelled == true)
            {
                ProgressBarCmd = EnumProgressBarUpdateCmd.Hide;
                //Signal to the View that new data is available
                if (UpdateProgressBar != null)
                {
                    UpdateProgressBar(this, EventArgs.Empty);
                }
            }
            else
            {
                isDownloadCancelled =
                  (indexOfPteHdlrToUpdate >= this.ListOfPteDisplayHdlrs.Count);
                if (!(isDownloadCancelled))
                {
                    if (!(isAllPageTableDataRequired))
                    {
                        isDownloadCancelled = (rowNum > lastRowNumToUpdate);
                    }
                }
            }

            //Action: only update the previous page tables on the next Update
            this.NumL2PtesLeftToRead = 0;
            while (!(isDownloadCancelled))
            {
                //Search for new page table hdlrs
                pte_DisplayHdlr = this.ListOfPteDisplayHdlrs[indexOfPteHdlrToUpdate];
                pteHdlr = pte_DisplayHdlr.PageTableEntryHdlr;

                if (pteHdlr.IsPageTablePointer && pteHdlr.IsPageTablePointerValid)
                {
                    if (pteHdlr.HdlrForPageTablePointedToByThisPte == null)
                    {

                        //Start search from 2nd Level L1,  Master page table was read
                        //as part of the memory server read because we don't know the
                        //address of the second level page tables until the master
                        //page table is available.
                        indexOfPTE = (int) this.MasterPageTableHdlr.Decoder_GetIndexOfPageTableHandler.Decode(
                          pteHdlr.PageTableEntryData);

                        pth = listOfPageTableHdlrTemplates[indexOfPTE] as MptvPageTableHdlr;

                        pth_New = pageTableHdlrFactory.CreatePageTableHdlr(pth, pteHdlr.DomainId, (UInt64) pteHdlr.PageTablePointerValue, pteHdlr);

                        pteHdlr.HdlrForPageTablePointedToByThisPte = pth_New;
                        masterPageTableHdlr.ListOfPageTableHdlrs.Add(pth_New);

                        NumL2PtesLeftToRead += pth_New.NumEntries;

                        //Found another 2nd level page table
                        r = adrsRegionFactory.CreateAdrsRegion();
                        r.Config(pth_New);

                        //L1 Page Table Address Region (should always have 2048 entries,
                        //which is what the master page table is limited to).
                        this.ListOfPageTableAdrsRegions.Add(r);

                        this.NumPageTablesLeftToRead += 1;
                        noNewPageTablesFound = false;
                    }
                }

                indexOfPteHdlrToUpdate += 1;
                rowNum += 1;

                isDownloadCancelled = (indexOfPteHdlrToUpdate >= this.ListOfPteDisplayHdlrs.Count);
                if (!(isDownloadCancelled))
                {
                    if (!(isAllPageTableDataRequired))
                    {
                        isDownloadCancelled = (rowNum > lastRowNumToUpdate);
                    }
                }
            }

            //Nothing new to read -> the view can be updated now
            if (noNewPageTablesFound || (ListOfPageTableAdrsRegions.Count == 0))
            {
                if (IsAllPageTableDataRequired)
                {
                    IsAllPageTableDataReady = true;
                }

                //I've done this enough
                this.MmuInfoReady();
                return;
            }

            //I need to get all of the displayed PTEs too...wouldn't it be faster just to jump down to the
            //relavent rows?  Maybe not - I need to deal with the empty rows too....

            this.ListOfPageTableAdrsRegions.MergeAdjacentRegions();

            //Display the status message
            //We're going to ask for ALL of the pages we know we'll need, no need
            //to update after each read...
            //The following takes into account that each memory read takes some amount of time...

            //Could get off step by doing it this way, but OK for status I guess....
            double tElapsed = NumL2PtesLeftToRead * AverageElapsedTimeToReadPageTableEntry;
            if (tElapsed <= 0.0)
            {
                tElapsed = NumL2PtesLeftToRead;
            }
            else
            {
                tElapsed = System.Math.Round(tElapsed, 0);
            }

            ProgressDescription = "Estimated time to completion: " + tElapsed.ToString() + " seconds.";

            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo == true)
            {
                CcsMemoryServerMgr.TraceLog
                (
                    false,
                    TraceLevel.Info,
                    true,
                    "About to start reading " + numL1.ToString() + " L2 Page Tables [" + this.ListOfPageTableAdrsRegions.Count.ToString() + " Adrs Regions] : " + "Estimated time = " + tElapsed.ToString(),
                    "MMUPageTableViewer.MptvMmuHdlr.ReadL2PageTables",
                    null,
                    target.Info.StrTargetProcessorId
                );
            }

            ProgressBarCurrentValue = 0;
            ProgressBarMaxValue = listOfPageTableAdrsRegions.Count + 1;
            ProgressBarCurrentValue = 1;

            //Returned from the memory request event...
            long request_id = 0;
            string strErrorMsg = null;

            //For Debug
            this.IndexOfLastRequestedPageTableAdrsRegion = 0;
            r = this.listOfPageTableAdrsRegions[this.IndexOfLastRequestedPageTableAdrsRegion++];

            memoryServer.RequestTargetMemoryRead
            (
                this,
                (long) r.StartAdrs, //start adrs = phys dump adrs
                (int) r.LengthInMAUs, //phys dump length = l1 page table length
                masterPageTableHdlr.MemRequestParameters,
                this, //callback interface handle
                r, //info to specific memory region to update
                out request_id, //register request id
                out strErrorMsg
            );

            r.RequestId = request_id; //for now, don't need the request id

            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo == true)
            {
                //Debug Code to see time to run this routine
                DateTime   tEnd = System.DateTime.Now;

                TimeSpan elapsed;
                if  (tEnd <= tStart)
                {
                    elapsed = System.DateTime.Now - tStart;
                }
                else
                {
                    elapsed = tEnd - tStart;
                }

                string str = elapsed.TotalSeconds.ToString();

                CcsMemoryServerMgr.TraceLog
                (
                    false,
                    TraceLevel.Info,
                    false,
                    "Elapsed time = " + str,
                    "MptvMmuHdlr.ReadL2Pages",
                    null,
                    target.Info.StrTargetProcessorId
                );
            }
        }

        private void MasterPageTableHdlr_OnMasterPageTableReadCompleteEvent
        (
            object    sender,
            EventArgs e
        )
        {
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo == true)
            {
                CcsMemoryServerMgr.TraceLog
                (
                    false,
                    TraceLevel.Info,
                    true,
                    "Master Page Table Read Complete",
                    "MMUPageTableViewer.MptvMmuHdlr.MasterPageTableHdlr_OnMasterPageTableReadCompleteEvent",
                    null,
                    target.Info.StrTargetProcessorId
                );
            }

            // Assign grid indexes
            int gridIndexInMasterPageTable = 0;

            masterPageTableHdlr.ListOfPteHdlrs.SortBy = this.SortBy;
            masterPageTableHdlr.ListOfPteHdlrs.Sort();

            foreach (MptvPageTableEntryHdlr hdlr in masterPageTableHdlr.ListOfPteHdlrs)
            {
                hdlr.GridRowNumber = gridIndexInMasterPageTable;
                gridIndexInMasterPageTable++;
            }

            this.IsMasterPageTableDataReady = true;

            if (owner.Properties.ShowOnlyMasterPageTable == false)
            {
                //Action: Make sure we read all of the page tables before calling the view (mht window delayed a bit)
                ReadL2PageTables();
            }
            else
            {
                //Action: go to the natural MMU sort order
                MmuInfoReady();
            }

        }


        public void OnCcsCExpressionEvaluationCompleteHandler
        (
            object ccsCExprEvalRequestDescriptor
        )
        {
        }

        public void UpdateAverageTimeElapsedPerPteRead
        (
            CcsMemoryRequestDescriptor req,
            ulong numPtesRead
        )
        {
            try
            {
                TimeSpan elapsedTime;
                if (req.TimeStampCompleted <= req.TimeStampCreated)
                {
                    //timer problem
                    elapsedTime = System.DateTime.Now - req.TimeStampCreated;
                }
                else
                {
                    elapsedTime = req.TimeStampCompleted - req.TimeStampCreated;
                }
                double elapsedTimeSec = elapsedTime.TotalSeconds/numPtesRead;

                if (this.averageElapsedTimeToReadPageTableEntry == 0.0)
                {
                    this.averageElapsedTimeToReadPageTableEntry = elapsedTimeSec;
                }
                else
                {
                    this.averageElapsedTimeToReadPageTableEntry =
                    (averageElapsedTimeToReadPageTableEntry * 24 + elapsedTimeSec)/25.0;
                }
            }
            catch(Exception e)
            {
                string str = e.Message;
            }
        }

        public void OnCcsMemoryRequestCompleteHandler
        (
            object                    ccsMemoryRequestDescriptor,
            long                      requestStartAdrs, //Only MAUs for each byte in interface
            long                      requestLengthInMAUs //Only MAUs for each byte in interface
        )
        {
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo == true)
            {
                CcsMemoryServerMgr.TraceLog
                (
                    false,
                    TraceLevel.Info,
                    false,
                    "MMU Page Table Address Region [0x" + requestStartAdrs.ToString("X8")
                      + ", Length=0x" + requestLengthInMAUs.ToString("X") + "] Request Complete",
                    "MmuPageTableViewer.MptvMmuHdlr.OnCcsMemoryRequestCompleteHandler",
                    null,
                    target.Info.StrTargetProcessorId
                );
            }

            //This function is called when new data is available
            //from the the low level controller

            CcsMemoryRequestDescriptor   req = ccsMemoryRequestDescriptor as CcsMemoryRequestDescriptor;

            //Notify all of the page tables that they need to update their displayable data
            MptvAdrsRegion  rgn = req.ClientTagObject as MptvAdrsRegion;

            if (this.IsMmuConfigurationSupported)
            {

                //Shows progress in the status bar
                ProgressBarCurrentValue += 1;

                //Shows status in the gui
                //Notify all of the page tables that are in this address range that they can
                //update their displayable PTEs

                // accumulate total number of ptes read in this region
                ulong totalPteRead = 0;
                foreach (MptvPageTableHdlr hdlr in rgn.ListOfPageTablesInThisRegion)
                {
                    totalPteRead += hdlr.NumEntries;
                }

                UpdateAverageTimeElapsedPerPteRead(req,totalPteRead);

                foreach (MptvPageTableHdlr hdlr in rgn.ListOfPageTablesInThisRegion)
                {
                        hdlr.OnPageTableReadComplete(req);
                }

                if (rgn.IsLastInList || DownloadCancelled)
                {
                    if (IsAllPageTableDataRequired)
                    {
                        isAllPageTableDataReady = true;
                    }

                    this.MmuInfoReady();
                }
                else
                {
                    IsCancelButtonVisible = true;
                    if (UpdateProgressBar != null)
                    {
                        if (totalPteRead > this.NumL2PtesLeftToRead)
                        {
                            this.NumL2PtesLeftToRead = 0;
                        }
                        else
                        {
                            this.NumL2PtesLeftToRead -= totalPteRead;
                        }

                        double tElapsed = NumL2PtesLeftToRead * AverageElapsedTimeToReadPageTableEntry;

                        if (tElapsed <= 0.0)
                        {
                            tElapsed = NumPageTablesLeftToRead;
                        }
                        else
                        {
                            tElapsed = System.Math.Round(tElapsed, 0);
                        }

                        string optionalDescription = "";
                        if (isAllPageTableDataRequired)
                        {
                            optionalDescription = " [Sort by Logical Address for fastest update]";
                        }
                        ProgressDescription = "Estimated time to completion: " + tElapsed.ToString() + " seconds." + optionalDescription;

                        //Signal to the View that new data is available
                        UpdateProgressBar(this, EventArgs.Empty);
                    }

                    //Need to let the memory server catch up before making another request,
                    //or the playback will be off
                    if (IndexOfLastRequestedPageTableAdrsRegion == 0)
                    {
                        guiUpdateTimer.Interval = 200;
                    }
                    else
                    {
                        guiUpdateTimer.Interval = 50;
                    }
                    guiUpdateTimer.Enabled = true;

                }

                //Note: Read the master page table AFTER starting the update timers,
                //      because the first read takes a long time for the ARM.  This
                //      will at least give some of the demand PTEs a chance to be read.
                //It is usually a bad idea to read or write to device during the event
                // that tells us a new page is available, as we are usually in the
                //middle of the memory server configuring the driver for the next read.
                if (!(this.IsMasterPageTableDataReady))
                {
                    this.masterPageTableHdlr.RequestPageTableRead();
                }
            }
            else
            {
                DownloadCancelled = true;
                this.ProgressBarCurrentValue = 0;
                this.ProgressDescription = StrMmuVersionConfiguration;
                IsCancelButtonVisible = false;
                this.StatusBarIcon = EnumStatusIcon.Error;
                this.ProgressBarCmd = EnumProgressBarUpdateCmd.ShowMessageWithStatusIcon;
            }
        }


        private void MakeNextAdrsRegionRequest()
        {
            if (DownloadCancelled == false)
            {
                CcsMemoryServerMgr.TraceLog
                (
                    false,
                    TraceLevel.Info,
                    false,
                    "About to request address region " + this.IndexOfLastRequestedPageTableAdrsRegion.ToString() + "/" + this.listOfPageTableAdrsRegions.Count.ToString(),
                    "MMUPageTableViewer.MptvMmuHdlr.MakeNextAdrsRegionRequest",
                    null,
                    target.Info.StrTargetProcessorId
                );
                if ((this.IndexOfLastRequestedPageTableAdrsRegion > 0) &&
                      (this.IndexOfLastRequestedPageTableAdrsRegion < this.listOfPageTableAdrsRegions.Count))
                {
                    MptvAdrsRegion r = this.listOfPageTableAdrsRegions[this.IndexOfLastRequestedPageTableAdrsRegion++];

                    long request_id;
                    string strErrorMsg = null;
                    memoryServer.RequestTargetMemoryRead
                    (
                        this,
                        (long) (r.StartAdrs), //start adrs = phys dump adrs
                        (int) (r.LengthInMAUs), //phys dump length = l1 page table length
                        masterPageTableHdlr.MemRequestParameters,
                        this, //callback interface handle
                        r, //info to specific memory region to update
                        out request_id, //register request id
                        out strErrorMsg
                    );

                    r.RequestId = request_id; //for now, don't need the request id
                }
            }
        }

        public void SetDisplayableAttribute()
        {
            bool isPteDisplayable = false;
            UInt64 highEndPhysicalAdrs = 0;

            // Signal to the MHTreeControl that there is new data available, but
            // first
            // Iterate through the master table to determine if the
            //kidAdrsRange regions are smaller than any greater masterTableAdrsRange
            foreach (MptvPteDisplayHdlr hdlr in ListOfPteDisplayHdlrs)
            {
                // Default case is that all of these guys are hidden
                isPteDisplayable = false;
                highEndPhysicalAdrs = hdlr.PhysicalStartAdrs + hdlr.LengthOfSubPage - 1;
                if (hdlr.IsL1PageTableEntry || !(owner.Properties.ShowOnlyMasterPageTable))
                {
                    if (hdlr.IsPageFault)
                    {
                        if (owner.Properties.ShowPageFaultEntries
                            && (hdlr.IsL1PageTableEntry
                                || !(owner.Properties.ShowOnlyMasterPageTable)))
                        {
                            isPteDisplayable = true;
                        }
                    }
                    else
                    {
                        if ((hdlr.PhysicalStartAdrs <= owner.Properties.MaxAdrsToDisplay) &&
                            (highEndPhysicalAdrs >= owner.Properties.MinAdrsToDisplay))
                        {
                            isPteDisplayable = true;
                        }
                    }

                    if (isPteDisplayable)
                    {
                        //PTE points to an L2 table
                        if (hdlr.IsPageTablePointer && hdlr.IsPageTablePointerValid)
                        {
                            // BEGIN- Filter to reduce memory requests
                            // ---------------------------------------
                            // 1) Filters duplicates and shows only unknown entries in the master page table
                            // 2) Filters unknown master page table entries
                            // ---------------------------------------
                            if (hdlr.PageTableEntryHdlr.HdlrForPageTablePointedToByThisPte == null)
                            {
                                //just not read yet
                                isPteDisplayable = true;
                            }
                            else
                            {
                                isPteDisplayable = owner.Properties.ShowOnlyMasterPageTable;
                            }
                        }
                    }
                }

                hdlr.IsDisplayable = isPteDisplayable;
            }

            // Are we finished reading everything now?
            // YES -
            //        Assign row number to each PTE.
            //        We have to assign new indexes from 0 to N for displaying in the data grid
            this.ListOfPteDisplayHdlrs.SortBy = this.SortBy;
            this.ListOfPteDisplayHdlrs.Sort();

            this.ListOfPteDisplayHdlrs.AssignGridRowNumbers();
        }


        //
        //  Progress Bar Control
        //  ====================
        //  There are the following methods of operation
        //
        //   1) This is derived from the IProgressBarUpdater interface. Testing for this is done
        //      by setting the property to True.  This is currently done in the windows constructor.
        //
        //   2) In this case, the memory transfer monitor will set the 'isProgressBarShared' flag to
        //      true.  THe memory transfer monitor dev class will then override this function
        //      and pass the information through.
        //
        //   3) If you're using another implementation, you'll need to call this from the
        //      usage window, or implement your own interface

        public bool IsProgressBarShared
        {
            get {return isProgressBarShared;}
            set {isProgressBarShared = value;}
        }

        public int ProgressBarMaxValue
        {
            get {return maxProgress;}

            set
            {
                this.maxProgress = value;
                this.ProgressBarCmd = EnumProgressBarUpdateCmd.SetMaximum;
            }
        }

        public int ProgressBarCurrentValue
        {
            get {return currentProgress;}
            set
            {
                if (currentProgress != value)
                {
                    currentProgress = value;
                    this.ProgressBarCmd = EnumProgressBarUpdateCmd.SetCurrentValue;
                }
            }
        }

        //null when hidden, string when visible...
        public string ProgressDescription
        {
            get { return this.progressDescription; }
            set { this.progressDescription = value; }
        }

        public EnumProgressBarUpdateCmd ProgressBarCmd
        {
            get {return this.progressBarCmd;}
            set
            {
                this.progressBarCmd = value;
                //Signal to the View that new data is available
                if (UpdateProgressBar != null)
                {
                    UpdateProgressBar(this, EventArgs.Empty);
                }
            }
        }

        private bool IsProgressBarVisible
        {
            set
            {
                if (value == true)
                {
                    ProgressBarCmd = EnumProgressBarUpdateCmd.Show;
                }
                else
                {
                    ProgressBarCmd = EnumProgressBarUpdateCmd.Hide;
                }
            }
        }

        public bool IsCancelButtonVisible
        {
            get {return isCancelButtonVisible;}
            set {isCancelButtonVisible = value;}
        }

        public EnumStatusIcon StatusBarIcon
        {
            get
            {
                return this.statusBarIcon;
            }
            set
            {
                this.statusBarIcon = value;
            }
        }
        //End of IProgressBar implementation


        private void guiUpdateTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            guiUpdateTimer.Enabled = false;

            if (DownloadCancelled == false)
            {
                if (this.IsMmuConfigurationSupported)
                {
                    if (!(this.IsMasterPageTableDataReady))
                    {
                        masterPageTableHdlr.RequestPageTableRead();
                    }
                    else
                    {
                        MakeNextAdrsRegionRequest();
                    }
                }
                else
                {
                    DownloadCancelled = true;
                    this.ProgressBarCurrentValue = 0;
                    this.ProgressDescription = StrMmuVersionConfiguration;
                    IsCancelButtonVisible = false;
                    this.StatusBarIcon = EnumStatusIcon.Error;
                    this.ProgressBarCmd = EnumProgressBarUpdateCmd.ShowMessageWithStatusIcon;
                }
            }
            else
            {
                MmuInfoReady();
            }
        }

        public void Dispose()
        {
            if (guiUpdateTimer != null)
                guiUpdateTimer.Dispose();

            guiUpdateTimer = null;
        }

        public string GetPhysicalAdrsFromLogical(long logicalAdrs)
        {
            long endOfPageLogAdrs = 0;
            long startOfPageLogAdrs = 0;

            long calcdPhysAdrs = 0;

            bool foundEntryMap = false;
            string strPhysAdrs = "";

            foreach (MptvPteDisplayHdlr hdlr in ListOfPteDisplayHdlrs)
            {
                startOfPageLogAdrs = 0xFFFFFFFF & (long) hdlr.LogicalStartAdrs;

                endOfPageLogAdrs = startOfPageLogAdrs + (long) hdlr.LengthOfSubPage;

                if ((logicalAdrs >= startOfPageLogAdrs) && (logicalAdrs < endOfPageLogAdrs))
                {
                    foundEntryMap = true; //Found the physical address

                    if (hdlr.IsPageFault)
                    { //Actual Physical Address found
                        strPhysAdrs = " maps to a page fault";
                        foundEntryMap = true;
                    }
                    else if (hdlr.IsPageTablePointer)
                    { // Continue searching page tables!
                        foundEntryMap = false;
                    }
                    else
                    {  //Actual Physical Address found
                        //calculate physical address corresponding to last logical address
                        startOfPageLogAdrs = 0xFFFFFFFF & (long) hdlr.LogicalStartAdrs;
                        calcdPhysAdrs = 0xFFFFFFFF & (long) hdlr.PhysicalStartAdrs;

                        //Get the diff of logical address within a subpage and add to the new phys adrs base
                        calcdPhysAdrs = (logicalAdrs - startOfPageLogAdrs) + calcdPhysAdrs;

                        strPhysAdrs = " maps to physical adrs 0x" + (0xFFFFFFFF & calcdPhysAdrs).ToString("X8");
                        foundEntryMap = true;
                    }

                    if (foundEntryMap)
                    {
                        break;
                    }
                }
            } //END of for through all the list of PTE Display Handlers

            strPhysAdrs = "Logical Adrs 0x" + (logicalAdrs & 0xFFFFFFFF).ToString("X8") + strPhysAdrs;
            return strPhysAdrs;
        }

    }
}
