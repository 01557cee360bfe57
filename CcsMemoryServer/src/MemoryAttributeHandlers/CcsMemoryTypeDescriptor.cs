/*
 * Describes one memory type of a target architecture: its address range, cache geometry, display
 * color, tooltips and optional protection, security and cache tag RAM handlers. There are three
 * constructors: one takes every value as an argument, one copies another descriptor, and one reads
 * an XML description through CcsXmlHelper, resolving register decoders from a register list. Start
 * address, length, cache line count, cache size and cache-enabled state are either fixed numbers
 * or are decoded through a register decoder every time the property is read. A background color
 * change is pushed to matching associated memory types. Sorting orders descriptors by hierarchy
 * depth, then caches before non-caches, then id.
 */
using System;
using System.Drawing;
using System.Xml.XPath;
using System.Collections;
using System.Diagnostics;

using CcsMemoryServer.TargetAbstractionClasses;
using CcsMemoryServer.MemoryRegionClassesAndInterfaces;
using CcsMemoryServer.XmlHandlers;

namespace CcsMemoryServer.MemoryAttributeHandlers
{
	/// <summary>
	/// The memory type descriptor holds all relevant data of one memory type of an architecture.
	/// </summary>
	public class CcsMemoryTypeDescriptor: IComparable
	{
		/// <summary>
		/// These default colors are mutable static fields shared by all instances, so reassigning
		/// one changes what GetDefaultBackColor returns for every descriptor built afterwards.
		/// </summary>
		public static Color COLOR_L2Cache = System.Drawing.Color.Honeydew;
		public static Color COLOR_L1PCache = System.Drawing.Color.LightYellow;
		public static Color COLOR_L1DCache = System.Drawing.Color.AliceBlue; 
		public static Color COLOR_OnChip = System.Drawing.SystemColors.Window;
		public static Color COLOR_EXT = System.Drawing.SystemColors.Window;
		public static Color COLOR_Reserved = System.Drawing.Color.Silver;
		public static Color COLOR_Shared = System.Drawing.Color.FloralWhite;
		public static Color COLOR_OTHER = System.Drawing.SystemColors.Window;
		
		/// <summary>
		/// The last tie-breaker in CompareTo; the XML constructor also uses it to build the default
		/// name, for example "L2" for id 2.
		/// </summary>
		private int id;

		private string name = "External";
		private string levelName = "External";
		
		/// <summary>
		/// This is the primary sort key in CompareTo and selects the default color in
		/// GetDefaultBackColor. Values 1 to 4 have their own colors, and any other value falls back
		/// to COLOR_EXT.
		/// </summary>
		private ushort hierarchyDepth = 0;
		private ushort memoryLevelEnableFlags = 0;
		
		/// <summary>
		/// When not fixed and no decoder exists, the fixed value is still returned, so a start
		/// address with neither setting reads as 0.
		/// </summary>
		private bool isStartAddressFixed = false;	// True if the start address is fixed at an absolute value
		private long fixedStartAddress = 0;			// Represents a start address coded in the XML file.  
		private CcsRegisterDecoder decoder_StartAddress = null;	// If start address is computed dynamically this decoder is used to do that

		private bool isLengthFixed = false;			// True if the length is fixed at an absolute value
		private long fixedLength = 0;				// Represents a length coded in the XML file.  
		private CcsRegisterDecoder decoder_Length = null;		// If the length is computed dynamically this decoder is used to do that

		private ushort gtiMemHierarchyReadEnableFlags = 0;
		private bool isMemoryTypeDeterminedByAddress = false;	// This is the case for LRAM/SRAM which does not have it's own hierarchy depth but is still
															//		determined by the memory map.
		private EnumMemoryCapabilityFlags capabilityFlags;

		private Color backgroundColor = COLOR_EXT;
		private bool cacheLineBorderMarkerEnabled = false;

		private bool isCache = false;
		private bool  isVirtualWayConversionEnabled = false;
		private short memoryPageNumber = 0;

		private string checkBoxToolTipText = "";
		private string checkBoxToolTipText_NoColor = "";
		private string memoryLevelToolTipText = "";

		private bool isProgramMemory = false;
		private bool isDataMemory = false;
		private bool isIOSpace = false;
		private bool isExternalMemory = false;
		private bool isSharedMemory = false;
		private bool isReserved = false;
		private bool isROM = false;

		private bool isPaged = false;
		private bool isDefaultPage = false;

		private int dataWidth = 32;
		private string defaultDisplayAddressString = "SP";

		private bool isVirtualMemorySupported = false;	// Set TRUE if this memory type has its own virtual memory mapping.
														// Example 1: Can switch between CPU and Physical Memory Views.
		
		// Memory protection registers
		private bool canBeProtected = false;
		private bool canBeSecured = false;
		private CcsAddressMappedAttributeHandler memoryProtectionHandler;
		private CcsAddressMappedAttributeHandler memorySecurityHandler;

		private bool isCacheTagRamDecodingSupported = false;
		/// <summary>
		/// Line address masks and the set-id shift assume a nonzero power of two here, such as the
		/// default 128.
		/// </summary>
		private ushort cacheLineSize = 128;
		/// <summary>
		/// A value of 0 means not yet computed. NumBitsToRightShiftAdrsToGetSetId fills it lazily,
		/// and the CacheLineSize setter clears it.
		/// </summary>
		private ushort numBitsToRightShiftAdrsToGetSetId = 0;
		private int  maxNumCacheLines = 0;
		private CcsRegisterDecoder decoder_NumCacheLines = null;
		private CcsRegisterDecoder decoder_CacheSize = null;
		private CcsRegisterDecoder decoder_IsCacheEnabled = null;
		private CcsCacheTagRamHandler cacheTagRamHandler = null;

		/// <summary>
		/// Holds other CcsMemoryTypeDescriptor objects. The BackgroundColor setter walks this list,
		/// and the copy constructor copies its element references.
		/// </summary>
		private ArrayList listOfAssociatedMemTypes = null;
		
		/// <summary>
		///	"Dummy" CcsMemoryTypeDescriptor
		/// </summary>
		public CcsMemoryTypeDescriptor(int memId, string memTypeName,
							string memLevelName,
							ushort memLevelHierarchyDepth,
							ushort memLevelBitFlag,
							ushort GTIMemHierarchyReadEnableFlags, bool memLevelIsCache,
							EnumMemoryCapabilityFlags memLevelCapabilityFlags,
							bool memLevelIsProgramMemory, bool memLevelIsDataMemory,
							bool memLevelIsIOSpace,bool memLevelIsExternalMemory,
							bool memLevelIsSharedMemory,
							bool memLevelIsDefaultPage,
							string  memLevelDefaultDisplayAddressString,
							int memLevelDataWidth, bool memTypeIsReserved, 
							bool memLevelIsROM, bool memLevelIsPaged,
							bool memLevelIsVirtualMemorySupported,
							ushort cacheLineSize, int  maxNumCacheLines,
							bool isCacheTagRamDecodingSupported, 
							short memoryPageNumber)
		{
			// Start address, length and cache register decoders are never set here, so
			// StartAddress and LengthInMAUs read 0 and EndAddress reads -1.
			id = memId;
			
			levelName = memLevelName;
			name = memTypeName;
			hierarchyDepth = memLevelHierarchyDepth;
			gtiMemHierarchyReadEnableFlags = GTIMemHierarchyReadEnableFlags;
			memoryLevelEnableFlags = memLevelBitFlag;
			isCache = memLevelIsCache;
			capabilityFlags = memLevelCapabilityFlags;

			isProgramMemory = memLevelIsProgramMemory;
			isDataMemory = memLevelIsDataMemory;
			isIOSpace = memLevelIsIOSpace;
			isExternalMemory = memLevelIsExternalMemory;
			isDefaultPage = memLevelIsDefaultPage;
			dataWidth = memLevelDataWidth;
			defaultDisplayAddressString = memLevelDefaultDisplayAddressString;

			isSharedMemory = memLevelIsSharedMemory;
			isReserved = memTypeIsReserved;
			isROM = memLevelIsROM;
			isPaged = memLevelIsPaged;

			isVirtualMemorySupported = memLevelIsVirtualMemorySupported;

			this.cacheLineSize = cacheLineSize;

			// This must follow the assignments of hierarchyDepth, levelName, isReserved and
			// isSharedMemory, because GetDefaultBackColor reads all four.
			backgroundColor = GetDefaultBackColor();

			// The tooltip builders read isCache and levelName, so both must already be assigned.
			checkBoxToolTipText = GetDefaultCheckboxTooltip();
			checkBoxToolTipText_NoColor = GetDefaultNoColorCheckboxTooltip_NoColor();
			memoryLevelToolTipText = GetDefaultMemoryLevelTooltip();

			this.maxNumCacheLines = maxNumCacheLines;
			this.isCacheTagRamDecodingSupported = isCacheTagRamDecodingSupported;
			
			this.memoryPageNumber = memoryPageNumber;

			listOfAssociatedMemTypes = new ArrayList();
		}

		/// <summary>
		///Copy constructor
		/// </summary>
		public CcsMemoryTypeDescriptor(CcsMemoryTypeDescriptor memTypeObj)
		{
			// Value fields are copied, while decoders, the tag RAM handler and the protection and
			// security handlers are the same object references as in the source.
			id = memTypeObj.Id;
			
			name = memTypeObj.Name;
			levelName = memTypeObj.LevelName;
			backgroundColor = memTypeObj.BackgroundColor;
			cacheLineBorderMarkerEnabled = memTypeObj.CacheLineBorderMarkerEnabled;
			hierarchyDepth = memTypeObj.HierarchyDepth;
			gtiMemHierarchyReadEnableFlags = memTypeObj.GtiMemHierarchyReadEnableFlags;
			memoryLevelEnableFlags = memTypeObj.MemoryLevelEnableFlags;
			isCache = memTypeObj.IsCache;
			capabilityFlags = memTypeObj.CapabilityFlags;

			isStartAddressFixed = memTypeObj.isStartAddressFixed;
			fixedStartAddress = memTypeObj.fixedStartAddress;
			decoder_StartAddress = memTypeObj.decoder_StartAddress;
			isLengthFixed = memTypeObj.isLengthFixed;
			fixedLength = memTypeObj.fixedLength;
			decoder_Length = memTypeObj.decoder_Length;
			isMemoryTypeDeterminedByAddress = memTypeObj.IsMemoryTypeDeterminedByAddress;

			checkBoxToolTipText = memTypeObj.CheckBoxToolTipText;
			checkBoxToolTipText_NoColor = memTypeObj.CheckBoxToolTipText_NoColor;
			memoryLevelToolTipText = memTypeObj.MemoryLevelToolTipText;
			
			isProgramMemory = memTypeObj.IsProgramMemory;
			isDataMemory = memTypeObj.IsDataMemory;
			isIOSpace = memTypeObj.isIOSpace;
			isExternalMemory = memTypeObj.IsExternalMemory;
			isSharedMemory = memTypeObj.IsSharedMemory;
			isReserved = memTypeObj.IsReserved;
			isROM = memTypeObj.IsROM;
			isPaged = memTypeObj.isPaged;
			
			isVirtualMemorySupported = memTypeObj.isVirtualMemorySupported;

			cacheLineSize = memTypeObj.CacheLineSize;
			decoder_CacheSize = memTypeObj.Decoder_CacheSize;
			decoder_IsCacheEnabled = memTypeObj.Decoder_IsCacheEnabled;
			decoder_NumCacheLines = memTypeObj.decoder_NumCacheLines;
			if(memTypeObj.CacheTagRamHandler != null)
			{
				cacheTagRamHandler = memTypeObj.CacheTagRamHandler;
			}
			isCacheTagRamDecodingSupported = memTypeObj.IsCacheTagRamDecodingSupported;
			maxNumCacheLines = memTypeObj.MaxNumCacheLines;

			memoryPageNumber = memTypeObj.MemoryPageNumber;
			isVirtualWayConversionEnabled = memTypeObj.IsVirtualWayConversionEnabled;
			isDefaultPage = memTypeObj.IsDefaultPage;
			dataWidth = memTypeObj.DataWidth;
			defaultDisplayAddressString = memTypeObj.DefaultDisplayAddressString;

			canBeProtected = memTypeObj.CanBeProtected;
			// A handler is copied only when its flag is true. If the flag is false, the handler
			// stays null even when the source had one.
			if(CanBeProtected)
				memoryProtectionHandler = memTypeObj.MemoryProtectionHandler;

			// This goes through the property setter, which has the same effect as assigning the
			// field.
			CanBeSecured = memTypeObj.CanBeSecured;
			if(CanBeSecured)
				memorySecurityHandler = memTypeObj.MemorySecurityHandler;

			// The list is new, so adding to or removing from the copy's list leaves the source's
			// list unchanged, but the descriptors in it are shared.
			listOfAssociatedMemTypes = new ArrayList();

			foreach(CcsMemoryTypeDescriptor temp in memTypeObj.ListOfAssociatedMemTypes)
			{
				listOfAssociatedMemTypes.Add(temp);
			}
		}

		/// <summary>
		/// Each CcsXmlHelper getter reads a path relative to strXPathQueryRoot and gets a fallback
		/// value. Several getters pass the field's own initializer, so that initializer is the
		/// default when the element is missing.
		/// </summary>
		public CcsMemoryTypeDescriptor(int memId, short memoryPageNumber, 
							CcsTargetHandler target,
							string strXPathQueryRoot, 
							XPathNavigator xPathNav,
							CcsRegisterList listOfRegHandlers)
		{
			CcsXmlHelper varXmlHelper = new CcsXmlHelper(strXPathQueryRoot, xPathNav);

			id = memId;
			MemoryPageNumber = memoryPageNumber;

			name = varXmlHelper.GetString("Name", "L" + id.ToString() );
			levelName = varXmlHelper.GetString("MemoryLevelName", "External");
			
			// The fallback is the initializer 0, so a missing depth sorts first and gets
			// COLOR_EXT, unless the type is reserved.
			hierarchyDepth = varXmlHelper.GetUShort("HierarchyDepth", hierarchyDepth);

			cacheLineBorderMarkerEnabled = false;
			
			gtiMemHierarchyReadEnableFlags = varXmlHelper.GetUShort("GTIMemHierarchyReadEnableFlags", gtiMemHierarchyReadEnableFlags);
			isMemoryTypeDeterminedByAddress = varXmlHelper.GetBool("IsMemoryTypeDeterminedByAddress", isMemoryTypeDeterminedByAddress);
			
			// The fallback is the read-enable flags read just above, so when MemLevelBitFlag is
			// missing both flag fields hold the same bits.
			memoryLevelEnableFlags = varXmlHelper.GetUShort("MemLevelBitFlag", gtiMemHierarchyReadEnableFlags);
			isCache = varXmlHelper.GetBool("IsCache", false);
			// This is a plain assignment and not an OR. It works only because capabilityFlags
			// still holds its zero default at this point and this is the first flag set.
			if(varXmlHelper.GetBool("CanBeBypassed", false))
			{
				capabilityFlags = EnumMemoryCapabilityFlags.CanBeBypassed;
			}
			if(varXmlHelper.GetBool("SimulatorSupportsConsistencyChecking", false))
			{
				capabilityFlags = capabilityFlags | EnumMemoryCapabilityFlags.SimulatorSupportsConsistencyChecking;
			}

			// These four kind flags default to true when missing, while shared, reserved, ROM and
			// paged default to false.
			isProgramMemory = varXmlHelper.GetBool("IsProgram", true);
			isDataMemory = varXmlHelper.GetBool("IsData", true);
			isIOSpace = varXmlHelper.GetBool("IsIOSpace", true);
			isExternalMemory = varXmlHelper.GetBool("IsExternal", true);
			isSharedMemory = varXmlHelper.GetBool("IsShared", false);
			isReserved = varXmlHelper.GetBool("IsReserved", false);
			isROM = varXmlHelper.GetBool("IsROM", false);
			isPaged = varXmlHelper.GetBool("IsPaged", false);


			isVirtualMemorySupported = varXmlHelper.GetBool("IsVirtualMemorySupported", false);

			cacheLineSize = varXmlHelper.GetUShort("Linesize", cacheLineSize);

			isVirtualWayConversionEnabled = varXmlHelper.GetBool("IsVirtualWayConversionEnabled", false);
			isDefaultPage = varXmlHelper.GetBool("IsDefaultPage", false);

			// The data width comes from the target's per-page info and not from the XML, so it
			// ignores any XML value.
			dataWidth = target.Info.GetMemoryPageDataWidth(memoryPageNumber);

			defaultDisplayAddressString = varXmlHelper.GetString("DefaultDisplayAddressString", "SP" );

			// GetDefaultBackColor is the fallback, and it needs hierarchyDepth, levelName,
			// isReserved and isSharedMemory read above, so this line cannot move earlier.
			backgroundColor = varXmlHelper.GetColor("BackColor", GetDefaultBackColor());

			checkBoxToolTipText = GetDefaultCheckboxTooltip();
			checkBoxToolTipText_NoColor  = GetDefaultNoColorCheckboxTooltip_NoColor();
			memoryLevelToolTipText = GetDefaultMemoryLevelTooltip();

			isCacheTagRamDecodingSupported = varXmlHelper.GetBool("Cache/IsCacheTagRamDecodingSupported",false);
			maxNumCacheLines = varXmlHelper.GetInt("Cache/MaxNumCacheLines", 0);
			// Cache state is set up only for a cache on a simulator or a connected target. In the
			// other branch the three cache decoders stay null, so NumCacheLines and
			// CacheSizeInMAUs return 0 and IsCacheEnabled returns false.
			if(isCache == true &&
				((target.Info.TargetTypeId == EnumTargetType.Simulator) || (target.Disconnected == false)))
			{
				try
				{
					// The descriptor passed in here has not yet read its start address, length or
					// protection settings; those are loaded further down this constructor.
					this.CacheTagRamHandler = new CcsCacheTagRamHandler(target, this, 
									strXPathQueryRoot, xPathNav, listOfRegHandlers.ListOfDecoders);
					// When the tag RAM cannot be read, the handler is dropped and decoding is
					// turned off, so callers see a null handler rather than an unusable one.
					if(cacheTagRamHandler.IsCacheTagRamReadable == false)
					{
						isCacheTagRamDecodingSupported = false;
						cacheTagRamHandler = null;
					}
				}
				catch(Exception ex)
				{
					// The message is only stored in a local variable. Any exception from the
					// handler constructor therefore just turns decoding off, and construction goes
					// on.
					string strDbgMsg = ex.Message;
					isCacheTagRamDecodingSupported = false;
					cacheTagRamHandler = null;
				}

				// These decoders are looked up whether or not the tag RAM handler survived, so
				// cache size and enable state can still be read without tag RAM decoding.
				decoder_NumCacheLines = varXmlHelper.GetRegDecoder("Cache/NumCacheLines/", listOfRegHandlers);
				decoder_CacheSize = varXmlHelper.GetRegDecoder("Cache/CacheSize/", listOfRegHandlers);
				decoder_IsCacheEnabled = varXmlHelper.GetRegDecoder("Cache/IsCacheEnabled/", listOfRegHandlers);
			}
			else
			{
				// Not a cache, or not connected to a simulator or target so Cache Tag RAM cannot be read.
				// Ensure decoding remains OFF and make sure start address is set.
				isCacheTagRamDecodingSupported = false;
			}

			// Start address and length each carry an IsFixed flag, a FixedValue and a decoder
			// node. GetLongProperty later picks one of them on each read.
			isStartAddressFixed = varXmlHelper.GetBool("MappedMemory/PhysicalAddresses/StartAddress/IsFixed", false);
			fixedStartAddress = varXmlHelper.GetLong("MappedMemory/PhysicalAddresses/StartAddress/FixedValue", 0);
			decoder_StartAddress = varXmlHelper.GetRegDecoder("MappedMemory/PhysicalAddresses/StartAddress/", listOfRegHandlers);

			isLengthFixed = varXmlHelper.GetBool("MappedMemory/PhysicalAddresses/Length/IsFixed", false);
			fixedLength = varXmlHelper.GetLong("MappedMemory/PhysicalAddresses/Length/FixedValue", 0);
			decoder_Length = varXmlHelper.GetRegDecoder("MappedMemory/PhysicalAddresses/Length/", listOfRegHandlers);

			// One navigator variable is reused as the out target for both the protection lookup
			// and the security lookup.
			XPathNavigator addressMappedAttributeNavigator = null;

			// If CanBeProtected is true but no AddressMappedAttribute named MemoryProtection
			// exists, the flag stays true while the handler stays null. The same holds for
			// security below.
			canBeProtected = varXmlHelper.GetBool("CanBeProtected", false);
			if(canBeProtected)
			{
				if(varXmlHelper.NavTo("MappedMemory/AddressMappedAttribute",
					 "name", "MemoryProtection",
					 out addressMappedAttributeNavigator))
				{
					memoryProtectionHandler = 
						new CcsAddressMappedAttributeHandler(
						this, "Address 0x", "", addressMappedAttributeNavigator, 
						listOfRegHandlers);
				}
			}

			canBeSecured = varXmlHelper.GetBool("CanBeSecured", false);
			if(canBeSecured)
			{
				if(varXmlHelper.NavTo("MappedMemory/AddressMappedAttribute",
					"name", "MemorySecurity",
					out addressMappedAttributeNavigator))
				{
					memorySecurityHandler = new CcsAddressMappedAttributeHandler(
						this, "Address 0x", "", 
						addressMappedAttributeNavigator, 
						listOfRegHandlers);
				}
			}
			
			// The associated types list always starts empty here.
			listOfAssociatedMemTypes = new ArrayList();
		}

		public string Name
		{
			get{ return name; }
			set{ name = value; }
		}

		public string LevelName
		{
			get{ return levelName; }
			set{ levelName = value; }
		}

		public ushort HierarchyDepth
		{
			get{ return hierarchyDepth; }
			set{ hierarchyDepth = value; }
		}

		public ushort MemoryLevelEnableFlags
		{
			get{ return memoryLevelEnableFlags; }
			set{ memoryLevelEnableFlags = value; }
		}

		public int Id
		{
			get{ return id; }
			set{ id = value; }
		}

		/// <summary>
		/// This is recomputed on every read, so with a decoder it follows whatever the decoder
		/// returns at that moment.
		/// </summary>
		public long StartAddress
		{
			get
			{
				return GetLongProperty(isStartAddressFixed, fixedStartAddress, decoder_StartAddress);
			}
		}

		public long LengthInMAUs
		{
			get
			{
				return GetLongProperty(isLengthFixed, fixedLength, decoder_Length);
			}
		}

		/// <summary>
		/// The end address is inclusive. For example, start 0x1000 with length 0x100 gives 0x10FF,
		/// and a length of 0 gives start minus 1.
		/// </summary>
		public long EndAddress
		{
			get
			{
				return StartAddress + LengthInMAUs - 1 ;
			}
		}
		
		public ushort GtiMemHierarchyReadEnableFlags
		{
			get{ return gtiMemHierarchyReadEnableFlags; }
			set{ gtiMemHierarchyReadEnableFlags = value; }
		}

		public bool IsMemoryTypeDeterminedByAddress
		{
			get{ return isMemoryTypeDeterminedByAddress; }
			set{ isMemoryTypeDeterminedByAddress = value; }
		}
		
		public Color BackgroundColor
		{
			get{ return backgroundColor; }

			set
			{ 
				// Setting the current value again does nothing. This check also stops the
				// recursion when two descriptors list each other, because the second call sees the
				// value already set.
				if(value != backgroundColor)
				{ 
					backgroundColor = value; 

					foreach(CcsMemoryTypeDescriptor memType in ListOfAssociatedMemTypes)
					{
						// The color is pushed only to associated types with the same cache and
						// external status that are neither reserved nor ROM. Each of those then
						// repeats the push to its own list.
						if( (memType.IsCache == IsCache) && 
							(memType.IsExternalMemory == IsExternalMemory) && 
							(memType.IsReserved == false) && 
							(memType.IsROM == false))
						{
							memType.BackgroundColor = value;
						}
					}
				}
			}
		}

		public bool CacheLineBorderMarkerEnabled
		{
			get{ return cacheLineBorderMarkerEnabled; }
			set{ cacheLineBorderMarkerEnabled = value; }
		}
		
		public bool IsCache
		{
			get{ return isCache; }
			set{ isCache = value; }
		}

		public bool IsVirtualWayConversionEnabled
		{
			get{ return isVirtualWayConversionEnabled; }
			set{ isVirtualWayConversionEnabled = value; }
		}

		public short MemoryPageNumber
		{
			get{ return memoryPageNumber; }
			set{ memoryPageNumber = value; }
		}
	 
		public bool CanBeBypassed
		{
			get
			{
				bool flag = false;
				// The result is true when the CanBeBypassed bit is set, whatever other capability
				// bits are present.
				if( (CapabilityFlags & EnumMemoryCapabilityFlags.CanBeBypassed) != 0)
				{
					flag = true;
				}
				return flag; 
			}
		}
		
		public EnumMemoryCapabilityFlags CapabilityFlags
		{
			get{ return capabilityFlags; }
			set{ capabilityFlags = value; }
		}
 
		public string CheckBoxToolTipText
		{
			get{ return checkBoxToolTipText; }
			set{ checkBoxToolTipText = value; }
		}
 
		public string CheckBoxToolTipText_NoColor
		{
			get{ return checkBoxToolTipText_NoColor; }
			set{ checkBoxToolTipText_NoColor = value; }
		}

		public string MemoryLevelToolTipText
		{
			get{ return memoryLevelToolTipText; }
			set{ memoryLevelToolTipText = value; }
		}
		
		public bool IsProgramMemory
		{
			get{ return isProgramMemory; }
			set{ isProgramMemory = value; }
		}

		public bool IsDataMemory
		{
			get{ return isDataMemory; }
			set{ isDataMemory = value; }
		}

		public bool IsIOSpace
		{
			get{ return isIOSpace; }
			set{ isIOSpace = value; }
		}

		public bool IsExternalMemory
		{
			get{ return isExternalMemory; }
			set{ isExternalMemory = value; }
		}

		public bool IsSharedMemory
		{
			get{ return isSharedMemory; }
			set{ isSharedMemory = value; }
		}

		public bool IsReserved
		{
			get{ return isReserved; }
			set{ isReserved = value; }
		}

		public bool IsROM
		{
			get{ return isROM; }
			set{ isROM = value; }
		}

		public bool IsPaged
		{
			get{ return isPaged; }
			set{ isPaged = value; }
		}

		public bool IsDefaultPage
		{
			get{ return isDefaultPage; }
			set{ isDefaultPage = value; }
		}

		public int DataWidth
		{
			get{ return dataWidth; }
			set{ dataWidth = value; }
		}

		public string DefaultDisplayAddressString
		{
			get{ return defaultDisplayAddressString; }
			set{ defaultDisplayAddressString = value; }
		}

		public bool IsVirtualMemorySupported
		{
			get{ return isVirtualMemorySupported; }
			set{ isVirtualMemorySupported = value; }
		}
 
		public bool CanBeProtected
		{
			get{ return canBeProtected; }
			set{ canBeProtected = value; }
		}
		
		public bool CanBeSecured
		{
			get{ return canBeSecured; }
			set{ canBeSecured = value; }
		}
		 
		public bool IsCacheTagRamDecodingSupported
		{
			get{ return isCacheTagRamDecodingSupported; }
			set{ isCacheTagRamDecodingSupported = value; }
		}
		
		public ushort CacheLineSize
		{
			get{ return cacheLineSize; }
			// Changing the line size clears the cached shift, so the next read recomputes it from
			// the new size.
			set	{ cacheLineSize = value; numBitsToRightShiftAdrsToGetSetId = 0;}
		}

		public ushort NumBitsToRightShiftAdrsToGetSetId
		{
			get
			{
				// After computing, the result is at least 1, so 0 reliably means not computed. The
				// line size must be nonzero; with 0 the loop condition is never false.
				if(numBitsToRightShiftAdrsToGetSetId == 0)
				{
					int numBitsToShiftLeft_MultBy2 = 1;

					// Example with 128 (bit 7): the counter starts at 1 and the loop shifts the
					// mask from 1 up to 128 seven times, so the result is 8.
					numBitsToRightShiftAdrsToGetSetId++;

					// Look for the lowest set bit of cacheLineSize, and store its position + 1 into numBitsToRightShiftAdrsToGetSetId
					while((numBitsToShiftLeft_MultBy2 & cacheLineSize) == 0)
					{
						numBitsToRightShiftAdrsToGetSetId++;
						numBitsToShiftLeft_MultBy2 <<= 1;
					}
				}
				return numBitsToRightShiftAdrsToGetSetId; 
			}
		}

		public int MaxNumCacheLines
		{
			get{ return maxNumCacheLines; }
		}
		
		public int NumCacheLines
		{
			get 
			{
				int numCacheLines = 0;
				if(decoder_NumCacheLines != null)
				{
					// The decoded long is cast to int. Without a decoder the count is 0.
					numCacheLines = (int)decoder_NumCacheLines.Decode();
				}
				return numCacheLines; 
			}
		}

		public CcsRegisterDecoder Decoder_NumCacheLines
		{
			get { return decoder_NumCacheLines; }
		}

		public long CacheSizeInMAUs
		{
			get 
			{
				long sizeInBits = 0;
				if(decoder_CacheSize != null)
				{
					// This returns the decoded value as is, with no unit conversion, or 0 when
					// there is no decoder.
					sizeInBits = decoder_CacheSize.Decode();
				}
				return sizeInBits;
			}
		}

		public CcsRegisterDecoder Decoder_CacheSize
		{
			get { return decoder_CacheSize; }
		}
		
		public bool IsCacheEnabled
		{
			get 
			{
				bool flag = false;
				if(decoder_IsCacheEnabled != null)
				{
					flag = decoder_IsCacheEnabled.Decode_Bool();
				}
				return flag;
			}
		}
		
		public CcsRegisterDecoder Decoder_IsCacheEnabled
		{
			get{ return decoder_IsCacheEnabled; }
		}
		
		public CcsCacheTagRamHandler CacheTagRamHandler
		{
			get{ return cacheTagRamHandler; }
			set{ cacheTagRamHandler = value; }
		}

		public CcsAddressMappedAttributeHandler MemoryProtectionHandler
		{
			get {return memoryProtectionHandler; }
			set {memoryProtectionHandler = value; }
		}

		public CcsAddressMappedAttributeHandler MemorySecurityHandler
		{
			get {return memorySecurityHandler; }
			set {memorySecurityHandler = value; }
		}
		
		public ArrayList ListOfAssociatedMemTypes
		{
			get{ return listOfAssociatedMemTypes; }
		}

		/// <summary>
		/// This clears the list and fills it with one entry, or with three entries when virtual
		/// memory is supported. It returns the first entry, which is always "CPU View".
		/// </summary>
		public string InitListOfVirtualMemoryViewStrings(IList listOfStrings)
		{
			if(listOfStrings != null)
			{
				listOfStrings.Clear();
				listOfStrings.Add("CPU View");
				if(IsVirtualMemorySupported == true)
				{
					listOfStrings.Add("Physical Memory View");
					listOfStrings.Add("CPU Memory View - Ignore Memory Map");
				}
			}
			return (string) listOfStrings[0];
		}

		public long GetStartAddressOfLineContainingAdrs(long adrs)
		{
			// The mask clears the offset bits within a line. For example, a line size of 128 gives
			// mask ~0x7F, and 0x1234 becomes 0x1200.
			long maskOfBitFlagsToDiscard = ~((long) (CacheLineSize - 1) );

			return adrs & maskOfBitFlagsToDiscard;
		}

		/// <summary>
		/// With a line size of 128, 0x1234 maps to line start 0x1200, and adding 127 gives the
		/// inclusive end 0x127F.
		/// </summary>
		public long GetEndAddressOfLineContainingAdrs(long adrs)
		{
			long numBytesPerCacheLine = CacheLineSize;
			long maskOfBitFlagsToDiscard = ~((long) (numBytesPerCacheLine - 1) );

			// Calculate the first address of the line and add the line length to get its last address.
			return (adrs & maskOfBitFlagsToDiscard) + (numBytesPerCacheLine - 1);
		}

		/// <summary>
		/// Caches get a two-sentence text. A non-cache with a non-empty level name gets one
		/// sentence, and otherwise the result is an empty string.
		/// </summary>
		public string GetDefaultMemoryLevelTooltip()
		{
			string strTooltip = "";

			if(IsCache)
			{
				strTooltip = "When checked, " + levelName + 
								" mapped memory and cache contents are displayed with this background color." +
								"\nWhen unchecked, the memory view bypasses the " + LevelName + " cache contents and only mapped memory is displayed with this background color.";
			}
			else if(levelName.Length > 0)
			{
				strTooltip = levelName + " memory is displayed with this background color";
			}
			return strTooltip;
		}

		/// <summary>
		/// Non-caches get an empty tooltip. The same holds in the no-color variant below.
		/// </summary>
		public string GetDefaultCheckboxTooltip()
		{
			string  strTooltip = "";
			if(IsCache)
			{
			    strTooltip = "When checked, " + levelName +" cache contents are displayed with this background color." +
							"\nWhen unchecked, the memory view bypasses the " + LevelName + " cache contents.";
			}
			return strTooltip;
		}

		public string GetDefaultNoColorCheckboxTooltip_NoColor()
		{
			string strTooltip = "";
			if(IsCache)
			{
				strTooltip = "When checked, " + levelName + " cache contents are displayed." +
								"\nWhen unchecked, the memory view bypasses the " + LevelName + " cache contents.";
			}
			return strTooltip;
		}

		/// <summary>
		/// The text is non-empty only when this type supports virtual memory.
		/// </summary>
		public string GetVirtualMemoryViewSelectionTooltip()
		{
			string strTooltip = "";
			if(isVirtualMemorySupported)
			{
				strTooltip = "Selects whether memory is displayed with the current MMU configuration (CPU Memory View) or with the MMU disabled (Physical Memory View).\nCAUTION: Proper MMU initialization is required in order to safely view or edit Virtual Memory";
			}
			return strTooltip;
		}
		
		/// <summary>
		/// The range check is inclusive at both ends. StartAddress and EndAddress are evaluated
		/// again for the trace message, so decoders may run more than once per call.
		/// </summary>
		public bool IsAdrsInThisMemoryType(long adrs)
		{
			bool flag = false;
			if(adrs >= StartAddress && adrs <= EndAddress)
			{
				flag = true;
			}

			// Write the following debug statement only if output format is verbose and this address is between the minAdrs and maxAdrs search boundaries
			// defined by the user
			if(CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose &&
				CcsMemoryServerMgr.VerboseTraceMinAdrs <= adrs &&
				CcsMemoryServerMgr.VerboseTraceMaxAdrs >= adrs)
			{
				string strDbgMsg = "Memory Type: " + this.Name + ", start adrs = 0x" + this.StartAddress.ToString("X") +
										", end adrs = 0x" + this.EndAddress.ToString("X") +
										", isCache = " + this.isCache.ToString() +
										", Is " + adrs.ToString("X") + " in this memory = " + flag.ToString();
			    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, strDbgMsg,
					"CcsMemoryTypeDescriptor.IsAdrsInThisMemoryType", null, "");
			}
			return flag;
		}

		/// <summary>
		/// Fixed returns fixedValue. Not fixed with a decoder returns true for any nonzero decode.
		/// Not fixed without a decoder falls back to fixedValue.
		/// </summary>
		public bool GetBoolProperty(bool isFixed, bool fixedValue, CcsRegisterDecoder decoder) 
		{
			bool result = fixedValue;
			long longValue = 0;
			if(!isFixed)
			{
				if(decoder != null)
				{
					longValue = decoder.Decode();
					if(longValue != 0)
					{
						result = true;
					}
					else
					{
						result = false;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// This uses the same selection rule as GetBoolProperty, but returns the decoded long
		/// itself. StartAddress and LengthInMAUs both go through it.
		/// </summary>
		public long GetLongProperty(bool isFixed, long fixedValue, CcsRegisterDecoder decoder) 
		{
			long result = fixedValue;
			if(!isFixed)
			{
				if(decoder != null)
				{
					result = decoder.Decode();
				}
			}
			return result;
		}

		/// <summary>
		/// Reserved takes priority over depth. Depth 1 compares the level name case-insensitively
		/// with "L1P". Depths 3 and 4 switch to COLOR_Shared when shared, and any other depth keeps
		/// COLOR_EXT.
		/// </summary>
		public Color GetDefaultBackColor()
		{
			Color fillColor = COLOR_EXT;
			if(isReserved) fillColor = COLOR_Reserved;
			else
			{
				switch(HierarchyDepth)
				{
					case 1:
						//L1 or L1P
						if(LevelName.ToUpper().Equals("L1P"))
							fillColor = COLOR_L1PCache;
						else
						//L1D cache.
							fillColor = COLOR_L1DCache;
						break;
					case 2:
						//L2 or L2P cache
						fillColor = COLOR_L2Cache;
						break;
					case 3:
						//External memory
						fillColor = COLOR_EXT;
						if(IsSharedMemory) 
							fillColor = COLOR_Shared;
						break;
					case 4:
						//All memory higher levels
						fillColor = COLOR_OTHER;
						if(IsSharedMemory) 
							fillColor = COLOR_Shared;
						break;
				}
			}
			return fillColor;
		}

		/// <summary>
		/// This builds a one-line diagnostic summary. Unlike StartAddress, it reads no register
		/// decoders.
		/// </summary>
		public override string ToString()
		{
			string returnString =  "MemType: " + this.Name + "(LevelName = " + this.LevelName + "): BackColor=" +
					this.BackgroundColor.ToString() + ", GTI Flags=0x" + this.gtiMemHierarchyReadEnableFlags.ToString("X") +
					", IsCache=" + this.IsCache.ToString() + ", IsCacheTagRamSupported=" + this.IsCacheTagRamDecodingSupported.ToString() +
					", CanBeBypassed=" + this.CanBeBypassed.ToString() + ", IsExternal=" + this.IsExternalMemory.ToString() +
					", IsData=" + this.IsDataMemory.ToString() + ", IsProgram=" + this.IsProgramMemory.ToString() +
					", IsPaged=" + this.isPaged.ToString();

			return returnString;
		}
		
		#region IComparable Members

		/// <summary>
		/// Example: two depth-1 types, a cache with id 5 and a non-cache with id 2, give -1 for the
		/// cache, so it sorts first. The result is 0 only when depth, cache status and id all
		/// match.
		/// </summary>
		public int CompareTo(object obj)
		{
			int returnCode = 0;

			// The cast throws for an object of another type. A null argument passes the cast and
			// then fails on the first member access.
			CcsMemoryTypeDescriptor other = (CcsMemoryTypeDescriptor) obj;

			if(this.HierarchyDepth > other.HierarchyDepth)
			{
				returnCode = 1;
			}
			else if(this.HierarchyDepth < other.HierarchyDepth)
			{
				returnCode = -1;
			}
			else if(this.isCache == true && other.isCache == false)
			{
				returnCode = -1;
			}
			else if(this.isCache == false && other.isCache == true)
			{
				returnCode = 1;
			}
			else if(this.id > other.Id)
			{
				returnCode = 1;
			}
			else if(this.id < other.Id)
			{
				returnCode = -1;
			}
			return returnCode;
		}

		#endregion
	}
}
