/*
 * Wraps one debug target: it keeps the Code Composer DSP task, a CcsTargetDeviceInfo built from
 * it, the DspUser taken from that info, and a CcsMemoryEventHandler around that user. Assigning
 * DspTask re-runs the info's Config, then re-reads the user, rebuilds the event handler and
 * refreshes the connection state, so the info object must exist first. Logging and exception text
 * go through a shared event log instance, tagged with the processor name. A second constructor
 * builds a test target from a processor id with no task or event log.
 */
using System;
using System.Diagnostics;
using CodeComposer;
using System.Runtime.InteropServices;

namespace CcsMemoryServer { 

    #region class CcsTargetHandler
    // One of these for each board we may need to debug
    public class CcsTargetHandler : IDisposable {
        string                    boardName;
        string                    lastError = "";
        CcsEventLog.CcsEventLogClass ccsEventLog;
        DspTask                   dspTask;
        DspUser                   dspUser;
        CcsMemoryEventHandler     eventHandler;
        string                    taskName = "";
        CcsTargetDeviceInfo       info = null;
        /// <summary>
        /// Starts true; refreshed from the DspUser's ConnectionStatus by RefreshDisconnectedState.
        /// </summary>
        bool                      disconnected = true;
        bool                      continuousRefreshEnabled = false;
        bool                      running = false;
        string                    targetDatabaseDirectoryPath;
        private bool              disposed = false;

        /// <summary>
        /// Creating the info already runs its Config on the task, which reads the processor id and
        /// finds the XML file that GetTargetInfoFromXmlFile then loads.
        /// </summary>
        public CcsTargetHandler(string boardName, DspTask ccsDspTask, string targetDatabaseDirectoryPath) {
            this.boardName                  = boardName;
            this.targetDatabaseDirectoryPath= targetDatabaseDirectoryPath;
            ccsEventLog                     = global::CcsEventLog.CcsEventLogClass.GetInstance();

            info = new CcsTargetDeviceInfo(this, ccsDspTask, targetDatabaseDirectoryPath);
            info.GetTargetInfoFromXmlFile();

            // This must come after 'info' is created, cause 'Config()' will need 'info'
            this.DspTask                        = ccsDspTask;

            // Read after the setter, so dspTask is already stored.
            taskName                            = dspTask.FullPathName;

            // Server debug stuff
            CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "CcsMemoryServer created for " + DspTask.FullPathName, "CcsTargetHandler constructor", null, info.StrTargetProcessorId);
        }

        /// <summary>
        /// Test constructor: ccsEventLog stays null, so LogEvent and LogException do nothing; the
        /// event handler gets a null user and the target is marked connected.
        /// </summary>
        public CcsTargetHandler(string TEST_boardName, uint TEST_ccsProcessorId, string targetDatabaseDirectoryPath) {
            boardName                           = TEST_boardName;
            this.targetDatabaseDirectoryPath    = targetDatabaseDirectoryPath;

            // Sets processor ID dependent values for info.targetTypeId, info.targetIsaId, info.memoryPageNames, info.numMemoryPages
            info = new CcsTargetDeviceInfo(this, TEST_ccsProcessorId, targetDatabaseDirectoryPath);
            info.GetTargetInfoFromXmlFile();
            dspTask                             = null;
            dspUser                             = null;
            taskName                            = "Test_" + info.StrTargetProcessorId;
            eventHandler                        = new CcsMemoryEventHandler(null);
            disconnected                        = false;

        }

        public string LastError {
            get { return lastError; }
            set {
                lastError = value;
                // Reads Info, so it must not be set before the constructor has created info; the
                // trace source is ToString, e.g. "Target[Test_TMS320C6416]".
                CcsMemoryServerMgr.TraceLog(lastError.Length > 0, TraceLevel.Error, false, lastError, ToString(), null, Info.StrTargetProcessorId);
            }
        }

        public string BoardName {
            get { return this.boardName;  }
        }

        public CcsEventLog.CcsEventLogClass CcsEventLog {
            get { return ccsEventLog; }
        }

        public DspTask DspTask {
            get { return this.dspTask; }
            // Order: info.Config must run first because Config takes the DspUser that info has
            // just created.
            set {
                dspTask = value;
                info.Config(dspTask);
                Config();
            }
        }

        public DspUser DspUser {
            get { return dspUser; }
        }

        public CcsMemoryEventHandler EventHandler {
            get { return eventHandler; }
        }

        public string TaskName {
            get { return taskName; }
            set { taskName = value; }
        }

        public CcsTargetDeviceInfo Info {
            get { return info; }
        }

        public bool Disconnected {
            get { return disconnected; }
            set { disconnected = value; }
        }

        public bool ContinuousRefreshEnabled {
            get { return continuousRefreshEnabled; }
            set { 
                continuousRefreshEnabled = value; 
            }
        }

        // Should be same as CcsTargetState.realtimeMode
        public bool RealTimeModeEnabled {
            get {
                bool enabled=false;
                if (DspTask != null) {
                    enabled = DspTask.IsRealtimeEnabled();
                }
                return enabled;
            }
            // RealtimeModeSwitch is called only when the requested value differs from the current
            // one, so assigning the current value does nothing; without a task the setter is
            // ignored.
            set {
                if (DspTask != null) {
                    if (value != RealTimeModeEnabled) {
                        DspTask.RealtimeModeSwitch();
                    }
                }
            }
        }

        // Should be same as CcsTargetState.rudeRealtimeMode
        public bool RudeRealTimeModeEnabled {
            // Reports false whenever real-time mode is off, whatever the task says about rude
            // mode.
            get {
                bool enabled=false;
                if (RealTimeModeEnabled) {
                    if (DspTask != null) {
                        enabled = DspTask.IsRudeModeEnabled();
                    }
                }
                return enabled;
            }
            // Compares against the getter above, so requesting false while real-time mode is off
            // does nothing.
            set {
                if (DspTask != null) {
                    if (value != RudeRealTimeModeEnabled) {
                        DspTask.RudeModeSwitch();
                    }
                }
            }
        }

        public bool Running {
            get { return running; }
            set { running = value; }
        }

        public string TargetDatabaseDirectoryPath {
            get { return targetDatabaseDirectoryPath; }
        }

        /// <summary>
        /// Rebuilds the event handler on each call, so it wraps the DspUser that is current at this
        /// call.
        /// </summary>
        void Config() {
            dspUser         = Info.GetDspUser();
            eventHandler    = new CcsMemoryEventHandler(dspUser);

            RefreshDisconnectedState();
            RefreshContinuousRefreshEnabledState();
        }

        // used by continual refresh mechanism:
        public bool RefreshDisconnectedState() {
            // Any status other than CONNECTED, or no DspUser, counts as disconnected.
            if (DspUser != null) {
                disconnected = (DspUser.ConnectionStatus != ConnectionStatus.CONNECTED);
            }
            else {
                disconnected = true;
            }
            return disconnected;
        }

        // Should be same as CcsTargetState.continuousRefreshEnabled
        public bool RefreshContinuousRefreshEnabledState() {
            // Always resets to false, overriding any value assigned through
            // ContinuousRefreshEnabled.
            continuousRefreshEnabled = false;
            return continuousRefreshEnabled;
        }

        public void LogEvent(EventLogEntryType eventLogEntryType, string eventText) {
            if (ccsEventLog != null) {
                ccsEventLog.LogEvent(eventLogEntryType, Info.StrTargetProcessorId, eventText);
            }
        }
        public void LogException(Exception ex) {
            if (ccsEventLog != null) {
                ccsEventLog.LogException(ex, Info.StrTargetProcessorId);
            }
        }
        public string GetExceptionInfo(Exception ex) {
            if (ccsEventLog != null) {
                return ccsEventLog.GetExceptionInfo(ex);
            }
            return "";
        }

        /// <summary>
        /// Used as the trace source by LastError.
        /// </summary>
        public override string ToString() {
            string theString = "Target[" + TaskName + "]";
            return(theString);
        }

        #region Dispose
        public void Dispose() {
            // Implementation of interface IDisposable
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes info first, which releases the DspUser COM reference, then releases the task's
        /// COM reference. Exceptions are swallowed, and disposed is set whether or not disposing is
        /// true.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if(!this.disposed) {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if(disposing) {
                    try {
                        // Release (and maybe dispose first) any dispoable objects this object owns.
                        if (Info != null) {
                            Info.Dispose();
                        }
                        if (DspTask != null) {
                            if (Marshal.IsComObject(DspTask)) Marshal.ReleaseComObject(DspTask);
                        }
                        // Goes through the DspTask setter, so info.Config and Config run again
                        // with a null task; any exception that escapes them lands in the empty
                        // catch.
                        DspTask = null;
                    } catch {}
                }
            }
            disposed = true;
        }
        #endregion
    }
    #endregion
}
