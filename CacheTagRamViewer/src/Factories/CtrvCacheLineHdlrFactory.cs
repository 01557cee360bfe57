/*
 * Keeps a reusable pool of CtrvCacheLineHdlr objects behind one shared, reference-counted
 * instance. CreateCacheLineHdlr either reuses the oldest free handler or builds a new one with the
 * next id and subscribes to its OnRelease event, then records it as in use. Raising OnRelease
 * sends the handler back to the free list through the private event handler. GetInstance and
 * Dispose must be paired, since only the Dispose that brings the shared count to zero unsubscribes
 * every handler and clears both lists.
 */
using System;
using System.Diagnostics;
using System.Collections;

using CcsMemoryServer;

namespace CacheTagRamViewer.Factories
{
	public class CtrvCacheLineHdlrFactory : IDisposable
	{
		private static CtrvCacheLineHdlrFactory instance;
		/// <summary>
		/// Static count of GetInstance calls still awaiting a matching Dispose.
		/// </summary>
		private static int numReferences = 0;
		private bool  disposed = false;

		private ArrayList freeQueue = null;
		private ArrayList inUseQueue = null;

		/// <summary>
		/// Id of the last newly built handler; recycling never changes it, so ids stay unique
		/// unless the setter moves it back.
		/// </summary>
		private long lastUsedId = 0;
		public long LastUsedId
		{
			get
			{
				return lastUsedId;
			}
			set
			{
				lastUsedId = value;
			}
		}
		
		//=================================================================
		//	Constructor
		//=================================================================
		private CtrvCacheLineHdlrFactory()
		{
			freeQueue  =  new ArrayList();
			inUseQueue  =  new ArrayList();
		}

		//=================================================================
		//	Dispose 
		//=================================================================
		public void Dispose()
		{
			// Earlier Dispose calls only decrement; e.g. with three holders, cleanup runs on the
			// third call. Calls after the count reaches 0 are ignored.
			if (numReferences > 0 )
			{
				numReferences--;
				if (numReferences <= 0)
				{
					Dispose(true);
					GC.SuppressFinalize(this);
				}
			}
		}

		// Protected implementation of Dispose pattern.
		protected virtual void Dispose(bool disposing)
		{
			// Check to see if Dispose has already been called.
			if(!this.disposed)
			{			
				// If disposing equals true, dispose all managed 
				// and unmanaged resources.
				if(disposing)
				{
					foreach (ICtrvFactoryObject requestDesc in freeQueue)
					{
						// Handlers on both lists were subscribed at creation, so both are walked
						// to detach every one.
						requestDesc.OnRelease -= new EventHandler(OnReleaseCacheLineHdlrEvent);
					}
					foreach (ICtrvFactoryObject requestDesc in inUseQueue)
					{
						requestDesc.OnRelease -= new EventHandler(OnReleaseCacheLineHdlrEvent);
					}
					freeQueue.Clear();
					inUseQueue.Clear();
				}
			}
			disposed = true;
		}

		//=================================================================
		//	GetInstance() returns the singleton the owns factory pool.
		//=================================================================
		public static CtrvCacheLineHdlrFactory GetInstance()
		{
			if (instance == null)
			{
				instance = new CtrvCacheLineHdlrFactory();
			}
			// Incremented even when the existing instance is returned.
			numReferences++;
			return (instance);
		}

		//=================================================================
		//	CreateCacheLineHdlr
		//=================================================================
		public CtrvCacheLineHdlr CreateCacheLineHdlr()
		{
			CtrvCacheLineHdlr aCacheLineHdlr;

			// The front of the free list is the handler released longest ago; e.g. releasing ids 4
			// then 2 makes 4 the next one reused.
			if (freeQueue.Count > 0)
			{
				aCacheLineHdlr = (CtrvCacheLineHdlr) freeQueue[0];
				freeQueue.Remove(aCacheLineHdlr);
				aCacheLineHdlr.Status = EnumFactoryObjectStates.Recycled ;
			}
			else
			{
				// New handlers start at id 1, since lastUsedId begins at 0 and is incremented
				// first.
				aCacheLineHdlr = new CtrvCacheLineHdlr(++lastUsedId);
				aCacheLineHdlr.Status = EnumFactoryObjectStates.Created  ;

				aCacheLineHdlr.OnRelease+=new EventHandler(OnReleaseCacheLineHdlrEvent);
			}
			
			inUseQueue.Add(aCacheLineHdlr);
			// Logged only when verbose tracing and the lifecycle flag are both on; building Status
			// walks both lists.
			if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose &&
				CcsMemoryServerMgr.TraceRequestDescriptorLifecycle )
			{
				CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "After instance created:" + Status, "CtrvCacheLineHdlrFactory.CreateInstance", null, "");
			}

			return aCacheLineHdlr;
		}

		//=================================================================
		//	Release
		//=================================================================
		private void OnReleaseCacheLineHdlrEvent(object sender, System.EventArgs e)
		{
			// Only a handler currently in use is moved; a second release of the same handler finds
			// it absent and only logs it, leaving the lists unchanged.
			if (inUseQueue.Contains(sender) == true)
			{
				inUseQueue.Remove(sender);
				freeQueue.Add(sender);
			}
			else
			{
				if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo )
				{
					CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "Attempt to release CacheLineHdlr that is not inUseQueue. hdlr = :" + sender.ToString() + "\n" + Status, "CtrvCacheLineHdlrFactory.OnReleaseCacheLineHdlrEvent", null, "");
				}
			}
			if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo &&
				CcsMemoryServerMgr.TraceRequestDescriptorLifecycle )
			{
				CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, Status, "CtrvCacheLineHdlrFactory.OnReleaseCacheLineHdlrEvent", null, "");
			}
		}

		public string Status
		{
			get
			{
				// Lists free ids, then in-use ids, each group after a newline and each id followed
				// by a space.
				string statusStr = "\n" + "free queue: ";
				foreach (CtrvCacheLineHdlr cacheLineHdlr in freeQueue)
				{
					statusStr += cacheLineHdlr.Id.ToString() + " ";
				}
				statusStr += "\n" + "In Use queue: ";
				foreach (CtrvCacheLineHdlr cacheLineHdlr in inUseQueue)
				{
					statusStr += cacheLineHdlr.Id.ToString() + " ";
				}
				return statusStr;
			}
        }
    }
}
