using System;
using System.Collections;
using CcsMemoryServerCOMInterface;


using CcsMemoryServer.MemoryAttributeHandlers;
using CcsMemoryServer.TargetAbstractionClasses;
namespace CcsMemoryServer
{
    /// <summary>
    /// This class represents all of the memory caches.
    /// </summary>
    public class CcsCacheList : IEnumerable, IEnumerator
    {
        #region Data Members
        private ArrayList cacheList;
        private int currentIndex = -1; 
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public CcsCacheList()
        {
            cacheList = new ArrayList();
        }

        #region Properties

        /// <summary>
        /// Indexer to get a CcsMapClass from the list given the memory
        /// level index.
        /// </summary>
        public CcsMapClass this[ushort memoryLevelIndex]
        {
            get
            {
                if( memoryLevelIndex >= cacheList.Count )
                {
                    throw new IndexOutOfRangeException();
                }

                return (CcsMapClass)cacheList[memoryLevelIndex];
            }
        }

        public int Count
        {
            get { return cacheList.Count; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// This just adds the specified object to the list
        /// </summary>
        public void Add( CcsMapClass mapObj )
        {
            cacheList.Add( mapObj );
        }

        /// <summary>
        /// Remove the specified ccsMap object in the list.
        /// </summary>
        public void Remove( CcsMapClass mapObj )
        {
            cacheList.Remove( mapObj );
        }

        /// <summary>
        /// This method is used to access cache objects.
        /// 
        /// NOTE:  It is indexed to the memory hierarchy ie level 0 being closest
        /// to the processor.
        /// 
        /// </summary>
        public CcsMapClass GetCcsCache( ushort memoryHierarchyListIndex )
        {
            CcsMapClass memObj = null;

            //Make sure that the index into the memory hierarchy
            //is valid else return null
            if( memoryHierarchyListIndex < cacheList.Count )
            {
                memObj = (CcsMapClass)cacheList[memoryHierarchyListIndex];
            }

            return memObj;
        }

        /// <summary>
        /// Clear every map of all adsr region objects, and then empty the list.
        /// </summary>
        public void Clear()
        {
            foreach( CcsMapClass map in cacheList )
            {
                map.ClearMap();
            }

            cacheList.Clear();
        }
        #endregion

        #region IEnumerable & IEnumerator Implementation

        public void Reset()
        {
            currentIndex = -1;
        }

        public object Current
        {
            get
            {
                object retVal = null;

                if( cacheList.Count > currentIndex )
                {
                    retVal = cacheList[currentIndex];
                }

                return retVal;
            }
        }

        public bool MoveNext()
        {
            bool moved = false;

            if( (currentIndex + 1) < cacheList.Count )
            {
                currentIndex++;
                moved = true;
            }

            return moved;
        }

        public IEnumerator GetEnumerator()
        {
            Reset();
            return ((ArrayList)cacheList.Clone()).GetEnumerator();
        } 
        #endregion
    }
}
