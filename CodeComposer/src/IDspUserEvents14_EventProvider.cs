/*
 * Lets .NET handlers subscribe to a single COM event, a failed target connection. Each handler is
 * wrapped in its own sink helper and registered with Advise on a connection point found lazily by
 * Init. Unsubscribing unadvises the first helper whose delegate matches. The connection point is
 * released when the last subscription goes.
 */
namespace CodeComposer
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    /// <summary>
    /// The helper list and connection point are touched only while holding the lock on this
    /// instance.
    /// </summary>
    internal sealed class IDspUserEvents14_EventProvider : IDspUserEvents14_Event, IDisposable
    {
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

        public IDspUserEvents14_EventProvider(object TheContainer)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer) TheContainer;
        }

        /// <summary>
        /// The first call, or the first after a full teardown, runs Init. Each call adds a separate
        /// COM connection, even for a repeated delegate.
        /// </summary>
        public void add_OnTargetConnectFailed(CodeComposer.IDspUserEvents14_OnTargetConnectFailedEventHandler NewDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IDspUserEvents14_SinkHelper o = new IDspUserEvents14_SinkHelper();
                int pdwCookie = 0;
                // The cookie returned here is saved on the helper and later passed to Unadvise.
                this.m_ConnectionPoint.Advise(o, out pdwCookie);
                o.m_dwCookie = pdwCookie;
                o.m_OnTargetConnectFailedDelegate = NewDelegate;
                this.m_aEventSinkHelpers.Add(o);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void Dispose()
        {
            // Unadvises every subscription, releases the connection point and then suppresses the finalizer.
            this.Teardown();
            GC.SuppressFinalize(this);
        }

        private void Teardown()
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    for (int i = 0; i < this.m_aEventSinkHelpers.Count; i++)
                    {
                        IDspUserEvents14_SinkHelper helper = (IDspUserEvents14_SinkHelper) this.m_aEventSinkHelpers[i];
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        private void Init()
        {
            System.Runtime.InteropServices.UCOMIConnectionPoint ppCP = null;
            // The 16 bytes form the interface identifier passed to FindConnectionPoint.
            Guid riid = new Guid(new byte[] { 
                0x39, 0x2e, 2, 0xb7, 5, 20, 0x84, 0x49, 160, 0xf2, 0x6f, 0x83, 0xdf, 0x62, 0x97, 0x95
             });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint) ppCP;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void remove_OnTargetConnectFailed(CodeComposer.IDspUserEvents14_OnTargetConnectFailedEventHandler NewDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers == null)
                {
                    return;
                }
                // Count is read before removal. A value of 1 means the only subscription is being
                // removed.
                int count = this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    IDspUserEvents14_SinkHelper helper = (IDspUserEvents14_SinkHelper) this.m_aEventSinkHelpers[i];
                    if ((helper.m_OnTargetConnectFailedDelegate != null) && helper.m_OnTargetConnectFailedDelegate.Equals(NewDelegate))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Once the list is empty, the connection point is released and both fields
                        // are nulled, so the next add_ calls Init again.
                        if (count <= 1)
                        {
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
