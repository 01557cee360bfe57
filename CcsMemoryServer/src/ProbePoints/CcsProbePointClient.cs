/*
 * Connects one named probe-point user to the target. The constructor creates a DspUser from the
 * memory server's target task and attaches two handler objects, whose halt, name-request and
 * refresh-window events are routed to private methods here. A halt while the target reports
 * Running, and every refresh-window event, are passed on as OnProbePointHitEvent, and each set of
 * IsHaltedDueToProbePoint raises the internal changed event. Release first raises
 * OnProbePointClientReleasedEvent and then disposes, which detaches the handlers and releases the
 * DspUser.
 */
using System;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;
using System.Runtime.InteropServices;

namespace CcsMemoryServer.ProbePoints
{
	/// <summary>
	/// Summary description for CcsProbePointClient.
	/// </summary>
	public class CcsProbePointClient : IDisposable
	{
		private CcsMemoryServerClass ccsMemoryServer = null;
		private CodeComposer.DspUser dspUser = null;
		private CcsDspUserEvents1Handler dspUserEventsHandler = null;
		private CcsDspUserEvents11Handler dspUserEvents11Handler = null;
		private string clientName = "CcsMemoryServerClient";
		private bool isHaltedDueToProbePoint = false;

		internal CcsProbePointClient(CcsMemoryServerClass memoryServer, string clientName)
		{
			this.ccsMemoryServer = memoryServer;
			this.clientName = clientName;
			this.dspUser = ccsMemoryServer.Target.DspTask.CreateDspUser() as CodeComposer.DspUser;
			this.dspUserEventsHandler = new CcsDspUserEvents1Handler(dspUser, this);
			this.dspUserEventsHandler.OnGetUserNameForProbePointsEvent += new CcsMemoryServer.CcsDspUserEvents1Handler.OnGetUserNameForProbePointsEventHandler(dspUser_OnGetUserNameForProbePoints);
			this.dspUserEventsHandler.OnHaltEvent += new CcsMemoryServer.CcsDspUserEvents1Handler.OnHaltHandler(dspUser_OnHalt);
			this.dspUserEvents11Handler = new CcsDspUserEvents11Handler(dspUser, this);
			this.dspUserEvents11Handler.OnRefreshWindowEvent += new CcsMemoryServer.CcsDspUserEvents11Handler.OnRefreshWindowHandler(dspUser_OnRefreshWindow);
		}

		public string ClientName
		{
			get { return clientName; }
			set { clientName = value; }
		}

		public bool IsHaltedDueToProbePoint
		{
			get { return isHaltedDueToProbePoint; }
			// The changed event fires on every set, even when the value stays the same.
			set 
			{ 
				isHaltedDueToProbePoint = value;
				if (OnIsHaltedDueToProbePointChangedEvent != null)
				{
					OnIsHaltedDueToProbePointChangedEvent(this, EventArgs.Empty);
				}
			}
		}
		/// <summary>
		/// Answers the DspUser's name request with the current clientName, so a later ClientName
		/// change is what it reports.
		/// </summary>
		private void dspUser_OnGetUserNameForProbePoints(object sender, out string Name)
		{
			Name = this.clientName;
		}
		
		public delegate void OnProbePointHitHandler(object sender, EventArgs args);
		public event OnProbePointHitHandler OnProbePointHitEvent;
		internal event EventHandler OnProbePointClientReleasedEvent;
		internal event EventHandler OnIsHaltedDueToProbePointChangedEvent;

		public void Release()
		{
			if (OnProbePointClientReleasedEvent != null)
			{
				OnProbePointClientReleasedEvent(this, EventArgs.Empty);
			}
			Dispose();
		}

		/// <summary>
		/// The flag is set and the hit is forwarded only when Target.Running is true at the time of
		/// the halt event; otherwise the flag is cleared and nothing is forwarded.
		/// </summary>
		private void dspUser_OnHalt(object sender, EventArgs args)
		{
			if (ccsMemoryServer.Target.Running)
			{
				this.IsHaltedDueToProbePoint = true;
				if (OnProbePointHitEvent != null)
				{
					OnProbePointHitEvent(this, args);
				}
			}
			else
			{
				this.IsHaltedDueToProbePoint = false;
			}
		}

		/// <summary>
		/// Forwards a probe-point hit without touching IsHaltedDueToProbePoint.
		/// </summary>
		private void dspUser_OnRefreshWindow (object sender, EventArgs args)
		{
			if (OnProbePointHitEvent != null)
			{
				OnProbePointHitEvent(this, args);
			}
		}

		//Implement IDisposable.
		public void Dispose() 
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The disposed flag makes repeat calls do nothing. Any exception from detaching handlers
		/// or releasing the COM object is swallowed, and the fields are nulled either way.
		/// </summary>
		protected virtual void Dispose(bool disposing) 
		{
			// Check to see if Dispose has already been called.
			if(!this.disposed) 
			{
				// If disposing equals true, dispose all managed 
				// and unmanaged resources.
				if(disposing) 
				{
					//Perform cleanup here
					try
					{
						dspUserEventsHandler.OnGetUserNameForProbePointsEvent -= new CcsMemoryServer.CcsDspUserEvents1Handler.OnGetUserNameForProbePointsEventHandler(dspUser_OnGetUserNameForProbePoints);
						dspUserEventsHandler.OnHaltEvent -= new CcsMemoryServer.CcsDspUserEvents1Handler.OnHaltHandler(dspUser_OnHalt);
						if (dspUserEventsHandler != null)
						{
							dspUserEventsHandler.Dispose();
						}
						dspUserEvents11Handler.OnRefreshWindowEvent -= new CcsMemoryServer.CcsDspUserEvents11Handler.OnRefreshWindowHandler(dspUser_OnRefreshWindow);
						if (dspUserEvents11Handler != null)
						{
							dspUserEvents11Handler.Dispose();
						}
						if (dspUser != null)
						{
							// Releases the runtime wrapper only when dspUser is a COM object.
							if (Marshal.IsComObject(dspUser)) Marshal.ReleaseComObject(dspUser);
						}
					}
					catch
					{
					}
					
					dspUser = null;
					ccsMemoryServer = null;
				}
				
				//Indicate that the instance has been disposed.
				disposed = true;
			}
		}

		private bool disposed = false;
	}
}
