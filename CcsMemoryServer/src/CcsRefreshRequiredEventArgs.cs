using System;
using CcsMemoryServerCOMInterface;

namespace CcsMemoryServer
{
	/// <summary>
	/// ccsRefreshRequiredArgs class
	///
	/// DetailDescriptionOfFile:
	/// <description>
	///	This file contains the C# class ccsRefreshRequiredArgs
	/// </description>
	///
	///	FunctionalDescriptionOfFile:
	/// <functional_description>
	///
	/// This class implements CCStudio memory server refresh required event args.
	/// It piggy back the information to the refresh event.
	///
	/// </functional_description>
	///
	/// </summary>
	///
	
	#region CcsRefreshRequiredEventArgs
	///<summary>
	/// <class_data_members>
	///
	/// This class implements CCStudio memory server refresh required event args.
	/// It piggy back the information to the refresh event.
	///
	/// </class_data_members>
	///</summary>
	public class CcsRefreshRequiredEventArgs:System.EventArgs, ICcsRefreshRequiredArgs 
	{
		// local data
		bool onlyPartOfMemoryRequiresRefresh =false;
		long address = 0;
		long numMAUs = 0;
		short page = 0;
		EnumReasonForRefresh reason=EnumReasonForRefresh.csmrftReason_Address;
		string explanation = "";

		/// <summary>
		/// Constructor
		/// </summary>
		///
		public CcsRefreshRequiredEventArgs(bool partialRefresh, short memoryPage, long startAddress, long lengthInMAUs, EnumReasonForRefresh reasonForRefresh, string debugInfoString) 
		{								
			onlyPartOfMemoryRequiresRefresh = partialRefresh;
			page = memoryPage;
			address = startAddress;
			numMAUs = lengthInMAUs;
			reason = reasonForRefresh;
			explanation = debugInfoString;
		}

		public bool OnlyPartOfMemoryRequiresRefresh
		{ 
			get{ return onlyPartOfMemoryRequiresRefresh; }
			set{ onlyPartOfMemoryRequiresRefresh = value; }
		}

		public long Address
		{ 
			get { return address; }
		}

		public long NumMAUs
		{
			get { return numMAUs; }
		}

		public short Page
		{ 
			get { return page;}
		}

		public EnumReasonForRefresh Reason
		{ get { return reason;} }

		public string Explanation
		{ get { return explanation;} }
	}
	#endregion
	
}
