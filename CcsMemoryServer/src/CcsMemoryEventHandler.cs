using System;
using System.Windows.Forms;
using Microsoft.Win32;
using CodeComposer;

namespace CcsMemoryServer
{
	/// <summary>
	/// Code Composer Studio Memory Event Changed class 
	///
	/// DetailDescriptionOfFile:
	/// <description>
	///	This file contains the C# class for CcsMemoryEventHandler class
	/// </description>
	///
	///	FunctionalDescriptionOfFile:
	/// <functional_description>
	/// 
	/// This class implements memory event handler interface.
	/// So, memory events will be handled by this class
	///
	/// </functional_description>
	///
	/// </summary>
	///

	/// <summary>
	///<code_description>
	///
	/// This class implements memory event handler interface.
	/// So, memory events will be handled by this class
	///
	///</code_description>
	/// </summary>
	///
	public class CcsMemoryEventHandler
	{
		// local data
		string lastError;
		/// IDspUserEvents1 event object
		public CcsDspUserEvents1Handler DspUserEvent1 = null;
		/// IDspUserEvents2 event object
		public CcsDspUserEvents2Handler DspUserEvent2 = null;
		/// IDspUserEvents4 event object
		public CcsDspUserEvents4Handler DspUserEvent4 = null;
		/// IDspUserEvents5 event object
		public CcsDspUserEvents5Handler DspUserEvent5 = null;

		public CcsMemoryEventHandler(DspUser DspUser)
		{
			try {
				DspUserEvent1 = new CcsDspUserEvents1Handler(DspUser, this);
				DspUserEvent2 = new CcsDspUserEvents2Handler(DspUser, this);
				DspUserEvent4 = new CcsDspUserEvents4Handler(DspUser, this);
				DspUserEvent5 = new CcsDspUserEvents5Handler(DspUser, this);
			}
			catch (Exception anException) {
				LastError = CcsMemoryServerMgr.CcsEventLog.GetExceptionInfo(anException);
				CcsMemoryServerMgr.CcsEventLog.LogException(anException, DspUser.ProcessorName);
			}
		}
		
		public string LastError
		{
			get{
				return lastError;
			}
			set{
				lastError = value;
				CcsMemoryServerMgr.TraceLog((lastError.Length > 0), System.Diagnostics.TraceLevel.Error, false, lastError, this.ToString(), null, "");
			}
		}
	}
}
