using System;
using System.Diagnostics;
using CcsEventLog;
using CodeComposer;
using System.Collections;
using System.Runtime.InteropServices;
using CcsMemoryServer.DataLogManagers;

namespace CcsMemoryServer
{
	/// <summary>
	/// The CcsMemoryServerItem objects are used within the CcsMemoryServerMgr, and serve as a wrapper for the
	/// individual CcsMemoryServer instances, as well as the corresponding CCS DspTask object encapsulated in 
	/// the CcsTargetHandler member.  The CcsMemoryServerMgr maintains a collection (ArrayList) of CcsMemoryServerItem objects
	/// - one for each debug-enabled DspTask in the active setup.
	/// </summary>
	public class CcsMemoryServerItem : IDisposable
	{
		private CcsTargetHandler target;
		private CcsMemoryServerClass memoryServerInstance;
		private int numReferences = 0;
		private bool isNonDebuggableDevice = false;
		private string boardName = "";
		
		public CcsMemoryServerItem(string boardName, DspTask dspTask, string targetDatabaseDirectoryPath)
		{
			this.boardName = boardName;
			target = new CcsTargetHandler((string) boardName.Clone(), dspTask, targetDatabaseDirectoryPath);
			memoryServerInstance = new CcsMemoryServerClass(target);
			numReferences = 0;
		}
		/// <summary>
		/// This constructor is used for the purpose of testing the memory server application in the abscence of a GUI client (i.e. CCS is not present).  In this case, an ID is specified to identify 
		/// the hardware target, and this constructor assumes that the specified target in fact exists, and that the DSP board/DSP has already
		/// been configured and enabled.
		/// </summary>
		/// <param name="ccsProcessorId">ccs processor ID that uniquely identifies the hardware target</param>
		internal CcsMemoryServerItem(uint ccsProcessorId, string targetDatabaseDirectoryPath)
		{
			target = new CcsTargetHandler("TEST_fakeBoardName", ccsProcessorId, targetDatabaseDirectoryPath);
			memoryServerInstance = new CcsMemoryServerClass(target);
			numReferences = 0;
		}

		/// <summary>
		/// Get a reference to the CcsTargetHandler for this object
		/// </summary>
		public CcsTargetHandler Target
		{
			get{return target;}
		}

		/// <summary>
		/// Get a reference to the CcsMemoryServerClass object for this item
		/// </summary>
		public CcsMemoryServerClass MemoryServerInstance
		{
			get
			{
				numReferences++;
				return memoryServerInstance;
			}
		}

		/// <summary>
		/// Get the referece count - the number of times that the memoryServerInstance has been requested.
		/// This is the number of potential consumers (i.e. hardware instances) that graphically represent different views of this target.
		/// </summary>
		public int NumReferences
		{
			get{return numReferences;}
		}

		/// <summary>
		/// get or set a flag that indicates whether this device is a no-debug device, i.e. a device that does not support debugging (e.g. has no GELs), but does support memory access by the memory server.
		/// </summary>
		public bool IsNonDebuggableDevice
		{
			get{return isNonDebuggableDevice;}
			set
			{
				this.Target.Info.IsNonDebuggableDevice = value;
				isNonDebuggableDevice = value;
			}
		}

        /// <summary>
        /// Return true if the underlying DspTask object or the CcsTargetHandler object are null.
        /// </summary>
        public bool Disconnected
        {
            get
            {
                bool b = false;

                if (Target == null || Target.Disconnected)
                {
                    b = true;
                }

                return b;
            }
        }

		/// <summary>
		/// return the full hierarchical task name, including the board name
		/// </summary>
		public string TaskName
		{
			get
			{
				if (Target != null)
				{
					return Target.TaskName;
				}

				return "Not Found";
			}
		}

		/// <summary>
		/// return the board name
		/// </summary>
		public string BoardName
		{
			get{return boardName;}
		}

		public override string ToString()
		{
			string retval = "Not Found";
			if (Target != null)
			{
				retval = Target.Info.StrTargetProcessorId +" "+ Target.Info.StrTargetTypeId + " (" + TaskName + ")";
			}
			return retval;
		}

		public bool ContainsMemoryServer(CcsMemoryServerClass instance)
		{
			bool b = false;
			if (this.memoryServerInstance == instance)
			{
				b = true;
			}

			return b;
		}

		/// <summary>
		/// In cases where we have pointers to a CcsMemoryServerItem, and we want to decrement the reference count, call this method.
		/// </summary>
		public void Release()
		{
			if (numReferences > 0)
			{
				numReferences--;
			}
		}

		public void Dispose()
		{
			CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, "CcsMemoryServerMgr.MemoryServerObj.Dispose() called with NumReferences = " + numReferences.ToString(), ToString(), null, Target.Info.StrTargetProcessorId);
			if (numReferences > 0)
			{
				numReferences--;
				if (numReferences == 0)
				{
					this.memoryServerInstance.Dispose();
					memoryServerInstance = null;
				}
			}
		}
	}

	

	public class CcsMemoryServerMgr : IDisposable
	{
		public static TraceSwitch TraceSwitchForMemoryServer = new TraceSwitch("CcsMemoryServerTrace", "CcsMemoryServer");
		/// <summary>
		/// Default value is false, meaning trace messages are only logged to the trace output window if trace messages are sent and TraceLevelForMemoryServer > 0
		/// </summary>
		public static bool LogTraceInfoInEventLog = false;

		private bool disposed = false;
		private static CcsMemoryServerMgr instance;
		private static ArrayList listOfMemoryServers;
		private static Application ccsApp = null;
		private static CcsEventLogClass ccsEventLog = null;
		/// <summary>
		/// Restricts verbose tracing to results produced in memory address space starting at here
		/// </summary>
		private static long verboseTraceMinAdrs = 0;
		/// <summary>
		/// Restricts verbose tracing to results produced in memory address space ending here
		/// </summary>
		private static long verboseTraceMaxAdrs = 0;
		/// <summary>
		/// When true the lifecycle of any and all CcsMemoryRequestDescriptors can be closely monitored through the trace log
		/// </summary>
		private static bool traceRequestDescriptorLifecycle = false;

		private static bool sendTraceToOutputWindow = false;
		/// <summary>
		/// Specifies the output window to which the memory server will direct output trace messages.  This value can be null in which case no output window writing takes place.
		/// </summary>
		public static CcsOutputWindowHdlr TraceOutputWindowHdlr = null;
		/// <summary>
		/// When true the memory server will not generate notification events if either the DSP on which it is monitoring memory refreshes, or if CCS pauses.
		/// This is useful for certain debugging situations.
		/// </summary>
		private static bool disableOnRunningEventNotification = false;
		private static int numReferences = 0;
		private static string lastError = "";
		private static string ccsApplicationDirectoryPath;
		private static string targetDatabaseDirectoryPath;
		/// <summary>
		/// This directory is relative to both the CCS Application directory, and the CcsMemoryServer.dll location.
		/// </summary>
		private static string relativeTargetDatabaseDirectoryPath = "MemoryServerXml" + System.IO.Path.DirectorySeparatorChar;

		private CcsMemoryServerMgr()
		{
			listOfMemoryServers = new ArrayList();
			CcsMemoryServerMgr.TraceSwitchForMemoryServer.Level = TraceLevel.Off;
			ccsEventLog = CcsEventLogClass.GetInstance();
		}

		public int TraceLevelForMemoryServer
		{
			get{return (int) CcsMemoryServerMgr.TraceSwitchForMemoryServer.Level;}
			set{CcsMemoryServerMgr.TraceSwitchForMemoryServer.Level = (TraceLevel) value;}
		}

		public static long VerboseTraceMinAdrs
		{
			get{return verboseTraceMinAdrs;}
			set{verboseTraceMinAdrs = value;}
		}

		public static long VerboseTraceMaxAdrs
		{
			get{return verboseTraceMaxAdrs;}
			set{verboseTraceMaxAdrs = value;}
		}

		public static bool TraceRequestDescriptorLifecycle
		{
			get{return traceRequestDescriptorLifecycle;}
			set{traceRequestDescriptorLifecycle = value;}
		}

		public static bool SendTraceToOutputWindow
		{
			get{return sendTraceToOutputWindow;}
			set{sendTraceToOutputWindow = value;}
		}

		/// <summary>
		/// Return a reference to the ArrayList of memory servers
		/// </summary>
		public ArrayList ListOfMemoryServers
		{
			get{return listOfMemoryServers;}
		}

		public static bool DisableOnRunningEventNotification
		{
			get{return disableOnRunningEventNotification;}
			set{disableOnRunningEventNotification = value;}
		}

		public static int NumReferences
		{
			get{return numReferences;}
		}

		/// <summary>
		/// This property provides a description of the last error that occurred
		/// </summary>
		public static string LastError
		{
			set{lastError = value;}

			get{return lastError;}
		}

		#region InitializationParameters
		/// <summary>
		/// This property provides the full directory path to the CCS Application.  The directory path
		/// is terminated by a directory separator. This property may be used in conjunction 
		/// with the RelativeTargetDatabaseDirectoryPath property to derive the Target Database directory path.
		/// </summary>
		public static string CcsApplicationDirectoryPath
		{
			get{return ccsApplicationDirectoryPath;}
		}

		/// <summary>
		/// This property provides the full directory path to the Target Database directory.
		/// This value is conmputed as a concatenation of the CcsApplicationDirectoryPath, and the 
		/// RelativeTargetDatabaseDirectoryPath, which is terminated by a directory separator.
		/// </summary>
		public static string TargetDatabaseDirectoryPath
		{
			get{return targetDatabaseDirectoryPath;}
		}
		
		/// <summary>
		/// This directory is interpreted relative to both the CCS Application directory, and the
		/// the directory in which the CcsMemoryServer.dll resides.    The value of
		/// CcsApplicationDirectoryPath \ RelativeTargetDatabaseDirectoryPath is the value of
		/// property TargetDatabaseDirectoryPath.
		/// </summary>
		public static string RelativeTargetDatabaseDirectoryPath
		{
			get{return CcsMemoryServerMgr.relativeTargetDatabaseDirectoryPath;}
		}
		#endregion

		/// <summary>
		/// allows client to use shared instance of the CcsEventLogClass object
		/// </summary>
		public static CcsEventLogClass CcsEventLog
		{
			get
			{
				return CcsMemoryServerMgr.ccsEventLog;
			}
		}

		public static CcsMemoryServerMgr GetInstance()
		{
			if (instance == null)
			{
				instance = new CcsMemoryServerMgr();
				InitlistOfMemoryServers();
			}
			numReferences++;
			return instance;
		}

		public static void InitTestMemoryServer(uint ccsProcessorId)
		{
			CcsMemoryServerItem item = new CcsMemoryServerItem(ccsProcessorId, TargetDatabaseDirectoryPath);
			listOfMemoryServers.Add(item);
		}

		/// <summary>
		/// Get the DSP tasks from the current active CDM/CDB
		/// </summary>
		public static int InitlistOfMemoryServers()
		{
			listOfMemoryServers.Clear();
			
			if (ccsApp == null)
			{
				try
				{
					ccsApp = new ApplicationClass();
					ccsApplicationDirectoryPath = ccsApp.AppDirectory;
					if(!ccsApplicationDirectoryPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
					{
						ccsApplicationDirectoryPath = ccsApplicationDirectoryPath + System.IO.Path.DirectorySeparatorChar;
					}
					targetDatabaseDirectoryPath = ccsApplicationDirectoryPath + relativeTargetDatabaseDirectoryPath;
				}
				catch(Exception ex)
				{
					LastError = ccsEventLog.GetExceptionInfo(ex);
					ccsEventLog.LogException(ex, "");
					ccsApplicationDirectoryPath = "";
					targetDatabaseDirectoryPath = "";
				}
			}
			GetDspTasksOrMemoryServerItems(null, false, listOfMemoryServers, true);
			return listOfMemoryServers.Count;
		}
		
		/// <summary>
		/// This method will either get the DspTask objects OR the CcsMemoryServer items, depending on if you are calling in, because 
		/// this method supports two distinct usages - instantiating the list of CcsMemoryServer items, or refreshing the list of DspTasks
		/// </summary>
		public static void GetDspTasksOrMemoryServerItems(ArrayList listOfDspTaskItems, bool getDspTaskObjects, ArrayList listOfMemoryServers, bool createMemoryServerItems)
		{
			if(ccsApp != null)
			{
				try
				{
					DspBoards boards = ccsApp.DspBoards;
					DspBoard board = null;
					DspTask task = null;
					DspTasks dspTasks = null;
					DspTasks debugTasks = null;
					int numDebugTasks = 0;
					int numBoards = boards.Count;
					int numNonDebugTasks = 0;
					int cntBoards = 0;
					string boardName = "";
					CcsMemoryServerItem memoryServerItem = null;

					while(cntBoards < numBoards)
					{
						board = boards.Item(cntBoards++) as DspBoard;
						boardName = board.Name;
						dspTasks = board.DspTasks;
						numDebugTasks = dspTasks.Count;
						int cntDspTasks = 0;
						if(getDspTaskObjects || createMemoryServerItems)
						{
							while(cntDspTasks < numDebugTasks)
							{
								if(getDspTaskObjects)
								{
									listOfDspTaskItems.Add(dspTasks.Item(cntDspTasks));
									string s = ((DspTask)listOfDspTaskItems[listOfDspTaskItems.Count - 1]).Name;
								}
								if(createMemoryServerItems)
								{
									memoryServerItem = new CcsMemoryServerItem(boardName, dspTasks.Item(cntDspTasks) as DspTask, TargetDatabaseDirectoryPath);
									memoryServerItem.MemoryServerInstance.CcsApp = ccsApp;
									listOfMemoryServers.Add(memoryServerItem);
								}
								cntDspTasks++;
							}
						}
						debugTasks = board.NonDebugTasks;
						numNonDebugTasks = debugTasks.Count;
						cntDspTasks = 0;
						while(cntDspTasks < numNonDebugTasks)
						{
							task = debugTasks.Item(cntDspTasks++) as DspTask;
							if(task != null && task.CapableMemoryAccess)
							{
								//there are some tasks, XDAIS only monitors, that support target memory access
								if(getDspTaskObjects)
								{
									listOfDspTaskItems.Add(task);
								}
								if(createMemoryServerItems)
								{
									memoryServerItem = new CcsMemoryServerItem(boardName, task, TargetDatabaseDirectoryPath);
									memoryServerItem.MemoryServerInstance.CcsApp = ccsApp;
									memoryServerItem.IsNonDebuggableDevice = true;
									listOfMemoryServers.Add(memoryServerItem);
								}
							}
							else
							{
							    if (Marshal.IsComObject(task)) Marshal.ReleaseComObject(task);
							}
						}
					}
				}
				catch(Exception ex)
				{
					LastError = ccsEventLog.GetExceptionInfo(ex);
					CcsEventLog.LogException(ex, "");
				}
			}
		}

		/// <summary>
		/// Get a memory server that corresponds to the full hierarchical DSP task name.
		/// </summary>
		public static CcsMemoryServerClass GetMemoryServer(string taskName)
		{
			DspTask dspTask = null;
			CcsMemoryServerClass memoryServer = null;
			if (listOfMemoryServers.Count == 0)
			{
				// fixes problem whereby the memory servers cannot be acquired via the ccs plugin (this method)
				InitlistOfMemoryServers();
			}
			foreach(CcsMemoryServerItem msi in listOfMemoryServers)
			{
				if(msi.Target.TaskName == taskName)
				{
					dspTask = msi.Target.DspTask;
					memoryServer = msi.MemoryServerInstance;
					break;
				}
			}
			if(dspTask == null)
			{
				//the above search may not locate any result if the process being debugged is a TLD task.
				//the method below checks for this condition and will return the appropriate TLD task if one is found
				foreach(CcsMemoryServerItem msi in listOfMemoryServers)
				{
					if(taskName.IndexOf(msi.Target.TaskName + '/') == 0)
					{
						TaskLevelDebugManager tldMgr = msi.Target.DspTask.GetTaskLevelDebugManager();						
						OSManager osMgr = tldMgr.GetOSManager();
						bool tldMgrEnabled = tldMgr.IsTaskLevelDebugEnabled();
						if (Marshal.IsComObject(tldMgr)) Marshal.ReleaseComObject(tldMgr);
						if(tldMgrEnabled)
						{
							object o = null;
							int numTldTasks = osMgr.GetNumUOE();
							osMgr.GetListOfUOEHandles(out o);
							dspTask = GetTldTask(osMgr, taskName, (Array) o, numTldTasks);
						    if (Marshal.IsComObject(osMgr)) Marshal.ReleaseComObject(osMgr);
							break;
						}
						else
						{
							if (Marshal.IsComObject(osMgr)) Marshal.ReleaseComObject(osMgr);
						}
					}
				}
			}
			if (dspTask != null && memoryServer == null)
			{
				CcsMemoryServerItem msi = new CcsMemoryServerItem("", dspTask, TargetDatabaseDirectoryPath);
				memoryServer = msi.MemoryServerInstance;
			}
			return memoryServer;
		}

		private static DspTask GetTldTask(OSManager osMgr, string taskName, Array listOfUOEHandles, int numUOEs)
		{
			bool found = false;
			int uoeHandle = 0;
			DspTask dspTask = null;

			try
			{
				for(int cnt = 0; cnt < numUOEs; cnt++)
				{
					uoeHandle = (int) listOfUOEHandles.GetValue(cnt);
					CUOE uoe = osMgr.CreateUOEFromHandle(uoeHandle) as CUOE;
					uoe.GetStatus();
					string uoeName = uoe.GetName();
					if(taskName.Equals(uoeName))
					{
						dspTask = uoe.GetDspTask();
						found = true;
						break;
					}
				}
				if(!found)
				{
					for(int cnt = 0; cnt < numUOEs; cnt++)
					{
						uoeHandle = (int) listOfUOEHandles.GetValue(cnt);
						CUOE uoe = osMgr.CreateUOEFromHandle(uoeHandle) as CUOE;
						object listOfNestedUOEHandles = null;
						int numNestedUOEs = uoe.GetNumUOE();
						if(numNestedUOEs > 0)
						{
							uoe.GetListOfUOEHandles(out listOfNestedUOEHandles);
							dspTask = GetTldTask(osMgr, taskName, (Array) listOfNestedUOEHandles, numNestedUOEs);
							if(dspTask != null)
							{
								found = true;
								break;
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				TraceLog(false, TraceLevel.Error, false, "Error getting TLD Task for " + taskName, "CcsMemoryServerMgr.GetTldTask", ex, "");
				found = false;
			}
			if(!found)
			{
				dspTask = null;
			}
			return dspTask;
		}

		public static CcsMemoryServerClass GetMemoryServer(DspTask dspTask)
		{
			CcsMemoryServerClass memoryServer = null;
			foreach(CcsMemoryServerItem msi in listOfMemoryServers)
			{
				if (msi != null && msi.Target.DspTask == dspTask)
				{
					memoryServer = msi.MemoryServerInstance;
					break;
				}
			}

			return memoryServer;
		}

		public static CcsMemoryServerClass GetMemoryServer(uint ccsProcessorId)
		{
			CcsMemoryServerClass memoryServer = null;
			foreach(CcsMemoryServerItem msi in listOfMemoryServers)
			{
				if (msi != null && msi.Target.Info.TargetProcessorId == ccsProcessorId)
				{
					memoryServer = msi.MemoryServerInstance;
					break;
				}
			}
			if (memoryServer == null)
			{
				CcsMemoryServerItem msi = new CcsMemoryServerItem(ccsProcessorId, TargetDatabaseDirectoryPath);
				if (msi != null)
				{
					memoryServer = msi.MemoryServerInstance;
				}
			}
			return memoryServer;
		}

		/// <summary>
		/// Release the supplied memory server
		/// </summary>
		/// <param name="instance">the memory server instance that is being released</param>
		public static void ReleaseMemoryServer(CcsMemoryServerClass instance)
		{
			foreach(CcsMemoryServerItem msi in listOfMemoryServers)
			{
				if (msi != null && msi.ContainsMemoryServer(instance))
				{
					msi.Release();
					break;
				}
			}
		}

		/// <summary>
		/// Center routine for tracing.  All trace routines, when invoked, pass through this this method.  This info is routed to any of the following as directed by properties as specified in this class:
		///		the CCS Output window
		///		the CCS Event Log
		/// </summary>
		public static void TraceLog(bool raiseAssert, TraceLevel traceLevel, bool drawLineOfDashes, string strMessage, string strSenderName, Exception ex = null, string strTargetProcessorId = "")
		{
			string s1 = strSenderName + ": " + strMessage;
			bool wroteToEventLog = LogTraceInfoInEventLog;
			EventLogEntryType t = EventLogEntryType.Information;

			if(ex != null || wroteToEventLog || raiseAssert)
			{
				if (ccsEventLog == null)
				{
					ccsEventLog = CcsEventLogClass.GetInstance();
				}
				if(ccsEventLog != null)
				{
					if(ex != null && ccsEventLog != null)
					{
						s1 += " " + ex.Message + "\n" + ccsEventLog.GetExceptionInfo(ex);
					}
					if(wroteToEventLog)
					{
						switch(traceLevel)
						{
							case TraceLevel.Error:
								t = EventLogEntryType.Error;
								break;
							case TraceLevel.Warning:
								t = EventLogEntryType.Warning;
								break;
						}
						if(CcsMemoryServerMgr.TraceSwitchForMemoryServer.Level >= traceLevel || raiseAssert)
						{
							ccsEventLog.LogEvent(t, strTargetProcessorId, s1);
						}
					}
				}
			}

			if(raiseAssert)
			{
				string strLocation = strSenderName;
				if ( strTargetProcessorId.Length > 0 )
				{
					strLocation += "[" + strTargetProcessorId + "]";
				}
				Debug.Fail(strLocation, " " + strMessage);
			}

			//instrument for output window trace if and only if the trace setting is right
			if(CcsMemoryServerMgr.TraceSwitchForMemoryServer.Level >= traceLevel || raiseAssert)
			{
				if(sendTraceToOutputWindow && TraceOutputWindowHdlr != null)
				{
					if(drawLineOfDashes)
					{
						TraceOutputWindowHdlr.Write("-------------------------------------------------------------------");
					}

					if(raiseAssert)
					{
						TraceOutputWindowHdlr.Write("---ASSERT-----------------------------------------------------------");
					}
					
					TraceOutputWindowHdlr.Write(strTargetProcessorId + ": " + s1);
				}
			}
            
		}

		public void Dispose()
		{
			if(numReferences > 0)
			{
				numReferences--;
				if(numReferences <= 0)
				{
					Dispose(true);
					GC.SuppressFinalize(this);
				}
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if(!this.disposed)
			{
			}
			disposed = true;
		}
	}
}
