/*
 * Pools CtrvAdrsRegion objects behind a shared, reference-counted instance so that released
 * regions are reused rather than newly built. CreateAdrsRegion takes the oldest free region or
 * builds one with the next id, and records it as in use. When a region raises OnRelease, the
 * handler moves it back to the free list. Each GetInstance call adds one reference and each
 * Dispose call removes one; only the last Dispose detaches the handlers and empties both lists.
 */
using System;
using System.Diagnostics;
using System.Collections;

using CcsMemoryServer;

namespace CacheTagRamViewer.Factories
{
	public class CtrvAdrsRegionFactory : IDisposable
	{
		private static CtrvAdrsRegionFactory instance;
		/// <summary>
		/// Counts GetInstance calls not yet matched by Dispose; it is static, so every holder of
		/// the instance shares it.
		/// </summary>
		private static int numReferences = 0;
		private bool  disposed = false;

		/// <summary>
		/// Regions whose OnRelease has fired, reused front first; the moves in this class take a
		/// region off one list before putting it on the other.
		/// </summary>
		private ArrayList freeQueue = null;
		private ArrayList inUseQueue = null;

		/// <summary>
		/// Id of the most recently built region; setting it moves where numbering resumes, e.g.
		/// setting 10 makes the next new region id 11.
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
		public CtrvAdrsRegionFactory()
		{
			freeQueue  =  new ArrayList();
			inUseQueue  =  new ArrayList();
		}

		//=================================================================
		//	Dispose 
		//=================================================================
		public void Dispose()
		{
			// Example: two GetInstance calls leave the count at 2; the first Dispose drops it to 1
			// and does nothing else, and the second drops it to 0 and cleans up. A call at count 0
			// does nothing.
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
						// A new delegate for the same target and method compares equal, so this
						// removes the handler attached when the region was built.
						requestDesc.OnRelease -= new EventHandler(OnReleaseAdrsRegionEvent);
					}
					foreach (ICtrvFactoryObject requestDesc in inUseQueue)
					{
						requestDesc.OnRelease -= new EventHandler(OnReleaseAdrsRegionEvent);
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
		public static CtrvAdrsRegionFactory GetInstance()
		{
			if (instance == null)
			{
				instance = new CtrvAdrsRegionFactory();
			}
			// Counted on every call, including the one that builds the instance, so each caller
			// owes one Dispose.
			numReferences++;
			return (instance);
		}

		//=================================================================
		//	CreateAdrsRegion
		//=================================================================
		public CtrvAdrsRegion CreateAdrsRegion()
		{
			CtrvAdrsRegion anAdrsRegion;

			// Example: with free ids 3 then 5, index 0 yields region 3 and 5 stays free. A
			// recycled region keeps the handler attached when it was built, so it is not added
			// again.
			if (freeQueue.Count > 0)
			{
				anAdrsRegion = (CtrvAdrsRegion) freeQueue[0];
				freeQueue.Remove(anAdrsRegion);
				anAdrsRegion.Status = EnumFactoryObjectStates.Recycled ;
			}
			else
			{
				// Pre-increment makes the first region id 1.
				anAdrsRegion = new CtrvAdrsRegion(++lastUsedId);
				anAdrsRegion.Status = EnumFactoryObjectStates.Created  ;

				anAdrsRegion.OnRelease+=new EventHandler(OnReleaseAdrsRegionEvent);
			}
			
			inUseQueue.Add(anAdrsRegion);
			if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose &&
				CcsMemoryServerMgr.TraceRequestDescriptorLifecycle )
			{
				CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "After instance created:" + Status, "CtrvAdrsRegionFactory.CreateInstance", null, "");
			}

			return anAdrsRegion;
		}

		//=================================================================
		//	Release
		//=================================================================
		private void OnReleaseAdrsRegionEvent(object sender, System.EventArgs e)
		{
			// A sender not on the in-use list, such as a region released twice, is only logged, so
			// it never lands on the free list a second time.
			if (inUseQueue.Contains(sender) == true)
			{
				inUseQueue.Remove(sender);
				freeQueue.Add(sender);
			}
			else
			{
				if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo )
				{
					CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "Attempt to release CtrvAdrsRegion that is not inUseQueue. adrsRegion = :" + sender.ToString() + "\n" + Status, "CtrvAdrsRegionFactory.OnReleaseAdrsRegionEvent", null, "");
				}
			}
			if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo &&
				CcsMemoryServerMgr.TraceRequestDescriptorLifecycle )
			{
				CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, Status, "CtrvAdrsRegionFactory.OnReleaseAdrsRegionEvent", null, "");
			}
		}

		public string Status
		{
			get
			{
				// Free ids come first, then in-use ids, each followed by a space, e.g. a newline,
				// "free queue: 3 ", a newline, "In Use queue: 1 2 ".
				string statusStr = "\n" + "free queue: ";
				foreach (CtrvAdrsRegion adrsRegion in freeQueue)
				{
					statusStr += adrsRegion.Id.ToString() + " ";
				}
				statusStr += "\n" + "In Use queue: ";
				foreach (CtrvAdrsRegion adrsRegion in inUseQueue)
				{
					statusStr += adrsRegion.Id.ToString() + " ";
				}
				return statusStr;
			}
        }
    }
}
