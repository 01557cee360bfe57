/*
 * Lets .NET handlers subscribe to five profiler collector events: control, event, range and status
 * changes, and an impending status change. All five share one connection point, found lazily on
 * the first subscription by Init, and one list of sink helpers. Each add_ method registers a new
 * helper with Advise and stores the cookie together with the single delegate it carries. Each
 * remove_ method unadvises the first helper holding an equal delegate for that event. Removing the
 * last helper of any kind releases the connection point and resets the provider.
 */
namespace CodeComposer
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    /// <summary>
    /// Every add_ and remove_ method locks this instance, because all of them read and replace the
    /// same two fields.
    /// </summary>
    internal sealed class IProfCollectorEvents_EventProvider : IProfCollectorEvents_Event, IDisposable
    {
        /// <summary>
        /// Stored by the constructor and used only in Init to look up the connection point.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One entry per live subscription of any of the five events; null whenever
        /// m_ConnectionPoint is null.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add_ and again after the last remove_. Its null state is what
        /// triggers Init.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// The cast fails at construction if the object is not a connection point container. No COM
        /// call happens until a handler is added.
        /// </summary>
        public IProfCollectorEvents_EventProvider(object TheContainer)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer) TheContainer;
        }

        /// <summary>
        /// Initializes on demand, then advises a new helper. Because each subscription has its own
        /// sink, the source raises the event once per registered helper.
        /// </summary>
        public void add_OnControlChange(CodeComposer.IProfCollectorEvents_OnControlChangeEventHandler NewDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IProfCollectorEvents_SinkHelper o = new IProfCollectorEvents_SinkHelper();
                int pdwCookie = 0;
                // If Advise throws, the helper is not added to the list, so no remove_ call can
                // find it.
                this.m_ConnectionPoint.Advise(o, out pdwCookie);
                o.m_dwCookie = pdwCookie;
                o.m_OnControlChangeDelegate = NewDelegate;
                this.m_aEventSinkHelpers.Add(o);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps, storing the delegate in the event-change field. Only
        /// remove_OnEventChange looks at that field.
        /// </summary>
        public void add_OnEventChange(CodeComposer.IProfCollectorEvents_OnEventChangeEventHandler NewDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IProfCollectorEvents_SinkHelper o = new IProfCollectorEvents_SinkHelper();
                int pdwCookie = 0;
                // Each Advise yields a distinct cookie, which keeps duplicate subscriptions of the
                // same delegate separately removable.
                this.m_ConnectionPoint.Advise(o, out pdwCookie);
                o.m_dwCookie = pdwCookie;
                o.m_OnEventChangeDelegate = NewDelegate;
                this.m_aEventSinkHelpers.Add(o);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps for range changes. The new helper joins the shared list also
        /// searched by the other four remove_ methods.
        /// </summary>
        public void add_OnRangeChange(CodeComposer.IProfCollectorEvents_OnRangeChangeEventHandler NewDelegate)
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    IProfCollectorEvents_SinkHelper o = new IProfCollectorEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(o, out pdwCookie);
                    o.m_dwCookie = pdwCookie;
                    o.m_OnRangeChangeDelegate = NewDelegate;
                    this.m_aEventSinkHelpers.Add(o);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }

            /// <summary>
            /// Follows the same steps for status-changed notifications. The helper's other four
            /// delegate fields stay null.
            /// </summary>
            public void add_OnStatusChanged(CodeComposer.IProfCollectorEvents_OnStatusChangedEventHandler NewDelegate)
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    IProfCollectorEvents_SinkHelper o = new IProfCollectorEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(o, out pdwCookie);
                    o.m_dwCookie = pdwCookie;
                    o.m_OnStatusChangedDelegate = NewDelegate;
                    this.m_aEventSinkHelpers.Add(o);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }

            /// <summary>
            /// Follows the same steps for status-changing notifications. The lock is released in
            /// the finally block even when Advise fails.
            /// </summary>
            public void add_OnStatusChanging(CodeComposer.IProfCollectorEvents_OnStatusChangingEventHandler NewDelegate)
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    IProfCollectorEvents_SinkHelper o = new IProfCollectorEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(o, out pdwCookie);
                    o.m_dwCookie = pdwCookie;
                    o.m_OnStatusChangingDelegate = NewDelegate;
                    this.m_aEventSinkHelpers.Add(o);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }

        /// <summary>
        /// Only tells the garbage collector to skip finalizing this object.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs only under the lock inside an add_ method when no connection point is held. It
        /// fetches the connection point and starts a new, empty helper list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.UCOMIConnectionPoint ppCP = null;
            // The 16 bytes form the interface identifier of the collector's outgoing event
            // interface.
            Guid riid = new Guid(new byte[] { 
                0x24, 0x1a, 0, 0x51, 0x2a, 0x59, 0xa1, 0x44, 0xbf, 0x49, 120, 0xe8, 0x37, 0xb1, 180, 0x7b
             });
            // An exception here leaves m_ConnectionPoint null, so a later add_ retries the lookup.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint) ppCP;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Removes at most one subscription whose control-change delegate equals the argument. A
        /// delegate that was never added leaves everything unchanged.
        /// </summary>
        public void remove_OnControlChange(CodeComposer.IProfCollectorEvents_OnControlChangeEventHandler NewDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers == null)
                {
                    return;
                }
                // Taken before RemoveAt, this is the total number of subscriptions across all five
                // events when the call began.
                int count = this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    IProfCollectorEvents_SinkHelper helper = (IProfCollectorEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                    // Helpers registered for the other four events hold null here and are skipped.
                    if ((helper.m_OnControlChangeDelegate != null) && helper.m_OnControlChangeDelegate.Equals(NewDelegate))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        // The helper is already out of the list when Unadvise runs, and the saved
                        // cookie selects its connection.
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // With count 1 the list is now empty, so the connection point is released.
                        // With count 4, three subscriptions remain and nothing is released.
                        if (count <= 1)
                        {
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            // Resetting both fields returns the provider to its state before any
                            // add_, so the next subscription calls Init.
                            this.m_aEventSinkHelpers = null;
                        }
                        // Only the first matching helper is removed. A handler added twice stays
                        // subscribed once.
                        break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search, matched against the event-change field.
        /// </summary>
        public void remove_OnEventChange(CodeComposer.IProfCollectorEvents_OnEventChangeEventHandler NewDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers == null)
                {
                    return;
                }
                int count = this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    IProfCollectorEvents_SinkHelper helper = (IProfCollectorEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                    if ((helper.m_OnEventChangeDelegate != null) && helper.m_OnEventChangeDelegate.Equals(NewDelegate))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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

        /// <summary>
        /// Same search, matched against the range-change field. The release happens only if no
        /// subscription of any event remains.
        /// </summary>
        public void remove_OnRangeChange(CodeComposer.IProfCollectorEvents_OnRangeChangeEventHandler NewDelegate)
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers == null)
                    {
                        return;
                    }
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IProfCollectorEvents_SinkHelper helper = (IProfCollectorEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnRangeChangeDelegate != null) && helper.m_OnRangeChangeDelegate.Equals(NewDelegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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

            /// <summary>
            /// Same search, matched against the status-changed field. The break ends the loop right
            /// after the list has shrunk.
            /// </summary>
            public void remove_OnStatusChanged(CodeComposer.IProfCollectorEvents_OnStatusChangedEventHandler NewDelegate)
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers == null)
                    {
                        return;
                    }
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IProfCollectorEvents_SinkHelper helper = (IProfCollectorEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnStatusChangedDelegate != null) && helper.m_OnStatusChangedDelegate.Equals(NewDelegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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

            /// <summary>
            /// Same search, matched against the status-changing field. The finally block releases
            /// the lock even if Unadvise or the release throws.
            /// </summary>
            public void remove_OnStatusChanging(CodeComposer.IProfCollectorEvents_OnStatusChangingEventHandler NewDelegate)
            {
                Monitor.Enter(this);
                try
                {
                    if (this.m_aEventSinkHelpers == null)
                    {
                        return;
                    }
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IProfCollectorEvents_SinkHelper helper = (IProfCollectorEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnStatusChangingDelegate != null) && helper.m_OnStatusChangingDelegate.Equals(NewDelegate))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
