/*
 * Pools request descriptors. CreateInstance hands out a free descriptor if there is one; otherwise
 * it builds a new one through RequestDescriptorCreatorFunction, and either way tracks it as in
 * use. Each new descriptor's OnRelease is wired to a handler that disables its notification and
 * moves it back to the free list. Releasing a descriptor is therefore how it returns to the pool.
 * Status lists the ids in both lists for tracing.
 */
using System;
using System.Diagnostics;
using System.Collections;

namespace CcsMemoryServer
{
    public class CcsRequestDescriptorFactory
    {
    	/* ---------------------------------------------------------------------
		* Constructor and Destructor Methods
		* ---------------------------------------------------------------------
		*/
		public CcsRequestDescriptorFactory(string name)
        {
            this.name = name;
            freeQueue = new ArrayList();
            inUseQueue = new ArrayList();
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        
        public delegate CcsRequestDescriptorBaseClass RequestDescriptorCreationHandler();
        /// <summary>
        /// Must be assigned before the first CreateInstance call that finds the free list empty,
        /// since it is invoked with no null check.
        /// </summary>
        public RequestDescriptorCreationHandler RequestDescriptorCreatorFunction = null;

        
        // CreateInstance() returns a request descriptor, either one that is recycled,
        // or one that is newly instantiated.
		public CcsRequestDescriptorBaseClass CreateInstance()
		{
			CcsRequestDescriptorBaseClass req;
            // A recycled descriptor is taken from the front and keeps the OnRelease subscription
            // made when it was built. Only new descriptors subscribe, so each object is subscribed
            // exactly once.
            if (freeQueue.Count > 0)
			{
				req = ((CcsRequestDescriptorBaseClass) freeQueue[0]);
                freeQueue.Remove(req);
                req.RequestStatus = EnumCcsMemoryRequestStates.Recycled;
            }
			else
			{
                req = RequestDescriptorCreatorFunction();
                req.RequestStatus = EnumCcsMemoryRequestStates.Created;
                // Release the request back into the freeQueue when it gets released
                req.OnRelease += new EventHandler(this.OnReleaseRequestDescriptorEvent);
            }
            inUseQueue.Add(req);
			if(CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo && CcsMemoryServerMgr.TraceRequestDescriptorLifecycle)
			{
				CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "After instance created:" + this.Status, "CcsRequestDescriptorFactory.CreateInstance", null, "");
			}
			return (req);
		}

		private void OnReleaseRequestDescriptorEvent(object sender, EventArgs e)
		{
			CcsRequestDescriptorBaseClass req = (sender as CcsRequestDescriptorBaseClass);
            req.DisableNotification();
			// A descriptor not in the in-use list, for instance one released again while already
			// free, is only logged. It is therefore never added to the free list twice.
			if (inUseQueue.Contains(req))
			{
				inUseQueue.Remove(sender);
                freeQueue.Add(sender);
			}
			else if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
			{
				CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "Attempt to release request that is not inUseQueue. req = :" + sender.ToString() + "\n" + this.Status, "CcsRequestDescriptorFactory.OnReleaseRequestDescriptorEvent", null, "");
			}
			if(CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo && CcsMemoryServerMgr.TraceRequestDescriptorLifecycle)
			{
				CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, Status, "CcsRequestDescriptorFactory.OnReleaseRequestDescriptorEvent", null, "");
			}
		}

		public string Status
		{
            get
            {
                string s  = "\n" + name + ".freeQueue: ";
                foreach (CcsRequestDescriptorBaseClass  req in freeQueue)
				{
					s = s + req.RequestIdStr + " ";
				}
                s = s + "\n" + name + ".inUse queue: " ;
				foreach (CcsRequestDescriptorBaseClass req in inUseQueue)
				{
					s = s + req.RequestIdStr + " ";
                }
                return (s);
            }
        }

		/* ---------------------------------------------------------------------
		* Instance Variables
		* ---------------------------------------------------------------------
		*/
        private ArrayList freeQueue = null;
        private ArrayList inUseQueue = null;
        private string name = "";

    }
}
