using System;
using System.Windows.Forms;
using Microsoft.Win32;
using CodeComposer;
using System.Runtime.InteropServices;

namespace CcsMemoryServer
{
	/// <summary>
	/// Code Composer Studio Dsp User's IDspUserEvents4 event handler class 
	///
	/// DetailDescriptionOfFile:
	/// <description>
	///	This file contains the C# class for CcsDspUserEvents4Handler class
	/// </description>
	///
	///	FunctionalDescriptionOfFile:
	/// <functional_description>
	/// 
	/// This class implements DspUser's IDspUserEvents4 event handler.
	/// So, Dsp user's IDspUserEvents4 events will be handled by this class
	///
	/// </functional_description>
	///
	/// </summary>
	///


	
	#region  **** IDspUserEvents4  Events ****
	
	/// <summary>
	/// <code_description_for_class>
	///
	/// This class handles IDspUserEvents4 interface events fired by CCStudio
	///
	///
	/// </code_description_for_class>
	/// </summary>
	///
	[ClassInterface(ClassInterfaceType.None)]
	[IDispatchImpl(IDispatchImplType.CompatibleImpl)]
	public class CcsDspUserEvents4Handler:IDspUserEvents4, IDisposable
	{
		///
		/// < summary >
		/// < code_description_for_variable > IDspUserEvents4 event definition </code_description_for_variable >
		/// </ summary >
		/// 
		public delegate void OnTargetConnectedHandler(object sender, System.EventArgs e);
		public event OnTargetConnectedHandler OnTargetConnectedEvent;
	
		public delegate void OnTargetDisconnectedHandler(object sender, System.EventArgs e);
		public event OnTargetDisconnectedHandler OnTargetDisconnectedEvent;
	
		// local data
		DspUser dspUser = null;
		Object owner = null;
		UCOMIConnectionPoint icp = null;
		int dspUserEventCookie = -1;

		public CcsDspUserEvents4Handler(DspUser dspUserObj, Object sender)
		{
			dspUser = dspUserObj;
			owner = sender;
			if (dspUser != null) {
				UCOMIConnectionPointContainer icpContainter = (UCOMIConnectionPointContainer)dspUser;
				Guid sinkGuid = typeof(IDspUserEvents4).GUID;
				icpContainter.FindConnectionPoint(ref sinkGuid, out icp);
				icp.Advise(this, out dspUserEventCookie);
			}
		}
		~CcsDspUserEvents4Handler()
		{
			Dispose();
		}

		public void Dispose()
		{
			try {
				if (icp != null) {
					if (dspUserEventCookie != -1) {
						icp.Unadvise(dspUserEventCookie);
					}
					if (Marshal.IsComObject(icp)) Marshal.ReleaseComObject(icp);
					icp = null;
				}
				dspUserEventCookie = -1;
				dspUser = null;
				owner = null;
			}
			catch {
			}
			GC.SuppressFinalize(this);
		}

		#region IDspUserEvents4 Members

		public void OnEmulatorReset()
		{
		}

		public void OnTargetConnected()
		{
			#region IDspUserEvents4::OnTargetConnected()
			if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo) {
				CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, "OnTargetConnected event", this.ToString(), null, dspUser.ProcessorName);
			}
			if (OnTargetConnectedEvent != null) {
				OnTargetConnectedEvent(this, new EventArgs());
			}
			#endregion
		}

		public void OnTargetConnecting()
		{
		}

		public void OnTargetDisconnected()
		{
			#region IDspUserEvents4::OnTargetDisconnected()
			if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo) {
				CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, "OnTargetDisconnected event", this.ToString(), null, dspUser.ProcessorName);
			}
			if (OnTargetDisconnectedEvent != null) {
				OnTargetDisconnectedEvent(this, new EventArgs());
			}
			#endregion
		}

		public void OnTargetDisconnecting(bool resultOfError)
		{
		}

		#endregion

	}
	#endregion IDspUserEvents4 Events
}
