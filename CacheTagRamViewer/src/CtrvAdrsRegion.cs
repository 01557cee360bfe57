using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using CacheTagRamViewer.Factories;
using System.Windows.Forms;

namespace CacheTagRamViewer
{
    /// <summary>
    /// A class to hold address region. Whenever we get new cache tag ram, we then need to merge all the
    /// cache tag ram addresses from all the cores.
    /// </summary>
    public class CtrvAdrsRegion : IComparable, ICtrvFactoryObject
    {
        #region Globals
        public event EventHandler OnRelease;
        private UInt64 startAdrs = 0;
        private UInt64 lengthInMAUs = 0;
        private long requestId = -1;
        private ArrayList listOfCacheLinesInThisRegion = null;

        private long id = -1;
        private EnumFactoryObjectStates status = EnumFactoryObjectStates.Created;
        #endregion Globals

        public CtrvAdrsRegion(long id) 
        {
            this.id = id;
            listOfCacheLinesInThisRegion = new ArrayList();
            Status = EnumFactoryObjectStates.Created;
        }

        #region Properties
        public UInt64 StartAdrs
        {
            get { return startAdrs;}
            set { startAdrs = value;}
        }

        public UInt64 LengthInMAUs
        {
            get { return lengthInMAUs;}
            set { lengthInMAUs = value;}
        }

        public long RequestId
        {
            get { return requestId;}
            set { requestId = value;}
        }

        public ArrayList ListOfCacheLinesInThisRegion
        {
            get { return listOfCacheLinesInThisRegion;}
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Config an ctrv adrs region object.
        /// </summary>
        /// <param name="cacheLine"></param>
        public void Config(CtrvCacheLineHdlr cacheLine)
        {
            this.startAdrs = cacheLine.Adrs;
            this.lengthInMAUs = cacheLine.MemType.CacheLineSize;
            this.ListOfCacheLinesInThisRegion.Add(cacheLine);
            this.Status = EnumFactoryObjectStates.Configured;
        }

        /// <summary>
        /// Adding the region with another region to form an adjacent continuously block of memory.
        /// </summary>
        /// <param name="adjacentAdrsRegion"></param>
        public void Merge(CtrvAdrsRegion adjacentAdrsRegion)
        {
            if (startAdrs > adjacentAdrsRegion.StartAdrs)
            {
                startAdrs = adjacentAdrsRegion.StartAdrs;
            }

            lengthInMAUs += adjacentAdrsRegion.LengthInMAUs;

            foreach (CtrvCacheLineHdlr cacheLine in adjacentAdrsRegion.ListOfCacheLinesInThisRegion)
            {
                listOfCacheLinesInThisRegion.Add(cacheLine);
            }
        }
        #endregion Methods

        #region Comparer
        public int CompareTo(object obj)
        {
            int result = 0;
            if (obj is CtrvAdrsRegion)
            {
                CtrvAdrsRegion compareObject = (obj as CtrvAdrsRegion);

                result = StartAdrs.CompareTo(compareObject.StartAdrs);
            }
            else 
            {
                throw new ArgumentException("object is not a CtrvAdrsRegion");
            }
            return result;
        }
        #endregion Comparer

        #region Interface Impl

        /// <summary>
        /// Gets the Id
        /// </summary>
        public long Id
        {
            get { return id; }
            set { id = value;}
        }

        /// <summary>
        /// Gets the Status 
        /// </summary>
        public EnumFactoryObjectStates Status
        {
            get { return status; }
            set { status = value;}
        }

        /// <summary>
        /// Release resources.
        /// </summary>
        public void Release()
        {
            listOfCacheLinesInThisRegion.Clear();
            startAdrs = 0;
            lengthInMAUs = 0;
            status = EnumFactoryObjectStates.Released;
        }

        /// <param name="e">Event args</param>
        public void OnReleased(EventArgs e)
        {
            if ( OnRelease != null )
            {
                OnRelease( this, e );
            }
        }
        #endregion
    }

    /// <summary>
    /// A list class contains address block(s) which have been merged to contain continuous address block.
    /// </summary>
    public class CtrvAdrsRegionMergeList : IEnumerator, IEnumerable
    {
        #region Globals
        private ArrayList list = null;
        private int currentIndex = -1;
        #endregion Globals

        #region Constructors
        public CtrvAdrsRegionMergeList()
        {
            list = new ArrayList();
        }
        #endregion Constructors

        #region Properties
        public System.Collections.ArrayList List
        {
            get 
            { 
                return list; 
            }
        }
        #endregion Properties


        #region Index operation
        public CtrvAdrsRegion this[int itemIndex]
        {
            get
            {
                if (itemIndex >= list.Count || itemIndex < 0)
                    throw new IndexOutOfRangeException();
                return (CtrvAdrsRegion)list[itemIndex];
            }
        }
        #endregion Index operation

        #region Methods
        /// <summary>
        /// Gets the total number of CtrvAdrsRegion objects in this list
        /// </summary>
        public int Count
        {
            get { return list.Count;}
        }

        /// <summary>
        /// Add a region to the list.
        /// </summary>
        /// <param name="newRegion"></param>
        public void Add(CtrvAdrsRegion newRegion)
        {
            list.Add(newRegion);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="adrs">Search an adrsRegion for a given address</param>
        /// <returns>An adrsRegion contains the given address</returns>
        public CtrvAdrsRegion GetAdrsRegionForAdrs(UInt64 adrs)
        {
            CtrvAdrsRegion tempAdrsRegion = null;
            //find out if this object is new
            foreach(CtrvAdrsRegion adrsRegion in list)
            {
                if (adrs >= adrsRegion.StartAdrs && adrs < (adrsRegion.StartAdrs + adrsRegion.LengthInMAUs))
                {
                    tempAdrsRegion = adrsRegion;
                    break;
                }
            }
            return tempAdrsRegion;
        }

        /// <summary>
        /// Remove and Release an adrsRegion from the merged list.
        /// </summary>
        /// <param name="region"></param>
        public void RemoveAndRelease(CtrvAdrsRegion region)
        {
            list.Remove(region);
            region.Release();
        }

        /// <summary>
        /// Clear and Release all objects hold in the merged list
        /// </summary>
        public void Clear()
        {
            foreach (CtrvAdrsRegion region in list)
            {
                region.Release();
            }

            list.Clear();
        }

        /// <summary>
        /// Sort an adrs region list in the asending order.
        /// </summary>
        public void Sort()
        {
            list.Sort();
        }

        /// <summary>
        /// Merge all the adrs regions that have continuous address block.
        /// </summary>
        public void MergeAdjacentRegions()
        {
            Sort();

            CtrvAdrsRegion currentRegion = null;
            CtrvAdrsRegion adjacentRegion = null;
            UInt64 endAdrs = 0;

            bool needToMerge = false;

            for (int i=0;i<list.Count;i++)
            {
                currentRegion = (CtrvAdrsRegion)list[i];
                //configure and merge object if needed
                needToMerge = true;

                // Try to merge region(s)
                while (needToMerge && (i + 1) < list.Count)
                {
                    endAdrs = currentRegion.StartAdrs + currentRegion.LengthInMAUs;
                    adjacentRegion = (CtrvAdrsRegion)list[i + 1];
                    if (adjacentRegion.StartAdrs == endAdrs)
                    {
                        currentRegion.LengthInMAUs += adjacentRegion.LengthInMAUs;
                        foreach (CtrvCacheLineHdlr cacheLine in adjacentRegion.ListOfCacheLinesInThisRegion)
                        {
                            currentRegion.ListOfCacheLinesInThisRegion.Add(cacheLine);
                        }
                        RemoveAndRelease(adjacentRegion);
                    }
                    else 
                    {
                        needToMerge = false;
                    }
                }
            }
        }
        #endregion Methods

        #region IEnumerator Impl
        public void Reset()
        {
            currentIndex = -1;
        }

        public object Current
        {
            get 
            {
                object current = null;
                if (list.Count > currentIndex)
                {
                    current = list[currentIndex];
                }
                return current;
            }
        }

        public bool MoveNext()
        {
            bool moveNext = false;
            if (currentIndex + 1 < list.Count)
            {
                currentIndex++;
                moveNext = true;
            }

            return moveNext;
        }
        #endregion IEnumerator Impl

        #region IEnumerable Impl
        public System.Collections.IEnumerator GetEnumerator()
        {
            Reset();
            return EnumerateRegions();
        }

        private System.Collections.IEnumerator EnumerateRegions()
        {
            for (int i = 0; i < list.Count; i++)
            {
                yield return list[i];
            }
        }
        #endregion IEnumerable Impl
    }
}
