using System;
using CodeComposer;
using CcsMemoryServer;
using CcsMemoryServerCOMInterface;

namespace CacheTagRamViewer
{
	/// <summary>
	/// One CCS task with its memory server; relays the target events the memory server receives.
	/// </summary>
	public class CtrvDspTaskItem : IDisposable
	{
		private DspTask dspTask = null;
		private CcsMemoryServerClass memoryServer = null;
		private CtrvCacheSymbolMgr cacheSymbolMgr = null;
		private string strCoreId = "";
		private long pc = -1;
		private bool isCacheTagRamDecodingSupported = false;
		private bool wasCacheTagRamDecodingSupportedPriorToEvent = false;

		public event EventHandler OnTargetRunningEvent;
		public event EventHandler OnTargetHaltedEvent;
		public event EventHandler OnTargetConnected;
		public event EventHandler OnTargetDisconnected;
		public event EventHandler OnMemoryTypeDescriptorsUpdated;
		public event EventHandler OnSymbolRefreshRequiredEvent;

		public CtrvDspTaskItem(DspTask dspTask, CcsMemoryServerItem memoryServerItem, CcsMemoryServerClass memoryServer)
		{
			this.dspTask = dspTask;
			this.memoryServer = memoryServer;
			strCoreId = memoryServer.CoreNumber.ToString();
			isCacheTagRamDecodingSupported = GetIsCacheTagRamDecodingSupported();
			wasCacheTagRamDecodingSupportedPriorToEvent = isCacheTagRamDecodingSupported;
			cacheSymbolMgr = new CtrvCacheSymbolMgr(this);
			ReadPC();
			EnableMemoryAnalysis();

			CcsMemoryEventHandler events = memoryServer.Target.EventHandler;
			events.DspUserEvent1.OnHaltEvent += new CcsDspUserEvents1Handler.OnHaltHandler(Target_OnHalt);
			events.DspUserEvent1.OnRunningEvent += new CcsDspUserEvents1Handler.OnRunningHandler(Target_OnRunning);
			events.DspUserEvent1.OnNewSymbolEvent += new CcsDspUserEvents1Handler.OnNewSymbolHandler(Target_OnNewSymbol);
			events.DspUserEvent4.OnTargetConnectedEvent += new CcsDspUserEvents4Handler.OnTargetConnectedHandler(Target_OnConnected);
			events.DspUserEvent4.OnTargetDisconnectedEvent += new CcsDspUserEvents4Handler.OnTargetDisconnectedHandler(Target_OnDisconnected);
			memoryServer.OnMemoryHierarchyUpdatedEvent += new EventHandler(MemoryServer_OnMemoryHierarchyUpdated);
			memoryServer.OnMemoryRefreshRequiredEvent += new EventHandler(MemoryServer_OnMemoryRefreshRequired);
		}

		public CcsMemoryServerClass MemoryServer { get { return memoryServer; } }
		public CtrvCacheSymbolMgr CacheSymbolMgr { get { return cacheSymbolMgr; } }
		public DspTask CcsDspTask { get { return dspTask; } }
		public string StrCoreId { get { return strCoreId; } set { strCoreId = value; } }
		public string TaskName { get { return memoryServer.StrTaskName; } }
		/// <summary>Program counter at the last halt, -1 when unknown (running or not readable).</summary>
		public long PC { get { return pc; } }
		public bool IsCacheTagRamDecodingSupported { get { return isCacheTagRamDecodingSupported; } }
		public bool WasCacheTagRamDecodingSupportedPriorToEvent { get { return wasCacheTagRamDecodingSupportedPriorToEvent; } }

		private bool GetIsCacheTagRamDecodingSupported()
		{
			for (short page = 0; page < memoryServer.Target.Info.NumMemoryPages; page++)
			{
				if (memoryServer.IsCacheTagRamDecodingSupported(page)) return true;
			}
			return false;
		}

		// The memory server reads the cache tag RAM only with memory analysis on (the setter also makes it read-only).
		private void EnableMemoryAnalysis()
		{
			for (short page = 0; isCacheTagRamDecodingSupported && page < memoryServer.Target.Info.NumMemoryPages; page++)
			{
				memoryServer.GetServerOwnedGuiPropertiesForPage(page).IsMemoryAnalysisEnabled = true;
			}
		}

		private void ReadPC()
		{
			pc = -1;
			if (memoryServer.Target.Running || memoryServer.Target.Disconnected) return;
			try
			{
				DspUser dspUser = memoryServer.Target.DspUser;
				int id = dspUser.get_DspRegisterId("PC");
				if (id >= 0)
				{
					DspRegister reg = dspUser.CreateDspRegister(id, 1);
					if (dspUser.BlockingRegisterRead(reg, false)) pc = (uint)reg.get_Mem(0);
				}
			}
			catch (Exception e)
			{
				CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, "PC not readable", "CtrvDspTaskItem.ReadPC", e, TaskName);
			}
		}

		private void Raise(EventHandler handler)
		{
			if (handler != null) handler(this, EventArgs.Empty);
		}

		// The memory server reads the register context and the cache tag RAM on a flush (not on its own halt flush);
		// the halted event goes out once that is done and the memory server asks its clients to refresh. It is a client's
		// flush, not a CCSHalt one: a memory window answers CCSHalt with a flush of its own, which would read the tag RAM
		// again and clear the changes of the halt.
		private void Target_OnHalt(object sender, EventArgs e)
		{
			ReadPC();
			memoryServer.FlushAllHostCachesOfTargetMemory((long)EnumReasonForRefresh.eClientInitiatedFlush);
		}

		private void MemoryServer_OnMemoryRefreshRequired(object sender, EventArgs e)
		{
			EnumReasonForRefresh reason = ((ICcsRefreshRequiredArgs)e).Reason;
			if (!memoryServer.Target.Running && !memoryServer.Target.Disconnected &&
				reason != EnumReasonForRefresh.eHaltEvent && reason != EnumReasonForRefresh.eRunningEvent)
			{
				Raise(OnTargetHaltedEvent);
			}
		}
		private void Target_OnRunning(object sender, EventArgs e) { pc = -1; Raise(OnTargetRunningEvent); }
		private void Target_OnNewSymbol(object sender, EventArgs e) { Raise(OnSymbolRefreshRequiredEvent); }
		private void Target_OnConnected(object sender, EventArgs e) { ReadPC(); Raise(OnTargetConnected); }
		private void Target_OnDisconnected(object sender, EventArgs e) { pc = -1; Raise(OnTargetDisconnected); }

		private void MemoryServer_OnMemoryHierarchyUpdated(object sender, EventArgs e)
		{
			wasCacheTagRamDecodingSupportedPriorToEvent = isCacheTagRamDecodingSupported;
			isCacheTagRamDecodingSupported = GetIsCacheTagRamDecodingSupported();
			EnableMemoryAnalysis();
			// Rebuilt descriptors (a reconnect) hold no tag RAM data until the next flush reads it.
			if (isCacheTagRamDecodingSupported) memoryServer.FlushAllHostCachesOfTargetMemory((long)EnumReasonForRefresh.eClientInitiatedFlush);
			Raise(OnMemoryTypeDescriptorsUpdated);
		}

		public void Dispose()
		{
			CcsMemoryEventHandler events = memoryServer.Target.EventHandler;
			events.DspUserEvent1.OnHaltEvent -= new CcsDspUserEvents1Handler.OnHaltHandler(Target_OnHalt);
			events.DspUserEvent1.OnRunningEvent -= new CcsDspUserEvents1Handler.OnRunningHandler(Target_OnRunning);
			events.DspUserEvent1.OnNewSymbolEvent -= new CcsDspUserEvents1Handler.OnNewSymbolHandler(Target_OnNewSymbol);
			events.DspUserEvent4.OnTargetConnectedEvent -= new CcsDspUserEvents4Handler.OnTargetConnectedHandler(Target_OnConnected);
			events.DspUserEvent4.OnTargetDisconnectedEvent -= new CcsDspUserEvents4Handler.OnTargetDisconnectedHandler(Target_OnDisconnected);
			memoryServer.OnMemoryHierarchyUpdatedEvent -= new EventHandler(MemoryServer_OnMemoryHierarchyUpdated);
			memoryServer.OnMemoryRefreshRequiredEvent -= new EventHandler(MemoryServer_OnMemoryRefreshRequired);
		}
	}
}
