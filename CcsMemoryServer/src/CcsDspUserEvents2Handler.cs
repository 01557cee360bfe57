using System;
using System.Windows.Forms;
using Microsoft.Win32;
using CodeComposer;
using System.Runtime.InteropServices;
using System.Diagnostics;


namespace CcsMemoryServer
{
	/// <summary>
	/// Code Composer Studio Memory Server 
	/// Dsp User's IDspUserEvents2 event handler class 
	///
	/// DetailDescriptionOfFile:
	/// <description>
	///	This file contains the C# class for CcsDspUserEvents2Handler class
	/// </description>
	///
	///	FunctionalDescriptionOfFile:
	/// <functional_description>
	/// 
	/// This class implements DspUser's IDspUserEvents2 event handler.
	/// So, Dsp user's IDspUserEvents2 events will be handled by this class
	///
	/// </functional_description>
	///
	/// </summary>
	///


	
	#region  **** IDspUserEvents2  Events ****
	
	/// <summary>
	/// <code_description_for_class>
	///
	/// This class handles IDspUserEvents2 interface events fired by CCStudio
	///
	///
	/// </code_description_for_class>
	/// </summary>
	///
	[ClassInterface(ClassInterfaceType.None)]
	[IDispatchImpl(IDispatchImplType.CompatibleImpl)]
	public class CcsDspUserEvents2Handler:IDspUserEvents2, IDisposable
	{
		///
		/// < summary >
		/// < code_description_for_variable > IDspUserEvents2 event definition </code_description_for_variable >
		/// </ summary >
		/// 
		public delegate void OnContinuousRefreshUpdateHandler(object sender, System.EventArgs e);
		public event OnContinuousRefreshUpdateHandler OnContinuousRefreshUpdateEvent;
	
		// local data
		DspUser dspUser = null;
		Object owner = null;
		UCOMIConnectionPoint icp = null;
		int dspUserEventCookie = -1;

		public CcsDspUserEvents2Handler(DspUser dspUserObj, Object sender)
		{
			dspUser = dspUserObj;
			owner = sender;
			if (dspUser != null) {
				UCOMIConnectionPointContainer icpContainter = (UCOMIConnectionPointContainer)dspUser;
				Guid sinkGuid = typeof(IDspUserEvents2).GUID;
				icpContainter.FindConnectionPoint(ref sinkGuid, out icp);
				icp.Advise(this, out dspUserEventCookie);
			}
		}
		~CcsDspUserEvents2Handler()
		{
			Dispose();
		}
		public void Dispose()
		{
			GC.SuppressFinalize(this);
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
		}

		#region IDspUserEvents2 Members

		public void OnContinuousRefreshUpdate()
		{
			#region IDspUserEvents2::OnContinuousRefreshUpdate()
			if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo) {
				CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, "OnContinuousRefreshUpdate event", this.ToString(), null, dspUser.ProcessorName);
			}
			if (OnContinuousRefreshUpdateEvent != null) {
				OnContinuousRefreshUpdateEvent(this, new EventArgs());
			}
			#endregion
		}

		public void OnCExprEvaluatedLV(Object result, short errorCode, bool targetAccessed, string originalExpression)
		{
		}

		#endregion

	}
	#endregion IDspUserEvents2 Events

}
