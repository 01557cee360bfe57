/*
 * Wraps one CCS DSP task and its memory server, caches the target's program counter, and relays
 * target events to listeners. The constructor reads the PC and then subscribes to the halt,
 * running, connect, disconnect and memory-refresh notifications. Each handler first updates the
 * cached PC and then re-raises a matching event with this item as sender. Dispose removes the same
 * five subscriptions.
 */
using System;
using CodeComposer;
using CcsMemoryServer;

namespace MMUPageTableViewer
{
	/// <summary>
	/// One CCS task with its memory server; relays the target events the memory server receives.
	/// </summary>
	public class MptvDspTaskItem : IDisposable
	{
		private DspTask dspTask = null;
		private CcsMemoryServerClass memoryServer = null;
		/// <summary>
		/// Starts as the memory server's core number, but callers may overwrite it through
		/// StrCoreId.
		/// </summary>
		private string strCoreId = "";
		private long pc = -1;

		/// <summary>
		/// fullRefreshRequired is true when the whole memory view must be redrawn, not just the
		/// range startAdrs..startAdrs+lengthInMAUs.
		/// </summary>
		public delegate void OnMemoryUpdateHandler(object sender, long startAdrs, long lengthInMAUs, bool fullRefreshRequired);

		public event EventHandler OnTargetRunningEvent;
		public event EventHandler OnTargetHaltedEvent;
		public event EventHandler OnTargetConnected;
		public event EventHandler OnTargetDisconnected;
		public event OnMemoryUpdateHandler OnMemoryUpdateEvent;

		public MptvDspTaskItem(DspTask dspTask, CcsMemoryServerClass memoryServer)
		{
			this.dspTask = dspTask;
			this.memoryServer = memoryServer;
			strCoreId = memoryServer.CoreNumber.ToString();
			ReadPC();

			CcsMemoryEventHandler events = memoryServer.Target.EventHandler;
			events.DspUserEvent1.OnHaltEvent += new CcsDspUserEvents1Handler.OnHaltHandler(Target_OnHalt);
			events.DspUserEvent1.OnRunningEvent += new CcsDspUserEvents1Handler.OnRunningHandler(Target_OnRunning);
			events.DspUserEvent4.OnTargetConnectedEvent += new CcsDspUserEvents4Handler.OnTargetConnectedHandler(Target_OnConnected);
			events.DspUserEvent4.OnTargetDisconnectedEvent += new CcsDspUserEvents4Handler.OnTargetDisconnectedHandler(Target_OnDisconnected);
			memoryServer.OnMemoryRefreshRequiredEvent += new EventHandler(MemoryServer_OnMemoryRefreshRequired);
		}

		public CcsMemoryServerClass MemoryServer { get { return memoryServer; } }
		public DspTask CcsDspTask { get { return dspTask; } }
		public string StrCoreId { get { return strCoreId; } set { strCoreId = value; } }
		public string TaskName { get { return memoryServer.StrTaskName; } }
		/// <summary>Program counter at the last halt, -1 when unknown (running or not readable).</summary>
		public long PC { get { return pc; } }

		public override string ToString() { return TaskName; }

		/// <summary>
		/// Resets pc to -1 before anything else, so a running or disconnected target, an unknown
		/// "PC" register id, a failed blocking read or an exception all leave -1. On success the
		/// (uint) cast keeps the value in 0..4294967295, so a real PC can never equal -1.
		/// </summary>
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
				// Logged at Info level and not rethrown, because an unreadable PC is expected on
				// some targets.
				CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, "PC not readable", "MptvDspTaskItem.ReadPC", e, TaskName);
			}
		}

		/// <summary>
		/// Skips the call when nothing is subscribed.
		/// </summary>
		private void Raise(EventHandler handler)
		{
			if (handler != null) handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Halt and connect re-read the PC before raising, so subscribers reading PC inside their
		/// handler see the new value; running and disconnect clear it.
		/// </summary>
		private void Target_OnHalt(object sender, EventArgs e) { ReadPC(); Raise(OnTargetHaltedEvent); }
		private void Target_OnRunning(object sender, EventArgs e) { pc = -1; Raise(OnTargetRunningEvent); }
		private void Target_OnConnected(object sender, EventArgs e) { ReadPC(); Raise(OnTargetConnected); }
		private void Target_OnDisconnected(object sender, EventArgs e) { pc = -1; Raise(OnTargetDisconnected); }

		/// <summary>
		/// Event args that are not CcsRefreshRequiredEventArgs are ignored. The partial-refresh
		/// flag is inverted into fullRefreshRequired.
		/// </summary>
		private void MemoryServer_OnMemoryRefreshRequired(object sender, EventArgs e)
		{
			CcsRefreshRequiredEventArgs args = e as CcsRefreshRequiredEventArgs;
			if (args != null && OnMemoryUpdateEvent != null)
				OnMemoryUpdateEvent(this, args.Address, args.NumMAUs, !args.OnlyPartOfMemoryRequiresRefresh);
		}

		/// <summary>
		/// Unsubscribing with new delegate instances works because delegates compare equal by
		/// target and method. Call this when discarding the item, or the server's events keep it
		/// alive and keep calling it.
		/// </summary>
		public void Dispose()
		{
			CcsMemoryEventHandler events = memoryServer.Target.EventHandler;
			events.DspUserEvent1.OnHaltEvent -= new CcsDspUserEvents1Handler.OnHaltHandler(Target_OnHalt);
			events.DspUserEvent1.OnRunningEvent -= new CcsDspUserEvents1Handler.OnRunningHandler(Target_OnRunning);
			events.DspUserEvent4.OnTargetConnectedEvent -= new CcsDspUserEvents4Handler.OnTargetConnectedHandler(Target_OnConnected);
			events.DspUserEvent4.OnTargetDisconnectedEvent -= new CcsDspUserEvents4Handler.OnTargetDisconnectedHandler(Target_OnDisconnected);
			memoryServer.OnMemoryRefreshRequiredEvent -= new EventHandler(MemoryServer_OnMemoryRefreshRequired);
		}
	}
}
