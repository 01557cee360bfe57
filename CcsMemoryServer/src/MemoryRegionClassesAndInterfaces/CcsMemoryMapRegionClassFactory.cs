/*
 * Pools memory-map region objects for one target. CreateInstance hands out a recycled region from
 * the free list when one exists. Otherwise it builds a new one through the overridable
 * MemoryMapRegionObjectCreator and subscribes to that region's OnRelease event. When a region
 * raises OnRelease, the handler moves it from the in-use list back to the free list and marks it
 * Free, so regions come back to the pool instead of being discarded. Release tears down only the
 * pooled free regions.
 */
using System;
using System.Collections;

namespace CcsMemoryServer.MemoryRegionClassesAndInterfaces
{
    /// <summary>
    /// Summary description for CcsMemoryMapRegionClassFactory.
    /// </summary>
    public class CcsMemoryMapRegionClassFactory : 
        CcsMemoryServer.ICcsMemoryRegionClassFactory
    {
        #region Constructors & Destructors
        //-------------------------------------------------
        public CcsMemoryMapRegionClassFactory(CcsTargetDeviceInfo targetInfo,
            CcsMemoryServer.TargetAbstractionClasses.CcsMemoryMapHandler memoryMapHandler)
        {
            this.targetDeviceInfo = targetInfo;
            this.memoryMapHandler = memoryMapHandler;
            freeQueue = new ArrayList();
            inUseQueue = new ArrayList();
        }

        //-------------------------------------------------
        public CcsMemoryMapRegionClassFactory()
        {
        }
        #endregion

        #region Private Member Variables
        //-------------------------------------------------
        private CcsTargetDeviceInfo targetDeviceInfo;
        /// <summary>
        /// Both lists are created here as well as in the full constructor, so the parameterless
        /// constructor still leaves empty, usable queues, while the target info and map handler
        /// stay null there.
        /// </summary>
        private ArrayList freeQueue = new ArrayList();
        private ArrayList inUseQueue = new ArrayList();
        private CcsMemoryServer.TargetAbstractionClasses.CcsMemoryMapHandler memoryMapHandler;
        #endregion

        #region Protected Methods
        //-------------------------------------------------
        protected virtual CcsMemoryServer.MemoryRegionClassesAndInterfaces.CcsMemoryMapRegion MemoryMapRegionObjectCreator(
            CcsTargetDeviceInfo targetInfo, 
            CcsMemoryServer.TargetAbstractionClasses.CcsMemoryMapHandler memoryMapHandler)
        {
            return new CcsMemoryMapRegion( targetDeviceInfo, memoryMapHandler );
        }
        #endregion

        //-------------------------------------------------
        private void OnReleaseMemoryMapRegionObjectEvent(object sender, EventArgs e)
        {
            CcsMemoryServer.ICcsMemoryRegion memoryMapRegionObj = sender as CcsMemoryServer.ICcsMemoryRegion;

            // Remove from "InUse" Queue
            inUseQueue.Remove(sender);
            memoryMapRegionObj.Status = EnumMemoryRegionStatus.Free;

            // Add to "Free" Queue
            freeQueue.Add(sender);
        }
        #region ICcsMemoryRegionClassFactory Members
        //-------------------------------------------------
        public CcsMemoryServer.ICcsMemoryRegion CreateInstance()
        {
            CcsMemoryMapRegion nextAvail;
        
            // if object(s) on queue, then get it
            if (freeQueue.Count > 0)
            {
                // The oldest free region (index 0) is reused first. Its OnRelease subscription
                // from when it was created stays in place, so no handler is added again.
                nextAvail = (CcsMemoryMapRegion)freeQueue[0];
                freeQueue.Remove(nextAvail);
                inUseQueue.Add(nextAvail);
            }
            else
            {
                nextAvail = this.MemoryMapRegionObjectCreator(this.targetDeviceInfo, memoryMapHandler);
                nextAvail.OnRelease += new CcsMemoryMapRegion.OnReleaseEventHandler(OnReleaseMemoryMapRegionObjectEvent);
                inUseQueue.Add(nextAvail);
            }
            // Both reused and newly built regions leave here as Uninitialized, whatever status the
            // release handler gave them.
            nextAvail.Status = CcsMemoryServer.EnumMemoryRegionStatus.Uninitialized;
            return nextAvail;
        }
        #endregion
        //-------------------------------------------------
        public void Release()
        {
            // Only regions on the free list are released and removed; regions still in use are
            // left on the in-use list untouched.
            while (freeQueue.Count >0 )
            {
                CcsMemoryMapRegion currentItem = (CcsMemoryMapRegion)freeQueue[0];
                currentItem.Release();
                freeQueue.RemoveAt(0);
            }
        }
    }
}
