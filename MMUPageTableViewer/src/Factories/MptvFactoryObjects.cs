using System;
using System.Collections;

using CcsMemoryServer;

namespace MMUPageTableViewer.Factories
{
	#region MptvFactoryObjectStore classes

	public class MptvAdrsRegionFactory : IDisposable
	{
		#region Fields
		static MptvAdrsRegionFactory instance;
		private bool disposed = false;
		ArrayList freeQueue = null;
		ArrayList inUseQueue = null;
		long lastUsedId = 0;
		private static int numReferences = 0;
		#endregion

		#region Ctor & Dtor
		public MptvAdrsRegionFactory()
		{
			freeQueue = new ArrayList();
			inUseQueue = new ArrayList();
		}
 
		/// <summary>
		///		This method is to be called by the class(es) using this factory. This
		///		method releases *all* resources  and removes the singleton from use by
		///		the application once each class (that uses this) has called this method.
		/// </summary>
		/// <remarks>
		///		Each class must call this method when the class is done with all 
		///		resources (handlers and others) that it had allocated during its use
		///		of this class.
		///		This method implementation checks if <c>numReferences</c> indicates
		///		that there is 1 (or more) class(es) still using this singleton and
		///		befor the <c>singleton</c> is released and method is exited.
		///		The singleton is released <b>ONLY</b> if this method is called by the
		///		one and only class that  used it.
		///		This method depends on the notion that any code using this object
		///		will call this method exactly once (and no more) for each <c>new()</c>
		///		call.
		/// 
		///		We needed this because this object was going out scope but the 
		///		GarabageCollection was not immediately collecting the resources.
		///		There is little we can do (beside calling explicit GCs) during the 
		///		short time befor our application terminates.
		/// </remarks>
		public void Dispose()
		{
			if(numReferences > 0)
			{
				numReferences--;
				if(numReferences <= 0)
				{
					Dispose(true);
					GC.SuppressFinalize(this);
				}
			}
		}

		/// <summary>
		///		Private method to release all resources
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if(disposing)
				{
					//dispose managed resources
					foreach(MptvAdrsRegion faObject in freeQueue)
					{
						faObject.OnRelease -= new EventHandler(OnReleaseAdrsRegionEvent);
					}

				
					foreach(MptvAdrsRegion faObject in inUseQueue)
					{
						faObject.OnRelease -= new EventHandler(OnReleaseAdrsRegionEvent);
					}

					freeQueue.Clear();
					inUseQueue.Clear();
				}
			}
			disposed = true;
		}

		#endregion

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

		public static MptvAdrsRegionFactory GetInstance()
		{
			if (instance == null)
			{
				instance = new MptvAdrsRegionFactory();
			}
			numReferences++;

			return instance;
		}

		public MptvAdrsRegion CreateAdrsRegion()
		{
			MptvAdrsRegion adrsRegion = null;
			if(freeQueue.Count > 0)
			{
				adrsRegion = (MptvAdrsRegion)freeQueue[0];
				freeQueue.Remove(adrsRegion);
				adrsRegion.Status = EnumFactoryObjectStates.Recycled;
			}
			else
			{
				adrsRegion = new MptvAdrsRegion(++lastUsedId);
				adrsRegion.Status = EnumFactoryObjectStates.Created;
				adrsRegion.OnRelease += new EventHandler(OnReleaseAdrsRegionEvent);
			}
			inUseQueue.Add(adrsRegion);
		
			if(CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose  &&
				CcsMemoryServerMgr.TraceRequestDescriptorLifecycle)
			{
				 CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Verbose, false, "After instance created:" + 
					Status, "MptvAdrsRegionFactory.CreateInstance", null, "");
			
			}	
			return adrsRegion;
		}
		/// <summary>
		/// Required option when we're using an event to call back the
		/// object does not contain any references (or pointers!) to the factory
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnReleaseAdrsRegionEvent(object sender, EventArgs e)
		{
			
			int index = inUseQueue.IndexOf(sender);
			if(index >= 0)
			{
				inUseQueue.RemoveAt(index);
				freeQueue.Add(sender);
			}
			else
			{
				if(CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
				{
					 CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, 
						"Attempt to release MptvAdrsRegion that is not inUseQueue. adrsRegion = :" + sender.ToString() +
						"\n" + Status, "MptvAdrsRegionFactory.OnReleaseAdrsRegionEvent", null, "");
				}
			}
			if(CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo  &&
				CcsMemoryServerMgr.TraceRequestDescriptorLifecycle)
			{
				 CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, 
					Status, "MptvAdrsRegionFactory.OnReleaseAdrsRegionEvent", null, "");
			}
			
		}

		public string Status
		{
			get
			{
				string temp = "\nfree queue: ";
				foreach(MptvAdrsRegion adrsRegion in freeQueue)
				{
					temp = temp + adrsRegion.Id + " ";
				}

				temp += "\nIn Use queue: ";
				foreach(MptvAdrsRegion adrsRegion in inUseQueue)
				{
					temp = temp + adrsRegion.Id + " ";
				}

				return temp;
			}
		}
	}
	public class MptvPageTableEntryHdlrFactory : IDisposable
	{
		#region Fields
		static MptvPageTableEntryHdlrFactory instance;
		private bool disposed = false;
		ArrayList freeQueue = null;
		ArrayList inUseQueue = null;
		long lastUsedId = 0;
		private static int numReferences = 0;
		#endregion

		#region Ctor & Dtor
		private MptvPageTableEntryHdlrFactory()
		{
			freeQueue = new ArrayList();
			inUseQueue = new ArrayList();
		}
 
		/// <summary>
		///		This method is to be called by the class(es) using this factory. This
		///		method releases *all* resources  and removes the singleton from use by
		///		the application once each class (that uses this) has called this method.
		/// </summary>
		/// <remarks>
		///		Each class must call this method when the class is done with all 
		///		resources (handlers and others) that it had allocated during its use
		///		of this class.
		///		This method implementation checks if <c>numReferences</c> indicates
		///		that there is 1 (or more) class(es) still using this singleton and
		///		befor the <c>singleton</c> is released and method is exited.
		///		The singleton is released <b>ONLY</b> if this method is called by the
		///		one and only class that  used it.
		///		This method depends on the notion that any code using this object
		///		will call this method exactly once (and no more) for each <c>new()</c>
		///		call.
		/// 
		///		We needed this because this object was going out scope but the 
		///		GarabageCollection was not immediately collecting the resources.
		///		There is little we can do (beside calling explicit GCs) during the 
		///		short time befor our application terminates.
		/// </remarks>
		public void Dispose()
		{
			if(numReferences > 0)
			{
				numReferences--;
				if(numReferences <= 0)
				{
					Dispose(true);
					GC.SuppressFinalize(this);
				}
			}
		}

		/// <summary>
		///		Private method to release all resources
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if(disposing)
				{
					//dispose managed resources
					foreach(IMptvFactoryObject block in freeQueue)
					{
						block.OnRelease -= new EventHandler(OnReleasePageTableEntryHdlrEvent);
					}

				
					foreach(IMptvFactoryObject block in inUseQueue)
					{
						block.OnRelease -= new EventHandler(OnReleasePageTableEntryHdlrEvent);
					}

					freeQueue.Clear();
					inUseQueue.Clear();
				}
			}
			disposed = true;
		}

		#endregion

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

		public static MptvPageTableEntryHdlrFactory GetInstance()
		{
			if (instance == null)
			{
				instance = new MptvPageTableEntryHdlrFactory();
			}
			numReferences++;

			return instance;
		}

		public MMUPageTableViewer.MMUHandlers.MptvPageTableEntryHdlr CreatePageTableEntryHdlr(MMUPageTableViewer.MMUHandlers.MptvPageTableHdlr pageTableHdlr)
		{
			MMUPageTableViewer.MMUHandlers.MptvPageTableEntryHdlr pteHdlr = null;
			if(freeQueue.Count > 0)
			{
				pteHdlr = (MMUPageTableViewer.MMUHandlers.MptvPageTableEntryHdlr)freeQueue[0];
				pteHdlr.PageTableHdlrThatOwnsThisPte = pageTableHdlr;
				freeQueue.Remove(pteHdlr);
				pteHdlr.Status = EnumFactoryObjectStates.Recycled;
			}
			else
			{
				pteHdlr = new MMUPageTableViewer.MMUHandlers.MptvPageTableEntryHdlr(pageTableHdlr, ++lastUsedId);
				pteHdlr.Status = EnumFactoryObjectStates.Created;
				pteHdlr.OnRelease += new EventHandler(OnReleasePageTableEntryHdlrEvent);
			}
			inUseQueue.Add(pteHdlr);
		
			if(CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose  &&
				CcsMemoryServerMgr.TraceRequestDescriptorLifecycle)
			{
				 CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Verbose, false, "After instance created:" + 
					Status, "mptvPageTableEntryHdlr.CreateInstance", null, "");
			
			}	
			return pteHdlr;
		}

		/// <summary>
		/// Required option when we're using an event to call back the
		/// fgObject.
		/// We need to know which Factory OBject (this) the event came from
		/// and which fgOjbect is calling this method
		/// We need to know this to transfers the object from inUseQueue to the 
		/// freeQueue
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnReleasePageTableEntryHdlrEvent(object sender, EventArgs e)
		{
			if(inUseQueue.Contains(sender))
			{
				inUseQueue.Remove(sender);
				freeQueue.Add(sender);
			}
			else
			{
				if(CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
				{
					 CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, 
						"Attempt to release MptvPageTableEntryHdlr that is not inUseQueue. hdlr = :" + sender.ToString() +
						"\n" + Status, "MptvPageTableEntryHdlr.OnReleasePageTableEntryHdlrEvent", null, "");
				}
			}
			if(CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo  &&
				CcsMemoryServerMgr.TraceRequestDescriptorLifecycle)
			{
				 CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, 
					Status, "mptvPageTableEntryHdlr.OnReleasePageTableEntryHdlrEvent", null, "");
			}
			
		}

		/// <summary>
		/// This is required to help the page table viewer to display with minimum delay
		/// when switching between pages.
		/// It resets the handlers in the inUseQueue and puts them back into the free queue.
		/// mptv will use them as needed (recycling of instance).
		/// The reason this is POssible is because the MptvPageTableEntryHdlr class
		/// does not need to be initalized/updated. Its container page table object 
		/// can simply be used to locate the required data at the time that it is needed to
		/// fill in grid cell values.
		/// </summary>
		public void FlushInUseHdlrs()
		{
			int count = inUseQueue.Count;
			MMUPageTableViewer.MMUHandlers.MptvPageTableEntryHdlr pageTblEntryHdlr = null;
			for(int i = 0; i < count; i++)
			{
				pageTblEntryHdlr = inUseQueue[i] as MMUPageTableViewer.MMUHandlers.MptvPageTableEntryHdlr;
				pageTblEntryHdlr.Reset();
				freeQueue.Add(pageTblEntryHdlr);
			}
			inUseQueue.Clear();
			if(CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
			{
				CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, 
					"Flushing " + count.ToString() + " MptvPteDisplayHdlrs : " +
					Status, "MptvPageTableEntryHdlrFactory.FlushInUseHdlrs", null, "");
			}
		}
		public string Status
		{
			get
			{
				string status = " InUse queue count = " + inUseQueue.Count.ToString() + ", Free queue count = " + 
					freeQueue.Count.ToString();
				return status;
			}
		}
	}
	public class MptvPageTableHdlrFactory : IDisposable
	{
		#region Fields
		static MptvPageTableHdlrFactory instance;
		private bool disposed = false;
		ArrayList freeQueue = null;
		ArrayList inUseQueue = null;
		long lastUsedId = 0;
		private static int numReferences = 0;
		#endregion

		#region Ctor & Dtor
		public MptvPageTableHdlrFactory()
		{
			freeQueue = new ArrayList();
			inUseQueue = new ArrayList();
		}
 
		/// <summary>
		///		This method is to be called by the class(es) using this factory. This
		///		method releases *all* resources  and removes the singleton from use by
		///		the application once each class (that uses this) has called this method.
		/// </summary>
		/// <remarks>
		///		Each class must call this method when the class is done with all 
		///		resources (handlers and others) that it had allocated during its use
		///		of this class.
		///		This method implementation checks if <c>numReferences</c> indicates
		///		that there is 1 (or more) class(es) still using this singleton and
		///		befor the <c>singleton</c> is released and method is exited.
		///		The singleton is released <b>ONLY</b> if this method is called by the
		///		one and only class that  used it.
		///		This method depends on the notion that any code using this object
		///		will call this method exactly once (and no more) for each <c>new()</c>
		///		call.
		/// 
		///		We needed this because this object was going out scope but the 
		///		GarabageCollection was not immediately collecting the resources.
		///		There is little we can do (beside calling explicit GCs) during the 
		///		short time befor our application terminates.
		/// </remarks>
		public void Dispose()
		{
			if(numReferences > 0)
			{
				numReferences--;
				if(numReferences <= 0)
				{
					Dispose(true);
					GC.SuppressFinalize(this);
				}
			}
		}

		/// <summary>
		///		Private method to release all resources
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if(disposing)
				{
					//dispose managed resources
					foreach(IMptvFactoryObject block in freeQueue)
					{
						block.OnRelease -= new EventHandler(OnReleasePageTableHdlrEvent);
					}

				
					foreach(IMptvFactoryObject block in inUseQueue)
					{
						block.OnRelease -= new EventHandler(OnReleasePageTableHdlrEvent);
					}

					freeQueue.Clear();
					inUseQueue.Clear();
				}
			}
			disposed = true;
		}

		#endregion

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

		public static MptvPageTableHdlrFactory GetInstance()
		{
			if (instance == null)
			{
				instance = new MptvPageTableHdlrFactory();
			}
			numReferences++;

			return instance;
		}

		public MMUPageTableViewer.MMUHandlers.MptvPageTableHdlr CreatePageTableHdlr(MMUPageTableViewer.MMUHandlers.MptvPageTableHdlr hdlrToCopy, uint domainId, ulong pageTableAdrs, MMUPageTableViewer.MMUHandlers.MptvPageTableEntryHdlr parentPteHdlr)
		{
			MMUPageTableViewer.MMUHandlers.MptvPageTableHdlr pteDisplayhdlr = null;
			if(freeQueue.Count > 0)
			{
				pteDisplayhdlr = (MMUPageTableViewer.MMUHandlers.MptvPageTableHdlr)freeQueue[0];
				freeQueue.Remove(pteDisplayhdlr);
				pteDisplayhdlr.Status = EnumFactoryObjectStates.Recycled;
				pteDisplayhdlr.Config(hdlrToCopy, parentPteHdlr);
				pteDisplayhdlr.DomainIdForThisPageTable = domainId;
				pteDisplayhdlr.TableAdrs = pageTableAdrs;
			}
			else
			{
				pteDisplayhdlr = new MMUPageTableViewer.MMUHandlers.MptvPageTableHdlr(++lastUsedId, hdlrToCopy, domainId, pageTableAdrs, parentPteHdlr);
				pteDisplayhdlr.Status = EnumFactoryObjectStates.Created;
				pteDisplayhdlr.OnRelease += new EventHandler(OnReleasePageTableHdlrEvent);
			}
			inUseQueue.Add(pteDisplayhdlr);
		
			if(CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose  &&
				CcsMemoryServerMgr.TraceRequestDescriptorLifecycle)
			{
				 CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Verbose, false, "After instance created:" + 
					Status, "MptvPageTableHdlrFactory.CreateInstance", null, "");
			
			}	
			return pteDisplayhdlr;
		}
		/// <summary>
		/// Required option when we're using an event to call back the
		/// object does not contain any references (or pointers!) to the factory
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnReleasePageTableHdlrEvent(object sender, EventArgs e)
		{
			
			int index = inUseQueue.IndexOf(sender);
			if(index >= 0)
			{
				inUseQueue.RemoveAt(index);
				freeQueue.Add(sender);
			}
			else
			{
				if(CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
				{
					 CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, 
						"Attempt to release MptvPageTableHdlr that is not inUseQueue. adrsRegion = :" + sender.ToString() +
						"\n" + Status, "MptvPageTableHdlrFactory.OnReleasePteDisplayHdlrEvent", null, "");
				}
			}
			if(CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo  &&
				CcsMemoryServerMgr.TraceRequestDescriptorLifecycle)
			{
				 CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, 
					Status, "MptvPageTableHdlrFactory.OnReleaseAdrsRegionEvent", null, "");
			}
			
		}
		public string Status
		{
			get
			{
				string status = " InUse queue count = " + inUseQueue.Count.ToString() + ", Free queue count = " + 
					freeQueue.Count.ToString();
				return status;
			}
		}
	}
	public class MptvPteDisplayHdlrFactory : IDisposable
	{
		#region Fields
		static MptvPteDisplayHdlrFactory instance;
		private bool disposed = false;
		ArrayList freeQueue = null;
		ArrayList inUseQueue = null;
		long lastUsedId = 0;
		private static int numReferences = 0;
		#endregion

		#region Ctor & Dtor
		public MptvPteDisplayHdlrFactory()
		{
			freeQueue = new ArrayList();
			inUseQueue = new ArrayList();
		}
 
		/// <summary>
		///		This method is to be called by the class(es) using this factory. This
		///		method releases *all* resources  and removes the singleton from use by
		///		the application once each class (that uses this) has called this method.
		/// </summary>
		/// <remarks>
		///		Each class must call this method when the class is done with all 
		///		resources (handlers and others) that it had allocated during its use
		///		of this class.
		///		This method implementation checks if <c>numReferences</c> indicates
		///		that there is 1 (or more) class(es) still using this singleton and
		///		befor the <c>singleton</c> is released and method is exited.
		///		The singleton is released <b>ONLY</b> if this method is called by the
		///		one and only class that  used it.
		///		This method depends on the notion that any code using this object
		///		will call this method exactly once (and no more) for each <c>new()</c>
		///		call.
		/// 
		///		We needed this because this object was going out scope but the 
		///		GarabageCollection was not immediately collecting the resources.
		///		There is little we can do (beside calling explicit GCs) during the 
		///		short time befor our application terminates.
		/// </remarks>
		public void Dispose()
		{
			if(numReferences > 0)
			{
				numReferences--;
				if(numReferences <= 0)
				{
					Dispose(true);
					GC.SuppressFinalize(this);
				}
			}
		}

		/// <summary>
		///		Private method to release all resources
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if(disposing)
				{
					//dispose managed resources
					foreach(IMptvFactoryObject block in freeQueue)
					{
						block.OnRelease -= new EventHandler(OnReleasePteDisplayHdlrEvent);
					}

				
					foreach(IMptvFactoryObject block in inUseQueue)
					{
						block.OnRelease -= new EventHandler(OnReleasePteDisplayHdlrEvent);
					}

					freeQueue.Clear();
					inUseQueue.Clear();
				}
			}
			disposed = true;
		}

		#endregion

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

		public static MptvPteDisplayHdlrFactory GetInstance()
		{
			if (instance == null)
			{
				instance = new MptvPteDisplayHdlrFactory();
			}
			numReferences++;

			return instance;
		}

		public MMUPageTableViewer.MMUHandlers.MptvPteDisplayHdlr CreatePteDisplayHdlr()
		{
			MMUPageTableViewer.MMUHandlers.MptvPteDisplayHdlr pteDisplayHdlr = null;
			if(freeQueue.Count > 0)
			{
				pteDisplayHdlr = (MMUPageTableViewer.MMUHandlers.MptvPteDisplayHdlr)freeQueue[0];
				freeQueue.Remove(pteDisplayHdlr);
				pteDisplayHdlr.Status = EnumFactoryObjectStates.Recycled;
			}
			else
			{
				pteDisplayHdlr = new MMUPageTableViewer.MMUHandlers.MptvPteDisplayHdlr(++lastUsedId);
				pteDisplayHdlr.Status = EnumFactoryObjectStates.Created;
				pteDisplayHdlr.OnRelease += new EventHandler(OnReleasePteDisplayHdlrEvent);
			}
			inUseQueue.Add(pteDisplayHdlr);
		
			if(CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose  &&
				CcsMemoryServerMgr.TraceRequestDescriptorLifecycle)
			{
				 CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Verbose, false, "After instance created:" + 
					Status, "MptvPteDisplayHdlrFactory.CreateInstance", null, "");
			
			}	
			return pteDisplayHdlr;
		}
		/// <summary>
		/// Required option when we're using an event to call back the
		/// object does not contain any references (or pointers!) to the factory
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnReleasePteDisplayHdlrEvent(object sender, EventArgs e)
		{
			
			int index = inUseQueue.IndexOf(sender);
			if(index >= 0)
			{
				inUseQueue.RemoveAt(index);
				freeQueue.Add(sender);
			}
			else
			{
				if(CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
				{
					 CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, 
						"Attempt to release MptvPteDisplayHdlr that is not inUseQueue. adrsRegion = :" + sender.ToString() +
						"\n" + Status, "MptvPteDisplayHdlrFactory.OnReleasePteDisplayHdlrEvent", null, "");
				}
			}
			
		}

		/// <summary>
		/// This is required to help the page table viewer to display with minimum delay
		/// when switching between pages.
		/// It resets the handlers in the inUseQueue and puts them back into the free queue.
		/// mptv will use them as needed (recycling of instance).
		/// </summary>
		public void FlushInUseHdlrs()
		{
			int count = inUseQueue.Count;
			MMUPageTableViewer.MMUHandlers.MptvPteDisplayHdlr pteDisplayHdlr = null;
			for(int i = 0; i < count; i++)
			{
				pteDisplayHdlr = inUseQueue[i] as MMUPageTableViewer.MMUHandlers.MptvPteDisplayHdlr;
				pteDisplayHdlr.Reset();
				freeQueue.Add(pteDisplayHdlr);
			}
			inUseQueue.Clear();
			if(CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
			{
				CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, 
					"Flushing " + count.ToString() + " MptvPteDisplayHdlrs : " +
					Status, "MptvPteDisplayHdlrFactory.FlushInUseHdlrs", null, "");
			}
		}
		public string Status
		{
			get
			{
				string status = " InUse queue count = " + inUseQueue.Count.ToString() + ", Free queue count = " + 
					freeQueue.Count.ToString();
				return status;
			}
		}
	}
	#endregion
}
