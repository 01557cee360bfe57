using CCSAdaptor;
using CcsMemoryServer;
using CcsMemoryServer.ProbePoints;
using CcsMemoryServer.MemoryAttributeHandlers;
using CodeComposer;
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Drawing;
using SeltaRia;

namespace MemoryWindow
{
	/// <summary>
	/// Summary description for MemoryLayer.
	/// </summary>
	public class MemoryLayer
	{
		private CcsMemoryTypeDescriptor m_memDesc = null;
		public CcsMemoryTypeDescriptor MemTypeDescriptor { get {return m_memDesc;} set {m_memDesc = value;} }
		
		private bool m_selected = true;
		public bool Active {get {return m_selected;} set{ m_selected = value;}}

		public MemoryLayer(CcsMemoryTypeDescriptor memDescriptor, bool isActive)
		{
			m_memDesc = memDescriptor;
			m_selected = isActive;
        }

        static public UInt16 CalcMemoryDepth(ArrayList memLayers)
        {
            UInt16 depth = 0;
            
            for (int i = 0; i < memLayers.Count; i++)
            {
                MemoryLayer layer = (MemoryLayer)memLayers[i];

                if (layer != null && layer.Active)
                {
                    CcsMemoryTypeDescriptor memDescriptor = layer.MemTypeDescriptor;
                    depth |= memDescriptor.MemoryLevelEnableFlags;
                }
            }
            
            return depth;
        }
    }

	/// <summary>
	/// Summary description for TargetMemory.
	/// </summary>
	public class TargetMemory : ITargetAdapter, CcsMemoryServerCOMInterface.ICcsMemoryRequestClient
	{
		private MemWinController m_controller = null;
		public MemWinController Controller { get {return m_controller;} set {m_controller = value;} }
		// Server manager
		private	CcsMemoryServerMgr		m_MASMgr		= null;
		// A CCS connection object
		private	CcsMemoryServer.CcsMemoryServerClass m_MASServer		= null;

		public CcsMemoryServer.CcsMemoryServerClass CCSMemoryServer		{ get {return m_MASServer;} }

		// Flag indicating whether the communications link has been established.
		private bool m_adapterReady = false;
		public bool Adapter_Ready {get {return m_adapterReady;}}

		private ArrayList m_memLayers = null;
		public ArrayList MemoryLayers { get {return m_memLayers;} }

		// Event handlers for target adaptor events
		private	EventHandler				m_memrefreshDelegate		= null;
		private	EventHandler				m_memHierarchyDelegate		= null;

		private bool m_bFreezePropertySetting = false;
		public bool FreezePropertySetting {get {return m_bFreezePropertySetting;} set {m_bFreezePropertySetting = value;}}

		// Target events
		public event InitializationDelegate InitializationEvent;
		public event ShutdownDelegate ShudownEvent;
		public event TargetChangeDelegate TargetChangeEvent;
		public event RequestMemoryDelegate RequestMemoryEvent;
		public event MemoryUpdateDelegate MemoryUpdateEvent;
		public event EvalCExprDelegate CExprEvaluatedEvent;
		public event TrackExpressionDelegate TrackExpressionEvent;
		
		// Debug control window for accessing command objects
		private IDebugControlWindow m_debugCntlWin = null;

		// Probe point client for interacting with the Probe Point Manager
		private CcsProbePointClient m_probePointClient	= null;

		// Delegate for Probe Point Manager
		private CcsProbePointClient.OnProbePointHitHandler m_probePointHitDelegate = null;

		// Store the current task name the Memory Window is opened in
		private string m_currentTaskName	= "";

		// Store the default task name in case the context is reset
		private string m_defaultTaskName	= "";
		public string DefaultTaskName { get {return m_defaultTaskName;} }

		public DspUser DSPUser { get {return GetMemServerObject().Target.Info.GetDspUser();} }

		/// Constructor
		public TargetMemory(MemWinController controller)
		{
			m_controller = controller;
			m_memLayers = new ArrayList();

            // Create delegates
			m_memrefreshDelegate		= new EventHandler(this.m_MASServer_OnMemoryRefreshRequiredEvent);
			m_memHierarchyDelegate		= new EventHandler(this.m_MASServer_OnMemoryHierarchyUpdateEvent);
			m_probePointHitDelegate		= new CcsProbePointClient.OnProbePointHitHandler(this.m_probePointClient_OnProbePointHitEvent);
		}
       
		// this function is to get the CCSMemoryServerItem(that contains both CcsMemoryServer and target)
		public CcsMemoryServerItem GetMemServerObject()
		{
			CcsMemoryServerItem selectedItem = null;

			foreach( CcsMemoryServerItem item in m_MASMgr.ListOfMemoryServers)
				if(item.ContainsMemoryServer(m_MASServer) == true)
				{
					selectedItem = item;
					break;
				}
			return selectedItem;
		}
        
		// returns CPU names and if something is wrong and Adapter/CCS is not initialized returns a NULL pointer
		public ArrayList GetCPUNames(ref int taskInd)
		{			
			ArrayList cpuNamesList = null;
			if(m_MASMgr == null)
			{
				ThrowNotInitialized();
			}
			else
			{
				ArrayList listOfMemServers = m_MASMgr.ListOfMemoryServers;
				CcsMemoryServerItem item = null;                
				cpuNamesList = new ArrayList();

				for (int i = 0; i < listOfMemServers.Count; i++ )
				{
					item = (CcsMemoryServerItem) listOfMemServers[i];
					cpuNamesList.Add(item.TaskName);
                    if (item.ContainsMemoryServer(m_MASServer) == true)
                    {
                        taskInd = i;
                    }
                }
            }

			return cpuNamesList;
		}
		
		public  bool RequestRead(long startAddress, int blockSize, out long requestId, out string errorString)
		{
			bool returnVal = false;
			CcsMemoryServer.EnumMemoryRequestErrorCodes reqErrorCode = CcsMemoryServer.EnumMemoryRequestErrorCodes.EnumMemReqErr_Reserved;
			requestId = 0;
			errorString = "";

			if (this.m_adapterReady == true)
			{
				try
				{
					MemWinProperties.MemoryDisplayFormat dspFormatEnum = this.m_controller.Properties.DisplayFormatEnum;
					DSP_VALUE_FMT memDspFormat = MemWinProperties.GetDSPValueFMT(dspFormatEnum);
					enumDspValueType dspNumRepresentation		= this.m_controller.Properties.DspValueType;
					short startPage				= this.m_controller.Properties.PageNumber;

					// Retrieve property settings
					PropertySettings properties		= this.m_controller.Properties.GetPropertySettings(this.m_memLayers);

					// Request read of memory
                    reqErrorCode = this.m_MASServer.RequestTargetMemoryRead(
                                                        this, 
                                                        startAddress, 
                                                        blockSize, 
                                                        properties,
                                                        this, 
                                                        this, 
                                                        out requestId, 
                                                        out errorString);
          
					if(reqErrorCode == CcsMemoryServer.EnumMemoryRequestErrorCodes.EnumMemReqErr_NoError)
						returnVal = true;
				}
				catch (Exception e)
				{
					throw(e);
				}
			}
			else
			{
				ThrowNotInitialized();
			}			
			return returnVal;
		}

		public bool RequestWrite(long writeAdrs, string writeData, ref string strErrorInfo)
		{
			bool returnVal = false;
			CcsMemoryServer.EnumMemoryRequestErrorCodes reqErrorCode = CcsMemoryServer.EnumMemoryRequestErrorCodes.EnumMemReqErr_Reserved;

			if (this.m_adapterReady == true)
			{
				try
				{
					// Retrieve property settings
					PropertySettings properties = this.m_controller.Properties.GetPropertySettings(this.m_memLayers);
					long requestId = 0;
					
					// Request write to memory
                    reqErrorCode = this.m_MASServer.RequestTargetMemoryWrite_String(
                                                        this, 
                                                        writeAdrs, 
                                                        writeData, 
                                                        properties,
                                                        this, 
                                                        this, 
                                                        out requestId, 
                                                        out strErrorInfo);
			
					if (reqErrorCode == EnumMemoryRequestErrorCodes.EnumMemReqErr_NoError)
					{
						returnVal = true;
					}					
				}
				catch (Exception e)
				{
					strErrorInfo = e.Message;
				}

			}
			else
			{
				strErrorInfo = "Target adapter not ready.";
			}			
			return returnVal;
		}

		public void EvaluateExpression(string expression)
		{
			if (this.m_adapterReady && this.m_MASServer != null)
			{
				// Retrieve property settings
				PropertySettings properties = this.m_controller.Properties.GetPropertySettings(this.m_memLayers);

                this.m_MASServer.RequestCExpressionEvaluation(
                                                    this, 
                                                    expression, 
                                                    properties, 
                                                    this, 
                                                    null);
			}
			else
			{
				ThrowNotInitialized();
			}
		}

		public string GetCEvalErrorMessage(int errorCode)
		{
			string errorMessage = "";

			if (m_adapterReady)
			{
				CodeComposer.DspUser dspUser = this.GetMemServerObject().Target.Info.GetDspUser();
				errorMessage = dspUser.get_CEvalErrorMessage((short)errorCode);
			}
			else
			{
				ThrowNotInitialized();
			}

			return errorMessage;
		}

        public string SerializeMASProperties()
        {
            if (m_MASServer == null)
            {
                return "";
            }

            return m_MASServer.GetContextAsXmlString();
        }

        public void DeserializeMASProperties(string props)
        {
            if (m_MASServer == null)
            {
                return;
            }

            //Set the root of the props string to the one MAS expects.
            m_MASServer.SetContextFromXmlString(@"Properties/", props);

            this.Controller.Properties.PropertyFactory.UpdateProperties();
        }

        public void UpdateSelectedAddressProperties(long selectedAdrs)
        {
            if (selectedAdrs < 0 || m_controller == null || m_MASServer == null)
            {
                return;
            }

            //setup the parameter settings
			PropertySettings settings = m_controller.Properties.GetPropertySettings(m_memLayers);

            CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes errCode = 
                CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes.EnumMemSvrErr_NoError;

            m_MASServer.ReadMemory_UpdateAdrsSpecificProperties(selectedAdrs, settings, out errCode);

            //update the properties
            m_controller.Properties.GetPropertyBag().UpdateProperties(
                m_controller.Properties.PropertyFactory.CCSSelectedAdrsProps);

            SetProperties();
        }

        public void FlushMemoryCache()
        {
            if (m_MASServer != null)
            {
                m_MASServer.FlushAllHostCachesOfTargetMemory(0);
            }
        }

        private void ThrowNotInitialized()
		{
			Exception e = new Exception("System is not initialized");
			throw(e);
		
		}

		private void DiscoverMemoryLayers()
		{
			m_memLayers.Clear();

			CcsMemoryHierarchyHandler memHandler = m_MASServer.GetMemoryHierarchyHandler(0);
			MemoryLayer layer = null;
			
			// Enumerate memory
			ArrayList memDescriptors = memHandler.ListOfMemoryLevels;

			for (int i = memDescriptors.Count - 1; i >= 0 ; i--)
			{
				layer = new MemoryLayer((CcsMemoryTypeDescriptor)memDescriptors[i], true);
				this.m_memLayers.Add(layer);
			}
		}

		public bool IsDisconnected()
		{
			// This will be set to true if DllGetClassObject calls in RealTime dll or any other provider fails or if a CCSMemoryServer was never initialized
			bool bDisconnected = true;
			
			if(m_MASServer != null)
				bDisconnected = m_MASServer.Target.Disconnected;

			return bDisconnected;
		}
	
		///-----------------------------------------------/
		/// Target Adapter Functions
		///-----------------------------------------------/
		// Connects to the memory server of the host's task and initializes the window on it
		public bool ConnectToCcs(DspTask dspTask)
		{
			m_MASMgr			= CcsMemoryServerMgr.GetInstance();
			m_MASServer			= CcsMemoryServerMgr.GetMemoryServer(dspTask);
			if (m_MASServer == null)
				return false;

			m_debugCntlWin		= dspTask.DebugControlWindow;
			m_defaultTaskName	= GetMemServerObject().TaskName;
			m_probePointClient	= m_MASServer.ProbePointListMgr.CreateClient(OnGetUserNameForProbePoints());
			ChangeTarget(m_defaultTaskName, true);
			return m_adapterReady;
		}

		public bool ChangeTarget(string newTask, bool incrementIndex)
		{
			// Remove/Add event handler for probe point																									   
			if (m_probePointClient != null)
			{
				if (DefaultTaskName == newTask)
				{
					m_probePointClient.OnProbePointHitEvent += this.m_probePointHitDelegate;
				}
				else
				{
					m_probePointClient.OnProbePointHitEvent -= this.m_probePointHitDelegate;
				}
			}
		
		
			bool returnVal			= false;

			if(newTask == "" || m_MASServer == null || m_MASMgr == null)
				return returnVal;

			m_currentTaskName		= newTask;
			m_adapterReady			= false;

			this.m_MASServer.OnMemoryRefreshRequiredEvent     -= this.m_memrefreshDelegate;
			this.m_MASServer.OnMemoryHierarchyUpdatedEvent    -= this.m_memHierarchyDelegate;
			
			CcsMemoryServerMgr.ReleaseMemoryServer(m_MASServer);
			m_MASServer		= CcsMemoryServerMgr.GetMemoryServer(newTask);
			
			if (m_MASServer != null)
			{
				// Descover memory layers of new task
				DiscoverMemoryLayers();

				// Obtain CCSmemory server object
				CcsMemoryServerItem item = this.GetMemServerObject();

				this.m_MASServer.OnMemoryRefreshRequiredEvent     += this.m_memrefreshDelegate;
				this.m_MASServer.OnMemoryHierarchyUpdatedEvent    += this.m_memHierarchyDelegate;

                if (TargetChangeEvent != null)
                    TargetChangeEvent(this, newTask);

                m_adapterReady = true;
                returnVal = true;

                InitializationEventArgs args = new InitializationEventArgs(
                    this.DSPUser, this.m_MASServer, item, incrementIndex);

                InitializationEvent(this, args);
			}

			return returnVal;
		}

		public void Shutdown()
		{
			if(m_probePointClient != null)
			{
				m_probePointClient.OnProbePointHitEvent -= this.m_probePointHitDelegate;
				m_probePointClient.Release();
			}

			if (this.m_MASServer != null)
			{
				this.m_MASServer.OnMemoryRefreshRequiredEvent     -= this.m_memrefreshDelegate;
				this.m_MASServer.OnMemoryHierarchyUpdatedEvent    -= this.m_memHierarchyDelegate;
			}

			m_adapterReady = false;

			if(m_debugCntlWin != null)
			{
				if (Marshal.IsComObject(m_debugCntlWin))
					Marshal.ReleaseComObject(m_debugCntlWin);
				m_debugCntlWin = null;
			}

			m_controller		= null;
			
			if (m_MASServer != null)
				CcsMemoryServerMgr.ReleaseMemoryServer(m_MASServer);
			if (m_MASMgr != null)
				m_MASMgr.Dispose();
			
			if (ShudownEvent != null)
				ShudownEvent(this);
		}
        
		public void ViewProperties(bool bCreateWindow)
		{
			if(m_MASServer == null || m_debugCntlWin == null)
				return;
			
			object db			= null;
			db					= m_debugCntlWin.GetCommandObject("{F8FDAF88-7DE8-47d6-B9A2-CC9065C33B12}");

			if (db != null)
			{
				PROPERTYPAGEMANAGERLib.IPropMgr		pm			= (PROPERTYPAGEMANAGERLib.IPropMgr) db;

				object			propBag		= m_controller.Properties.GetPropertyBag() ;

				if(bCreateWindow == true)
					pm.OpenPropertyEditor();

				pm.SetHelpIconVisibility(0);
				pm.SetSelectedObject(propBag, m_controller.Properties.WindowTitle);
			}
		}
		
		public void SetProperties()
		{
			// if the adapter is null or if the property is frozen, this happens becasue of a previous
			// property change- Re setting the property will just cause an extra firing of the 
			//property event and hence an extra refresh
			if (this.m_MASServer == null || FreezePropertySetting || m_debugCntlWin == null ||
				this.m_controller.CurrentState == MemWinController.STATE_MACHINE.OPENING_FROM_GEL)
			{
				FreezePropertySetting = false;
				return;
			}

			// Update client to use the latest Memory Window title
			if(m_probePointClient != null)
				m_probePointClient.ClientName = m_controller.Properties.WindowTitle;	

			object db			= null;
			db					= m_debugCntlWin.GetCommandObject("{F8FDAF88-7DE8-47d6-B9A2-CC9065C33B12}");

			object selectedObject = null;
			if (db != null)
			{
				PROPERTYPAGEMANAGERLib.IPropMgr	pm			= (PROPERTYPAGEMANAGERLib.IPropMgr) db;
				object propBag = m_controller.Properties.GetPropertyBag();
				if (m_controller != null && m_controller.Properties != null)
				{
					pm.GetSelectedObject(ref selectedObject);
					if (propBag == selectedObject)
					{
						pm.SetHelpIconVisibility(0);
						pm.SetSelectedObject(propBag, m_controller.Properties.WindowTitle);
					}
				}
			}
		}

		///-----------------------------------------------/
		/// ICcsMemoryRequestClient interface
        /// -Note: These functions are supposed to be inside the following interface: 
        ///  CcsMemoryServer.ICcsMemoryRequestClient
        ///  However, this Client will be in MAS DLL, and it should not reference
        /// all DSP memory window stuff.
		///-----------------------------------------------/
		public void OnRequestComplete(object Mem, bool requestAborted)
		{
		}

		public void OnCExpressionEvaluated(object result, System.Int16 errorCode, string originalExpression)
		{
		}

		public void OnMemoryUpdate(object mem, bool requestAborted)
		{
		}

		public void OnHalt(object currentPC)
		{
		}

		public void OnRunning()
		{
		}

		public void OnReset(int errorCode)
		{
		}

		public bool IsReady()
		{
			// returns true if memory can be read
			if(this.m_controller == null)
				return false;
			else
				return this.m_controller.CanReadMemory();
		}

		public void OnContinuousRefreshUpdate()
		{
			// Don't handle external refresh request when state machine is not in ACTIVE state (which means it has sent out a request to read from MDS)
			if(m_controller.CurrentState == MemWinController.STATE_MACHINE.ACTIVE || 
				 (m_controller.CurrentState == MemWinController.STATE_MACHINE.RUNNING) )
			{
				// Set it to true to prevent property refersh
				this.FreezePropertySetting = true;
				m_controller.TargetObserver.RefreshWindow(false);
			}
		}

		public string OnGetUserNameForProbePoints()
		{
			string probePointName			= "Memory Window";

			// Return the current Memory Window title as an identifier
			if(m_controller != null && m_controller.Properties != null)
				probePointName				= m_controller.Properties.WindowTitle;

			return probePointName;
		}

		public void OnRefreshWindow()
		{
			// Don't handle external refresh request when state machine is not in ACTIVE state (which means it has sent out a request to read from MDS)
			if(m_controller.CurrentState == MemWinController.STATE_MACHINE.ACTIVE || 
				(m_controller.CurrentState == MemWinController.STATE_MACHINE.RUNNING) )
			{
				// Set it to true to prevent property refersh
				this.FreezePropertySetting = true;
				m_controller.TargetObserver.RefreshWindow(false);
			}
		}

		public void OnCcsMemoryRequestCompleteHandler(object 
			requestDescriptor, Int64 startingAddress, Int64 lengthInMaus)
		{
            CcsMemoryRequestDescriptor requestDesc = 
                requestDescriptor as CcsMemoryRequestDescriptor;

            //item that contains the memory server and the target
            CcsMemoryServerItem item = this.GetMemServerObject();

            MemoryReadRequestArgs args = 
                new MemoryReadRequestArgs(requestDesc, item);

            if (this.RequestMemoryEvent != null)
            {
                RequestMemoryEvent(this, args);
            }
		}
		
		public void OnCcsCExpressionEvaluationCompleteHandler(
			object requestDescriptor)
		{
			CcsMemoryServer.CcsCExprEvalRequestDescriptor cExprReqDesc 
				= requestDescriptor as CcsCExprEvalRequestDescriptor;
			
			// Obtain CCSmemory server object
			CcsMemoryServerItem item = this.GetMemServerObject();
            
			// Obtain the DSP user interface from the CCSmemory server object
			CodeComposer.DspUser dspUser = item.Target.Info.GetDspUser();

			CExprEventArgs args = new CExprEventArgs(dspUser, cExprReqDesc);

            //Invoke the delegate
			if (this.CExprEvaluatedEvent != null)
			{
				CExprEvaluatedEvent(this, args);
            }
		}

		/// <summary>
		/// The following 2 event handlers are supposed to be inside the CcsMemoryServerItem class, but we have to put it here because 
		/// the main application should not worry about which RTSC(s) (or DSP) is being used
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_MASServer_OnMemoryRefreshRequiredEvent(object sender, EventArgs e)
		{
			// Ignore Memory and Stack refresh during FREEZED state
			if(m_controller.CurrentState == MemWinController.STATE_MACHINE.FREEZED)
				return;
			
			// Don't handle refresh request when the window contents aren't initialized yet (target adapter is not set up yet)
			if(!m_controller.IsAddressValid())
				return;
			
			CcsMemoryServer.CcsRefreshRequiredEventArgs refreshReqArgs = e as CcsMemoryServer.CcsRefreshRequiredEventArgs;
			
			switch( refreshReqArgs.Reason )
			{

			case CcsMemoryServerCOMInterface.EnumReasonForRefresh.EnumReasonForRefresh_CCSHalt:
				// Check Current address after haltint - if address is invalid, it will reset to the current address
				if(m_controller != null && m_controller.IsAddressValid() && this.IsReady())
					m_controller.TargetObserver.RefreshWindow(true);
				break;
			case CcsMemoryServerCOMInterface.EnumReasonForRefresh.EnumReasonForRefresh_MemoryModified:
				if (MemoryUpdateEvent != null)
				{
					this.FreezePropertySetting = true;
					MemoryUpdateEvent(this, refreshReqArgs);
				}
				break;
			case CcsMemoryServerCOMInterface.EnumReasonForRefresh.EnumReasonForRefresh_CCSStop:
                if (m_controller.CurrentState == MemWinController.STATE_MACHINE.RUNNING)
                {
                    m_controller.CurrentState = MemWinController.STATE_MACHINE.ACTIVE;
                }
                else if (m_controller.CurrentState == MemWinController.STATE_MACHINE.READING_MEMORY)
				{
					m_controller.SetReadCompleteState(MemWinController.STATE_MACHINE.ACTIVE);
                }

                if (IsReady())
				{
					(m_controller.TargetObserver as MemWindow).Table.PerformDifferenceChecking = true;
					m_controller.TargetObserver.RefreshWindow(false);
				}
				break;

			case CcsMemoryServerCOMInterface.EnumReasonForRefresh.EnumReasonForRefresh_CCSRun:
				m_controller.CurrentState = MemWinController.STATE_MACHINE.RUNNING;
				break;

			case CcsMemoryServerCOMInterface.EnumReasonForRefresh.EnumReasonForRefresh_ConnectionLost:
				//Clear the cached current memory and the display data, so when restored, will get the latest memory r/w
				m_controller.TargetObserver.RefreshWindow(false);

				m_controller.CurrentState = MemWinController.STATE_MACHINE.DISCONNECTED;
				//Although the RefreshWindow() will display all the empty lines if currentState = DISCONNECTED,
				//the refresh will still not cover when Propertypage changed the format. 
				//So add the redraw to make sure the Disconnected format shows up - 06-04-2007
				m_controller.TargetObserver.RefreshDisplay(false);
				break;

			case CcsMemoryServerCOMInterface.EnumReasonForRefresh.EnumReasonForRefresh_Restore:
				if(m_controller.CurrentState == MemWinController.STATE_MACHINE.INACTIVE)
					m_controller.CurrentState = MemWinController.STATE_MACHINE.ACTIVE;

				if (m_controller.CurrentState == MemWinController.STATE_MACHINE.ACTIVE)
				{
					this.FreezePropertySetting = true;
					m_controller.TargetObserver.RefreshWindow(false);
				}
				break;

			case CcsMemoryServerCOMInterface.EnumReasonForRefresh.EnumReasonForRefresh_ExternalRefreshRequest:			    
				if (m_controller.CurrentState == MemWinController.STATE_MACHINE.ACTIVE)
				{
					this.FreezePropertySetting = true;
					m_controller.TargetObserver.RefreshWindow(false);
				}
				break;
			case CcsMemoryServerCOMInterface.EnumReasonForRefresh.EnumReasonForRefresh_InternalRefreshRequest:
				// clear the decoded buffer if memory has been re-sized or scrolled through the scrollbar
				m_controller.TargetObserver.RefreshMemoryRegions();
				this.FreezePropertySetting = true;
				// Update Scroll bar range
				(m_controller.TargetObserver as MemWindow).UpdateSrollRange();
				m_controller.TargetObserver.RefreshWindow(false);
				break;

			case CcsMemoryServerCOMInterface.EnumReasonForRefresh.EnumReasonForRefresh_RefreshRateUpdated:
				if (m_controller.CurrentState == MemWinController.STATE_MACHINE.ACTIVE)
				{
					m_controller.TargetObserver.RefreshWindow(false);
				}
				break;
			}

			FireTrackExpressionEvent(refreshReqArgs);
		}

		private void m_MASServer_OnMemoryHierarchyUpdateEvent(object sender, EventArgs e)
		{
			if(m_controller != null && m_controller.TargetObserver != null)
			{
				ChangeTarget(m_currentTaskName, false);
			}
		}

		private bool FireTrackExpressionEvent(CcsMemoryServer.CcsRefreshRequiredEventArgs args)
		{
			bool isHighlighted			= false;

			if(m_controller.Properties.TrackExpression && TrackExpressionEvent != null)
			{
				TrackExpressionEvent(this, args, ref isHighlighted);
			}

			return isHighlighted;
		}

		private void m_probePointClient_OnProbePointHitEvent(object sender, EventArgs args)
		{
			if (m_controller.CurrentState == MemWinController.STATE_MACHINE.RUNNING)
			{
				m_controller.CurrentState = MemWinController.STATE_MACHINE.ACTIVE;
			}

			if (IsReady())
			{
				m_controller.TargetObserver.RefreshWindow(false);
			}
		}
	}
}
