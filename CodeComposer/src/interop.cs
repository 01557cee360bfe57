/*
 * Bridges COM connection-point events from a source object to .NET delegates, with one provider
 * class per event interface. Each provider keeps the source's connection point container and looks
 * up the connection point only on the first add. Every add gets its own sink helper, which is
 * advised, and the returned cookie is stored on that helper. A remove finds the helper holding an
 * equal delegate, unadvises its cookie and drops it; when that was the only helper, the connection
 * point is released and both fields are reset, so a later add starts over through Init. All add
 * and remove calls lock on the provider instance.
 */
using System;
using System.Security;
using System.Reflection;
using System.Threading;
using System.Collections;
using System.Runtime.InteropServices;




namespace CodeComposer { 
/// <summary>
///     Encapsulate management of event delegates for withevents.
/// </summary>
internal sealed partial class IDspUserEvents11_EventProvider : IDspUserEvents11_Event, IDisposable 
{
    /// <summary>
    /// Set once by the constructor and never cleared; Init queries it each time the connection
    /// point has to be obtained again.
    /// </summary>
    private UCOMIConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// One sink helper per successful add, in add order; null before the first add and again after
    /// the last sink is removed.
    /// </summary>
    private ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// Null means "not connected": add accessors test it to decide whether Init must run, and the
    /// last removal sets it back to null.
    /// </summary>
    private UCOMIConnectionPoint m_ConnectionPoint;
    
    /// <summary>
    /// Connects to the event interface and starts an empty helper list; callers run it under the
    /// instance lock, only while m_ConnectionPoint is null.
    /// </summary>
    private void Init()
    {
        UCOMIConnectionPoint tmp;
        // The Guid(byte[]) constructor requires exactly 16 bytes; this value is the interface id
        // passed to FindConnectionPoint.
        Guid tmp2 = new Guid(new byte[] {
                0xdb, 
                0xb6, 
                0x54, 
                0x44, 
                49, 
                0x5d, 
                0x2a, 
                0x44, 
                180, 
                0xea, 
                0x38, 
                0x86, 
                0x51, 
                0x49, 
                0xe5, 
                0x35});
        // If the container rejects the id, the COM error surfaces as an exception, and the fields
        // keep their earlier values.
        m_ConnectionPointContainer.FindConnectionPoint(ref tmp2, out tmp);
        m_ConnectionPoint = ((UCOMIConnectionPoint) tmp);
        // A new list replaces any earlier one, so helpers left from a previous connection never
        // mix with new cookies.
        m_aEventSinkHelpers = new ArrayList();
    }
    
    /// <summary>
    /// Registers a handler by advising a separate sink helper for it; adding the same handler twice
    /// creates two sinks with two cookies.
    /// </summary>
    public void add_OnRefreshWindow(IDspUserEvents11_OnRefreshWindowEventHandler handler)
    {
        // Locking on the provider itself serializes the null check, Init, Advise and list update,
        // so two first adds cannot both run Init.
        Monitor.Enter(this);
        try 
        {
            // Lazy setup: the source is not contacted until someone subscribes, and the same check
            // reconnects after the last handler has been removed.
            if (m_ConnectionPoint == null)
            {
                Init();
            }
            IDspUserEvents11_SinkHelper sinkHelper = new IDspUserEvents11_SinkHelper();
            int dwCookie = 0;
            // The cookie identifies this one advise; remove passes it back to Unadvise to detach
            // exactly this helper.
            m_ConnectionPoint.Advise(((object) sinkHelper), out dwCookie);
            sinkHelper.m_dwCookie = dwCookie;
            sinkHelper.m_OnRefreshWindowDelegate = handler;
            // The helper is listed only after Advise succeeds, so a failed Advise leaves the list
            // unchanged, and finally still releases the lock.
            m_aEventSinkHelpers.Add(((object) sinkHelper));
        }
        finally
        {
             Monitor.Exit(this);
        }
    }
    
    /// <summary>
    /// Detaches the first helper whose delegate equals the handler; an unmatched handler leaves
    /// everything unchanged, as does a remove before the first add.
    /// </summary>
    public void remove_OnRefreshWindow(IDspUserEvents11_OnRefreshWindowEventHandler handler)
    {
        Monitor.Enter(this);
        try 
        {
            // The count taken before removal decides below whether any other helper remains.
            int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
            for (int i = 0; (i < eventSinkCount); i = (i + 1))
            {
                IDspUserEvents11_SinkHelper sinkHelper = ((IDspUserEvents11_SinkHelper) (m_aEventSinkHelpers[i]));
                // Delegate equality compares target and method, so an equivalent delegate instance
                // also matches; the null test skips helpers that carry no delegate for this event.
                if (((sinkHelper.m_OnRefreshWindowDelegate != null) 
                            && sinkHelper.m_OnRefreshWindowDelegate.Equals(((Delegate) handler))))
                {
                    m_aEventSinkHelpers.RemoveAt(i);
                    // The helper is dropped from the list before Unadvise, so if Unadvise throws,
                    // the list no longer holds it.
                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // Example: with 2 helpers before removal, one remains, so the connection is
                    // kept; with 1 helper, the list is now empty and the connection is torn down
                    // below.
                    if ((eventSinkCount > 1))
                    {
                        break;
                    }
                    // Releasing the runtime callable wrapper and nulling both fields returns the
                    // provider to its unconnected state, so the next add runs Init again.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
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
    /// Only stores the container; the cast throws InvalidCastException if the object does not
    /// implement UCOMIConnectionPointContainer, and no COM call is made yet.
    /// </summary>
    public IDspUserEvents11_EventProvider(object objecttoconvert)
    {
        m_ConnectionPointContainer = ((UCOMIConnectionPointContainer) (objecttoconvert));
    }
    
    /// <summary>
    /// Runs the Finalize method that reflection finds on the runtime type, then takes the object
    /// off the finalization queue.
    /// </summary>
    public void Dispose()
    {
        // GetMethod with NonPublic and Instance also finds an inherited protected Finalize, so
        // this call succeeds even when the class declares none itself.
        GetType().GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
        // Prevents the garbage collector from running Finalize a second time after Dispose has
        // already run it.
        GC.SuppressFinalize(this);
    }
}
    
/// <summary>
///     Encapsulate management of event delegates for withevents.
/// </summary>
internal sealed partial class IDspUserEvents10_EventProvider : IDspUserEvents10_Event, IDisposable 
{
    private UCOMIConnectionPointContainer m_ConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    private UCOMIConnectionPoint m_ConnectionPoint;
    
    /// <summary>
    /// Same lazy connection setup as the other providers, using this interface's own id.
    /// </summary>
    private void Init()
    {
        UCOMIConnectionPoint tmp;
        Guid tmp2 = new Guid(new byte[] {4, 26, 94, 38, 201, 250, 94, 65, 174, 20, 166, 140, 34, 83, 131, 120});
        m_ConnectionPointContainer.FindConnectionPoint(ref tmp2, out tmp);
        m_ConnectionPoint = ((UCOMIConnectionPoint) tmp);
        m_aEventSinkHelpers = new ArrayList();
    }
    
    /// <summary>
    /// Each subscription gets its own helper and cookie, added under the instance lock.
    /// </summary>
    public void add_OnRemoveDebugState(IDspUserEvents10_OnRemoveDebugStateEventHandler handler)
    {
        Monitor.Enter(this);
        try 
        {
            if (m_ConnectionPoint == null)
            {
                Init();
            }
            IDspUserEvents10_SinkHelper sinkHelper = new IDspUserEvents10_SinkHelper();
            int dwCookie = 0;
            m_ConnectionPoint.Advise(((object) sinkHelper), out dwCookie);
            sinkHelper.m_dwCookie = dwCookie;
            sinkHelper.m_OnRemoveDebugStateDelegate = handler;
            m_aEventSinkHelpers.Add(((object) sinkHelper));
        }
        finally
        {
             Monitor.Exit(this);
        }
    }
    
    /// <summary>
    /// Removes one matching subscription; when it was the only one, the connection point is
    /// released.
    /// </summary>
    public void remove_OnRemoveDebugState(IDspUserEvents10_OnRemoveDebugStateEventHandler handler)
    {
        Monitor.Enter(this);
        try 
        {
            int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
            for (int i = 0; (i < eventSinkCount); i = (i + 1))
            {
                IDspUserEvents10_SinkHelper sinkHelper = ((IDspUserEvents10_SinkHelper) (m_aEventSinkHelpers[i]));
                if (((sinkHelper.m_OnRemoveDebugStateDelegate != null) 
                            && sinkHelper.m_OnRemoveDebugStateDelegate.Equals(((Delegate) handler))))
                {
                    m_aEventSinkHelpers.RemoveAt(i);
                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // The count includes only helpers from this provider; removing the last of
                    // them disconnects.
                    if ((eventSinkCount > 1))
                    {
                        break;
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                    break;
                }
            }
        }
        finally
        {
             Monitor.Exit(this);
        }
    }
    
    public IDspUserEvents10_EventProvider(object objecttoconvert)
    {
        m_ConnectionPointContainer = ((UCOMIConnectionPointContainer) (objecttoconvert));
    }
    
    public void Dispose()
    {
        GetType().GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
        GC.SuppressFinalize(this);
    }
}
    
/// <summary>
///     Encapsulate management of event delegates for withevents.
/// </summary>
internal sealed partial class IDspUserEvents13_EventProvider : IDspUserEvents13_Event, IDisposable 
{
    private UCOMIConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// Both events of this interface share this one list and one connection point; each helper
    /// carries the delegate for only one of them.
    /// </summary>
    private ArrayList m_aEventSinkHelpers;
    private UCOMIConnectionPoint m_ConnectionPoint;
    
    private void Init()
    {
        UCOMIConnectionPoint tmp;
        Guid tmp2 = new Guid(new byte[] {
                0xd0, 
                0xd7, 
                0xef, 
                0x3e, 
                12, 
                0x2a, 
                0x20, 
                0x4d, 
                0xb0, 
                0x4a, 
                0xe0, 
                6, 
                5, 
                0x52, 
                0, 
                0xee});
        m_ConnectionPointContainer.FindConnectionPoint(ref tmp2, out tmp);
        m_ConnectionPoint = ((UCOMIConnectionPoint) tmp);
        m_aEventSinkHelpers = new ArrayList();
    }
    
    /// <summary>
    /// Creates a helper in which only the realtime-mode-switch delegate is set, sharing the
    /// connection point with the non-debug-change subscriptions.
    /// </summary>
    public void add_OnRealtimeModeSwitch(IDspUserEvents13_OnRealtimeModeSwitchEventHandler handler)
    {
        Monitor.Enter(this);
        try 
        {
            if (m_ConnectionPoint == null)
            {
                Init();
            }
            IDspUserEvents13_SinkHelper sinkHelper = new IDspUserEvents13_SinkHelper();
            int dwCookie = 0;
            m_ConnectionPoint.Advise(((object) sinkHelper), out dwCookie);
            sinkHelper.m_dwCookie = dwCookie;
            sinkHelper.m_OnRealtimeModeSwitchDelegate = handler;
            m_aEventSinkHelpers.Add(((object) sinkHelper));
        }
        finally
        {
             Monitor.Exit(this);
        }
    }
    
    public void remove_OnRealtimeModeSwitch(IDspUserEvents13_OnRealtimeModeSwitchEventHandler handler)
    {
        Monitor.Enter(this);
        try 
        {
            int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
            for (int i = 0; (i < eventSinkCount); i = (i + 1))
            {
                IDspUserEvents13_SinkHelper sinkHelper = ((IDspUserEvents13_SinkHelper) (m_aEventSinkHelpers[i]));
                // Helpers created for the other event have this field null and are skipped by the
                // null test.
                if (((sinkHelper.m_OnRealtimeModeSwitchDelegate != null) 
                            && sinkHelper.m_OnRealtimeModeSwitchDelegate.Equals(((Delegate) handler))))
                {
                    m_aEventSinkHelpers.RemoveAt(i);
                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // The count covers both events: with one realtime handler and one non-debug
                    // handler, removing either leaves the connection open.
                    if ((eventSinkCount > 1))
                    {
                        break;
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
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
    /// Same sequence as the other add accessor, but it fills the non-debug-change delegate field;
    /// Init runs only if neither event has a subscriber.
    /// </summary>
    public void add_OnNonDebugChange(IDspUserEvents13_OnNonDebugChangeEventHandler handler)
    {
        Monitor.Enter(this);
        try 
        {
            if (m_ConnectionPoint == null)
            {
                Init();
            }
            IDspUserEvents13_SinkHelper sinkHelper = new IDspUserEvents13_SinkHelper();
            int dwCookie = 0;
            m_ConnectionPoint.Advise(((object) sinkHelper), out dwCookie);
            sinkHelper.m_dwCookie = dwCookie;
            // Only this field is set, which is what lets remove_OnNonDebugChange tell this helper
            // apart from the realtime-mode-switch helpers.
            sinkHelper.m_OnNonDebugChangeDelegate = handler;
            m_aEventSinkHelpers.Add(((object) sinkHelper));
        }
        finally
        {
             Monitor.Exit(this);
        }
    }
    
    public void remove_OnNonDebugChange(IDspUserEvents13_OnNonDebugChangeEventHandler handler)
    {
        Monitor.Enter(this);
        try 
        {
            int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
            for (int i = 0; (i < eventSinkCount); i = (i + 1))
            {
                IDspUserEvents13_SinkHelper sinkHelper = ((IDspUserEvents13_SinkHelper) (m_aEventSinkHelpers[i]));
                // The search matches only helpers created by add_OnNonDebugChange, since the other
                // helpers leave this field null.
                if (((sinkHelper.m_OnNonDebugChangeDelegate != null) 
                            && sinkHelper.m_OnNonDebugChangeDelegate.Equals(((Delegate) handler))))
                {
                    m_aEventSinkHelpers.RemoveAt(i);
                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    // The connection point is released only when this was the last helper of
                    // either event.
                    if ((eventSinkCount > 1))
                    {
                        break;
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                    break;
                }
            }
        }
        finally
        {
             Monitor.Exit(this);
        }
    }
    
    public IDspUserEvents13_EventProvider(object objecttoconvert)
    {
        m_ConnectionPointContainer = ((UCOMIConnectionPointContainer) (objecttoconvert));
    }
    
    public void Dispose()
    {
        GetType().GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
        GC.SuppressFinalize(this);
    }
}
    
/// <summary>
///     Encapsulate management of event delegates for withevents.
/// </summary>
internal sealed partial class IDspUserEvents12_EventProvider : IDspUserEvents12_Event, IDisposable 
{
    private UCOMIConnectionPointContainer m_ConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    private UCOMIConnectionPoint m_ConnectionPoint;
    
    /// <summary>
    /// Connects this provider to its own event interface and creates the list that holds
    /// breakpoint-change subscriptions.
    /// </summary>
    private void Init()
    {
        UCOMIConnectionPoint tmp;
        Guid tmp2 = new Guid(new byte[] {
                78, 
                157, 
                56, 
                151, 
                94, 
                90, 
                183, 
                75, 
                186, 
                217, 
                205, 
                203, 
                98, 
                169, 
                134, 
                213});
        m_ConnectionPointContainer.FindConnectionPoint(ref tmp2, out tmp);
        m_ConnectionPoint = ((UCOMIConnectionPoint) tmp);
        m_aEventSinkHelpers = new ArrayList();
    }
    
    /// <summary>
    /// Each breakpoint-change handler is advised separately and tracked through its helper's
    /// cookie.
    /// </summary>
    public void add_OnGlobalBreakpointsChanged(IDspUserEvents12_OnGlobalBreakpointsChangedEventHandler handler)
    {
        Monitor.Enter(this);
        try 
        {
            if (m_ConnectionPoint == null)
            {
                Init();
            }
            IDspUserEvents12_SinkHelper sinkHelper = new IDspUserEvents12_SinkHelper();
            int dwCookie = 0;
            m_ConnectionPoint.Advise(((object) sinkHelper), out dwCookie);
            sinkHelper.m_dwCookie = dwCookie;
            sinkHelper.m_OnGlobalBreakpointsChangedDelegate = handler;
            m_aEventSinkHelpers.Add(((object) sinkHelper));
        }
        finally
        {
             Monitor.Exit(this);
        }
    }
    
    /// <summary>
    /// Removes one subscription; once no helper remains, the provider is unconnected until the next
    /// add.
    /// </summary>
    public void remove_OnGlobalBreakpointsChanged(IDspUserEvents12_OnGlobalBreakpointsChangedEventHandler handler)
    {
        Monitor.Enter(this);
        try 
        {
            int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
            for (int i = 0; (i < eventSinkCount); i = (i + 1))
            {
                IDspUserEvents12_SinkHelper sinkHelper = ((IDspUserEvents12_SinkHelper) (m_aEventSinkHelpers[i]));
                if (((sinkHelper.m_OnGlobalBreakpointsChangedDelegate != null) 
                            && sinkHelper.m_OnGlobalBreakpointsChangedDelegate.Equals(((Delegate) handler))))
                {
                    m_aEventSinkHelpers.RemoveAt(i);
                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    if ((eventSinkCount > 1))
                    {
                        break;
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                    break;
                }
            }
        }
        finally
        {
             Monitor.Exit(this);
        }
    }
    
    public IDspUserEvents12_EventProvider(object objecttoconvert)
    {
        m_ConnectionPointContainer = ((UCOMIConnectionPointContainer) (objecttoconvert));
    }
    
    public void Dispose()
    {
        GetType().GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
        GC.SuppressFinalize(this);
    }
}
    
/// <summary>
///     Encapsulate management of event delegates for withevents.
/// </summary>
internal sealed partial class IDebugControlWindowEvents2_EventProvider : IDebugControlWindowEvents2_Event, IDisposable 
{
    /// <summary>
    /// Plugin-activated and control-window-moved subscriptions share this connection point and the
    /// list below.
    /// </summary>
    private UCOMIConnectionPointContainer m_ConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    private UCOMIConnectionPoint m_ConnectionPoint;
    
    private void Init()
    {
        UCOMIConnectionPoint tmp;
        Guid tmp2 = new Guid(new byte[] {
                0x22, 
                0xbd, 
                0x19, 
                0x19, 
                0x4f, 
                0xfb, 
                0x94, 
                0x4a, 
                0xae, 
                0xd4, 
                90, 
                0xd7, 
                0xf3, 
                0x52, 
                0xf7, 
                0xd8});
        m_ConnectionPointContainer.FindConnectionPoint(ref tmp2, out tmp);
        m_ConnectionPoint = ((UCOMIConnectionPoint) tmp);
        m_aEventSinkHelpers = new ArrayList();
    }
    
    /// <summary>
    /// Creates a helper in which only the plugin-activated delegate is set, on the connection
    /// shared with control-window-moved handlers.
    /// </summary>
    public void add_OnPluginActivated(IDebugControlWindowEvents2_OnPluginActivatedEventHandler handler)
    {
        Monitor.Enter(this);
        try 
        {
            if (m_ConnectionPoint == null)
            {
                Init();
            }
            IDebugControlWindowEvents2_SinkHelper sinkHelper = new IDebugControlWindowEvents2_SinkHelper();
            int dwCookie = 0;
            m_ConnectionPoint.Advise(((object) sinkHelper), out dwCookie);
            sinkHelper.m_dwCookie = dwCookie;
            sinkHelper.m_OnPluginActivatedDelegate = handler;
            m_aEventSinkHelpers.Add(((object) sinkHelper));
        }
        finally
        {
             Monitor.Exit(this);
        }
    }
    
    public void remove_OnPluginActivated(IDebugControlWindowEvents2_OnPluginActivatedEventHandler handler)
    {
        Monitor.Enter(this);
        try 
        {
            int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
            for (int i = 0; (i < eventSinkCount); i = (i + 1))
            {
                // Helpers created for control-window-moved leave this field null, so only plugin
                // subscriptions can match here.
                IDebugControlWindowEvents2_SinkHelper sinkHelper = ((IDebugControlWindowEvents2_SinkHelper) (m_aEventSinkHelpers[i]));
                if (((sinkHelper.m_OnPluginActivatedDelegate != null) 
                            && sinkHelper.m_OnPluginActivatedDelegate.Equals(((Delegate) handler))))
                {
                    m_aEventSinkHelpers.RemoveAt(i);
                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    if ((eventSinkCount > 1))
                    {
                        break;
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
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
    /// If a plugin handler already connected the provider, this add reuses that connection point
    /// and skips Init.
    /// </summary>
    public void add_OnControlWindowMoved(IDebugControlWindowEvents2_OnControlWindowMovedEventHandler handler)
    {
        Monitor.Enter(this);
        try 
        {
            if (m_ConnectionPoint == null)
            {
                Init();
            }
            IDebugControlWindowEvents2_SinkHelper sinkHelper = new IDebugControlWindowEvents2_SinkHelper();
            int dwCookie = 0;
            m_ConnectionPoint.Advise(((object) sinkHelper), out dwCookie);
            sinkHelper.m_dwCookie = dwCookie;
            // Only this field is set, so remove_OnControlWindowMoved can tell this helper apart
            // from the plugin-activated helpers.
            sinkHelper.m_OnControlWindowMovedDelegate = handler;
            m_aEventSinkHelpers.Add(((object) sinkHelper));
        }
        finally
        {
             Monitor.Exit(this);
        }
    }
    
    public void remove_OnControlWindowMoved(IDebugControlWindowEvents2_OnControlWindowMovedEventHandler handler)
    {
        Monitor.Enter(this);
        try 
        {
            int eventSinkCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
            for (int i = 0; (i < eventSinkCount); i = (i + 1))
            {
                IDebugControlWindowEvents2_SinkHelper sinkHelper = ((IDebugControlWindowEvents2_SinkHelper) (m_aEventSinkHelpers[i]));
                // Matches only helpers from add_OnControlWindowMoved; the shared count below
                // decides whether the connection stays open.
                if (((sinkHelper.m_OnControlWindowMovedDelegate != null) 
                            && sinkHelper.m_OnControlWindowMovedDelegate.Equals(((Delegate) handler))))
                {
                    m_aEventSinkHelpers.RemoveAt(i);
                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    if ((eventSinkCount > 1))
                    {
                        break;
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                    break;
                }
            }
        }
        finally
        {
             Monitor.Exit(this);
        }
    }
    
    public IDebugControlWindowEvents2_EventProvider(object objecttoconvert)
    {
        m_ConnectionPointContainer = ((UCOMIConnectionPointContainer) (objecttoconvert));
    }
    
    /// <summary>
    /// Same Finalize-by-reflection teardown as the other providers, followed by suppressing
    /// finalization.
    /// </summary>
    public void Dispose()
    {
        GetType().GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
        GC.SuppressFinalize(this);
    }
}
}
