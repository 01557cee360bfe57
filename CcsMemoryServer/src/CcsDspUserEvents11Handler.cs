/*
 * Subscribes itself to a CodeComposer DspUser's IDspUserEvents11 connection point and turns each
 * OnRefreshWindow callback into the .NET event OnRefreshWindowEvent. The constructor finds the
 * connection point, calls Advise and keeps the returned cookie. Dispose calls Unadvise with that
 * cookie, releases the connection point's COM reference and clears the DspUser and owner
 * references. The tracing callback reads dspUser.ProcessorName, so it relies on dspUser being set,
 * which holds from construction with a non-null DspUser until Dispose.
 */
namespace CcsMemoryServer {

using System;
using CodeComposer;
using System.Runtime.InteropServices;
using System.Diagnostics;

    [
        IDispatchImpl(IDispatchImplType.CompatibleImpl),
        ClassInterface(ClassInterfaceType.None)
    ]
    public class CcsDspUserEvents11Handler : IDspUserEvents11, IDisposable
    {
        public event OnRefreshWindowHandler OnRefreshWindowEvent;

        public delegate void OnRefreshWindowHandler(object sender, System.EventArgs e);

        // The public property LastError contains the last error reported by this class's own methods.
        // Methods for debugging and clients are excluded.
        private string lastError = null;
        /// <summary>
        /// Every set calls TraceLog at error level. Its first argument is whether the value is
        /// non-empty, and it passes a null processor name once Dispose has cleared dspUser.
        /// </summary>
        public string LastError
        {
            get { return lastError; }
            set {
                lastError = value; 
                CcsMemoryServerMgr.TraceLog( lastError != null && lastError.Length > 0, TraceLevel.Error, false, lastError, (ToString()), null, dspUser != null ? dspUser.ProcessorName : null);
            }
        }

        //********************* Methods invoked by Code Composer when handling IDspUserEvents11 events ************************
        public void OnRefreshWindow()
        {
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "OnRefreshWindow event", (ToString()), null, dspUser.ProcessorName);
            // Handlers run synchronously inside the CCS callback and get a fresh empty EventArgs
            // with this handler as sender.
            if (OnRefreshWindowEvent != null)
                OnRefreshWindowEvent(this, new System.EventArgs());
        }


        #region IDisposable Members

        private object owner = null;
        private DspUser dspUser = null;
        private UCOMIConnectionPoint icp = null;
        /// <summary>
        /// -1 means no Advise cookie is held, and Dispose calls Unadvise only when the cookie
        /// differs from it.
        /// </summary>
        private int dspUserEventCookie = -1;

        private bool disposed = false;

        /// <summary>
        /// With a null DspUser nothing is registered and icp stays null, so Dispose has nothing to
        /// undo. A DspUser that is not a connection point container makes the cast throw here
        /// instead.
        /// </summary>
        public CcsDspUserEvents11Handler(CodeComposer.DspUser dspUserObj, object sender)
        {
            dspUser = dspUserObj;
            owner = sender;

            // Register the connection point (to handle events from CCS).
            if (dspUser != null)
            {
                UCOMIConnectionPointContainer cpc = (UCOMIConnectionPointContainer)dspUser;
                Guid dspUserEventsIID = typeof(IDspUserEvents11).GUID;
                cpc.FindConnectionPoint(ref dspUserEventsIID, out icp);
                icp.Advise(this, out dspUserEventCookie);
            }
        }

        public void Dispose()
        {
            Dispose(true); 
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Unadvise or release failures are swallowed. The fields below are still
                    // cleared because they sit outside the try.
                    try
                    {
                        // Unregister the connection point (to handle events from CCS).
                        if (icp != null)
                        {
                            if (dspUserEventCookie != -1)
                                icp.Unadvise(dspUserEventCookie);
                            if (Marshal.IsComObject(icp)) Marshal.ReleaseComObject(icp);
                            icp = null;
                        }
                    }
                    catch
                    {
                    }
                    dspUserEventCookie = -1;
                    dspUser = null;
                    owner = null;
                }
            }
            // disposed is set whatever the disposing flag was, so any second call does nothing.
            disposed = true;
        }
        #endregion
    } // end class CcsDspUserEvents11Handler
} // end namespace
