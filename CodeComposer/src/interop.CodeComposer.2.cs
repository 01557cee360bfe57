/*
 * Connects .NET event handlers to a COM object's outgoing event interfaces, with one provider
 * class per interface. Each provider holds the object's connection point container. On the first
 * subscription it looks up the connection point for its interface. For every handler added it
 * creates a sink helper, advises it on that connection point and keeps it in a list with its
 * cookie. Removing a handler finds the first sink holding an equal delegate and unadvises its
 * cookie; when that was the last sink, the connection point is released, so the next subscription
 * looks it up again. All add and remove calls on a provider are serialized by locking on the
 * provider itself.
 */
namespace CodeComposer {
	using System.Runtime.InteropServices;
	using System;

	#pragma warning disable 1591

	internal sealed partial class IDspUserEvents2_EventProvider : IDspUserEvents2_Event, IDisposable {
		/// <summary>
		/// Set once by the constructor; Init asks it for this provider's connection point.
		/// </summary>
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// One sink helper per added handler, in subscription order. It is null until the first add
		/// and set back to null when the last handler is removed, so it is only usable while
		/// m_ConnectionPoint is non-null.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null means either not yet looked up or released after the last removal; the add methods
		/// test this before calling Init.
		/// </summary>
		private UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point by this interface's GUID and starts an empty sink list. It
		/// runs whenever an add finds m_ConnectionPoint null, so after a full unsubscribe it runs
		/// again and builds a fresh list.
		/// </summary>
		private void Init() {
			UCOMIConnectionPoint connectionPoint = null;
			Guid eventsGuid = new Guid(new byte[]{199, 4, 58, 172, 209, 231, 212, 17, 129, 118, 0, 80, 218, 146, 189, 90});
			// If the container does not offer this interface, the COM failure surfaces as an
			// exception here, and the two fields below keep their old values.
			m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
			m_ConnectionPoint = (UCOMIConnectionPoint)connectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Explicit interface events route into the public add_ and remove_ methods, so both ways
		/// of subscribing share one sink list and one lock.
		/// </summary>
		event IDspUserEvents2_OnContinuousRefreshUpdateEventHandler IDspUserEvents2_Event.OnContinuousRefreshUpdate {
			add { add_OnContinuousRefreshUpdate(value); }
			remove { remove_OnContinuousRefreshUpdate(value); }
		}

		event IDspUserEvents2_OnCExprEvaluatedLVEventHandler IDspUserEvents2_Event.OnCExprEvaluatedLV {
			add { add_OnCExprEvaluatedLV(value); }
			remove { remove_OnCExprEvaluatedLV(value); }
		}

		/// <summary>
		/// Each call makes its own sink and its own Advise, so adding the same handler twice
		/// creates two connections and the handler is called twice per event.
		/// </summary>
		public void add_OnContinuousRefreshUpdate(IDspUserEvents2_OnContinuousRefreshUpdateEventHandler eventHandler) {
			// Locking on the provider keeps the lazy Init and the list changes from interleaving
			// with another add or remove.
			System.Threading.Monitor.Enter(this);
			try {
				if (m_ConnectionPoint == null)
					Init();
				IDspUserEvents2_SinkHelper sinkHelper = new IDspUserEvents2_SinkHelper();
				var m_dwCookie = 0;
				// Advise registers the sink with the COM object and returns a cookie for this one
				// connection. If it throws, the sink is never added to the list.
				m_ConnectionPoint.Advise(sinkHelper, out m_dwCookie);
				// The cookie travels with the sink because Unadvise needs it to drop exactly this
				// connection later.
				sinkHelper.m_dwCookie = m_dwCookie;
				// Only this delegate field is set; the sink's field for the other event stays
				// null, which is how removal tells apart sinks for different events in the shared
				// list.
				sinkHelper.m_OnContinuousRefreshUpdateDelegate = eventHandler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_OnContinuousRefreshUpdate(IDspUserEvents2_OnContinuousRefreshUpdateEventHandler eventHandler) {
			System.Threading.Monitor.Enter(this);
			try {
				// count is read before RemoveAt, so count == 1 below means the list held only this
				// sink and is now empty.
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++) {
					IDspUserEvents2_SinkHelper sinkHelper = (IDspUserEvents2_SinkHelper) (m_aEventSinkHelpers[i]);
					// The null check skips sinks made for the other event. Delegate Equals
					// compares target and method, so a new delegate built from the same method and
					// object still matches. Only the first match is removed, and if nothing
					// matches nothing changes.
					if (sinkHelper.m_OnContinuousRefreshUpdateDelegate != null && sinkHelper.m_OnContinuousRefreshUpdateDelegate.Equals(eventHandler)) {
						// Example: with three sinks and a match at index 1, RemoveAt(1) leaves
						// two, Unadvise drops that connection, and since count was 3 the
						// connection point stays.
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						// With the last sink gone, the connection point's runtime wrapper is
						// released and both fields are cleared, so the next add goes through Init
						// again.
						if (count == 1) {
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						// The loop bound count is stale after RemoveAt, and continuing would index
						// past the shortened list.
						break;
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Follows the same steps as the refresh-update add, but stores the handler in the
		/// expression-evaluated field of a new sink.
		/// </summary>
		public void add_OnCExprEvaluatedLV(IDspUserEvents2_OnCExprEvaluatedLVEventHandler eventHandler) {
			System.Threading.Monitor.Enter(this);
			try {
				if (m_ConnectionPoint == null)
					Init();
				IDspUserEvents2_SinkHelper sinkHelper = new IDspUserEvents2_SinkHelper();
				var m_dwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out m_dwCookie);
				sinkHelper.m_dwCookie = m_dwCookie;
				sinkHelper.m_OnCExprEvaluatedLVDelegate = eventHandler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Shares the sink list with the refresh-update event, so removing the last handler of
		/// either event releases the connection point.
		/// </summary>
		public void remove_OnCExprEvaluatedLV(IDspUserEvents2_OnCExprEvaluatedLVEventHandler eventHandler) {
			System.Threading.Monitor.Enter(this);
			try {
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++) {
					IDspUserEvents2_SinkHelper sinkHelper = (IDspUserEvents2_SinkHelper) (m_aEventSinkHelpers[i]);
					if (sinkHelper.m_OnCExprEvaluatedLVDelegate != null && sinkHelper.m_OnCExprEvaluatedLVDelegate.Equals(eventHandler)) {
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count == 1) {
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// The cast makes an object without the connection point container interface fail here with
		/// InvalidCastException, rather than at the first subscription.
		/// </summary>
		public IDspUserEvents2_EventProvider(object objectRefForConnectionPointContainer) {
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer) objectRefForConnectionPointContainer;
		}

		/// <summary>
		/// Only tells the garbage collector not to finalize this provider; no sink is unadvised and
		/// the connection point is not released.
		/// </summary>
		public void Dispose() {
			GC.SuppressFinalize(this);
		}
	}


	internal sealed partial class IDspUserEvents3_EventProvider : IDspUserEvents3_Event, IDisposable {
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Same lazy lookup as the other providers, but with this interface's own GUID. Each
		/// provider keeps its own connection point and sink list.
		/// </summary>
		private void Init() {
			UCOMIConnectionPoint connectionPoint = null;
			Guid eventsGuid = new Guid(new byte[]{116, 196, 52, 208, 115, 122, 77, 70, 166, 87, 231, 153, 198, 168, 95, 142});
			m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
			m_ConnectionPoint = (UCOMIConnectionPoint)connectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		event IDspUserEvents3_OnStartFileLoadEventHandler IDspUserEvents3_Event.OnStartFileLoad {
			add { add_OnStartFileLoad(value); }
			remove { remove_OnStartFileLoad(value); }
		}

		/// <summary>
		/// Creates one sink and one Advise per handler; the start-file-load delegate is the only
		/// field set on the sink.
		/// </summary>
		public void add_OnStartFileLoad(IDspUserEvents3_OnStartFileLoadEventHandler eventHandler) {
			System.Threading.Monitor.Enter(this);
			try {
				if (m_ConnectionPoint == null)
					Init();
				IDspUserEvents3_SinkHelper sinkHelper = new IDspUserEvents3_SinkHelper();
				var m_dwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out m_dwCookie);
				sinkHelper.m_dwCookie = m_dwCookie;
				sinkHelper.m_OnStartFileLoadDelegate = eventHandler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// With one event type, every sink in the list belongs to it, and the delegate comparison
		/// alone picks the sink to drop.
		/// </summary>
		public void remove_OnStartFileLoad(IDspUserEvents3_OnStartFileLoadEventHandler eventHandler) {
			System.Threading.Monitor.Enter(this);
			try {
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++) {
					IDspUserEvents3_SinkHelper sinkHelper = (IDspUserEvents3_SinkHelper) (m_aEventSinkHelpers[i]);
					if (sinkHelper.m_OnStartFileLoadDelegate != null && sinkHelper.m_OnStartFileLoadDelegate.Equals(eventHandler)) {
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						// Example: add one handler and remove it. count is 1, so the sink is
						// unadvised and the connection point released; a later add calls Init
						// anew.
						if (count == 1) {
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		public IDspUserEvents3_EventProvider(object objectRefForConnectionPointContainer) {
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer) objectRefForConnectionPointContainer;
		}

		/// <summary>
		/// Same disposal as the other providers: only the finalizer is suppressed.
		/// </summary>
		public void Dispose() {
			GC.SuppressFinalize(this);
		}
	}


	internal sealed partial class IStatusBarEvents_EventProvider : IStatusBarEvents_Event, IDisposable {
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Called only from the add method when no connection point is held, including after the
		/// last cancel-click handler was removed.
		/// </summary>
		private void Init() {
			UCOMIConnectionPoint connectionPoint = null;
			Guid eventsGuid = new Guid(new byte[]{156, 24, 240, 33, 62, 164, 211, 17, 153, 189, 0, 64, 5, 92, 25, 100});
			m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
			m_ConnectionPoint = (UCOMIConnectionPoint)connectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		event IStatusBarEvents_OnCancelButtonClickedEventHandler IStatusBarEvents_Event.OnCancelButtonClicked {
			add { add_OnCancelButtonClicked(value); }
			remove { remove_OnCancelButtonClicked(value); }
		}

		/// <summary>
		/// The handler is reached only through the sink that Advise registers, and the sink is kept
		/// in the list so its cookie is available for removal.
		/// </summary>
		public void add_OnCancelButtonClicked(IStatusBarEvents_OnCancelButtonClickedEventHandler eventHandler) {
			System.Threading.Monitor.Enter(this);
			try {
				if (m_ConnectionPoint == null)
					Init();
				IStatusBarEvents_SinkHelper sinkHelper = new IStatusBarEvents_SinkHelper();
				var m_dwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out m_dwCookie);
				sinkHelper.m_dwCookie = m_dwCookie;
				sinkHelper.m_OnCancelButtonClickedDelegate = eventHandler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_OnCancelButtonClicked(IStatusBarEvents_OnCancelButtonClickedEventHandler eventHandler) {
			System.Threading.Monitor.Enter(this);
			try {
				// Because count is captured here, the count == 1 test below means "this was the
				// only subscription", not "one remains".
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++) {
					IStatusBarEvents_SinkHelper sinkHelper = (IStatusBarEvents_SinkHelper) (m_aEventSinkHelpers[i]);
					if (sinkHelper.m_OnCancelButtonClickedDelegate != null && sinkHelper.m_OnCancelButtonClickedDelegate.Equals(eventHandler)) {
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						// Releasing the wrapper and nulling the list returns the provider to its
						// just-constructed state, apart from the container reference.
						if (count == 1) {
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Keeps the container as given; no COM call happens until the first handler is added.
		/// </summary>
		public IStatusBarEvents_EventProvider(object objectRefForConnectionPointContainer) {
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer) objectRefForConnectionPointContainer;
		}

		public void Dispose() {
			GC.SuppressFinalize(this);
		}
	}


	internal sealed partial class IPinConnectEvents_EventProvider : IPinConnectEvents_Event, IDisposable {
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the pin-configuration events connection point and resets the sink list,
		/// discarding nothing because it runs only when none is held.
		/// </summary>
		private void Init() {
			UCOMIConnectionPoint connectionPoint = null;
			Guid eventsGuid = new Guid(new byte[]{248, 182, 68, 50, 121, 114, 210, 17, 189, 139, 0, 128, 173, 201, 192, 235});
			m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
			m_ConnectionPoint = (UCOMIConnectionPoint)connectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		event IPinConnectEvents_OnConfigChangeEventHandler IPinConnectEvents_Event.OnConfigChange {
			add { add_OnConfigChange(value); }
			remove { remove_OnConfigChange(value); }
		}

		/// <summary>
		/// Subscribing always adds a connection; the lock covers the Init check, so two threads
		/// cannot both look up the connection point.
		/// </summary>
		public void add_OnConfigChange(IPinConnectEvents_OnConfigChangeEventHandler eventHandler) {
			System.Threading.Monitor.Enter(this);
			try {
				if (m_ConnectionPoint == null)
					Init();
				IPinConnectEvents_SinkHelper sinkHelper = new IPinConnectEvents_SinkHelper();
				var m_dwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out m_dwCookie);
				sinkHelper.m_dwCookie = m_dwCookie;
				sinkHelper.m_OnConfigChangeDelegate = eventHandler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_OnConfigChange(IPinConnectEvents_OnConfigChangeEventHandler eventHandler) {
			System.Threading.Monitor.Enter(this);
			try {
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++) {
					IPinConnectEvents_SinkHelper sinkHelper = (IPinConnectEvents_SinkHelper) (m_aEventSinkHelpers[i]);
					// Matches by delegate equality; a handler that was never added leaves the list
					// and the connection untouched.
					if (sinkHelper.m_OnConfigChangeDelegate != null && sinkHelper.m_OnConfigChangeDelegate.Equals(eventHandler)) {
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						// Example: two handlers added, then one removed. count is 2, so the
						// connection point is kept for the remaining sink.
						if (count == 1) {
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		public IPinConnectEvents_EventProvider(object objectRefForConnectionPointContainer) {
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer) objectRefForConnectionPointContainer;
		}

		public void Dispose() {
			GC.SuppressFinalize(this);
		}
	}

	internal sealed partial class ISrcLineRefEvents_EventProvider : ISrcLineRefEvents_Event, IDisposable {
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// One connection point serves all three source-line events, and the sinks for them share
		/// this provider's list.
		/// </summary>
		private void Init() {
			UCOMIConnectionPoint connectionPoint = null;
			Guid eventsGuid = new Guid(new byte[]{128, 25, 30, 186, 214, 73, 211, 17, 175, 123, 0, 80, 4, 123, 129, 94});
			m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
			m_ConnectionPoint = (UCOMIConnectionPoint)connectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		event ISrcLineRefEvents_OnSelectedEventHandler ISrcLineRefEvents_Event.OnSelected {
			add { add_OnSelected(value); }
			remove { remove_OnSelected(value); }
		}

		event ISrcLineRefEvents_OnProbePointHitEventHandler ISrcLineRefEvents_Event.OnProbePointHit {
			add { add_OnProbePointHit(value); }
			remove { remove_OnProbePointHit(value); }
		}

		event ISrcLineRefEvents_OnChangeEventHandler ISrcLineRefEvents_Event.OnChange {
			add { add_OnChange(value); }
			remove { remove_OnChange(value); }
		}

		/// <summary>
		/// Only the selection delegate is set on the new sink, leaving its probe-hit and change
		/// fields null.
		/// </summary>
		public void add_OnSelected(ISrcLineRefEvents_OnSelectedEventHandler eventHandler) {
			System.Threading.Monitor.Enter(this);
			try {
				if (m_ConnectionPoint == null)
					Init();
				ISrcLineRefEvents_SinkHelper sinkHelper = new ISrcLineRefEvents_SinkHelper();
				var m_dwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out m_dwCookie);
				sinkHelper.m_dwCookie = m_dwCookie;
				sinkHelper.m_OnSelectedDelegate = eventHandler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_OnSelected(ISrcLineRefEvents_OnSelectedEventHandler eventHandler) {
			System.Threading.Monitor.Enter(this);
			try {
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++) {
					ISrcLineRefEvents_SinkHelper sinkHelper = (ISrcLineRefEvents_SinkHelper) (m_aEventSinkHelpers[i]);
					// Sinks created for probe hits or changes have a null selection field and are
					// skipped here.
					if (sinkHelper.m_OnSelectedDelegate != null && sinkHelper.m_OnSelectedDelegate.Equals(eventHandler)) {
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						// The test counts sinks of all three events: removing the last selection
						// handler keeps the connection point while any probe-hit or change sink
						// remains.
						if (count == 1) {
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Creates a separate sink and connection for the probe-hit handler, even if a selection or
		/// change handler is already advised.
		/// </summary>
		public void add_OnProbePointHit(ISrcLineRefEvents_OnProbePointHitEventHandler eventHandler) {
			System.Threading.Monitor.Enter(this);
			try {
				if (m_ConnectionPoint == null)
					Init();
				ISrcLineRefEvents_SinkHelper sinkHelper = new ISrcLineRefEvents_SinkHelper();
				var m_dwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out m_dwCookie);
				sinkHelper.m_dwCookie = m_dwCookie;
				sinkHelper.m_OnProbePointHitDelegate = eventHandler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_OnProbePointHit(ISrcLineRefEvents_OnProbePointHitEventHandler eventHandler) {
			System.Threading.Monitor.Enter(this);
			try {
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++) {
					ISrcLineRefEvents_SinkHelper sinkHelper = (ISrcLineRefEvents_SinkHelper) (m_aEventSinkHelpers[i]);
					// Only a sink whose probe-hit field equals this handler is removed; sinks for
					// the other two events are left advised.
					if (sinkHelper.m_OnProbePointHitDelegate != null && sinkHelper.m_OnProbePointHitDelegate.Equals(eventHandler)) {
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count == 1) {
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same steps as the other two adds, storing the handler in the change field of a new sink.
		/// </summary>
		public void add_OnChange(ISrcLineRefEvents_OnChangeEventHandler eventHandler) {
			System.Threading.Monitor.Enter(this);
			try {
				if (m_ConnectionPoint == null)
					Init();
				ISrcLineRefEvents_SinkHelper sinkHelper = new ISrcLineRefEvents_SinkHelper();
				var m_dwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out m_dwCookie);
				sinkHelper.m_dwCookie = m_dwCookie;
				sinkHelper.m_OnChangeDelegate = eventHandler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_OnChange(ISrcLineRefEvents_OnChangeEventHandler eventHandler) {
			System.Threading.Monitor.Enter(this);
			try {
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++) {
					ISrcLineRefEvents_SinkHelper sinkHelper = (ISrcLineRefEvents_SinkHelper) (m_aEventSinkHelpers[i]);
					if (sinkHelper.m_OnChangeDelegate != null && sinkHelper.m_OnChangeDelegate.Equals(eventHandler)) {
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						// Example: one selection sink and one change sink; removing the change
						// handler sees count 2, so the connection point stays for the selection
						// sink.
						if (count == 1) {
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// The same container cast as the other providers; one provider instance serves all three
		/// source-line events.
		/// </summary>
		public ISrcLineRefEvents_EventProvider(object objectRefForConnectionPointContainer) {
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer) objectRefForConnectionPointContainer;
		}

		public void Dispose() {
			GC.SuppressFinalize(this);
		}
	}


	internal sealed partial class IRegisterServerEvents_EventProvider : IRegisterServerEvents_Event, IDisposable {
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// The register-change events connection point is found lazily by its GUID, like the other
		/// providers.
		/// </summary>
		private void Init() {
			UCOMIConnectionPoint connectionPoint = null;
			Guid eventsGuid = new Guid(new byte[]{195, 102, 166, 109, 89, 73, 124, 71, 144, 68, 16, 188, 169, 126, 164, 112});
			m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
			m_ConnectionPoint = (UCOMIConnectionPoint)connectionPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		event IRegisterServerEvents_OnRegistersChangedEventHandler IRegisterServerEvents_Event.OnRegistersChanged {
			add { add_OnRegistersChanged(value); }
			remove { remove_OnRegistersChanged(value); }
		}

		/// <summary>
		/// Serialized with the remove method through the same lock, so a concurrent removal cannot
		/// release the connection point between Init and Advise.
		/// </summary>
		public void add_OnRegistersChanged(IRegisterServerEvents_OnRegistersChangedEventHandler eventHandler) {
			System.Threading.Monitor.Enter(this);
			try {
				if (m_ConnectionPoint == null)
					Init();
				IRegisterServerEvents_SinkHelper sinkHelper = new IRegisterServerEvents_SinkHelper();
				var m_dwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out m_dwCookie);
				sinkHelper.m_dwCookie = m_dwCookie;
				sinkHelper.m_OnRegistersChangedDelegate = eventHandler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_OnRegistersChanged(IRegisterServerEvents_OnRegistersChangedEventHandler eventHandler) {
			System.Threading.Monitor.Enter(this);
			try {
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++) {
					IRegisterServerEvents_SinkHelper sinkHelper = (IRegisterServerEvents_SinkHelper) (m_aEventSinkHelpers[i]);
					// A handler added twice has two sinks; each removal drops only the first one
					// found, so two removals are needed.
					if (sinkHelper.m_OnRegistersChangedDelegate != null && sinkHelper.m_OnRegistersChangedDelegate.Equals(eventHandler)) {
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						// Both fields are cleared only when this removal empties the list; any
						// earlier removal leaves the connection point alive.
						if (count == 1) {
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally {
				System.Threading.Monitor.Exit(this);
			}
		}

		public IRegisterServerEvents_EventProvider(object objectRefForConnectionPointContainer) {
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer) objectRefForConnectionPointContainer;
		}

		/// <summary>
		/// GC.SuppressFinalize only keeps the runtime from finalizing the object.
		/// </summary>
		public void Dispose() {
			GC.SuppressFinalize(this);
		}
	}

	#pragma warning restore 1591
}
