using System;
using System.Windows.Forms;
using Microsoft.Win32;
using CodeComposer;
using System.Runtime.InteropServices;

namespace CcsMemoryServer
{
	/// <summary>
	/// Code Composer Studio Dsp User's IDspUserEvents5 event handler class 
	///
	/// DetailDescriptionOfFile:
	/// <description>
	/// This file contains the C# class for CcsDspUserEvents5Handler class.
	/// </description>
	///
	///	FunctionalDescriptionOfFile:
	/// <functional_description>
	/// 
	/// This class implements DspUser's IDspUserEvents5 event handler.
	/// So, Dsp user's IDspUserEvents5 events will be handled by this class
	///
	/// </functional_description>
	///
	/// </summary>
	///


	
	#region  **** IDspUserEvents5  Events ****
	
	/// <summary>
	///
	/// This class handles IDspUserEvents5 interface events fired by CCStudio
	///
	/// </summary>
	///
	[ClassInterface(ClassInterfaceType.None)]
	[IDispatchImpl(IDispatchImplType.CompatibleImpl)]
	public class CcsDspUserEvents5Handler:IDspUserEvents5, IDisposable
	{
		///
		/// < summary >
		/// < code_description_for_variable > IDspUserEvents5 event definition </code_description_for_variable >
		/// </ summary >
		/// 
		public delegate void OnMemoryMapChangedHandler(object sender, System.EventArgs e);
		public event OnMemoryMapChangedHandler OnMemoryMapChangedEvent;
	
		public delegate void OnExtMemoryChangedHandler(object sender, bool enabled);
		public event OnExtMemoryChangedHandler OnExtMemoryChangedEvent;
	
		// local data
		DspUser dspUser = null;
		Object owner = null;
		UCOMIConnectionPoint icp = null;
		int dspUserEventCookie = -1;

		public CcsDspUserEvents5Handler(DspUser dspUserObj, Object sender)
		{
			dspUser = dspUserObj;
			owner = sender;
			if (dspUser != null) {
				UCOMIConnectionPointContainer icpContainter = (UCOMIConnectionPointContainer)dspUser;
				Guid sinkGuid = typeof(IDspUserEvents5).GUID;
				icpContainter.FindConnectionPoint(ref sinkGuid, out icp);
				if (icp != null) {
					icp.Advise(this, out dspUserEventCookie);
				}
			}
		}
		~CcsDspUserEvents5Handler()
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

		#region IDspUserEvents5 Members

		public void OnExtMemoryChanged(bool enabled)
		{
			#region IDspUserEvents5::OnExtMemoryChanged(bool enabled)
			if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo) {
				CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, "OnExtMemoryChanged event " + "[enabled = " + enabled.ToString() + "]", this.ToString(), null, dspUser.ProcessorName);
			}
			if (OnExtMemoryChangedEvent != null) {
				OnExtMemoryChangedEvent(this, enabled);
			}
			#endregion
		}

		public void OnMemoryMapUpdate()
		{
			#region IDspUserEvents5::OnMemoryMapUpdate()
			if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo) {
				CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, "OnMemoryMapUpdate event", this.ToString(), null, dspUser.ProcessorName);
			}
			if (OnMemoryMapChangedEvent != null) {
				OnMemoryMapChangedEvent(this, new EventArgs());
			}
			#endregion
		}
		#endregion
	}
	#endregion IDspUserEvents5 Events
}
