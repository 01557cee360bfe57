/*
 * Connects .NET delegates to the development environment's COM event interfaces through connection
 * points, with one provider class for each outgoing interface. Each provider gets the
 * connection-point container in its constructor but does not look up the connection point until
 * the first handler is added; Init then finds it by interface ID and creates the list of sink
 * helpers. Every add_ call creates its own sink helper, advises it on the shared connection point
 * and keeps it with its cookie. The matching remove_ call unadvises that helper. Removing the last
 * helper releases the connection point and clears both fields, so a later add starts again from
 * Init. All adds and removes lock on the provider instance.
 */
namespace CodeComposer {
    internal sealed partial class IDspUserEvents4_EventProvider : IDspUserEvents4_Event, System.IDisposable { private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer; private System.Collections.ArrayList m_aEventSinkHelpers; private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint; private void Init() { System.Runtime.InteropServices.UCOMIConnectionPoint pCP = null; System.Guid g__ = new System.Guid(new byte[]{131, 171, 107, 32, 143, 74, 59, 66, 183, 248, 207, 40, 240, 150, 14, 39}); m_ConnectionPointContainer.FindConnectionPoint(ref g__, out pCP); m_ConnectionPoint = ((System.Runtime.InteropServices.UCOMIConnectionPoint) (pCP)); m_aEventSinkHelpers = (new System.Collections.ArrayList()); }
/// <summary>
/// When m_ConnectionPoint is null, either no handler has been added yet or the last one was
/// removed. In both cases Init looks up the connection point again and starts a fresh, empty helper
/// list before anything is advised.
/// </summary>
public void add_OnEmulatorReset(IDspUserEvents4_OnEmulatorResetEventHandler 
value) { System.Threading.Monitor.Enter(this); try { if ((m_ConnectionPoint == null)) { Init(); }
// Each handler gets its own helper and its own Advise cookie, so adding the same delegate twice
// makes two separate subscriptions. If Advise throws, the helper is never stored, the list is
// unchanged and the finally block still releases the lock.
IDspUserEvents4_SinkHelper helper__ = (new IDspUserEvents4_SinkHelper()); int cookie__ = 0; m_ConnectionPoint.Advise(((object) (helper__)), out cookie__); helper__.m_dwCookie = cookie__; helper__.m_OnEmulatorResetDelegate = value; m_aEventSinkHelpers.Add(helper__); }
 finally { System.Threading.Monitor.Exit(this); }
 }
/// <summary>
/// Removes only the first helper whose delegate for this event equals value. Delegate.Equals
/// matches on target and method, so a new delegate built over the same method and object also
/// matches. The null check skips helpers made for other events on this interface, because each
/// helper has only one delegate field set. If nothing matches, the loop ends with no change.
/// </summary>
public void remove_OnEmulatorReset(IDspUserEvents4_OnEmulatorResetEventHandler 
value) { System.Threading.Monitor.Enter(this); try { if ((m_aEventSinkHelpers == null)) { return ; } int len__ = m_aEventSinkHelpers.Count; if ((0 < len__)) { for (int i__ = 0; (i__ < len__); i__ = (i__ + 1)) { IDspUserEvents4_SinkHelper helper__ = ((IDspUserEvents4_SinkHelper) (m_aEventSinkHelpers[i__])); if (((null != helper__.m_OnEmulatorResetDelegate) && helper__.m_OnEmulatorResetDelegate.Equals(value))) { m_aEventSinkHelpers.RemoveAt(i__); m_ConnectionPoint.Unadvise(helper__.m_dwCookie); if ((1 < len__)) { return ; }
// This is reached only when len__ was 1, meaning the helper just removed was the last one. For
// example, with two handlers the first removal sees len__ = 2 and returns early; the second sees
// len__ = 1 and releases the connection point here. The fields are set to null so the next add
// calls Init.
System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; break; }
 }
 }
 }
 finally { System.Threading.Monitor.Exit(this); }
 }
/// <summary>
/// Uses the same lazy lookup as the emulator-reset add. All events of this interface share one
/// connection point and one helper list.
/// </summary>
public void add_OnTargetDisconnecting(IDspUserEvents4_OnTargetDisconnectingEventHandler value) { System.Threading.Monitor.Enter(this); try { if ((m_ConnectionPoint == null)) { Init(); }
// Only m_OnTargetDisconnectingDelegate is set on this helper, which is what lets the matching
// remove tell it apart from helpers of sibling events.
IDspUserEvents4_SinkHelper helper__ = (new IDspUserEvents4_SinkHelper()); int cookie__ = 0; m_ConnectionPoint.Advise(((object) (helper__)), out cookie__); helper__.m_dwCookie = cookie__; helper__.m_OnTargetDisconnectingDelegate = value; m_aEventSinkHelpers.Add(helper__); }
 finally { System.Threading.Monitor.Exit(this); }
 }
/// <summary>
/// len__ counts helpers for every event of this interface, not just target-disconnecting ones. A
/// remove here therefore releases the connection point only when no helper of any event remains.
/// </summary>
public void remove_OnTargetDisconnecting(IDspUserEvents4_OnTargetDisconnectingEventHandler value) { System.Threading.Monitor.Enter(this); try { if ((m_aEventSinkHelpers == null)) { return ; } int len__ = m_aEventSinkHelpers.Count; if ((0 < len__)) { for (int i__ = 0; (i__ < len__); i__ = (i__ + 1)) { IDspUserEvents4_SinkHelper helper__ = ((IDspUserEvents4_SinkHelper) (m_aEventSinkHelpers[i__])); if (((null != helper__.m_OnTargetDisconnectingDelegate) && helper__.m_OnTargetDisconnectingDelegate.Equals(value))) { m_aEventSinkHelpers.RemoveAt(i__); m_ConnectionPoint.Unadvise(helper__.m_dwCookie); if ((1 < len__)) { return ; }
// This runs only after the last helper on this connection point has been unadvised. The RCW is
// released and both fields are cleared together, so Init rebuilds them in step.
System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; break; }
 }
 }
 }
 finally { System.Threading.Monitor.Exit(this); }
 }
/// <summary>
/// Shares the connection point that was set up by whichever add ran first on this provider.
/// </summary>
public void add_OnTargetDisconnected(IDspUserEvents4_OnTargetDisconnectedEventHandler value) { System.Threading.Monitor.Enter(this); try { if ((m_ConnectionPoint == null)) { Init(); }
// The cookie stored in m_dwCookie is the only way to unadvise this subscription later, so it is
// saved before the helper goes into the list.
IDspUserEvents4_SinkHelper helper__ = (new IDspUserEvents4_SinkHelper()); int cookie__ = 0; m_ConnectionPoint.Advise(((object) (helper__)), out cookie__); helper__.m_dwCookie = cookie__; helper__.m_OnTargetDisconnectedDelegate = value; m_aEventSinkHelpers.Add(helper__); }
 finally { System.Threading.Monitor.Exit(this); }
 }
/// <summary>
/// The helper is removed from the list before Unadvise is called. If Unadvise throws, the helper is
/// still gone from the list and cannot be matched again.
/// </summary>
public void remove_OnTargetDisconnected(IDspUserEvents4_OnTargetDisconnectedEventHandler value) { System.Threading.Monitor.Enter(this); try { if ((m_aEventSinkHelpers == null)) { return ; } int len__ = m_aEventSinkHelpers.Count; if ((0 < len__)) { for (int i__ = 0; (i__ < len__); i__ = (i__ + 1)) { IDspUserEvents4_SinkHelper helper__ = ((IDspUserEvents4_SinkHelper) (m_aEventSinkHelpers[i__])); if (((null != helper__.m_OnTargetDisconnectedDelegate) && helper__.m_OnTargetDisconnectedDelegate.Equals(value))) { m_aEventSinkHelpers.RemoveAt(i__); m_ConnectionPoint.Unadvise(helper__.m_dwCookie); if ((1 < len__)) { return ; }
// The helper count was taken before RemoveAt, so reaching this point means the list is now empty.
System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; break; }
 }
 }
 }
 finally { System.Threading.Monitor.Exit(this); }
 }
/// <summary>
/// Each subscription is a separate Advise on the shared connection point. Handlers added for
/// different events stay independent.
/// </summary>
public void add_OnTargetConnecting(IDspUserEvents4_OnTargetConnectingEventHandler value) { System.Threading.Monitor.Enter(this); try { if ((m_ConnectionPoint == null)) { Init(); }
// Stores the cookie and delegate on a new helper. The lock keeps the list and connection point
// consistent when several threads subscribe at once.
IDspUserEvents4_SinkHelper helper__ = (new IDspUserEvents4_SinkHelper()); int cookie__ = 0; m_ConnectionPoint.Advise(((object) (helper__)), out cookie__); helper__.m_dwCookie = cookie__; helper__.m_OnTargetConnectingDelegate = value; m_aEventSinkHelpers.Add(helper__); }
 finally { System.Threading.Monitor.Exit(this); }
 }
/// <summary>
/// Identical matching logic to the other removes, keyed on m_OnTargetConnectingDelegate.
/// </summary>
public void remove_OnTargetConnecting(IDspUserEvents4_OnTargetConnectingEventHandler value) { System.Threading.Monitor.Enter(this); try { if ((m_aEventSinkHelpers == null)) { return ; } int len__ = m_aEventSinkHelpers.Count; if ((0 < len__)) { for (int i__ = 0; (i__ < len__); i__ = (i__ + 1)) { IDspUserEvents4_SinkHelper helper__ = ((IDspUserEvents4_SinkHelper) (m_aEventSinkHelpers[i__])); if (((null != helper__.m_OnTargetConnectingDelegate) && helper__.m_OnTargetConnectingDelegate.Equals(value))) { m_aEventSinkHelpers.RemoveAt(i__); m_ConnectionPoint.Unadvise(helper__.m_dwCookie); if ((1 < len__)) { return ; }
// Releasing the COM reference here gives the connection point back, because no sink remains
// advised on it.
System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; break; }
 }
 }
 }
 finally { System.Threading.Monitor.Exit(this); }
 }
/// <summary>
/// Follows the same pattern as the other adds: take the lock, look up the connection point if
/// needed, then advise a new helper.
/// </summary>
public void add_OnTargetConnected(IDspUserEvents4_OnTargetConnectedEventHandler value) { System.Threading.Monitor.Enter(this); try { if ((m_ConnectionPoint == null)) { Init(); }
// The list keeps the helper alive for as long as the subscription lasts. That is also the only
// place its cookie is kept for Unadvise.
IDspUserEvents4_SinkHelper helper__ = (new IDspUserEvents4_SinkHelper()); int cookie__ = 0; m_ConnectionPoint.Advise(((object) (helper__)), out cookie__); helper__.m_dwCookie = cookie__; helper__.m_OnTargetConnectedDelegate = value; m_aEventSinkHelpers.Add(helper__); }
 finally { System.Threading.Monitor.Exit(this); }
 }
/// <summary>
/// Only the first matching helper is removed, so a delegate added twice must be removed twice.
/// </summary>
public void remove_OnTargetConnected(IDspUserEvents4_OnTargetConnectedEventHandler 
value) { System.Threading.Monitor.Enter(this); try { if ((m_aEventSinkHelpers == null)) { return ; } int len__ = m_aEventSinkHelpers.Count; if ((0 < len__)) { for (int i__ = 0; (i__ < len__); i__ = (i__ + 1)) { IDspUserEvents4_SinkHelper helper__ = ((IDspUserEvents4_SinkHelper) (m_aEventSinkHelpers[i__])); if (((null != helper__.m_OnTargetConnectedDelegate) && helper__.m_OnTargetConnectedDelegate.Equals(value))) { m_aEventSinkHelpers.RemoveAt(i__); m_ConnectionPoint.Unadvise(helper__.m_dwCookie); if ((1 < len__)) { return ; }
// Clears state only after the final helper of this interface is removed.
System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; break; }
 }
 }
 }
 finally { System.Threading.Monitor.Exit(this); }
 }
/// <summary>
/// Only stores the container; no COM call is made until the first add. The cast throws
/// InvalidCastException if the object does not implement UCOMIConnectionPointContainer.
/// </summary>
public IDspUserEvents4_EventProvider(object connectionPointContainer) { m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer) (connectionPointContainer)); }
/// <summary>
/// Only tells the garbage collector not to finalize this provider; no sink is unadvised and
/// the connection point is not released.
/// </summary>
public void Dispose() { System.GC.SuppressFinalize(this); }
}
    internal sealed partial class IDspUserEvents5_EventProvider : IDspUserEvents5_Event, System.IDisposable { private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer; private System.Collections.ArrayList m_aEventSinkHelpers; private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint; private void Init() { System.Runtime.InteropServices.UCOMIConnectionPoint pCP = null; System.Guid g__ = new System.Guid(new byte[]{110, 219, 104, 121, 27, 30, 26, 65, 181, 202, 34, 246, 209, 229, 22, 139}); m_ConnectionPointContainer.FindConnectionPoint(ref g__, out pCP); m_ConnectionPoint = ((System.Runtime.InteropServices.UCOMIConnectionPoint) (pCP)); m_aEventSinkHelpers = (new System.Collections.ArrayList()); }
/// <summary>
/// This provider serves a different outgoing interface, with its own connection point and helper
/// list, looked up by its own Init.
/// </summary>
public void add_OnExtMemoryChanged(IDspUserEvents5_OnExtMemoryChangedEventHandler value) { System.Threading.Monitor.Enter(this); try { if ((m_ConnectionPoint == null)) { Init(); }
IDspUserEvents5_SinkHelper helper__ = (new IDspUserEvents5_SinkHelper()); int cookie__ = 0; m_ConnectionPoint.Advise(((object) (helper__)), out cookie__); helper__.m_dwCookie = cookie__; helper__.m_OnExtMemoryChangedDelegate = value; m_aEventSinkHelpers.Add(helper__); }
 finally { System.Threading.Monitor.Exit(this); }
 }
/// <summary>
/// The scan stops at the first helper whose m_OnExtMemoryChangedDelegate equals value. Helpers for
/// memory-map updates are skipped by the null check.
/// </summary>
public void remove_OnExtMemoryChanged(IDspUserEvents5_OnExtMemoryChangedEventHandler value) { System.Threading.Monitor.Enter(this); try { if ((m_aEventSinkHelpers == null)) { return ; } int len__ = m_aEventSinkHelpers.Count; if ((0 < len__)) { for (int 
i__ = 0; (i__ < len__); i__ = (i__ + 1)) { IDspUserEvents5_SinkHelper helper__ = ((IDspUserEvents5_SinkHelper) (m_aEventSinkHelpers[i__])); if (((null != helper__.m_OnExtMemoryChangedDelegate) && helper__.m_OnExtMemoryChangedDelegate.Equals(value))) { m_aEventSinkHelpers.RemoveAt(i__); m_ConnectionPoint.Unadvise(helper__.m_dwCookie); if ((1 < len__)) { return ; }
// Reached only when this was the provider's sole remaining helper across both of its events.
System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; break; }
 }
 }
 }
 finally { System.Threading.Monitor.Exit(this); }
 }
/// <summary>
/// Memory-map and external-memory handlers share this provider's single connection point.
/// </summary>
public void add_OnMemoryMapUpdate(IDspUserEvents5_OnMemoryMapUpdateEventHandler value) { System.Threading.Monitor.Enter(this); try { if ((m_ConnectionPoint == null)) { Init(); }
IDspUserEvents5_SinkHelper helper__ = (new IDspUserEvents5_SinkHelper()); int cookie__ = 0; m_ConnectionPoint.Advise(((object) (helper__)), out cookie__); helper__.m_dwCookie = cookie__; helper__.m_OnMemoryMapUpdateDelegate = value; m_aEventSinkHelpers.Add(helper__); }
 finally { System.Threading.Monitor.Exit(this); }
 }
/// <summary>
/// Matches on m_OnMemoryMapUpdateDelegate. Returns early while other helpers still remain on the
/// connection point.
/// </summary>
public void remove_OnMemoryMapUpdate(IDspUserEvents5_OnMemoryMapUpdateEventHandler value) { System.Threading.Monitor.Enter(this); try { if ((m_aEventSinkHelpers == null)) { return ; } int len__ = m_aEventSinkHelpers.Count; if ((0 < len__)) { for (int i__ = 0; (i__ < len__); i__ = (i__ + 1)) { IDspUserEvents5_SinkHelper helper__ = ((IDspUserEvents5_SinkHelper) (m_aEventSinkHelpers[i__])); if (((null != helper__.m_OnMemoryMapUpdateDelegate) && helper__.m_OnMemoryMapUpdateDelegate.Equals(value))) { m_aEventSinkHelpers.RemoveAt(i__); m_ConnectionPoint.Unadvise(helper__.m_dwCookie); if ((1 < len__)) { return ; }
// Same teardown as the external-memory remove. The next add on either event calls Init again.
System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; break; }
 }
 }
 }
 finally { System.Threading.Monitor.Exit(this); }
 }
/// <summary>
/// Keeps the container for the later lazy lookup in Init.
/// </summary>
public IDspUserEvents5_EventProvider(object connectionPointContainer) { m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer) (connectionPointContainer)); }
/// <summary>
/// Same disposal as the other providers: it only tells the garbage collector not to finalize
/// this provider.
/// </summary>
public void Dispose() { System.GC.SuppressFinalize(this); }
}
    internal sealed partial class IDspUserEvents6_EventProvider : IDspUserEvents6_Event, System.IDisposable { private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer; private System.Collections.ArrayList m_aEventSinkHelpers; private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint; private void Init() { System.Runtime.InteropServices.UCOMIConnectionPoint pCP = null; System.Guid g__ = new System.Guid(new byte[]{118, 100, 89, 107, 130, 201, 133, 69, 178, 3, 52, 165, 169, 174, 106, 221}); m_ConnectionPointContainer.FindConnectionPoint(ref g__, out pCP); m_ConnectionPoint = ((System.Runtime.InteropServices.UCOMIConnectionPoint) (pCP)); m_aEventSinkHelpers = (new System.Collections.ArrayList()); }
/// <summary>
/// This interface carries a single event, so every helper in this provider's list belongs to
/// restore-debug-state handlers.
/// </summary>
public void add_OnRestoreDebugState(IDspUserEvents6_OnRestoreDebugStateEventHandler value) { System.Threading.Monitor.Enter(this); try { if ((m_ConnectionPoint == null)) { Init(); }
// The cookie is recorded right after Advise, before the helper is stored, so a stored helper
// always has a valid cookie.
IDspUserEvents6_SinkHelper helper__ = (new IDspUserEvents6_SinkHelper()); int cookie__ = 0; m_ConnectionPoint.Advise(((object) (helper__)), out cookie__); helper__.m_dwCookie = cookie__; helper__.m_OnRestoreDebugStateDelegate = value; 
// Adding to the list completes the subscription. The finally block then releases the lock.
m_aEventSinkHelpers.Add(helper__); }
 finally { System.Threading.Monitor.Exit(this); }
 }
/// <summary>
/// Because this interface has only this one event, len__ is exactly the number of
/// restore-debug-state subscriptions.
/// </summary>
public void remove_OnRestoreDebugState(IDspUserEvents6_OnRestoreDebugStateEventHandler value) { System.Threading.Monitor.Enter(this); try { if ((m_aEventSinkHelpers == null)) { return ; } int len__ = m_aEventSinkHelpers.Count; if ((0 < len__)) { for (int i__ = 0; (i__ < len__); i__ = (i__ + 1)) { IDspUserEvents6_SinkHelper helper__ = ((IDspUserEvents6_SinkHelper) (m_aEventSinkHelpers[i__])); if (((null != helper__.m_OnRestoreDebugStateDelegate) && helper__.m_OnRestoreDebugStateDelegate.Equals(value))) { m_aEventSinkHelpers.RemoveAt(i__); m_ConnectionPoint.Unadvise(helper__.m_dwCookie); if ((1 < len__)) { 
// Other subscriptions remain, so the connection point stays advised and usable.
return ; }
// The last subscription is gone, so the connection point is released and the list discarded.
System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; break; }
 }
 }
 }
 finally { System.Threading.Monitor.Exit(this); }
 }
/// <summary>
/// The container must stay valid for as long as this provider exists, because Init may query it
/// again after a full removal.
/// </summary>
public IDspUserEvents6_EventProvider(object connectionPointContainer) { m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer) (connectionPointContainer)); }
/// <summary>
/// Only tells the garbage collector not to finalize this provider.
/// </summary>
public void Dispose() { System.GC.SuppressFinalize(this); }
}
    internal sealed partial class IDspUserEvents7_EventProvider : IDspUserEvents7_Event, System.IDisposable { private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer; private System.Collections.ArrayList m_aEventSinkHelpers; private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint; private void Init() { System.Runtime.InteropServices.UCOMIConnectionPoint pCP = null; System.Guid g__ = new System.Guid(new byte[]{54, 35, 83, 37, 45, 160, 158, 76, 137, 156, 167, 26, 46, 2, 135, 33}); m_ConnectionPointContainer.FindConnectionPoint(ref g__, out pCP); m_ConnectionPoint = ((System.Runtime.InteropServices.UCOMIConnectionPoint) (pCP)); m_aEventSinkHelpers = (new System.Collections.ArrayList()); }
/// <summary>
/// A single-event interface: the lazy lookup happens on the first sim-mode handler added.
/// </summary>
public void add_OnSimModeChanged(IDspUserEvents7_OnSimModeChangedEventHandler value) { System.Threading.Monitor.Enter(this); try { if ((m_ConnectionPoint == null)) { Init(); }
IDspUserEvents7_SinkHelper helper__ = (new IDspUserEvents7_SinkHelper()); int cookie__ = 0; m_ConnectionPoint.Advise(((object) (helper__)), out cookie__); helper__.m_dwCookie = cookie__; helper__.m_OnSimModeChangedDelegate = value; m_aEventSinkHelpers.Add(helper__); }
 finally { System.Threading.Monitor.Exit(this); }
 }
/// <summary>
/// Finds the first helper whose delegate equals value, removes it from the list and unadvises its
/// cookie.
/// </summary>
public void remove_OnSimModeChanged(IDspUserEvents7_OnSimModeChangedEventHandler value) { System.Threading.Monitor.Enter(this); try { if ((m_aEventSinkHelpers == null)) { return ; } int len__ = m_aEventSinkHelpers.Count; if ((0 < len__)) { for (int i__ = 0; (i__ < len__); i__ = (i__ + 1)) { IDspUserEvents7_SinkHelper helper__ = ((IDspUserEvents7_SinkHelper) (m_aEventSinkHelpers[i__])); if (((null != helper__.m_OnSimModeChangedDelegate) && helper__.m_OnSimModeChangedDelegate.Equals(value))) { m_aEventSinkHelpers.RemoveAt(i__); m_ConnectionPoint.Unadvise(helper__.m_dwCookie); if ((1 < len__)) { 
return ; }
// Only reached when len__ was 1 before removal, so no sim-mode subscription is left.
System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; break; }
 }
 }
 }
 finally { System.Threading.Monitor.Exit(this); }
 }
/// <summary>
/// Stores the container. The cast fails immediately if the object lacks connection-point support.
/// </summary>
public IDspUserEvents7_EventProvider(object connectionPointContainer) { m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer) (connectionPointContainer)); }
/// <summary>
/// Same disposal as the other providers.
/// </summary>
public void Dispose() { System.GC.SuppressFinalize(this); }
}
    internal sealed partial class ICallStackEvents_EventProvider : ICallStackEvents_Event, System.IDisposable { private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer; private System.Collections.ArrayList m_aEventSinkHelpers; private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint; private void Init() { System.Runtime.InteropServices.UCOMIConnectionPoint pCP = null; System.Guid g__ = new System.Guid(new byte[]{49, 18, 102, 75, 7, 180, 71, 70, 138, 47, 147, 111, 67, 112, 188, 170}); m_ConnectionPointContainer.FindConnectionPoint(ref g__, out pCP); m_ConnectionPoint = ((System.Runtime.InteropServices.UCOMIConnectionPoint) (pCP)); m_aEventSinkHelpers = (new System.Collections.ArrayList()); }
/// <summary>
/// Call-stack events use their own connection point, found by Init with this provider's interface
/// ID.
/// </summary>
public void add_OnCallStackChanged(ICallStackEvents_OnCallStackChangedEventHandler value) { System.Threading.Monitor.Enter(this); try { if ((m_ConnectionPoint == null)) { Init(); }
// Advises a new helper for each handler added. The cookie links the helper to its COM
// subscription.
ICallStackEvents_SinkHelper helper__ = (new ICallStackEvents_SinkHelper()); int cookie__ = 0; m_ConnectionPoint.Advise(((object) (helper__)), out cookie__); helper__.m_dwCookie = cookie__; helper__.m_OnCallStackChangedDelegate = value; m_aEventSinkHelpers.Add(helper__); }
 finally { System.Threading.Monitor.Exit(this); }
 }
/// <summary>
/// Unmatched delegates leave everything unchanged. A match is removed and unadvised, and the method
/// returns if others remain.
/// </summary>
public void remove_OnCallStackChanged(ICallStackEvents_OnCallStackChangedEventHandler 
value) { System.Threading.Monitor.Enter(this); try { if ((m_aEventSinkHelpers == null)) { return ; } int len__ = m_aEventSinkHelpers.Count; if ((0 < len__)) { for (int i__ = 0; (i__ < len__); i__ = (i__ + 1)) { ICallStackEvents_SinkHelper helper__ = ((ICallStackEvents_SinkHelper) (m_aEventSinkHelpers[i__])); if (((null != helper__.m_OnCallStackChangedDelegate) && helper__.m_OnCallStackChangedDelegate.Equals(value))) { m_aEventSinkHelpers.RemoveAt(i__); m_ConnectionPoint.Unadvise(helper__.m_dwCookie); if ((1 < len__)) { return ; }
// Releases the call-stack connection point once the last handler is gone. Adding again repeats the
// lookup.
System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint); m_ConnectionPoint = null; m_aEventSinkHelpers = null; break; }
 }
 }
 }
 finally { System.Threading.Monitor.Exit(this); }
 }
/// <summary>
/// No connection point is looked up here, so constructing a provider that never gets a handler
/// makes no COM calls.
/// </summary>
public ICallStackEvents_EventProvider(object connectionPointContainer) { m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer) (connectionPointContainer)); }
/// <summary>
/// Only tells the garbage collector not to finalize this provider.
/// </summary>
public void Dispose() { System.GC.SuppressFinalize(this); }
}
}
