/*
 * Lets .NET handlers subscribe to five events of one COM event interface, each handler getting its
 * own COM connection. Each add_ method takes the instance lock and, on first use, asks the
 * container given to the constructor for the connection point via Init. It then wraps the delegate
 * in a new sink helper and registers that helper with Advise, keeping the returned cookie. Each
 * remove_ method finds the first helper whose field for that event equals the delegate and calls
 * Unadvise with its cookie. When the last helper goes, the connection point is released and the
 * provider returns to its uninitialized state.
 */
namespace CodeComposer
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    /// <summary>
    /// Implements the add_/remove_ pairs of the event interface. Add and remove calls share the
    /// connection point and the helper list, so every method runs under a lock on this instance.
    /// </summary>
    internal sealed class IDspUserEvents15_EventProvider : IDspUserEvents15_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and read only by Init, so the COM container is not queried
        /// until the first subscription.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper for each live subscription, across all five events. It is null
        /// before the first add_ and again after the last remove_.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// A null value means no subscription exists. The add_ methods use this to decide whether
        /// Init must run.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Only casts and stores the container and makes no COM call. The cast throws
        /// InvalidCastException if the object does not implement UCOMIConnectionPointContainer.
        /// </summary>
        public IDspUserEvents15_EventProvider(object TheContainer)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer) TheContainer;
        }

        public void add_OnAlreadyRunning(CodeComposer.IDspUserEvents15_OnAlreadyRunningEventHandler NewDelegate)
        {
            // Locks on the provider itself. Initialization, Advise and list changes therefore
            // cannot interleave with a concurrent remove_ on the same instance.
            Monitor.Enter(this);
            try
            {
                // The connection point is found lazily on the first subscription, or again after a
                // remove_ has torn everything down.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Every call creates a new helper, even for a delegate that is already subscribed.
                // Adding the same handler twice therefore yields two COM connections, and the
                // source calls back twice.
                IDspUserEvents15_SinkHelper o = new IDspUserEvents15_SinkHelper();
                int pdwCookie = 0;
                // Registers the helper as a sink with the COM source. The out cookie is the only
                // handle Unadvise accepts later. If Advise throws, the helper never reaches the
                // list.
                this.m_ConnectionPoint.Advise(o, out pdwCookie);
                // The cookie is stored on the helper itself, so remove_ can find it from the
                // matching delegate alone.
                o.m_dwCookie = pdwCookie;
                // Only this one delegate field is set; the helper's other event fields stay null.
                // The remove_ methods for other events skip it through their null checks.
                o.m_OnAlreadyRunningDelegate = NewDelegate;
                this.m_aEventSinkHelpers.Add(o);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps as add_OnAlreadyRunning but fills the halt-on-reset field of its
        /// helper. A delegate added here can only be removed by remove_OnHaltOnResetChanged.
        /// </summary>
        public void add_OnHaltOnResetChanged(CodeComposer.IDspUserEvents15_OnHaltOnResetChangedEventHandler NewDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IDspUserEvents15_SinkHelper o = new IDspUserEvents15_SinkHelper();
                int pdwCookie = 0;
                // Each subscription gets its own Advise call and its own cookie, rather than one
                // shared sink carrying several delegates.
                this.m_ConnectionPoint.Advise(o, out pdwCookie);
                o.m_dwCookie = pdwCookie;
                o.m_OnHaltOnResetChangedDelegate = NewDelegate;
                this.m_aEventSinkHelpers.Add(o);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps for the held-in-reset event. The helper lands in the shared list
        /// that remove_ calls for all five events search.
        /// </summary>
        public void add_OnHeldInReset(CodeComposer.IDspUserEvents15_OnHeldInResetEventHandler NewDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IDspUserEvents15_SinkHelper o = new IDspUserEvents15_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(o, out pdwCookie);
                o.m_dwCookie = pdwCookie;
                o.m_OnHeldInResetDelegate = NewDelegate;
                this.m_aEventSinkHelpers.Add(o);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps for the power-status event. The first add_ of any of the five
        /// events runs Init; later ones reuse the connection point it found.
        /// </summary>
        public void add_OnPowerStatusChanged(CodeComposer.IDspUserEvents15_OnPowerStatusChangedEventHandler NewDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IDspUserEvents15_SinkHelper o = new IDspUserEvents15_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(o, out pdwCookie);
                o.m_dwCookie = pdwCookie;
                o.m_OnPowerStatusChangedDelegate = NewDelegate;
                this.m_aEventSinkHelpers.Add(o);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Follows the same steps for the secure-status event. The monitor is released in the
        /// finally block even if Init or Advise throws.
        /// </summary>
        public void add_OnSecureStatusChanged(CodeComposer.IDspUserEvents15_OnSecureStatusChangedEventHandler NewDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                IDspUserEvents15_SinkHelper o = new IDspUserEvents15_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(o, out pdwCookie);
                o.m_dwCookie = pdwCookie;
                o.m_OnSecureStatusChangedDelegate = NewDelegate;
                this.m_aEventSinkHelpers.Add(o);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unadvises every remaining helper, releases the connection point and then tells the
        /// garbage collector not to call the finalizer again.
        /// </summary>
        public void Dispose()
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        IDspUserEvents15_SinkHelper helper = (IDspUserEvents15_SinkHelper) this.m_aEventSinkHelpers[i];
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
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Called only from the add_ methods, under the lock, when the connection point is null. It
        /// looks up the connection point and starts an empty helper list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.UCOMIConnectionPoint ppCP = null;
            // The 16 bytes form the interface identifier of the outgoing event interface whose
            // connection point is requested.
            Guid riid = new Guid(new byte[] { 
                0x8e, 0xbf, 40, 0x1f, 180, 9, 0x9c, 0x40, 0xbb, 0xe9, 0xd4, 0xa5, 0x66, 0x83, 0x75, 0x99
             });
            // If this call throws, the assignment below never happens. m_ConnectionPoint stays
            // null, and the next add_ tries Init again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint) ppCP;
            // A fresh list replaces the null one left by a full teardown, so stale helpers never
            // carry over.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Removes one subscription of this delegate. If no helper matches, the loop ends and
        /// nothing changes.
        /// </summary>
        public void remove_OnAlreadyRunning(CodeComposer.IDspUserEvents15_OnAlreadyRunningEventHandler NewDelegate)
        {
            Monitor.Enter(this);
            try
            {
                // The count is read before any removal. It therefore equals the number of
                // subscriptions, across all five events, that existed when the call began.
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    IDspUserEvents15_SinkHelper helper = (IDspUserEvents15_SinkHelper) this.m_aEventSinkHelpers[i];
                    // Helpers made for other events have a null field here and are skipped. A
                    // delegate is matched by its Equals, not by reference alone.
                    if ((helper.m_OnAlreadyRunningDelegate != null) && helper.m_OnAlreadyRunningDelegate.Equals(NewDelegate))
                    {
                        // The helper leaves the list before Unadvise runs, so the loop's index is
                        // never reused after the list shrinks.
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // Because the count was taken before RemoveAt, a value of 1 means the list
                        // is now empty. With three subscriptions, count is 3 and the connection
                        // point is kept for the remaining two.
                        if (count <= 1)
                        {
                            // Drops this provider's reference to the COM connection point once no
                            // sink is registered on it.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            // Nulling both fields restores the state before the first add_, so the
                            // next subscription runs Init again.
                            this.m_aEventSinkHelpers = null;
                        }
                        // Stops at the first match. A handler added twice needs two remove_ calls,
                        // and the break also keeps the loop off the shifted indices.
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
        /// Same search as remove_OnAlreadyRunning, matched against the halt-on-reset field only.
        /// </summary>
        public void remove_OnHaltOnResetChanged(CodeComposer.IDspUserEvents15_OnHaltOnResetChangedEventHandler NewDelegate)
        {
            Monitor.Enter(this);
            try
            {
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    IDspUserEvents15_SinkHelper helper = (IDspUserEvents15_SinkHelper) this.m_aEventSinkHelpers[i];
                    if ((helper.m_OnHaltOnResetChangedDelegate != null) && helper.m_OnHaltOnResetChangedDelegate.Equals(NewDelegate))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        // The cookie saved by add_OnHaltOnResetChanged identifies exactly this
                        // helper's connection to the COM source.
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
        /// Same search, matched against the held-in-reset field. The connection point is released
        /// only if this was the last subscription of any of the five events.
        /// </summary>
        public void remove_OnHeldInReset(CodeComposer.IDspUserEvents15_OnHeldInResetEventHandler NewDelegate)
        {
            Monitor.Enter(this);
            try
            {
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    IDspUserEvents15_SinkHelper helper = (IDspUserEvents15_SinkHelper) this.m_aEventSinkHelpers[i];
                    if ((helper.m_OnHeldInResetDelegate != null) && helper.m_OnHeldInResetDelegate.Equals(NewDelegate))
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
        /// Same search, matched against the power-status field.
        /// </summary>
        public void remove_OnPowerStatusChanged(CodeComposer.IDspUserEvents15_OnPowerStatusChangedEventHandler NewDelegate)
        {
            Monitor.Enter(this);
            try
            {
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    IDspUserEvents15_SinkHelper helper = (IDspUserEvents15_SinkHelper) this.m_aEventSinkHelpers[i];
                    if ((helper.m_OnPowerStatusChangedDelegate != null) && helper.m_OnPowerStatusChangedDelegate.Equals(NewDelegate))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count <= 1)
                        {
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            // After this, the helper list is null until the next add_ of any event
                            // calls Init.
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
        /// Same search, matched against the secure-status field. The finally block releases the
        /// lock even if Unadvise throws.
        /// </summary>
        public void remove_OnSecureStatusChanged(CodeComposer.IDspUserEvents15_OnSecureStatusChangedEventHandler NewDelegate)
        {
            Monitor.Enter(this);
            try
            {
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    IDspUserEvents15_SinkHelper helper = (IDspUserEvents15_SinkHelper) this.m_aEventSinkHelpers[i];
                    if ((helper.m_OnSecureStatusChangedDelegate != null) && helper.m_OnSecureStatusChangedDelegate.Equals(NewDelegate))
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
