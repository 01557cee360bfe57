/*
 * Manages the link to the memory server manager and the DSP task items built from it. ConnectToCcs
 * obtains the manager and fills the task list with targets that are ready and support virtual
 * memory. It then gives each item a distinct core id and picks a host item for the given DSP task.
 * Every change of ConnectionStatus raises OnConnectionStatusChanged with the new state.
 * Disconnect, also reached through Dispose, disposes the items and releases their memory servers
 * and the manager; it acts only while Connected.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Timers;

using CcsMemoryServerCOMInterface;
using CcsMemoryServer;
using CodeComposer;

namespace MMUPageTableViewer
{
	/// <summary>
	/// Summary description for MptvConnectionMgr.
	/// </summary>
	public class MptvConnectionMgr
	{
		private CcsMemoryServerMgr    ccsMemoryServerMgr = null;
		FormPageTableView owner=null;
		
		ArrayList listOfDspTaskItems = null;
		MptvDspTaskItem   hostDspTaskItem = null;

		bool   isConnected=false;
		
		EnumConnectionStates connectionStatus = EnumConnectionStates.Disconnected;

		EventArgs args = new System.EventArgs();

		public MptvConnectionMgr(FormPageTableView owner)
		{
			this.owner = owner; 
			listOfDspTaskItems = new ArrayList();

			connectionStatus = EnumConnectionStates.Disconnected;
		}

		public ArrayList ListOfDspTaskItems
		{
			get
			{ return listOfDspTaskItems; }
		}
		
		public MptvDspTaskItem HostDspTaskItem
		{
			get
			{ return hostDspTaskItem; }
		}
		
		public bool IsConnected
		{
			get { return isConnected; }
		}
		
		/// <summary>
		/// Disconnecting has no case here, so it reads as an empty string.
		/// </summary>
		public string StrConnectionStatus
		{
			get
			{
				string strConnectionStatus = "";
				switch(connectionStatus)
				{
					case EnumConnectionStates.Disconnected:
						strConnectionStatus = "Disconnected.";
						break;
					case EnumConnectionStates.Connecting:
						strConnectionStatus = "Initializing...";
						break;
					case EnumConnectionStates.Connected:
						strConnectionStatus = "Ready.";
						break;
				}
				return strConnectionStatus;
			}
			
		}

		public EnumConnectionStates ConnectionStatus
		{
			get
			{ return connectionStatus; }
			set
			{ 
				// The event fires only on an actual change, so setting the same state twice raises
				// nothing.
				if (connectionStatus != value)
				{
					connectionStatus = value;
					this.ConnectionStatusChanged();	/* raise the event */

				}
			}
		}

		public void GetListOfCcsCpus(ComboBox comboBox)
		{
			comboBox.Items.Clear();
			foreach (MptvDspTaskItem taskItem in this.ListOfDspTaskItems)
			{
				comboBox.Items.Add(taskItem);
			}
		}
		
		/// <summary>
		/// Status goes to Connecting before the manager is fetched, then to Connected or
		/// Disconnected, and listeners see both transitions. Returns null when no manager is
		/// available or no host item is found, though in the latter case the status is still
		/// Connected.
		/// </summary>
		public MptvDspTaskItem ConnectToCcs(DspTask dspTask)
		{
			hostDspTaskItem = null;
			
			this.ConnectionStatus = EnumConnectionStates.Connecting;

			// initialize cmscom connection
			ccsMemoryServerMgr = CcsMemoryServerMgr.GetInstance();
			if (ccsMemoryServerMgr != null)
			{
				this.GetListOfMptvDspTaskItems();
				this.hostDspTaskItem = this.GetHostDspTaskItem(dspTask);

				this.ConnectionStatus = EnumConnectionStates.Connected;
			}
			else
			{
				this.ConnectionStatus = EnumConnectionStates.Disconnected;
			}
			return hostDspTaskItem;
		}

		public void Disconnect()
		{
			if (this.connectionStatus == EnumConnectionStates.Connected)
			{
				this.ConnectionStatus = EnumConnectionStates.Disconnecting;
				foreach(MptvDspTaskItem mptvDspTaskItem in this.ListOfDspTaskItems)
				{
					mptvDspTaskItem.Dispose();
					CcsMemoryServerMgr.ReleaseMemoryServer(mptvDspTaskItem.MemoryServer);
				}
				// A host item built by the fallback in GetHostDspTaskItem is not in the list, so
				// it is disposed and its server released separately here.
				if (this.hostDspTaskItem != null && !this.ListOfDspTaskItems.Contains(this.hostDspTaskItem))
				{
					this.hostDspTaskItem.Dispose();
					CcsMemoryServerMgr.ReleaseMemoryServer(this.hostDspTaskItem.MemoryServer);
				}
				this.ListOfDspTaskItems.Clear();
				
				if (ccsMemoryServerMgr != null)
				{
					ccsMemoryServerMgr.Dispose();
				}
				this.ConnectionStatus = EnumConnectionStates.Disconnected;
			}
		}

		/// <summary>
		/// Rebuilds the list from scratch. If no manager is held it does nothing, leaving the old
		/// list in place.
		/// </summary>
		public void GetListOfMptvDspTaskItems()
		{
			if (ccsMemoryServerMgr != null)
			{
				this.ListOfDspTaskItems.Clear();

				MptvDspTaskItem taskItem = null;
				foreach(CcsMemoryServerItem serverItem in ccsMemoryServerMgr.ListOfMemoryServers)
				{
					// Targets that are not ready, or lack virtual memory support, are skipped.
					if (serverItem.Target.Info.XmlDeviceInfoHandler.ReadyToUse && serverItem.Target.Info.XmlDeviceInfoHandler.IsVirtualMemorySupported)
					{
						taskItem = new MptvDspTaskItem(serverItem.Target.DspTask, CcsMemoryServerMgr.GetMemoryServer(serverItem.Target.DspTask));
						this.ListOfDspTaskItems.Add(taskItem);
					}
				}
				EnsureAllCoreIdsAreUnique();
			}
		}

		/// <summary>
		/// With exactly one task item, that item is taken as host without comparing tasks.
		/// Otherwise the last item whose task equals the given one wins. If none matches, a new
		/// item is built from the matching memory server entry, but it is not added to the list.
		/// </summary>
		public MptvDspTaskItem GetHostDspTaskItem(DspTask debugControlWindowDspTask)
		{
			MptvDspTaskItem hostDspTaskItem = null;

			if (this.ListOfDspTaskItems.Count == 1)
			{
				hostDspTaskItem = this.ListOfDspTaskItems[0] as MptvDspTaskItem;
			}
			else
			{
				foreach(MptvDspTaskItem taskItem in this.ListOfDspTaskItems)
				{
					if (taskItem.CcsDspTask != null && 
						debugControlWindowDspTask.Equals(taskItem.CcsDspTask)) // compare COM objects 
					{
						hostDspTaskItem = taskItem;
					}
				}
			}
			if (hostDspTaskItem == null && ccsMemoryServerMgr != null)
			{
				foreach(CcsMemoryServerItem serverItem in ccsMemoryServerMgr.ListOfMemoryServers)
				{
					if (serverItem.Target.DspTask.Equals(debugControlWindowDspTask))
					{
						hostDspTaskItem = new MptvDspTaskItem(serverItem.Target.DspTask, CcsMemoryServerMgr.GetMemoryServer(serverItem.Target.DspTask));
					}
				}
			}	
			return hostDspTaskItem;
		}

        /// <summary>
        /// The first pass fills empty ids with the item's position, so empty ids at positions 0 and
        /// 2 become "[0]" and "[2]". The second pass compares each id with every later one,
        /// ignoring case. On a match the earlier item is renamed to its position, so ids "A", "a",
        /// "B" become "[0]", "a", "B".
        /// </summary>
        public void EnsureAllCoreIdsAreUnique()
        {
            MptvDspTaskItem mptvDspTaskItem = null;
            int i = 0;
            // if all or some core ids are empty, set the missing ones to an integer index as a string.
            foreach (MptvDspTaskItem taskItem in this.listOfDspTaskItems)
            {
                if (taskItem.StrCoreId == null || taskItem.StrCoreId.Length == 0)
                {
                    taskItem.StrCoreId = "[" + i.ToString() + "]";
                }
                i++;
            }

            // check for duplicate core ids
            i = 0;
            foreach (MptvDspTaskItem taskItem in this.listOfDspTaskItems)
            {
                for (int k = i + 1; k < listOfDspTaskItems.Count; k++)
                {
                    mptvDspTaskItem = this.listOfDspTaskItems[k] as MptvDspTaskItem;
                    if (mptvDspTaskItem.StrCoreId.ToLower().Equals(taskItem.StrCoreId.ToLower()))
                    {
                        taskItem.StrCoreId = "[" + i.ToString() + "]";
                    }
                }
                i++;
            }
        }
		
		#region ConnectionStatusChanged Event
		public delegate void OnConnectionStatusChangedEventHandler(object sender, EventArgs e);
		public event OnConnectionStatusChangedEventHandler OnConnectionStatusChanged;

		/// <summary>
		/// Sends the state just stored, wrapped in ConnectionStateEventArgs.
		/// </summary>
		protected virtual void ConnectionStatusChanged()
		{
			if (OnConnectionStatusChanged != null)
			{
				OnConnectionStatusChanged (this, new ConnectionStateEventArgs(this.connectionStatus));
			}
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Only calls Disconnect, so it does nothing unless the status is Connected.
		/// </summary>
		public void Dispose()
		{
			Disconnect();
		}

		#endregion
	}

	/// <summary>
	/// Carries the connection state at the moment OnConnectionStatusChanged was raised.
	/// </summary>
	public class ConnectionStateEventArgs : EventArgs
	{
		EnumConnectionStates connectionState = EnumConnectionStates.Disconnected;

		public ConnectionStateEventArgs(EnumConnectionStates connectionState)
		{
			this.connectionState = connectionState;
		}

		public EnumConnectionStates ConnectionState
		{
			get
			{ return connectionState; }
			set
			{ connectionState = value; }
		}
	}
}
