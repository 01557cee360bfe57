using System;
using System.Collections;

using CcsMemoryServer.MemoryAttributeHandlers;
using CcsMemoryServerCOMInterface;

using CcsMemoryServer.TargetAbstractionClasses;
namespace CcsMemoryServer
{
      /// <summary>
   /// This class manages the ADRSREGIONS. Some key observations are as follows:
   /// This maintains a list of regions that are managed by the server object. 
   /// This Region List comprises of the adrs regions that have been 
   /// accessed by a a client.
   /// This list is ordered by ascending adrs. This implies that the
   /// regions in the adrs region list are contiguous as well. Ability to
   /// search for a region containing a given adrs.
   /// Because this list would typically have a very few number of entries at
   /// any given time, we use a simple array list to implement the adrs region 
   /// table. The most computationally intensive function is the task of adding / 
   /// removing regions to / from the adrs region list.
   /// </summary>
   
   public class CcsMapClass:IEnumerable, IEnumerator
   {
      #region Data Members
      private string mapName;
      protected ArrayList adrsRegionList;
      private CcsMemoryTypeDescriptor memoryTypeDescriptor = null;
      private ICcsMemoryRegionClassFactory classFactory = null;
      protected CcsTargetDeviceInfo targetDeviceInfo = null;

      #region Range Addresses
      protected ulong minAdrs = 0;
      protected ulong maxAdrs = 0;
      #endregion
      protected short memoryPageNum = 0;
      /// <summary>
      /// Used to access the adrs regions via the MoveNext method.
      /// </summary>
      private int currentIndex = -1;
      #endregion

      #region Constructors
      /// <summary>
      /// Constructor
      /// </summary>
      public CcsMapClass( CcsTargetDeviceInfo targetInfo, 
         short memoryPageNumber,
         string name,
         CcsMemoryTypeDescriptor memType, 
         ICcsMemoryRegionClassFactory memoryAttributeClassFactoryObj )
      {
         classFactory = memoryAttributeClassFactoryObj;
         mapName = name;
         memoryPageNum = memoryPageNumber;
         memoryTypeDescriptor = memType;
         adrsRegionList = new ArrayList();
         targetDeviceInfo = targetInfo;

         //Calculate the min and max addresses on consruction
         minAdrs = targetInfo.GetMinAdrsInMemoryPage( memoryPageNumber );
         maxAdrs = targetInfo.GetMaxAdrsInMemoryPage( memoryPageNumber );
      }

      /// <summary>
      /// Zero args constructor.  Provided for unit testing.
      /// </summary>
      public CcsMapClass()
      {
         mapName = "map";
         memoryPageNum = 0;
         adrsRegionList = new ArrayList();

         String runDir = System.AppDomain.CurrentDomain.BaseDirectory;

         targetDeviceInfo = new CcsTargetDeviceInfo( null, 0x50019080,
            runDir);

         minAdrs = targetDeviceInfo.GetMinAdrsInMemoryPage( memoryPageNum );
         maxAdrs = targetDeviceInfo.GetMaxAdrsInMemoryPage( memoryPageNum );

         memoryTypeDescriptor = new CcsMemoryTypeDescriptor(
            (int) 1,
            "L1P",
            "L1",
            ushort.Parse( "0" ),
            ushort.Parse( "1" ),
            ushort.Parse( "4" ),
            bool.Parse( "True" ),
            EnumMemoryCapabilityFlags.None,
            bool.Parse( "True" ),
            bool.Parse( "False" ),
            bool.Parse( "False" ),
            bool.Parse( "False" ),
            bool.Parse( "False" ),
            bool.Parse( "False" ),
            "SP",
            Int32.Parse( "32" ),
            Boolean.Parse( "False" ),
            Boolean.Parse( "False" ), //AccessMmuPageDescriptor =
            Boolean.Parse( "False" ), //bool EndianCompliantFormat 
            Boolean.Parse( "False" ), // bool DemandWritesToTarget
            ushort.Parse( "32" ),//DefaultPageSizeInBytes
            Int32.Parse( "1024"),//CacheMemorySizeInMausForTesting =
            bool.Parse( "True" ), // bool TreatThisLevelAsTrulyEmulated 
            memoryPageNum ); //Page Num
      }
      #endregion

      #region Properties
      public string MapName
      {
         get{ return mapName; }
      }
      public CcsMemoryTypeDescriptor MemoryTypeDescriptor
      {
         get{ return memoryTypeDescriptor; }
         set{ memoryTypeDescriptor = value; }
      }
      public ICcsMemoryRegionClassFactory ClassFactory
      {
         get{ return classFactory; }
         set{ classFactory = value; }
      }
      public CcsTargetDeviceInfo TargetDeviceInfo
      {
         get{ return targetDeviceInfo; }
      }
      /// <summary>
      /// Get the lowest defined address for this memory map.
      /// </summary>
      public ulong MinAdrs
      {
          get { return minAdrs; }
      }

      /// <summary>
      /// Get the highest defined address for this memory map.
      /// </summary>
      public ulong MaxAdrs
      {
          get { return maxAdrs; }
      }

      /// <summary>
      /// Get the memory page to which this map belongs.
      /// </summary>
      public short MemoryPageNum
      {
         get{ return memoryPageNum; }
      }

      protected ArrayList AdrsRegionList
      {
         get{ return adrsRegionList; }
      }

      public int AdrsRegionCount
      {
         get{ return AdrsRegionList.Count; }
      }
      #endregion

      #region Public Methods

      public void AddRegion(ulong startAdrs, ulong endAdrs, EnumMemoryViews memoryView)
      {
          ArrayList list = new ArrayList();
         GetListOfHolesInMap(
            startAdrs,
            endAdrs,
            memoryView,
            list);

         foreach (ICcsMemoryRegion adrsRegion in list)
         {
            adrsRegionList.Add( adrsRegion );
         }
 
         // Now sort the adrs regions list in ascending order.
         adrsRegionList.Sort( );
      }
      
      /// <summary>
      /// Find all adrs regions that have this requests target
      /// address range and remove this request from the regions'
      /// client queue.
      /// </summary>
      public void DiscardRequest( CcsMemoryRequestDescriptor request )
      {
          foreach (ICcsMemoryRegion adrsRegion in AdrsRegionList)
         {
            //Run a remove to ensure that this request is removed
            //from the adrs region.
            adrsRegion.OriginalClientRequestList.Remove( request );
         }
      }

      public void AddRegion( ICcsMemoryRegion adrsRegion )
      {

         // Before adding this new adrs region, let us first make sure
         // that it does not overlap any of the regions that have been 
         // identified previously
         ArrayList regionsInRange = 
            new ArrayList();
            GetListOfRegionsInAddressRange( 
            adrsRegion.StartAdrs, 
                adrsRegion.LengthInMAUs,
            regionsInRange);

         if( 0 != regionsInRange.Count )
         {
            CcsMemoryServerMgr.TraceLog(
               true, System.Diagnostics.TraceLevel.Error, false,
               "Attempt to add a region overlapping existing regions:" +
                  "(StartAdrs = " + adrsRegion.StartAdrs.ToString("X") +
                  ", endAdrs = " + adrsRegion.EndAdrs.ToString("X") + ")",
               "CcsMapClass.AddRegion", null, "");
         }

         if (0 == regionsInRange.Count)
         {
            adrsRegionList.Add(adrsRegion);
         }
         else
         {
             AddRegion(adrsRegion.StartAdrs, adrsRegion.EndAdrs, 
                adrsRegion.MemoryView);

            adrsRegion.Release();
         }

         // Now sort the adrs regions list in ascending order.
         adrsRegionList.Sort( );
      }

      public void RemoveRegion( ICcsMemoryRegion adrsRegion )
      {
         adrsRegionList.Remove( adrsRegion );
         //Don't release it here, do this in the ta classes

         // Now sort the adrs regions list in ascending order.
         adrsRegionList.Sort( );
      }

      /// <summary>
      /// Completely eliminates all adrs regions from the
      /// Memory List.
      /// 
      /// Only called at exit.
      /// </summary>
      public void ClearMap()
      {
         if( CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo )
         {
            CcsMemoryServerMgr.TraceLog( false,
               System.Diagnostics.TraceLevel.Info, false,
               "Map " + this.MapName + " for " + this.MemoryTypeDescriptor.Name +
               " - Clearing " + this.AdrsRegionList.Count.ToString() + " adrs regions from map",
               "CcsMapClass.ClearMap", null, "");
         }

         ICcsMemoryRegion ar = null;

         //Start at the lowest and force a remove, and then get
         //the next lowest
         int i = 0;
         while( i < adrsRegionList.Count )
         {
            ar = adrsRegionList[i] as ICcsMemoryRegion;

            if( ar.Status != 
               EnumMemoryRegionStatus.MemoryRequestPending )
            {
               ar.Release();
               adrsRegionList.RemoveAt( i );
            }
            else
            {
               if( CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo )
               {
                  CcsMemoryServerMgr.TraceLog( false,
                     System.Diagnostics.TraceLevel.Info, false,
                     "Leaving pending address region " + ar.ToString(),
                     "CcsMapClass.ClearMap", null, "");
               }

               i++;
            }
         }
      }

      /// <summary>
      /// Make the list definition compact to the extent possible.
      /// </summary>
      public void DefragmentMap()
      {
         bool adjacent = false;
         ulong tempEndAdrs = 0;
         if( AdrsRegionList.Count > 1 )
         {
            if( CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo )
            {
               CcsMemoryServerMgr.TraceLog( false,
                  System.Diagnostics.TraceLevel.Info, false,
                  "Defragmenting  " + this.MapName + " [" +
                  this.AdrsRegionList.Count.ToString() + " regions]",
                  "CcsMapClass.DefragmentMap", null, "");
            }

            CcsAdrsRegion prevRegion = AdrsRegionList[0] as CcsAdrsRegion;
            CcsAdrsRegion currRegion = null;

            for( int i = 1; i < AdrsRegionList.Count; )
            {
               currRegion = AdrsRegionList[i] as CcsAdrsRegion;

               prevRegion.getFollowingAdrs( MaxAdrs, out tempEndAdrs );

               adjacent = false;
               if( currRegion.StartAdrs == tempEndAdrs )
               {
                   adjacent = prevRegion.MergeWithNextAdjacentRegion(currRegion);
               }

               if( adjacent )
               {
                  if( CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo )
                  {
                     CcsMemoryServerMgr.TraceLog( false,
                        System.Diagnostics.TraceLevel.Info, false,
                        "Defrag - merging  region " + i.ToString() +
                           " [start adrs=0x" + currRegion.StartAdrs.ToString("X") +
                           ", length=0x" + currRegion.LengthInMAUs.ToString("X") +
                           ", status=" + currRegion.Status +
                           "] with region " + (i-1).ToString("X") + 
                           "[start adrs=0x" + prevRegion.StartAdrs.ToString("X") +
                        ", length=0x" + prevRegion.LengthInMAUs.ToString("X") +
                        ", status=" + prevRegion.Status + "]",
                        "CcsMapClass.DefragmentMap", null, "");
                  }


                  //Enqueue the adrsRegion for deallocation after build ready state reached.
                  AdrsRegionList.Remove( currRegion );
                  prevRegion.ListOfDefraggedAdrsRegions.Add( currRegion );
               }
               else
               {
                  prevRegion = currRegion;
                  i++;
               }

            }
         }
      } // DefragmentMap

      /// <summary>
      /// Return the contains state of the adrsRegion specified.
      /// </summary>
      public bool Contains( CcsAdrsRegion adrsRegion )
      {
         bool contains = AdrsRegionList.Contains(
            adrsRegion );

         return contains;
      }

      /// <summary>
      /// Determines whether the adrs supplied is in any of the regions of this map.
      /// </summary>
      public bool IsAdrsInMap( ulong adrs )
      {
         bool containsAdrs = false;
         foreach (ICcsMemoryRegion adrsRegion in adrsRegionList)
         {
            if (adrsRegion.isAdrsInRegion(adrs) == true)
            {
               containsAdrs = true;
               break;
            }
         }
         return containsAdrs;
      }

      /// <summary>
      /// Returns the adrs region containing the address in question.
      /// </summary>
      public ICcsMemoryRegion FindAdrsRegionContainingAdrs( ulong adrs )
      {
          ICcsMemoryRegion retVal = null;
          foreach (ICcsMemoryRegion adrsRegion in adrsRegionList)
         {
            if (adrsRegion.isAdrsInRegion( adrs ) == true)
            {
               retVal = adrsRegion;
               break;
            }
         }
         return retVal;
      }

      /// <summary>
      /// Finds the closest adrs region that is higher in value than
      /// the adrs supplied.
      /// </summary>
      public ICcsMemoryRegion FindClosestAdrsRegionHigherThanAdrs(ulong adrs)
      {
          ICcsMemoryRegion retVal = null;
          foreach (ICcsMemoryRegion adrsRegion in adrsRegionList)
         {
            if( adrsRegion.StartAdrs > adrs ||
               adrsRegion.EndAdrs > adrs ) 
            {
               retVal = adrsRegion;
               break;
            }
         }
         return retVal;
      }

      /// <summary>
      /// Finds the closest adrs region that is lower in value than
      /// the adrs supplied.
      /// </summary>
      public ICcsMemoryRegion FindClosestAdrsRegionLowerThanAdrs(ulong adrs)
      {
          ICcsMemoryRegion retVal = null;
         bool foundLargerInList = false;
          foreach (ICcsMemoryRegion adrsRegion in adrsRegionList)
         {
            if( adrsRegion.EndAdrs < adrs ||
               adrsRegion.StartAdrs < adrs ) 
            {
               retVal = adrsRegion;
               foundLargerInList = true;
            }
         }
         if( true != foundLargerInList )
         {
            retVal = null;
         }

         return retVal;
      }

      public void GetListOfRegionsInAddressRange( 
         ulong startAdrs, ulong numMAUs, ArrayList list )
      {
         GetListOfRegionsInAddressRange( 
            startAdrs, numMAUs,
            list,
            EnumMemoryRegionStatus.Configured |
            EnumMemoryRegionStatus.MemoryRequestPending |
            EnumMemoryRegionStatus.MemoryRequestPending |
            EnumMemoryRegionStatus.AbortPending |
            EnumMemoryRegionStatus.ReadyForUse );
      }

      public void GetListOfRegionsInAddressRange( 
         ulong startAdrs, ulong numMAUs, ArrayList list,
         EnumMemoryRegionStatus filter )
      {
         ulong endAdrs = targetDeviceInfo.GetEndAdrsInRange( startAdrs, numMAUs,
            memoryPageNum );

         ICcsMemoryRegion region = FindAdrsRegionContainingAdrs( startAdrs );
             
         if( region == null )
         {
            region = FindClosestAdrsRegionHigherThanAdrs( startAdrs );
         }

         while( region != null &&
            region.StartAdrs <= endAdrs )
         {
            if( (region.Status & filter) != 0 )
            {
               list.Add( region );
            }

            region = FindClosestAdrsRegionHigherThanAdrs( 
               region.EndAdrs ); 
         }
       }

      /// <summary>
      /// This method creates all regions that are not defined in terms of
      /// the supplied address range taking into account the existing
      /// page cache regions in the map.
      /// </summary>
      public void GetListOfHolesInMap(
         ulong startAdrs,
         ulong endAdrs,
         EnumMemoryViews memoryView,
         ArrayList list )
      {
         if( this.adrsRegionList.Count == 0 )
         {
             ICcsMemoryRegion region = classFactory.CreateInstance();
             region.Config(startAdrs, endAdrs, MemoryPageNum,
                 memoryView,
                 MemoryTypeDescriptor.GtiMemHierarchyReadEnableFlags,
                 memoryTypeDescriptor.MemoryLevelEnableFlags );

            list.Add(region);

            return;
         }

         ulong tmpStartAdrs = startAdrs;
         ulong tmpEndAdrs = endAdrs;
         ulong preceedingAdrs = 0;

         
         ICcsMemoryRegion preceedingAdrsRange = null;
         ICcsMemoryRegion followingAdrsRange = null;


         ICcsMemoryRegion preceedingAdrsInMap = null;
         //Start by getting the requested start address.
         preceedingAdrsInMap = FindAdrsRegionContainingAdrs( startAdrs );

         if( null != preceedingAdrsInMap )
         {
            //Set the return values to the byref params:
            preceedingAdrsInMap.getFollowingAdrs( maxAdrs, out tmpStartAdrs );           
         }

         //Do the same for the end of the range
         ICcsMemoryRegion followingAdrsInMap = null;

         followingAdrsInMap = FindAdrsRegionContainingAdrs( endAdrs );



         if( followingAdrsInMap != null )
         {
            //Set the return values to the byref params:
           followingAdrsInMap.getPreceedingAdrs( MinAdrs, out tmpEndAdrs );
         }//If we don't find a following address, we don't need to check for
         //holes at the end of the range, so we should just flow through the loop

         //Now that we have cleaned up the edges, iterate across the address
         //range in-repeat to fill in the holes inside the range.
         while( (tmpStartAdrs <= endAdrs) && ( tmpEndAdrs >= startAdrs) &&
                tmpStartAdrs <= tmpEndAdrs)
         {
            followingAdrsInMap = FindClosestAdrsRegionHigherThanAdrs(tmpStartAdrs);

            if (followingAdrsInMap == null)
            {
                //We created the above local var to make for easier to read code.
                preceedingAdrsRange = classFactory.CreateInstance();

                //Configure the requested
                //attributes of this region

                preceedingAdrsRange.Config( 
                   tmpStartAdrs, //Start Address
                   tmpEndAdrs, //End Address
                   MemoryPageNum, 
                   memoryView,
                   MemoryTypeDescriptor.GtiMemHierarchyReadEnableFlags,
                   memoryTypeDescriptor.MemoryLevelEnableFlags );

                list.Add( preceedingAdrsRange );                

                //Skip to end of loop.
                tmpStartAdrs = endAdrs;
                break;
            }
            else //Manage Hole.
            {
               preceedingAdrs = tmpEndAdrs;
               followingAdrsInMap.getPreceedingAdrs(MinAdrs, out preceedingAdrs);

               preceedingAdrsInMap = FindAdrsRegionContainingAdrs(preceedingAdrs);
               if ((preceedingAdrs == tmpStartAdrs) && (preceedingAdrsInMap == null)
                    || preceedingAdrs >= tmpStartAdrs )
               {
                   // make sure we don't go past our end
                   if (preceedingAdrs > tmpEndAdrs)
                   {
                       preceedingAdrs = tmpEndAdrs;
                   }
                    //We created the above local var to make for easier to read code.
                    preceedingAdrsRange = classFactory.CreateInstance();

                    //Configure the requested
                    //attributes of this region

                    preceedingAdrsRange.Config( 
                       tmpStartAdrs, //Start Address
                       preceedingAdrs, //End Address
                       MemoryPageNum, 
                       memoryView,
                       MemoryTypeDescriptor.GtiMemHierarchyReadEnableFlags,
                       memoryTypeDescriptor.MemoryLevelEnableFlags );

                    list.Add( preceedingAdrsRange );
                }


               followingAdrsInMap.getFollowingAdrs( maxAdrs, out tmpStartAdrs ); 
            }
         }
         list.Sort();
      }     
      #endregion

      #region IEnumerable & IEnumerator Implementation

      public void Reset()
      {
         this.currentIndex = -1;
      }

      public object Current
      {
         get
         {
            object retVal = null;

            if( adrsRegionList.Count >  currentIndex )
            {
               retVal = adrsRegionList[currentIndex];
            }

            return retVal;
         }
      }

      public bool MoveNext()
      {
         bool moved = false;

         if( (currentIndex + 1) < this.adrsRegionList.Count )
         {
            currentIndex++;
            moved = true;
         }

         return moved;
      }

      public IEnumerator GetEnumerator()
      {
         Reset();
         return ((ArrayList)adrsRegionList.Clone()).GetEnumerator();
      } 
      #endregion
   }
}
