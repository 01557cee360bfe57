using System;
using System.Collections.Generic;
using System.Collections;
using CcsMemoryServer.TargetAbstractionClasses;
namespace CcsMemoryServer
{
    public class CcsAdrsRegionClassFactory : CcsMemoryServer.ICcsMemoryRegionClassFactory
    {
        #region Data Members
        /// <summary>
        /// Used to queue up addr rgions
        /// </summary>
        private ArrayList freeQueue = null;
        private ArrayList inUseQueue = null;
        /// <summary>
        /// Member that handles target specific interaction and properties.
        /// </summary>
        private CcsTargetHandler target = null;
        private CcsMmuHandler mmuHdlr = null;

        private CcsTargetDeviceInfo targetDeviceInfo = null;
        /// <summary>
        /// This queue is accessed by each AdrsRegion; the main memory object
        /// iterates this queue for access to the target.
        /// </summary>
        protected CcsRequestDescriptorQueue targetAccessRequestQueue = null;
        #endregion

        #region Constructors and Destructors
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="ccsTargetAccessRequestQueue">A reference to the
        ///   Request Brokering Unit.</param>
        public CcsAdrsRegionClassFactory(CcsTargetHandler targetDevice,
            CcsRequestDescriptorQueue ccsTargetAccessRequestQueue, CcsMmuHandler mmuHdlr)
        {
            target = targetDevice;
            targetDeviceInfo = target.Info;
            this.mmuHdlr = mmuHdlr;

            freeQueue = new ArrayList();
            inUseQueue = new ArrayList();

            targetAccessRequestQueue = ccsTargetAccessRequestQueue;
        }

        /// <summary>
        /// Constructor.  Mainly to support unit testing
        /// </summary>
        public CcsAdrsRegionClassFactory()
        {
            freeQueue = new ArrayList();
            inUseQueue = new ArrayList();

            CcsMemoryServerMgr.TraceLog(true, System.Diagnostics.TraceLevel.Error, false,
                "CcsMemoryServer.CcsAdrsRegionClassFactory parameterless constructor called: This is only provided for unit testing",

                 "CcsAdrsRegionClassFactory parameterless constructor", null, "");
        }
        #endregion

        #region Properties
        /// <summary>
        /// This is included to support unit testing when replacing
        /// the target access queue with a mock object
        /// </summary>
        public CcsRequestDescriptorQueue TargetAccessRequestQueue
        {
            set { targetAccessRequestQueue = value; }
        }
        #endregion

        #region Finalizers
        private void OnReleaseTargetMemoryObjectEvent( object sender,
            EventArgs e )
        {
            ICcsMemoryRegion ar = sender as ICcsMemoryRegion;

            if( ar.OriginalClientRequestList.Count > 0 )
            {
                CcsMemoryServerMgr.TraceLog(
                    true, System.Diagnostics.TraceLevel.Warning, true,
                    "AdrsRegion freed from queue without being properly released.  OriginalClientRequestList.Count = " + ar.OriginalClientRequestList.Count.ToString(),
                    "CcsAdrsRegionClassFactory.OnReleaseTargetMemoryObjectEvent", null, "" );

                ar.OriginalClientRequestList.Clear();
            }

            inUseQueue.Remove( sender );

            ar.Status = EnumMemoryRegionStatus.Free;
            freeQueue.Add( sender );
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// This is included to support unit testing
        /// It is used to initialize a mock object of TargetMemoryFactory
        /// </summary>
        public void Test_InitializeTargetMemoryFactoryMockObject(
            CcsAdrsRegionClassFactory mockObj )
        {
            mockObj.TargetAccessRequestQueue = targetAccessRequestQueue;
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Virtualizing this to allow unit testing with mock objects
        /// </summary>
        protected virtual CcsAdrsRegion TargetMemoryObjectCreator(
            CcsTargetHandler targetDevice,
            CcsRequestDescriptorQueue ccsTargetAccessRequestQueue, CcsMmuHandler mmuHdlr )
        {
            CcsAdrsRegion ar = 
                new CcsAdrsRegion( targetDevice, targetAccessRequestQueue, mmuHdlr );

            return ar;
        }

        public ICcsMemoryRegion CreateInstance()
        {
            CcsAdrsRegion ct = null;

            if( freeQueue.Count > 0 )
            {
                ct = (CcsAdrsRegion) freeQueue[0];
                freeQueue.Remove( ct );
            }
            else
            {
                ct = TargetMemoryObjectCreator( target, 
                    targetAccessRequestQueue, mmuHdlr );

                ct.OnRelease += 
                    new CcsAdrsRegion.OnReleaseEventHandler( 
                    OnReleaseTargetMemoryObjectEvent );

                inUseQueue.Add( ct );
            }

            //Always initialize state to uninitialized on create
            ct.Status = EnumMemoryRegionStatus.Uninitialized;

            return ct;
        }

        public void Release()
        {
            while( freeQueue.Count > 0 )
            {
                CcsAdrsRegion ct = (CcsAdrsRegion)freeQueue[0];
                ct.TagObject = null;
                ct.Release();
                freeQueue.RemoveAt( 0 );
            }
        }
        #endregion

    }
}
