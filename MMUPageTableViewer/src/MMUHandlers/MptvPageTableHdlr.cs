/*
 * Holds the settings for one page table and turns a block of target memory into page table entry
 * (PTE) handlers and display handlers. The XML constructor looks up named register decoders in the
 * MMU handler's decoder list. The copy constructor uses Config to take a template's decoders and
 * settings, then sets its own table address and domain id. RequestPageTableRead asks the memory
 * server for the whole table and names this object as the request client.
 * OnCcsMemoryRequestCompleteHandler then walks the returned data, builds the handlers, updates
 * shared progress counters on the MMU handler and raises the read-complete event. Release flushes
 * the entry and sub-table handlers, drops its references, marks the object Released and raises
 * OnRelease.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using CcsMemoryServer;
using CodeComposer;

using CcsMemoryServer.MemoryRegionClassesAndInterfaces;
using CcsMemoryServer.RequestDescriptorClassesAndInterfaces;
using CcsMemoryServer.TargetAbstractionClasses;
using CcsMemoryServer.XmlHandlers;
using MMUPageTableViewer.Factories;
using CcsMemoryServerCOMInterface;
using System.Xml.XPath;

using MptvAdaptor;

namespace MMUPageTableViewer.MMUHandlers
{
  /// <summary>
  /// Memory Mapped Unit Page Table Handler
  /// </summary>
  public class MptvPageTableHdlr : ICcsMemoryRequestClient, IMptvFactoryObject
  {
    /// <summary>
    /// Raised at the end of each OnPageTableReadComplete, after entries are built and pointers
    /// checked; subscribers attach through OnMasterPageTableReadCompleteEvent.
    /// </summary>
    private event EventHandler whenMasterPageTableReadComplete;
    /// <summary>
    /// Raised by OnReleased as the last step of Release, after Flush and Reset have run.
    /// </summary>
    private event EventHandler whenRelease;
    
    #region Private Attributes
		private string name = "";
		private CcsMemoryServerClass memoryServer = null;
		/// <summary>
		/// Register list taken from the MMU handler; its ListOfDecoders is the pool that GetDecoder
		/// searches by name.
		/// </summary>
		private CcsRegisterList listOfRegHandlers = null;
		private ArrayList listOfDecoders = null;
		private MptvMmuHdlr mmuHdlr = null;
		private MptvPageTableEntryHdlr parentPteHdlr = null;
		/// <summary>
		/// PTE handlers built from the most recent completed read; it is cleared at the start of
		/// each OnPageTableReadComplete.
		/// </summary>
		private MptvListOfPageTableEntryHdlrs listOfPteHdlrs = null;
		/// <summary>
		/// Handlers for sub page tables; Flush releases and removes each one. Config fills it with
		/// the same handler objects the template lists, not with copies.
		/// </summary>
		private ArrayList listOfPageTableHdlrs = null;

    /// <summary>
    /// Built from memoryPageNumber when the handler is constructed or configured, and passed with
    /// every read request.
    /// </summary>
    private CcsMemoryRequestParameters memRequestParameters = null;
    /// <summary>
    /// Memory page whose maximum address and readability bound the sub-table check in
    /// ValidatePageTableEntries.
    /// </summary>
    private short  memoryPageNumber = 0;

    private int    level	= 0;
    /// <summary>
    /// NumEntries times numMausPerEntry gives the table size in MAUs; with the XML default of 0
    /// entries the read request has zero length.
    /// </summary>
    private ulong  numEntries = 0;
    private ushort numMausPerEntry = 4;
    /// <summary>
    /// Divisor in GetPageTableEntryAdrs and in the loop step for large physical pages, so it must
    /// not be zero.
    /// </summary>
    private ulong numMausEachPteRepresents = 1024;// number of MAUs of memory that one PTE entry represents

    /// <summary>
    /// Each decoder below stays null when the XML gives no name or the name matches no decoder in
    /// listOfDecoders.
    /// </summary>
    private CcsRegisterDecoder decoder_IsEntryFaultPage	= null;
    private CcsRegisterDecoder decoder_IsEntryPageTablePointer = null;
    private CcsRegisterDecoder decoder_IsEntryPhysicalPagePointer = null;
    /// <summary>
    /// Applied to a PTE's data, this yields an index into the MMU handler's
    /// ListOfPageTableHdlrTemplates.
    /// </summary>
    private CcsRegisterDecoder decoder_GetIndexOfPageTableHandler = null;
    private CcsRegisterDecoder decoder_GetIndexOfPhysicalPageAdrsDecoder = null;
    private CcsRegisterDecoder decoder_GetIndexOfPhysicalPageSizeDecoder = null;
    private CcsRegisterDecoder decoder_GetPageTablePointer = null;
    private ArrayList listOfDecoders_PhysicalPageAdrsDecoders	= null;
    private ArrayList listOfDecoders_PhysicalPageSizeDecoders	= null;

    // If IsTableAdrsFixed is true the use the tableAdrs value

    // IsTableAdrsAParentPageTableEntry only applies to Level > 1
    // TRUE - determine the adrs of this table from the parent PTE entry that references this table
    // FALSE - determine the adrs of this table from the TableAdrs property (using decoder or fixed value)
    // For Level == 1, the TableAdrs property determines the PT adrs.

    private ulong tableAdrs = 0;
    /// <summary>
    /// With isTableAdrsAParentPageTableEntry, these flags decide whether the TableAdrs getter
    /// returns the stored value or decodes a register.
    /// </summary>
    private bool  isTableAdrsFixed = false;
    private bool  isTableAdrsAParentPageTableEntry = false;
    private CcsRegisterDecoder decoder_TableAdrs = null;

    /// <summary>
    /// Set by the copy constructor or the property; Config does not copy it from the template.
    /// </summary>
    private uint domainIdForThisPageTable = 0;

    // if IsLogicalStartAdrsFixed is true then use the logicalStartAdrs value
    // if isLogicalStartAdrsFromParentPte is TRUE
    //    then get logical start address from the PTE entry that points to this page table - only defined for table level > 1
    //    if is is false, then determine the logical start adrs for this table from what is in the decoder_LogicalStartAdrsRegister
    private ulong  logicalStartAdrs = 0;
    /// <summary>
    /// The LogicalStartAdrs getter checks the fixed flag first, then the parent PTE, then falls
    /// back to the register decoder.
    /// </summary>
    private bool   isLogicalStartAdrsFixed = false;
    private bool   isLogicalStartAdrsFromParentPte = false;
    private CcsRegisterDecoder decoder_LogicalStartAdrsRegister  = null; // register containing logical adrs range


    private CcsRegisterDecoder decoder_GetNumSubPages = null;
    /// <summary>
    /// Sub-page permission decoders, read from
    /// PhysicalPagePointer/DecoderList_GetSubPageAccessPermission in document order.
    /// </summary>
    private ArrayList listOfDecoders_GetSubPageAccessPermission = null;

    private CcsRegisterDecoder decoder_GetListOfAttributeListsIndex = null;
    /// <summary>
    /// List of ArrayLists, one per XML DecoderList_GetAttributes group that resolved at least one
    /// decoder.
    /// </summary>
    private ArrayList listOfAttributeLists = null;

     private CcsRegisterDecoder decoder_GetDomainId = null;
     
    private long                           id = 0;
    /// <summary>
    /// Factory life-cycle state; Reset sets it to Released.
    /// </summary>
    private EnumFactoryObjectStates        status = EnumFactoryObjectStates.Created;

    #endregion

    #region Constructors

    /// <summary>
    /// Builds the handler from the XML node at strXPathQueryRoot. mmuHdlr must be non-null, because
    /// the memory server and the register list are taken from it. Missing nodes fall back to
    /// defaults: Level 0, NumEntries 0, 4 MAUs per entry and 1024 MAUs per page frame.
    /// </summary>
    public MptvPageTableHdlr(MptvMmuHdlr mmuHdlr, long id, string strXPathQueryRoot, XPathNavigator xPathNav)
    {
      this.mmuHdlr = mmuHdlr;
      parentPteHdlr = null;
      this.id = id;
			memoryServer = mmuHdlr.MemoryServer;
			memRequestParameters = new CcsMemoryRequestParameters(this.memoryPageNumber,
																														enumDspValueType.enumDSP_UINT,
																														EnumMemoryViews.enumProgramView,
																														0, 
																														DSP_VALUE_FMT.DSP_VALUE_FMT_NONE,
																														0);
			listOfRegHandlers = mmuHdlr.ListOfRegHandlers;
			listOfDecoders = listOfRegHandlers.ListOfDecoders;

      // A slash is added only for a non-empty root. For example, "MMU/PT" gives
      // "MMU/PT/PhysicalPagePointer/...", while an empty root leaves relative paths with no
      // leading slash.
      string strXPath = strXPathQueryRoot;
      if (strXPath.Length > 0)
      {
        strXPath += "/";
      }
			listOfPteHdlrs = new MptvListOfPageTableEntryHdlrs(this);
			listOfPageTableHdlrs = new ArrayList();

      // The helper takes the root without the slash; strXPath is only used for the direct list
      // selections below.
      CcsXmlHelper xmlHelper = new CcsXmlHelper(strXPathQueryRoot, xPathNav);

      name = xmlHelper.GetString("Name", "none");
      level = xmlHelper.GetInt("Level", 0);
			numEntries = xmlHelper.GetULong("NumEntries", 0);
			numMausPerEntry = xmlHelper.GetUShort("NumMAUsPerEntry", 4);
			numMausEachPteRepresents = xmlHelper.GetULong("NumMAUsPerPageFrame", numMausEachPteRepresents);

      // Each single decoder is optional: an empty name skips the lookup, and an unknown name
      // leaves the field null.
      string decoderName = xmlHelper.GetString("Decoder_IsEntryFaultPage", "");
      if (decoderName.Length > 0)
      {
        decoder_IsEntryFaultPage = this.GetDecoder(decoderName);
      }
      decoderName = xmlHelper.GetString("Decoder_IsEntryPageTablePointer", "");
      if (decoderName.Length > 0)
      {
        decoder_IsEntryPageTablePointer = this.GetDecoder(decoderName);
      }

      decoderName = xmlHelper.GetString("PageTablePointer/Decoder_GetPageTablePointer", "");
      if (decoderName.Length > 0)
      {
        decoder_GetPageTablePointer = this.GetDecoder(decoderName);
      }
			decoderName = xmlHelper.GetString("PageTablePointer/Decoder_GetIndexOfPageTableHandler", "");
      if (decoderName.Length > 0)
      {
        decoder_GetIndexOfPageTableHandler = this.GetDecoder(decoderName);
      }

			decoderName = xmlHelper.GetString("Decoder_IsEntryPhysicalPagePointer", "");
      if (decoderName.Length > 0)
      {
        decoder_IsEntryPhysicalPagePointer = this.GetDecoder(decoderName);
      }

      decoderName = xmlHelper.GetString("PhysicalPagePointer/Decoder_GetIndexOfPhysicalPageAdrsDecoder", "");
      if (decoderName.Length > 0)
      {
        decoder_GetIndexOfPhysicalPageAdrsDecoder = this.GetDecoder(decoderName);
      }
      listOfDecoders_PhysicalPageAdrsDecoders = new ArrayList();
      // Appends every named decoder that can be found; unknown names are skipped, so the list may
      // be shorter than the XML list.
      this.GetListOfDecoders(listOfDecoders_PhysicalPageAdrsDecoders, strXPath + "PhysicalPagePointer/DecoderList_PhysicalPageAdrsDecoder", xPathNav);

			decoderName = xmlHelper.GetString("PhysicalPagePointer/Decoder_GetIndexOfPhysicalPageSizeDecoder", "");
      if (decoderName.Length > 0)
      {
        decoder_GetIndexOfPhysicalPageSizeDecoder = this.GetDecoder(decoderName);
      }
			listOfDecoders_PhysicalPageSizeDecoders = new ArrayList();
			this.GetListOfDecoders(listOfDecoders_PhysicalPageSizeDecoders, strXPath + "PhysicalPagePointer/DecoderList_PhysicalPageSizeDecoder", xPathNav);

      isTableAdrsAParentPageTableEntry = xmlHelper.GetBool("TableAdrs/IsAParentPageTableEntry", false);
      isTableAdrsFixed = xmlHelper.GetBool("TableAdrs/IsFixed", false);
      // A fixed address comes from FixedValue, read as long and cast to ulong. Otherwise the
      // address decoder is read from the TableAdrs node.
      if (IsTableAdrsFixed)
      {
        tableAdrs = (ulong)xmlHelper.GetLong("TableAdrs/FixedValue", 0);
        decoder_TableAdrs = null;
      } 
      else
      {
        tableAdrs = 0;
        decoder_TableAdrs = xmlHelper.GetRegDecoder("TableAdrs", listOfRegHandlers);
      }


      // isLogicalStartAdrsFixed can apply to level 1 and table translation
      // isLogicalStartAdrsFromParentPte only applies to Level 1 and Physical Page Translation.
      // With regard to dynamic table switching, must assume that if this is a page table then the 
      // logical start adrs is taken from the PTE entry, and for a PT the logical start adrs is taken from the register.
      isLogicalStartAdrsFixed = xmlHelper.GetBool("LogicalStartAdrs/IsFixed", false);
      // The fixed value is read even when IsFixed is false; the getter uses it only when the flag
      // is set.
      logicalStartAdrs = (ulong) xmlHelper.GetLong("LogicalStartAdrs/FixedValue", 0); 
      isLogicalStartAdrsFromParentPte = xmlHelper.GetBool("LogicalStartAdrs/IsAParentPageTableEntry", false);
      // The register decoder is loaded whatever the flags say; it is used only when neither the
      // fixed flag nor the usable parent-PTE path applies.
      decoder_LogicalStartAdrsRegister = xmlHelper.GetRegDecoder("LogicalStartAdrs", listOfRegHandlers);

      decoderName = xmlHelper.GetString("PhysicalPagePointer/Decoder_GetNumSubPages", "");
      if (decoderName.Length > 0)
      {
        decoder_GetNumSubPages = this.GetDecoder(decoderName);
      }	
      listOfDecoders_GetSubPageAccessPermission = new ArrayList();
      this.GetListOfDecoders(this.ListOfDecoders_GetSubPageAccessPermission, strXPath + "PhysicalPagePointer/DecoderList_GetSubPageAccessPermission", xPathNav);

			decoderName = xmlHelper.GetString("PhysicalPagePointer/Decoder_GetDomainId", "");
      if (decoderName.Length > 0)
      {
        decoder_GetDomainId = this.GetDecoder(decoderName);
      }

      Status = EnumFactoryObjectStates.Created;

      listOfAttributeLists = new ArrayList();
      // Attribute decoder lists are loaded only when an index decoder is named, because without it
      // nothing selects among them.
      decoderName = xmlHelper.GetString("PhysicalPagePointer/Attributes/Decoder_GetListOfAttributeListsIndex", "");
      if (decoderName.Length > 0)
      {
        decoder_GetListOfAttributeListsIndex = this.GetDecoder(decoderName);
        this.GetListOfDecoderLists(listOfAttributeLists, strXPath + "PhysicalPagePointer/Attributes", "DecoderList_GetAttributes", xPathNav);
      }
      CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "MptvPageTableHdlr " + name + " created. ", "MptvPageTableHdlr xml constructor", null, "");

    }

    /// <summary>
    /// Builds a sub-table handler from a template. Config runs first and copies the template's
    /// table address; the pageTableAdrs argument then replaces it. The getter returns this stored
    /// address only when the copied flags mark it parent-derived or fixed, or when no table-address
    /// decoder exists.
    /// </summary>
    public MptvPageTableHdlr(long id, 
      MptvPageTableHdlr instanceToCopyFrom, 
      uint domainIdForThisPageTable,
      ulong pageTableAdrs,
      MptvPageTableEntryHdlr parentPteHdlr)
    {
      this.id = id;
      listOfPteHdlrs = new MptvListOfPageTableEntryHdlrs(this);
      listOfPageTableHdlrs = new ArrayList();
      this.Config(instanceToCopyFrom, parentPteHdlr);
      this.domainIdForThisPageTable = domainIdForThisPageTable;
      this.tableAdrs = pageTableAdrs;
      Status = EnumFactoryObjectStates.Created;

    }

    /// <summary>
    /// Makes this handler share a template's configuration and sets its parent PTE; the copy
    /// constructor calls it, and it can reconfigure a handler whose references Reset has cleared.
    /// Decoder objects are shared. Each decoder list is rebuilt as a new ArrayList, so clearing
    /// this handler's lists leaves the template's lists intact.
    /// </summary>
    public void Config(MptvPageTableHdlr hdlrToCopy, MptvPageTableEntryHdlr parentPteHdlr)
    {
      this.parentPteHdlr = parentPteHdlr;
      this.mmuHdlr = hdlrToCopy.MmuHdlr;
      memoryServer = hdlrToCopy.MemoryServer;
			memRequestParameters = new CcsMemoryRequestParameters(this.memoryPageNumber,
				enumDspValueType.enumDSP_UINT,
				EnumMemoryViews.enumProgramView,
				0, 
				DSP_VALUE_FMT.DSP_VALUE_FMT_NONE,
				0);
			// Existing entry handlers are released before the list is cleared, so that a
			// reconfigured handler frees them instead of just dropping them.
			foreach (MptvPageTableEntryHdlr pte in this.ListOfPteHdlrs)
      {
        pte.Release();
      }
      listOfPteHdlrs.Clear();
			listOfRegHandlers = hdlrToCopy.ListOfRegHandlers;
			listOfDecoders = listOfRegHandlers.ListOfDecoders;

      this.name = hdlrToCopy.Name;
      this.level = hdlrToCopy.Level;
			numEntries = hdlrToCopy.NumEntries;
			numMausPerEntry = hdlrToCopy.NumMausPerEntry;
			numMausEachPteRepresents = hdlrToCopy.NumMausEachPteRepresents;
			decoder_IsEntryFaultPage	= hdlrToCopy.Decoder_IsEntryFaultPage;
			decoder_IsEntryPageTablePointer = hdlrToCopy.Decoder_IsEntryPageTablePointer;
			decoder_GetPageTablePointer = hdlrToCopy.Decoder_GetPageTablePointer;
			decoder_GetIndexOfPageTableHandler = hdlrToCopy.Decoder_GetIndexOfPageTableHandler;
			decoder_IsEntryPhysicalPagePointer = hdlrToCopy.Decoder_IsEntryPhysicalPagePointer;
			decoder_GetIndexOfPhysicalPageAdrsDecoder = hdlrToCopy.Decoder_GetIndexOfPhysicalPageAdrsDecoder;
			decoder_GetNumSubPages = hdlrToCopy.Decoder_GetNumSubPages;
			decoder_GetDomainId = hdlrToCopy.Decoder_GetDomainId;


			listOfPageTableHdlrs.Clear();
			foreach(MptvPageTableHdlr pth in hdlrToCopy.ListOfPageTableHdlrs) 
			{
        listOfPageTableHdlrs.Add(pth);
			}
			listOfDecoders_PhysicalPageAdrsDecoders = new ArrayList();
			foreach (CcsRegisterDecoder cr in hdlrToCopy.ListOfDecoders_PhysicalPageAdrsDecoders)
			{
				listOfDecoders_PhysicalPageAdrsDecoders.Add(cr);
			}
			decoder_GetIndexOfPhysicalPageSizeDecoder = hdlrToCopy.Decoder_GetIndexOfPhysicalPageSizeDecoder;
			listOfDecoders_PhysicalPageSizeDecoders = new ArrayList();
			foreach (CcsRegisterDecoder cr in hdlrToCopy.ListOfDecoders_PhysicalPageSizeDecoders)
			{
				listOfDecoders_PhysicalPageSizeDecoders.Add(cr);
			}

			listOfDecoders_GetSubPageAccessPermission = new ArrayList();
			foreach (CcsRegisterDecoder cr in hdlrToCopy.ListOfDecoders_GetSubPageAccessPermission)
			{
				listOfDecoders_GetSubPageAccessPermission.Add(cr);
			}

			decoder_GetListOfAttributeListsIndex = hdlrToCopy.Decoder_GetListOfAttributeListsIndex;
			listOfAttributeLists = new ArrayList();
      // Each inner attribute list is copied into a new ArrayList, keeping the same group order so
      // the decoded index still selects the same group.
      foreach( ArrayList list in hdlrToCopy.ListOfAttributeLists)
      {
        ArrayList LL = new ArrayList();
        listOfAttributeLists.Add(LL);
        foreach (CcsRegisterDecoder cr in list)
        {
          LL.Add(cr);
        }
      }
          isTableAdrsFixed = hdlrToCopy.IsTableAdrsFixed;
          // This reads the template's TableAdrs getter. If the template decodes its address from a
          // register, the value at copy time is what gets stored.
          tableAdrs = hdlrToCopy.TableAdrs;
          isTableAdrsAParentPageTableEntry = hdlrToCopy.IsTableAdrsAParentPageTableEntry;
          decoder_TableAdrs = hdlrToCopy.decoder_TableAdrs;
          isLogicalStartAdrsFixed = hdlrToCopy.IsLogicalStartAdrsFixed;
          // This also goes through the getter, so it may evaluate the template's parent PTE or
          // register decoder instead of copying the raw field.
          logicalStartAdrs = hdlrToCopy.LogicalStartAdrs;
          isLogicalStartAdrsFromParentPte = hdlrToCopy.isLogicalStartAdrsFromParentPte;
          decoder_LogicalStartAdrsRegister = hdlrToCopy.Decoder_LogicalStartAdrsRegister;
    		CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "MptvPageTableHdlr " + name + " created. ", "MptvPageTableHdlr copy constructor", null, "");
    }

    #endregion

    #region Properties

    public string                  Name { get { return this.name; } }
		public CcsMemoryServerClass    MemoryServer {  get { return this.memoryServer; } }
		public CcsRegisterList         ListOfRegHandlers { get { return this.listOfRegHandlers; } }
    public ArrayList               ListOfDecoders {  get { return listOfDecoders; } }
		public MptvMmuHdlr              MmuHdlr { get { return this.mmuHdlr; } }
		public MptvPageTableEntryHdlr   ParentPteHdlr {  get { return this.parentPteHdlr; } }
    public MptvListOfPageTableEntryHdlrs ListOfPteHdlrs {  get { return this.listOfPteHdlrs; } }
    public ArrayList               ListOfPageTableHdlrs { get { return this.listOfPageTableHdlrs; } }
	  public CcsMemoryRequestParameters MemRequestParameters { get { return this.memRequestParameters; } }
    public short                    MemoryPageNumber 
    {
      get { return this.memoryPageNumber; } 
      set { this.memoryPageNumber = value; }
    }
    public int                     Level { get { return this.level; } }
    public ulong                   NumEntries { get { return this.numEntries; } } 
    public ushort                  NumMausPerEntry { get { return this.numMausPerEntry; } }
		/// <summary>
		/// Writable so the value used for entry indexing and the loop step can be adjusted after
		/// construction.
		/// </summary>
		public ulong                   NumMausEachPteRepresents { get { return this.numMausEachPteRepresents; } set { this.numMausEachPteRepresents = value; } }
    public CcsRegisterDecoder      Decoder_IsEntryFaultPage {  get { return this.decoder_IsEntryFaultPage; } } 
    public CcsRegisterDecoder      Decoder_IsEntryPageTablePointer { get { return this.decoder_IsEntryPageTablePointer; } }
    public CcsRegisterDecoder      Decoder_IsEntryPhysicalPagePointer { get { return this.decoder_IsEntryPhysicalPagePointer; } }
    public CcsRegisterDecoder      Decoder_GetIndexOfPageTableHandler {  get { return this.decoder_GetIndexOfPageTableHandler; } }
    public CcsRegisterDecoder      Decoder_GetIndexOfPhysicalPageAdrsDecoder {  get { return this.decoder_GetIndexOfPhysicalPageAdrsDecoder; } }
    public CcsRegisterDecoder      Decoder_GetIndexOfPhysicalPageSizeDecoder {  get { return this.decoder_GetIndexOfPhysicalPageSizeDecoder; } }
    public CcsRegisterDecoder      Decoder_GetPageTablePointer { get { return this.decoder_GetPageTablePointer; } }
    public ArrayList               ListOfDecoders_PhysicalPageAdrsDecoders {  get { return this.listOfDecoders_PhysicalPageAdrsDecoders; } }
    public ArrayList               ListOfDecoders_PhysicalPageSizeDecoders {  get { return this.listOfDecoders_PhysicalPageSizeDecoders; } }

    // TableAdrs can be derived from any one of:
    //   1) a parent PTE entry, 2) a fixed value in the xml file, 3) the value of a register using a decoder.
    public ulong TableAdrs 
    { 
      // The register is decoded on every read only when the address is neither parent-derived nor
      // fixed and a decoder exists. In every other case the stored value comes back; for example,
      // fixed with FixedValue 0x8000 returns 0x8000.
      get 
      {
        ulong tableAdrs = this.tableAdrs;
        if ((isTableAdrsAParentPageTableEntry == false) && 
            (isTableAdrsFixed == false) &&
            (Decoder_TableAdrs != null))
        {
          tableAdrs = (ulong)Decoder_TableAdrs.Decode();
        }
        return tableAdrs;
      } 
      // The stored value is returned only in the cases described for the getter; when the register
      // path applies, a value set here is not seen.
      set { this.tableAdrs = value; }
    }
    public bool IsTableAdrsFixed {  get { return this.isTableAdrsFixed; } }
    public bool IsTableAdrsAParentPageTableEntry { get { return this.isTableAdrsAParentPageTableEntry; } }
    public CcsRegisterDecoder Decoder_TableAdrs {  get { return this.decoder_TableAdrs; } }

    public uint DomainIdForThisPageTable { get { return this.domainIdForThisPageTable; } set { this.domainIdForThisPageTable = value; } }

    // LogicalStartAdrs can be derived from any one of:
    //   1) a parent PTE entry, 2) a hard-coded fixed value, 3) the value of a register using a decoder.
    public ulong LogicalStartAdrs
    {
			// A fixed value wins. Next comes the parent PTE, if that path is enabled and a parent
			// exists. Otherwise the register decoder is read, and a null decoder gives 0 through
			// GetLongProperty.
			get 
      {
				ulong logicalStartAdrs = 0;
        if (this.isLogicalStartAdrsFixed)
        {
          logicalStartAdrs = this.logicalStartAdrs;
        }
        else
        {
          if ((this.IsLogicalStartAdrsFromParentPte == true) &&
            (this.parentPteHdlr != null))
          {
						logicalStartAdrs = parentPteHdlr.GetLogicalStartAdrs();
          }
          else
          {
            logicalStartAdrs = (ulong)GetLongProperty(false, 0, decoder_LogicalStartAdrsRegister);
          }
        }
				return logicalStartAdrs;
			}
			set 
      {
				// Stores the fixed value, which the getter returns only while
				// IsLogicalStartAdrsFixed is true.
				this.logicalStartAdrs = value;
			}
		}
    public bool IsLogicalStartAdrsFixed { get { return this.isLogicalStartAdrsFixed; } }
    public bool IsLogicalStartAdrsFromParentPte { get { return this.isLogicalStartAdrsFromParentPte; } }
    public CcsRegisterDecoder Decoder_LogicalStartAdrsRegister { get { return this.decoder_LogicalStartAdrsRegister; } }

    public CcsRegisterDecoder Decoder_GetNumSubPages {  get { return this.decoder_GetNumSubPages; } }
    public ArrayList ListOfDecoders_GetSubPageAccessPermission {  get { return this.listOfDecoders_GetSubPageAccessPermission; } }

    public CcsRegisterDecoder Decoder_GetListOfAttributeListsIndex {  get { return this.decoder_GetListOfAttributeListsIndex; } }
    public ArrayList ListOfAttributeLists { get { return this.listOfAttributeLists; } }

		public CcsRegisterDecoder Decoder_GetDomainId { get { return this.decoder_GetDomainId; } }
    #endregion

    /// <summary>
    /// Releases the entry handlers through the list and the PTE factory, then releases sub-tables
    /// from the front until none remain. Each sub-table's Release flushes its own children, so the
    /// whole tree under this table is freed.
    /// </summary>
    public void Flush()
    {
      listOfPteHdlrs.Flush();
      this.mmuHdlr.PteHdlrFactory.FlushInUseHdlrs();
      MptvPageTableHdlr subPageTableHdlr = null;
      while (this.ListOfPageTableHdlrs.Count > 0)
      {
        subPageTableHdlr = this.ListOfPageTableHdlrs[0] as MptvPageTableHdlr;
        subPageTableHdlr.Release();
        ListOfPageTableHdlrs.RemoveAt(0);
      }
    }

    /// <summary>
    /// Marks each entry that points to a page table as valid only if the whole sub-table fits in
    /// the memory page and is readable. Entries of any other kind are marked invalid.
    /// Decoder_GetIndexOfPageTableHandler must be set, and its decoded index must be within the
    /// template list, whenever some entry is a table pointer.
    /// </summary>
    public void ValidatePageTableEntries()
    {
      long ptrValue = 0;
      long loopEndAdrs = 0;
      int indexOfPtHdlrRef = 0;
      MptvPageTableHdlr ptHdlr = null;
      bool isReadSuccessful = false;
     foreach (MptvPageTableEntryHdlr pteHdlr in ListOfPteHdlrs)
      {
        if (pteHdlr.IsPageTablePointer)
        {
          // Only the low 32 bits of the pointer are kept as the start address.
          ptrValue = pteHdlr.PageTablePointerValue & 0xFFFFFFFF;
          indexOfPtHdlrRef = (int)Decoder_GetIndexOfPageTableHandler.Decode(pteHdlr.PageTableEntryData);
          ptHdlr = mmuHdlr.ListOfPageTableHdlrTemplates[indexOfPtHdlrRef] as MptvPageTableHdlr;
          // Last MAU of the sub-table, using the template's size. For example, pointer 0x1000 with
          // 256 entries of 4 MAUs gives 0x1000 + 1024 - 1 = 0x13FF.
          loopEndAdrs = ptrValue + (long)(ptHdlr.NumEntries * ptHdlr.NumMausPerEntry) - 1;
          // A table that runs past the page's maximum address is invalid without asking the server
          // whether the range is readable.
          if ((ulong)loopEndAdrs > MemoryServer.Target.Info.GetMaxAdrsInMemoryPage(memoryPageNumber))
          {
            isReadSuccessful = false;
          }
          else
          {
            isReadSuccessful = mmuHdlr.MemoryServer.IsAdrsRangeReadable(memoryPageNumber, (ulong)ptrValue, (ulong)loopEndAdrs);
          }
          pteHdlr.IsPageTablePointerValid = isReadSuccessful;
        }
        else
        {
          pteHdlr.IsPageTablePointerValid = false;
        }
      }
    }

    /// <summary>
    /// Assumes p->tableAdrs is already base address of page table
    /// </summary>
    public ulong GetPageTableEntryAdrs(ulong virtualMemoryAdrs)
    {
      ulong index = (virtualMemoryAdrs - LogicalStartAdrs)  / NumMausEachPteRepresents;
      ulong pteAdrs = TableAdrs + (index * NumMausPerEntry);   // index is counted by PTEs, pteAdrs is a MAU address
      return pteAdrs;
    }

    /// <summary>
    /// Linear search that returns the first decoder whose name matches exactly (case-sensitive), or
    /// null when none matches.
    /// </summary>
    public CcsRegisterDecoder GetDecoder(string decoderName)
    {
      CcsRegisterDecoder foundDecoder = null;
      foreach (CcsRegisterDecoder decoder in listOfDecoders)
      {
        if (decoder.Name.Equals(decoderName))
        {
          foundDecoder = decoder;
          break;
        }
      }
      return foundDecoder;
    }

		/// <summary>
		/// Returns fixedValue unless the value is not fixed and a decoder exists; for example,
		/// (false, 7, null) returns 7, and (true, 7, d) returns 7 without decoding.
		/// </summary>
		public long GetLongProperty(bool isFixed, long fixedValue, CcsRegisterDecoder decoder)
		{
			long value = fixedValue;
			if ((isFixed == false) && (decoder != null))
			{
				value = decoder.Decode();
			}
			return value;
		}



    /// <summary>
    /// Appends, in document order, each DecoderName under strXPath that resolves to a known
    /// decoder. It returns true if at least one was added. On an exception the error is logged, and
    /// decoders added before the failure stay in the list.
    /// </summary>
    public bool GetListOfDecoders(ArrayList decoderList, string strXPath, XPathNavigator xPathNav)
    {
      XPathNodeIterator nodeIter = null;
      XPathNavigator myNav = xPathNav.Clone(); // don't want to mess with the original since other instances of MMRHandler might use it!
      string strDecoderName = "";
      CcsRegisterDecoder regDecoder = null;
      bool isOkay = false;
      try
      {
        nodeIter = myNav.Select(strXPath + "/DecoderName");
        while (nodeIter.MoveNext())
        {
          strDecoderName = nodeIter.Current.Value;
          regDecoder = this.GetDecoder(strDecoderName);
          if (regDecoder != null)
          {
            decoderList.Add(regDecoder);
            isOkay = true;
          }
        }
      }
      catch (Exception e)
      {
        CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "Failure reading xml list of decoders for MmuPageTableHandler (" + strXPath + ") : " + e.Message, "MptvPageTableHdlr.GetListOfDecoders", e, "");
      }
      return isOkay;
    }

    /// <summary>
    /// Adds one inner list per listName group, created only when the group's first known decoder is
    /// found, so a group with no known names adds nothing and later groups move up one position.
    /// isOkay is reset per group, so the result reflects only the last group. For example, a group
    /// {A, B} followed by a group with only unknown names adds one list and returns false.
    /// </summary>
    public bool GetListOfDecoderLists(ArrayList list, string strXPath, string listName, XPathNavigator xPathNav)
    {
      XPathNodeIterator parentNode = null;
      XPathNodeIterator childNode = null;
      XPathNavigator myNav = xPathNav.Clone(); // don't want to mess with the original since other instances of MMRHandler might use it!
      XPathNavigator childNav = null;
      string strDecoderName = "";
      CcsRegisterDecoder regDecoder = null;
      bool isOkay = false;
      ArrayList childList = null;
      try
      {
        parentNode = myNav.Select(strXPath + "/" + listName);
        while (parentNode.MoveNext())
        {
          isOkay = false;
          childNav = parentNode.Current.Clone();
          childNode = childNav.Select("DecoderName");
          while (childNode.MoveNext())
          {
            strDecoderName = childNode.Current.Value;
            regDecoder = this.GetDecoder(strDecoderName);
            if (regDecoder != null)
            {
              if (isOkay == false)
              {
                childList = new ArrayList();
                list.Add(childList);
                isOkay = true;
              }
              childList.Add(regDecoder);
            }
          }
        }
      }
      catch (Exception e)
      {
        CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "Failure reading xml list of decoders for MmuPageTableHandler (" + strXPath + ") : " + e.Message, 
          "MptvPageTableHdlr.GetListOfDecoders", e, "");
      }
      return isOkay;
    }

    /// <summary>
    /// Requests NumEntries * NumMausPerEntry MAUs starting at TableAdrs, with this object as the
    /// client. The return value is always 1; the data arrives through
    /// OnCcsMemoryRequestCompleteHandler. The length is cast to int.
    /// </summary>
    public int  RequestPageTableRead()
    {
      int ret = 1;
			long   requestStartAdrs = (long)TableAdrs;
			ulong  requestLengthInMAUs = NumEntries * NumMausPerEntry;
			long	defaultReturn = 0;
			string status;

			memoryServer.RequestTargetMemoryRead(this, requestStartAdrs, (int)requestLengthInMAUs, memRequestParameters, this, mmuHdlr, out defaultReturn, out status);

      return ret;
    }

    /// <summary>
    /// Required by ICcsMemoryRequestClient; this handler only issues memory reads, so there is
    /// nothing to do.
    /// </summary>
    public void OnCcsCExpressionEvaluationCompleteHandler(Object ccsCExprEvalRequestDescriptor)
    {
    }

    public void OnCcsMemoryRequestCompleteHandler(object ccsMemoryRequestDescriptor, long requestStartAdrs, long requestLengthInMAUs)
    {
			// The descriptor is cast and passed on without a null check; the timing update uses
			// the table's entry count before the entries are processed.
			CcsMemoryRequestDescriptor memRequest = ccsMemoryRequestDescriptor as CcsMemoryRequestDescriptor;

			// Update the average time per PTE read
			mmuHdlr.UpdateAverageTimeElapsedPerPteRead(memRequest, this.NumEntries);
      OnPageTableReadComplete(memRequest);
    }

    /// <summary>
    /// Called when the read request has completed 
    /// 
    /// </summary>
    /// <param name="req">The communication class that was used to request this callback.
    /// It will have the details of the request, return values and so on.</param>
    public void OnPageTableReadComplete(CcsMemoryRequestDescriptor req)
    {
        // The counter stops at zero even if more completions arrive than were expected; the
        // progress value always advances by one.
        if (mmuHdlr.NumPageTablesLeftToRead > 0)
        {
          mmuHdlr.NumPageTablesLeftToRead--;
        }
        mmuHdlr.ProgressBarCurrentValue++;

      MptvPageTableEntryHdlr   pteHdlr = null;
      MptvPteDisplayHdlr		   pteDisplayHdlr = null;
      EnumMemoryServerErrorCodes errorCode = EnumMemoryServerErrorCodes.enumMem_SERVER_READ_ERROR;

      // Release old PTE hdlr instances
      ListOfPteHdlrs.Clear();    // This actually releases any PteDisplayHdlrs still on the ListOfPteDisplayHdlrs

      bool  isAllPteReadsSuccessful = true;
      bool  isListOfPageTableHandlersChanged = false; 
      long  pteData = 0;
      long  loopStartAdrs = (long)TableAdrs;
      // For example, TableAdrs 0x8000 with 256 entries of 4 MAUs ends at 0x83FF. If the returned
      // region ends earlier, the loop is cut to req.EndAdrs and a warning is logged.
      long  loopEndAdrs = loopStartAdrs + NumMausPerEntry * (long)NumEntries - 1;
      if (loopEndAdrs > req.EndAdrs)
      {
        if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceWarning)
        {
          CcsMemoryServerMgr.TraceLog(false, TraceLevel.Warning, true, "requested memory region does not cover entire page table", 
            "MptvPageTableHdlr.OnPageTableReadComplete", null, mmuHdlr.Target.Info.StrTargetProcessorId);
        }
        loopEndAdrs = req.EndAdrs;
      }
      // Used only in the trace message below.
      bool isMaster = !this.IsTableAdrsAParentPageTableEntry;
      if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
      {
				CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, true, "PageTableRead complete.  PTE Adrs = " + loopStartAdrs.ToString("X8")  +
          ", isMaster=" + isMaster.ToString() + ", num left to read = " + mmuHdlr.NumPageTablesLeftToRead.ToString(), 
          "MMUPageTableViewer.MptvPageTableHdlr.OnPageTableReadComplete", null, mmuHdlr.Target.Info.StrTargetProcessorId);
      }

      // Stops at the first failed read; handlers already built for earlier entries remain in the
      // lists.
      while(isAllPteReadsSuccessful && loopStartAdrs <= loopEndAdrs)
      {
        long unused = 0;
        pteData = memoryServer.ReadMemory_Data(	loopStartAdrs, req, out unused, out errorCode);
        if (errorCode != EnumMemoryServerErrorCodes.enumMem_SERVER_OK)
        {
          // A failed read marks the parent PTE and its display handler as having an invalid table
          // pointer; the parent's PteDisplayHdlr must not be null.
          if (parentPteHdlr != null)
          {
            parentPteHdlr.IsPageTablePointerValid = false;
            parentPteHdlr.PteDisplayHdlr.IsPageTablePointerValid = false;
          }
          isAllPteReadsSuccessful = false;
        }
        else
        {
          // The factory supplies the handler, and Config decodes pteData read at this MAU address.
          pteHdlr = MmuHdlr.PteHdlrFactory.CreatePageTableEntryHdlr(this);
					pteHdlr.Config(this, pteData, (ulong)loopStartAdrs);
					ListOfPteHdlrs.Add(pteHdlr);
          if (pteHdlr.IsPageTablePointer)
          {
            isListOfPageTableHandlersChanged = true; 
          }

          //
          // Create the PTE display handler(s)
          //
          int dispIndex = 0;
          int numDisp = 1;  // default to one display handler for either page table or physical page pointers
          bool isPageFrameHandledByMulipleSubPageEntries = false;
          ulong adrsIncrement = pteHdlr.NumMausInFrame; // only used if NOT a physical page pointer
          // When sub-page permissions differ, one display handler is made per sub-page. For
          // example, a frame with 4 sub-pages gives display handlers with dispIndex 0 to 3;
          // otherwise a single handler is made.
          if (pteHdlr.IsPhysicalPagePointer && (pteHdlr.AreAllSubPageAccessPermissionsTheSame == false))
          {
            numDisp = pteHdlr.NumSubPagesInFrame;
            // physical page pointers might reference one page frame of memory or multiple sub-page regions.
            // The physical page pointer is normally common to all sub-page regions, but the sub-page access permissions
            // might be different.  In the instance that the sub-page access permissions are different, then create
            // a separate PTE display handler for each sub-page region.
            adrsIncrement = pteHdlr.NumMausInSubPage;
            isPageFrameHandledByMulipleSubPageEntries = true;
          }
          for (dispIndex = 0; dispIndex < numDisp; dispIndex++)
          {
            pteDisplayHdlr = MmuHdlr.PteDisplayHdlrFactory.CreatePteDisplayHdlr();
            pteDisplayHdlr.Config(pteHdlr, EnumSortOptions.LogicalAdrs, true, isPageFrameHandledByMulipleSubPageEntries, dispIndex);
            // Display handlers go to the MMU handler's shared list, not to this table.
            MmuHdlr.ListOfPteDisplayHdlrs.Add(pteDisplayHdlr);
          }

          //
          // Increment the PTE address to read next
          //
          if (pteHdlr.IsPhysicalPagePointer && pteHdlr.NumMausInFrame > NumMausEachPteRepresents)
          {
            loopStartAdrs += (long) ((NumMausPerEntry * pteHdlr.NumMausInFrame) / NumMausEachPteRepresents);
          }
          else
          {
            loopStartAdrs += NumMausPerEntry;
          }
        }
      }

      // Check all the PT pointers for validity
      if (isListOfPageTableHandlersChanged)
      {
        ValidatePageTableEntries();
      }

      // Raised after every completed read, whether or not the table is a master table.
      if (whenMasterPageTableReadComplete != null)
      {
        whenMasterPageTableReadComplete (this, EventArgs.Empty);
      }
    }

		public event EventHandler OnMasterPageTableReadCompleteEvent
		{
			// Synchronized accessors lock on this instance while subscribers are added or removed.
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add
			{
				whenMasterPageTableReadComplete += value;
			}
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove
			{
				whenMasterPageTableReadComplete -= value;
			}
		}

		#region IMptvFactoryObject Members

		public Int64 Id
		{
			get { return this.id; }
			set { this.id = value; }
		}

		public EnumFactoryObjectStates Status {
			get { return status; }
			set { status = value; }
		}

		/// <summary>
		/// Flush, then Reset, then notify. Reset clears mmuHdlr, memoryServer and the register
		/// lists, so Config must run before this handler is read or flushed again.
		/// </summary>
		public void Release()
		{
			Flush();
			Reset();
			OnReleased(EventArgs.Empty);
		}

		/// <summary>
		/// Flushes first, while mmuHdlr is still set, because Flush uses its PTE factory; only
		/// after that are the references cleared.
		/// </summary>
		public void Reset()
		{
			Flush();

			// release refs
			this.memoryServer = null;
			this.parentPteHdlr = null;
			this.mmuHdlr = null;
			this.ListOfDecoders_PhysicalPageAdrsDecoders.Clear();
			this.ListOfDecoders_PhysicalPageSizeDecoders.Clear();
			this.ListOfPageTableHdlrs.Clear();

			this.listOfRegHandlers = null;
			this.listOfDecoders = null;
			status = EnumFactoryObjectStates.Released;
		}

		public event EventHandler OnRelease
		{
			// Same instance lock as the read-complete event accessors.
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add
			{
				whenRelease += value;
			}
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove
			{
				whenRelease -= value;
			}
		}

		/// <summary>
		/// Subscribers always receive EventArgs.Empty; the argument passed in is not forwarded.
		/// </summary>
		public void OnReleased(EventArgs e)
		{
			if (whenRelease != null)
			{
				whenRelease(this, EventArgs.Empty);
			}
		}

		#endregion
	}
}
