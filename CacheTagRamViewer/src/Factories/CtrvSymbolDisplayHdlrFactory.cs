/*
 * Pools CtrvSymbolDisplayHdlr objects so that released handlers are handed out again instead of
 * new ones being built. The shared instance from GetInstance owns a free list and an in-use list.
 * CreateSymbolDisplayHdlr moves a handler onto the in-use list, and the handler's own OnRelease
 * event moves it back to the free list. A static reference count, raised by GetInstance and
 * lowered by Dispose, decides when the event subscriptions are removed and both lists cleared.
 * Status prints the ids on both lists for the trace log.
 */
using System;
using System.Diagnostics;
using System.Collections;

using CcsMemoryServer;

namespace CacheTagRamViewer.Factories
{
	public class CtrvSymbolDisplayHdlrFactory : IDisposable
	{
		private static CtrvSymbolDisplayHdlrFactory instance;
		/// <summary>
		/// Shared by every instance of this class, including any built directly with the public
		/// constructor.
		/// </summary>
		private static int numReferences = 0;
		private bool  disposed = false;

		/// <summary>
		/// Handlers released and waiting to be reused, oldest release at index 0.
		/// </summary>
		private ArrayList freeQueue = null;
		private ArrayList inUseQueue = null;

		/// <summary>
		/// Highest id handed to a newly built handler; new handlers get this value plus one.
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
		public CtrvSymbolDisplayHdlrFactory()
		{
			freeQueue  =  new ArrayList();
			inUseQueue  =  new ArrayList();
		}

		//=================================================================
		//	Dispose 
		//=================================================================
		public void Dispose()
		{
			// Only the call that lowers the count to 0 or below does cleanup; e.g. a count of 1
			// becomes 0 and cleanup runs, while a count of 0 skips everything.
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
					// Unsubscribing stops released or in-use handlers from calling back into this
					// pool after cleanup.
					foreach (ICtrvFactoryObject requestDesc in freeQueue)
					{
						requestDesc.OnRelease -= new EventHandler(OnReleaseSymbolDisplayHdlrEvent);
					}
					foreach (ICtrvFactoryObject requestDesc in inUseQueue)
					{
						requestDesc.OnRelease -= new EventHandler(OnReleaseSymbolDisplayHdlrEvent);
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
		public static CtrvSymbolDisplayHdlrFactory GetInstance()
		{
			if (instance == null)
			{
				instance = new CtrvSymbolDisplayHdlrFactory();
			}
			// Each call must be matched by one Dispose before cleanup can run.
			numReferences++;
			return (instance);
		}

		//=================================================================
		//	CreateSymbolDisplayHdlr
		//=================================================================
		public CtrvSymbolDisplayHdlr CreateSymbolDisplayHdlr()
		{
			CtrvSymbolDisplayHdlr aSymbolDisplayHdlr;

			// Reuse comes before creation, so new ids are issued only when every handler is in
			// use; e.g. with 2 handlers both in use, the next call builds id 3.
			if (freeQueue.Count > 0)
			{
				aSymbolDisplayHdlr = (CtrvSymbolDisplayHdlr) freeQueue[0];
				freeQueue.Remove(aSymbolDisplayHdlr);
				aSymbolDisplayHdlr.Status = EnumFactoryObjectStates.Recycled ;
			}
			else
			{
				aSymbolDisplayHdlr = new CtrvSymbolDisplayHdlr(++lastUsedId);
				aSymbolDisplayHdlr.Status = EnumFactoryObjectStates.Created  ;

				// Subscribed only once, at creation, so recycling does not stack duplicate
				// handlers.
				aSymbolDisplayHdlr.OnRelease+=new EventHandler(OnReleaseSymbolDisplayHdlrEvent);
			}
			
			inUseQueue.Add(aSymbolDisplayHdlr);
			if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose &&
				CcsMemoryServerMgr.TraceRequestDescriptorLifecycle )
			{
				CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "After instance created:" + Status, "CtrvSymbolDisplayHdlrFactory.CreateInstance", null, "");
			}

			return aSymbolDisplayHdlr;
		}

		//=================================================================
		//	Release
		//=================================================================
		private void OnReleaseSymbolDisplayHdlrEvent(object sender, System.EventArgs e)
		{
			// A handler released while not in use is only traced at Info level, so the free list
			// never holds it twice.
			if (inUseQueue.Contains(sender) == true)
			{
				inUseQueue.Remove(sender);
				freeQueue.Add(sender);
			}
			else
			{
				if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo )
				{
					CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "Attempt to release CtrvSymbolDisplayHdlr that is not inUseQueue. hdlr = :" + sender.ToString() + "\n" + Status, "CtrvSymbolDisplayHdlrFactory.OnReleaseSymbolDisplayHdlrEvent", null, "");
				}
			}
			// This trace also needs the lifecycle flag, unlike the not-in-use message above.
			if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo &&
				CcsMemoryServerMgr.TraceRequestDescriptorLifecycle )
			{
				CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, Status, "CtrvSymbolDisplayHdlrFactory.OnReleaseSymbolDisplayHdlrEvent", null, "");
			}
		}

		public string Status
		{
			get
			{
				// Example: free ids 5 and in-use ids 1, 2 give a newline, "free queue: 5 ", a
				// newline, "In Use queue: 1 2 ".
				string statusStr = "\n" + "free queue: ";
				foreach (CtrvSymbolDisplayHdlr symbolDisplayHdlr in freeQueue)
				{
					statusStr += symbolDisplayHdlr.Id.ToString() + " ";
				}
				statusStr += "\n" + "In Use queue: ";
				foreach (CtrvSymbolDisplayHdlr symbolDisplayHdlr in inUseQueue)
				{
					statusStr += symbolDisplayHdlr.Id.ToString() + " ";
				}
				return statusStr;
			}
        }
    }
}
