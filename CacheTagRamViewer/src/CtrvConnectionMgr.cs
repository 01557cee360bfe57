using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;
using CcsMemoryServer;
using CodeComposer;


namespace CacheTagRamViewer
{
	/// <summary>
	/// Summary description for CtrvConnectionMgr.
	/// </summary>
	public class CtrvConnectionMgr
	{
		//-------------------------------
		// Member Data
		//-------------------------------
		private CcsMemoryServerMgr		ccsMemoryServerMgr      = null;
		private FormCacheView           owner                   = null;
		private ArrayList				listOfDspTaskItems	    = null;
		private CtrvDspTaskItem		    hostDspTaskItem         = null;
		private bool					isConnected				= false;
		private EnumConnectionStates	connectionStatus		= EnumConnectionStates.Disconnected;

		//-------------------------------
		// Event Data 
		//-------------------------------
		#region Event Data 
		public delegate void OnConnectionStatusChangedEventHandler(object sender, EventArgs e);
		public event OnConnectionStatusChangedEventHandler OnConnectionStatusChanged;
		public event EventHandler OnDspTaskItemCacheTagEnabledStatusChanged;
		private EventArgs args                              = new EventArgs();
		#endregion

		//-------------------------------
		// Constructors
		//-------------------------------
		
		// Normal Constructor
		public CtrvConnectionMgr(FormCacheView owner)
		{
			this.owner = owner;
			listOfDspTaskItems = new ArrayList();
			connectionStatus = EnumConnectionStates.Disconnected;
		}//end: Constructor

		//-------------------------------
		// Accessors
		//-------------------------------
		#region Accessors
		public ArrayList ListOfDspTaskItems
		{
			get
			{
				return listOfDspTaskItems;
			}
		}//end: ListOfDspTaskItems
		//-------------------------------
		public CtrvDspTaskItem HostDspTaskItem
		{
			get
			{
				return hostDspTaskItem;
			}
		}//end: HostDspTaskItem
		//-------------------------------
		public bool IsConnected
		{
			get
			{
				return isConnected;
			}
		}//end: IsConnected
		//-------------------------------
		// returns a string that describes the current connection status
		public string StrConnectionStatus
		{
			get
			{
				string retval="";
				switch(connectionStatus)
				{
					case EnumConnectionStates.Disconnected:
						retval = "Disconnected.";
						break;

					case EnumConnectionStates.Connecting:
						retval = "Initializing...";
						break;
					
					case EnumConnectionStates.Connected:
						retval = "Ready.";
						break;
					
				}// end: switch(currentConState)

				return retval;
			}//end: get
		}//end StrConnectionStatus
		//-------------------------------
		public EnumConnectionStates ConnectionStatus
		{
			get
			{
				return connectionStatus;
			}
			set
			{
				if (connectionStatus != value)
				{
					connectionStatus = value;
					ConnectionStatusChanged();
				}
			}
		}//end: ConnectionStatus
		#endregion

		//-------------------------------
		// Methods
		//-------------------------------
		#region Methods
		// Fills the combo box with the loaded dsp task items
		public void GetListOfCcsCpus(ComboBox comboBox)
		{
			comboBox.Items.Clear();
			foreach (CtrvDspTaskItem task in ListOfDspTaskItems)
			{
				comboBox.Items.Add(task);
			}
		}// end: GetListOfTasks
		//-------------------------------
		// Connects to the memory server and returns the task item that matches the given dsp task
		public CtrvDspTaskItem ConnectToCcs(DspTask dspTask)
		{
			hostDspTaskItem = null;
			ConnectionStatus = EnumConnectionStates.Connecting;

			ccsMemoryServerMgr = CcsMemoryServerMgr.GetInstance();
			if (ccsMemoryServerMgr != null)
			{
				GetListOfCtrvDspTaskItems();
				hostDspTaskItem = GetHostDspTaskItem(dspTask);
				isConnected = true;
				ConnectionStatus = EnumConnectionStates.Connected;
			}

			return hostDspTaskItem;
		}// end: ConnectToCcs
		//-------------------------------
		// Releases all task items and memory servers, changing the connection status
		public void Disconnect()
		{
			if(connectionStatus == EnumConnectionStates.Connected)
			{
				ConnectionStatus = EnumConnectionStates.Disconnecting;

				foreach (CtrvDspTaskItem dspTaskItem in ListOfDspTaskItems)
				{
					dspTaskItem.Dispose();
					CcsMemoryServerMgr.ReleaseMemoryServer(dspTaskItem.MemoryServer);
				}// end: for every loaded CCS file

				if (hostDspTaskItem != null && !ListOfDspTaskItems.Contains(hostDspTaskItem))
				{
					hostDspTaskItem.Dispose();
					CcsMemoryServerMgr.ReleaseMemoryServer(hostDspTaskItem.MemoryServer);
				}

				ListOfDspTaskItems.Clear();

				// Clean up CCS Object Model
				if(ccsMemoryServerMgr != null)
				{
					ccsMemoryServerMgr.Dispose();
				}
				isConnected = false;
				ConnectionStatus = EnumConnectionStates.Disconnected;
			}// end: if currently connected
			
		}// end: Disconnect
		//-------------------------------
		// Converts the Ccs Tasks into CtrvDspTaskItems
		public void GetListOfCtrvDspTaskItems()
		{
			if (ccsMemoryServerMgr != null)
			{
				ListOfDspTaskItems.Clear();

				CtrvDspTaskItem aTask = null;
				foreach (CcsMemoryServerItem memoryServer in ccsMemoryServerMgr.ListOfMemoryServers)
				{
					// Get list of DspTask objects from the Code Composer Studio
					if(memoryServer.Target.Info.XmlDeviceInfoHandler.ReadyToUse &&
						memoryServer.Target.Info.XmlDeviceInfoHandler.IsGTI_GetMemWithStatSupported)
					{
						aTask = new CtrvDspTaskItem(memoryServer.Target.DspTask, memoryServer, CcsMemoryServerMgr.GetMemoryServer(memoryServer.Target.DspTask));
						aTask.OnMemoryTypeDescriptorsUpdated += dspTaskItem_OnMemoryTypeDescriptorsUpdated;

						// Add to list of ccs tasks
						ListOfDspTaskItems.Add(aTask );
					}
				}

				// ensure that the core id for each entry is unique other than for the case where null is the core id
				EnsureAllCoreIdsAreUnique();
			}
		}//end: GetListOfCtrvDspTaskItems
		//-------------- ----------------
		// Returns a specific dsp task from a CCS Dsp Task
		public CtrvDspTaskItem GetHostDspTaskItem(DspTask debugControlWindowDspTask)
		{
			CtrvDspTaskItem retval = null;

			foreach (CtrvDspTaskItem task in ListOfDspTaskItems)
			{
				if (debugControlWindowDspTask.Equals(task.CcsDspTask))
				{
					retval = task;
				}
			}
			if (retval == null)
			{
				// Ok, this looks like one of the ccs tasks (that were EXCLUDED because they were not
				// CacheTagRam enabled) is the current task... create a task item for it
				if (ccsMemoryServerMgr != null)
				{
					foreach(CcsMemoryServerItem memoryServer in ccsMemoryServerMgr.ListOfMemoryServers)
					{
						if (memoryServer.Target.DspTask.Equals(debugControlWindowDspTask) )
						{
							retval = new CtrvDspTaskItem(memoryServer.Target.DspTask, memoryServer, CcsMemoryServerMgr.GetMemoryServer(memoryServer.Target.DspTask));
						}
					}//end: FOR each task
				}
			}

			return retval;
		}// end: GetHostDspTaskItem
		//-------------------------------
		// Gives every dsp task item a core id that is unique within the list
		public void EnsureAllCoreIdsAreUnique()
		{
			// check the core ids for any that match with preceeding core ids in the array
			CtrvDspTaskItem dspTaskItem2;
			int ndx1 = 0;
			
			// for all the dspTaskItems loaded
			foreach (CtrvDspTaskItem dspTaskItem1 in listOfDspTaskItems)
			{
				// if the target returns no core id....go ahead put a place holder in it
				if (dspTaskItem1.StrCoreId == null || dspTaskItem1.StrCoreId.Length == 0)
				{
					dspTaskItem1.StrCoreId = "[" + ndx1.ToString() + "]";
				}
				ndx1++;
			}

			ndx1 = 0;
			// for all the dspTaskItems loaded
			foreach (CtrvDspTaskItem dspTaskItem1 in listOfDspTaskItems)
			{
				// check to see if any of the core ids in the list are this same - if they are
				// modify the core id so it is unique
				for (int ndx2 = ndx1 + 1; ndx2 < listOfDspTaskItems.Count; ndx2++)
				{
					dspTaskItem2 = listOfDspTaskItems[ndx2] as CtrvDspTaskItem;
					if (dspTaskItem2.StrCoreId.ToLower().Equals(dspTaskItem1.StrCoreId.ToLower()) == true)
					{
						dspTaskItem1.StrCoreId = "[" + ndx1.ToString() + "]";
					}
				}
				ndx1++;
			}
		}// end: EnsureAllCoreIdsAreUnique
		//-------------------------------
		// Handler for event that occurs when a memory Type descriptor is updated
		// this indicates that the cache tag ram decoding status may have changed.
		private void dspTaskItem_OnMemoryTypeDescriptorsUpdated(object sender, EventArgs e)
		{
			// Notify listeners when the task has just become cache tag ram enabled
			CtrvDspTaskItem dspTaskItem = sender as CtrvDspTaskItem;
			if (dspTaskItem.WasCacheTagRamDecodingSupportedPriorToEvent == false && 
				dspTaskItem.IsCacheTagRamDecodingSupported &&
				OnDspTaskItemCacheTagEnabledStatusChanged != null)
			{
				OnDspTaskItemCacheTagEnabledStatusChanged(sender, EventArgs.Empty);
			}
		}// end: dspTaskItem_OnMemoryTypeDescriptorsUpdated
		#region Event Support
		//-------------------------------
		// Event Generation and Notification
		protected virtual void ConnectionStatusChanged()
		{
			ConnectionStateEventArgs ssc = new ConnectionStateEventArgs(ConnectionStatus);
			if (OnConnectionStatusChanged != null)
			{
				OnConnectionStatusChanged(this, ssc);
			}
			if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo == true)
			{
				CcsMemoryServerMgr.TraceLog (false, TraceLevel.Info, true,
					"Cache Tag RAM Viewer connection state changed to " + ConnectionStatus.ToString(),"CtrvConnectionMgr.ConnectionStatusChanged", null, "");
			}
		}//end: ConnectionStatusChanged
		#endregion



		#endregion


		//--------------------
		// Disposal method for this object - shut down all state machines
		public void Dispose()
		{
			Disconnect();
		}
	}// end: class ConnectionMgr
	
	
	//-------------------------------
	// Event Argument handler classes
	//-------------------------------
	#region Event Argument handler classes
	//--------------------
	// Simple class that stores the connection state for reporting it through an event
	public class ConnectionStateEventArgs : EventArgs
	{
		EnumConnectionStates connectionState = EnumConnectionStates.Disconnected;
		public ConnectionStateEventArgs(EnumConnectionStates connectionState)
		{
			this.connectionState = connectionState;
		}//end: constructor
		public EnumConnectionStates ConnectionState
		{
			get {return connectionState;}
			set {connectionState = value;}
		}//end: ConnectionState
	}// end: class ConnectionStateEventArgs
	#endregion Event Argument handler classes

}// end: namespace ConnectionMgr
