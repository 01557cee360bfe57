using System;
using System.Collections;


using CcsMemoryServer.TargetAbstractionClasses;
using CcsMemoryServer.MemoryAttributeHandlers;
using CcsMemoryServerCOMInterface;
namespace CcsMemoryServer.MemoryRegionClassesAndInterfaces
{
    /// <summary>
    /// This class contains Memory map regions that describe attributes of regions
    /// of the map such as protection attributes of the memory map.
    /// 
    /// By default all regions are given the attribute of read, write, execute,
    /// and all combinations.
    /// </summary>
    public class CcsMemoryMapRegionList : CcsMapClass 
    {
        #region Private Data Members

        private CcsMemoryMapHandler memoryMapHdlr = null;
        #endregion

        #region Constructors and Destructors
        public CcsMemoryMapRegionList(
            CcsTargetDeviceInfo targetInfo, 
            short memoryPageNumber,
            string name,
            CcsMemoryTypeDescriptor memType, 
            ICcsMemoryRegionClassFactory memoryAttributeClassFactoryObj,
            CcsMemoryMapHandler memoryMapHdlr ) : base( targetInfo, memoryPageNumber,
            name, memType,  memoryAttributeClassFactoryObj )
        {
            this.memoryMapHdlr = memoryMapHdlr;
            this.Init();
        }

        /// <summary>
        /// Constructor for unit testing
        /// </summary>
        public CcsMemoryMapRegionList()
        {
        }
        #endregion

        #region Initialization Methods
        public void Init()
        {
            if( null != memoryMapHdlr )
            {
                memoryMapHdlr.GetMemoryMaps( 0, this );
            }
        }
        #endregion

        #region Public Methods

        public void AddRegion( ulong startAdrs, ulong endAdrs,
            EnumMemoryProtectionFlags memProtectionFlags )
        {
            //Use the crazy factory method to create one of these.
            CcsMemoryMapRegion region = 
                this.ClassFactory.CreateInstance() as CcsMemoryMapRegion; 

            region.Config( startAdrs, endAdrs, this.memoryPageNum,
                EnumMemoryViews.CONFIG_GTI_PHYSICAL_MEMORY_VIEW_FLAG );

            region.MemoryProtectionFlags = memProtectionFlags;

            this.adrsRegionList.Add( region );
            this.adrsRegionList.Sort();
        }

        public bool IsAdrsRangeEmulatable( ulong startAdrs, ulong endAdrs )
        {
            ArrayList regions = new ArrayList();
            
            ulong numMaus =
                this.targetDeviceInfo.GetNumMausInAddressRange( startAdrs,
                endAdrs, this.memoryPageNum );
            this.GetListOfRegionsInAddressRange( startAdrs, numMaus,
                regions );

            bool emulatable = true;
            foreach( CcsMemoryMapRegion memMapRegion in regions )
            {
                if( ( memMapRegion.MemoryProtectionFlags & 
                    EnumMemoryProtectionFlags.EmulationAccessDisabled ) 
                    != 0 )
                {
                    emulatable = false;
                    break;
                }
            }

            return emulatable;
        }

        public bool IsAdrsRangeReadable( ulong startAdrs, ulong endAdrs )
        {
            ArrayList regions = new ArrayList();

            ulong numMaus =
                this.targetDeviceInfo.GetNumMausInAddressRange( startAdrs,
                endAdrs, this.memoryPageNum );
            this.GetListOfRegionsInAddressRange( startAdrs, numMaus,
                regions );

            bool readable = true;
            foreach( CcsMemoryMapRegion memMapRegion in regions )
            {
                if( ( memMapRegion.MemoryProtectionFlags &
                    EnumMemoryProtectionFlags.ReadProtected ) 
                    != 0 ||
                    ( memMapRegion.MemoryProtectionFlags & 
                    EnumMemoryProtectionFlags.EmulationAccessDisabled ) 
                    != 0 )
                {
                    readable = false;
                    break;
                }
            }

            return readable;
        }

        public bool IsAdrsRangeWriteable( ulong startAdrs, ulong endAdrs )
        {
            ArrayList regions = new ArrayList();
            
            ulong numMaus =
                this.targetDeviceInfo.GetNumMausInAddressRange( startAdrs,
                endAdrs, this.memoryPageNum );
            this.GetListOfRegionsInAddressRange( startAdrs, numMaus,
                regions );

            bool writable = true;
            foreach( CcsMemoryMapRegion memMapRegion in regions )
            {
                if( ( memMapRegion.MemoryProtectionFlags &
                    EnumMemoryProtectionFlags.WriteProtected ) 
                    != 0 || 
                    ( memMapRegion.MemoryProtectionFlags & 
                    EnumMemoryProtectionFlags.EmulationAccessDisabled ) 
                    != 0 )
                {
                    writable = false;
                    break;
                }
            }

            return writable;
        }

        public void GetListOfReadableRegions( ulong startAdrs, ulong endAdrs,
            ArrayList list )
        {
            GetListOfAttributeQualifiedRegions( startAdrs,
                    endAdrs, 
                    EnumMemoryProtectionFlags.ReadProtected,
                    EnumMemoryProtectionFlags.None,
                    list );
        }

        public void GetListOfWriteableRegions( ulong startAdrs, ulong endAdrs,
            ArrayList list )
        {
            GetListOfAttributeQualifiedRegions( startAdrs,
                    endAdrs, 
                    EnumMemoryProtectionFlags.WriteProtected,
                    EnumMemoryProtectionFlags.None,
                    list );
        }

        /// <summary>
        /// Get a list of attribute qualified regions.
        /// 
        /// For example, to get the list of regions that are readable
        /// upon return with list filled with mem regions that are 
        /// readable, call with memProtectionFlagsBitfieldMask, set to 
        /// EnumMemoryProtectionFlags.ReadProtected (because only
        /// read protected is looked for) and set memProtectionFlagstoSearchFor
        /// to EnumMemoryProtectionFlags.None because that is what the bits are 
        /// looking for when filtering the memProtectionFlags.
        /// </summary>
        /// <param name="memProtectionFlagsBitfieldMask">Used to mask the 
        /// underlying attribute flags on each memory mapped region</param>
        /// <param name="memProtectionFlagsToSearchFor">The value to look for
        /// in the masked attributes</param>
        public void GetListOfAttributeQualifiedRegions( ulong startAdrs, ulong endAdrs,
            EnumMemoryProtectionFlags memProtectionFlagsBitfieldMask,
            EnumMemoryProtectionFlags memProtectionFlagsToSearchFor, 
            ArrayList list )
        {
            list.Clear();

            ArrayList regions = new ArrayList();

            ulong numMaus =
                this.targetDeviceInfo.GetNumMausInAddressRange( startAdrs,
                endAdrs, this.memoryPageNum );
            this.GetListOfRegionsInAddressRange( startAdrs, numMaus,
                regions );

            foreach( CcsMemoryMapRegion memMapRegion in regions )
            {
                if( ( memProtectionFlagsBitfieldMask &
                    memMapRegion.MemoryProtectionFlags ) 
                    == memProtectionFlagsToSearchFor )
                {
                    list.Add( memMapRegion );
                }
            }
        }

        /// <summary>
        /// This method is required to support testing of CcsMemoryMapRegionList.
        /// Since the factory hands out regions, this is used to define behavior
        /// for the TADC unit test cases.
        /// </summary>
        public void AttachTestableMemoryMapHdlr( CcsMemoryMapHandler hdlr,
            ICcsMemoryRegionClassFactory memoryAttributeClassFactoryObj )
        {
            this.memoryMapHdlr = hdlr;

            if( null != memoryAttributeClassFactoryObj )
            {
                this.ClassFactory = memoryAttributeClassFactoryObj;
            }

            this.Init();
        }

        #endregion
    }
}
