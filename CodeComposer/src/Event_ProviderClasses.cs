/*
 * Lets managed code subscribe to COM connection-point events by turning each .NET event
 * subscription into its own Advise call on the source object. Each provider holds the source
 * object as a connection-point container. On the first subscription it looks up the connection
 * point for one sink interface ID and creates a list of sink helpers. Every add builds a new
 * helper, registers it with Advise, and stores the returned cookie and the delegate in it before
 * appending it to the shared list. Remove finds the helper that holds an equal delegate and
 * unregisters it by cookie, and once the last helper goes it releases the connection point so the
 * next add starts over.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace CodeComposer
{
	// Event provider classes

	[ClassInterface(ClassInterfaceType.None)]
	internal sealed partial class IPrimitiveLocationEvents_EventProvider : IPrimitiveLocationEvents_Event , IDisposable
	{
		// Connection point container
		UCOMIConnectionPointContainer m_ConnectionPointContainer;
		// Array of event sinks
		ArrayList m_aEventSinkHelpers;
		// Connection point
		UCOMIConnectionPoint m_ConnectionPoint;

		// Constructor
		public IPrimitiveLocationEvents_EventProvider(Object RefObj)
		{
			// The cast is the only COM work done here, and it throws if the object does not expose
			// a connection-point container; the connection point itself is fetched lazily by Init
			// on the first add.
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)RefObj;
		}

		// Init method queries the source object for IConnectionPoint
		void Init()
		{
			UCOMIConnectionPoint tmp = null;
			// Interface ID of the outgoing sink interface that this provider's helpers receive
			// calls for; FindConnectionPoint looks up the connection point by this exact ID.
			Guid iidSink = new Guid("02863980-5C1A-11D4-812E-0050DA92BD5A");
			m_ConnectionPointContainer.FindConnectionPoint(ref iidSink, out tmp);
			m_ConnectionPoint = (UCOMIConnectionPoint)tmp;
			// One list serves all four events of this provider, so its count covers subscribers to
			// every event, not just one.
			m_aEventSinkHelpers = new ArrayList();
		}

		// Event add/remove methods
		public event IPrimitiveLocationEvents_onSetFailedEventHandler onSetFailed
		{
			add
			{
				// Locking the provider serializes add and remove, so Init, Advise and the list
				// changes never interleave between threads.
				lock (this) {
					// A null connection point means there are no live subscriptions: either
					// nothing was ever added or the last remove tore everything down, and in both
					// cases Init rebuilds the connection point and the list.
					if (m_ConnectionPoint == null) Init();
					// Every subscription gets its own helper and its own COM connection, so adding
					// three handlers makes three Advise calls with three cookies.
					IPrimitiveLocationEvents_SinkHelper eventSinkHelper = new IPrimitiveLocationEvents_SinkHelper();
					int Cookie = 0;
					// The cookie returned here is the only handle Unadvise accepts, so it is kept
					// in the helper for the matching remove.
					m_ConnectionPoint.Advise(eventSinkHelper, out Cookie);
					eventSinkHelper.m_dwCookie = Cookie;
					// Only this event's delegate field is set on the helper; its other delegate
					// fields stay null, which remove relies on to tell helpers apart.
					eventSinkHelper.m_onSetFailedDelegate = value;
					m_aEventSinkHelpers.Add(eventSinkHelper);
				}
			}
			remove
			{
				lock (this) {
					// The count is read before RemoveAt, so a value of 1 means the helper being
					// removed is the only one left across all events of this provider.
					int aEventSinkHelpersCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for (int i = 0; i < aEventSinkHelpersCount; i++) {
						IPrimitiveLocationEvents_SinkHelper eventSinkHelper = (IPrimitiveLocationEvents_SinkHelper)m_aEventSinkHelpers[i];
						// The null check skips helpers made for other events; Equals compares the
						// delegate's target and method, so removing a new delegate built from the
						// same method on the same object still finds the helper.
						if (eventSinkHelper.m_onSetFailedDelegate != null && eventSinkHelper.m_onSetFailedDelegate.Equals (value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							// Ends this one COM connection; other helpers keep their own
							// connections and cookies.
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
							// Example: with an onSetFailed and an onGetCompleted handler the count
							// is 2, so removing one only unadvises it; removing the other then
							// sees a count of 1 and tears down the connection point.
							if (aEventSinkHelpersCount == 1)
							{
								// Drops the runtime's reference to the COM connection point at
								// once instead of waiting for garbage collection.
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								// Clearing both fields returns the provider to its starting state,
								// so the next add calls Init again.
								m_aEventSinkHelpers = null;
							}
							// Only the first matching helper is removed: if the same delegate was
							// added twice, one remove leaves one connection active.
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same add and remove pattern as onSetFailed, with the helper's completed-set delegate
		/// field marking the subscription.
		/// </summary>
		public event IPrimitiveLocationEvents_onSetCompletedEventHandler onSetCompleted
		{
			add
			{
				lock (this) {
					if (m_ConnectionPoint == null) Init();
					IPrimitiveLocationEvents_SinkHelper eventSinkHelper = new IPrimitiveLocationEvents_SinkHelper();
					int Cookie = 0;
					m_ConnectionPoint.Advise(eventSinkHelper, out Cookie);
					eventSinkHelper.m_dwCookie = Cookie;
					eventSinkHelper.m_onSetCompletedDelegate = value;
					m_aEventSinkHelpers.Add(eventSinkHelper);
				}
			}
			remove
			{
				lock (this) {
					int aEventSinkHelpersCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for (int i = 0; i < aEventSinkHelpersCount; i++) {
						IPrimitiveLocationEvents_SinkHelper eventSinkHelper = (IPrimitiveLocationEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (eventSinkHelper.m_onSetCompletedDelegate != null && eventSinkHelper.m_onSetCompletedDelegate.Equals (value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
							if (aEventSinkHelpersCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same pattern, with the failed-get delegate field marking the subscription.
		/// </summary>
		public event IPrimitiveLocationEvents_onGetFailedEventHandler onGetFailed
		{
			add
			{
				lock (this) {
					if (m_ConnectionPoint == null) Init();
					IPrimitiveLocationEvents_SinkHelper eventSinkHelper = new IPrimitiveLocationEvents_SinkHelper();
					int Cookie = 0;
					m_ConnectionPoint.Advise(eventSinkHelper, out Cookie);
					eventSinkHelper.m_dwCookie = Cookie;
					eventSinkHelper.m_onGetFailedDelegate = value;
					m_aEventSinkHelpers.Add(eventSinkHelper);
				}
			}
			remove
			{
				lock (this) {
					int aEventSinkHelpersCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for (int i = 0; i < aEventSinkHelpersCount; i++) {
						IPrimitiveLocationEvents_SinkHelper eventSinkHelper = (IPrimitiveLocationEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (eventSinkHelper.m_onGetFailedDelegate != null && eventSinkHelper.m_onGetFailedDelegate.Equals (value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
							if (aEventSinkHelpersCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Same pattern, with the completed-get delegate field marking the subscription.
		/// </summary>
		public event IPrimitiveLocationEvents_onGetCompletedEventHandler onGetCompleted
		{
			add
			{
				lock (this) {
					if (m_ConnectionPoint == null) Init();
					IPrimitiveLocationEvents_SinkHelper eventSinkHelper = new IPrimitiveLocationEvents_SinkHelper();
					int Cookie = 0;
					m_ConnectionPoint.Advise(eventSinkHelper, out Cookie);
					eventSinkHelper.m_dwCookie = Cookie;
					eventSinkHelper.m_onGetCompletedDelegate = value;
					m_aEventSinkHelpers.Add(eventSinkHelper);
				}
			}
			remove
			{
				lock (this) {
					int aEventSinkHelpersCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for (int i = 0; i < aEventSinkHelpersCount; i++) {
						IPrimitiveLocationEvents_SinkHelper eventSinkHelper = (IPrimitiveLocationEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (eventSinkHelper.m_onGetCompletedDelegate != null && eventSinkHelper.m_onGetCompletedDelegate.Equals (value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
							if (aEventSinkHelpersCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		public void Dispose()
		{
			// Every remaining connection is unadvised and the connection point released here, and
			// SuppressFinalize then keeps the garbage collector from finalizing this object.
			lock (this) {
				if (m_ConnectionPoint != null) {
					int aEventSinkHelpersCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < aEventSinkHelpersCount; i++) {
						IPrimitiveLocationEvents_SinkHelper eventSinkHelper = (IPrimitiveLocationEvents_SinkHelper)m_aEventSinkHelpers[i];
						m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
					}
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			GC.SuppressFinalize(this);
		}
	}
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed partial class IDspUserEvents8_EventProvider : IDspUserEvents8_Event , IDisposable
	{
		// Connection point container
		UCOMIConnectionPointContainer m_ConnectionPointContainer;
		// Array of event sinks
		ArrayList m_aEventSinkHelpers;
		// Connection point
		UCOMIConnectionPoint m_ConnectionPoint;

		// Constructor
		public IDspUserEvents8_EventProvider(Object RefObj)
		{
			// As in the location provider, only the cast happens here, and the connection point is
			// looked up on the first subscription.
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)RefObj;
		}

		// Init method queries the source object for IConnectionPoint
		void Init()
		{
			UCOMIConnectionPoint tmp = null;
			// Sink interface ID for this provider's six probe-point and breakpoint events; it must
			// match a connection point on the source object or the lookup fails.
			Guid iidSink = new Guid("F34C9F4E-066B-4629-98EA-8684539778E6");
			m_ConnectionPointContainer.FindConnectionPoint(ref iidSink, out tmp);
			m_ConnectionPoint = (UCOMIConnectionPoint)tmp;
			m_aEventSinkHelpers = new ArrayList();
		}

		// Event add/remove methods
		public event IDspUserEvents8_OnProbePointRemovedEventHandler OnProbePointRemoved
		{
			add
			{
				lock (this) {
					// All six events share this connection point and helper list, so subscribing
					// to any one of them initializes it for the others.
					if (m_ConnectionPoint == null) Init();
					IDspUserEvents8_SinkHelper eventSinkHelper = new IDspUserEvents8_SinkHelper();
					int Cookie = 0;
					// Each breakpoint or probe-point subscription gets its own Advise and its own
					// cookie.
					m_ConnectionPoint.Advise(eventSinkHelper, out Cookie);
					eventSinkHelper.m_dwCookie = Cookie;
					eventSinkHelper.m_OnProbePointRemovedDelegate = value;
					m_aEventSinkHelpers.Add(eventSinkHelper);
				}
			}
			remove
			{
				lock (this) {
					// The count covers helpers for all six events, so teardown happens only when
					// the very last subscriber of any of them leaves.
					int aEventSinkHelpersCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for (int i = 0; i < aEventSinkHelpersCount; i++) {
						IDspUserEvents8_SinkHelper eventSinkHelper = (IDspUserEvents8_SinkHelper)m_aEventSinkHelpers[i];
						// Helpers created for the other five events leave this field null and are
						// skipped.
						if (eventSinkHelper.m_OnProbePointRemovedDelegate != null && eventSinkHelper.m_OnProbePointRemovedDelegate.Equals (value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
							// Example: with one OnProbePointRemoved and one OnBreakPointEnabled
							// handler, removing the probe handler sees a count of 2 and keeps the
							// connection point; removing the breakpoint handler next sees 1 and
							// releases it.
							if (aEventSinkHelpersCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		public event IDspUserEvents8_OnProbePointDisabledEventHandler OnProbePointDisabled
		{
			add
			{
				lock (this) {
					if (m_ConnectionPoint == null) Init();
					IDspUserEvents8_SinkHelper eventSinkHelper = new IDspUserEvents8_SinkHelper();
					int Cookie = 0;
					m_ConnectionPoint.Advise(eventSinkHelper, out Cookie);
					eventSinkHelper.m_dwCookie = Cookie;
					eventSinkHelper.m_OnProbePointDisabledDelegate = value;
					m_aEventSinkHelpers.Add(eventSinkHelper);
				}
			}
			remove
			{
				lock (this) {
					int aEventSinkHelpersCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for (int i = 0; i < aEventSinkHelpersCount; i++) {
						IDspUserEvents8_SinkHelper eventSinkHelper = (IDspUserEvents8_SinkHelper)m_aEventSinkHelpers[i];
						if (eventSinkHelper.m_OnProbePointDisabledDelegate != null && eventSinkHelper.m_OnProbePointDisabledDelegate.Equals (value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
							if (aEventSinkHelpersCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		public event IDspUserEvents8_OnProbePointEnabledEventHandler OnProbePointEnabled
		{
			add
			{
				lock (this) {
					if (m_ConnectionPoint == null) Init();
					IDspUserEvents8_SinkHelper eventSinkHelper = new IDspUserEvents8_SinkHelper();
					int Cookie = 0;
					m_ConnectionPoint.Advise(eventSinkHelper, out Cookie);
					eventSinkHelper.m_dwCookie = Cookie;
					eventSinkHelper.m_OnProbePointEnabledDelegate = value;
					m_aEventSinkHelpers.Add(eventSinkHelper);
				}
			}
			remove
			{
				lock (this) {
					int aEventSinkHelpersCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for (int i = 0; i < aEventSinkHelpersCount; i++) {
						IDspUserEvents8_SinkHelper eventSinkHelper = (IDspUserEvents8_SinkHelper)m_aEventSinkHelpers[i];
						if (eventSinkHelper.m_OnProbePointEnabledDelegate != null && eventSinkHelper.m_OnProbePointEnabledDelegate.Equals (value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
							if (aEventSinkHelpersCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		public event IDspUserEvents8_OnBreakPointRemovedEventHandler OnBreakPointRemoved
		{
			add
			{
				lock (this) {
					if (m_ConnectionPoint == null) Init();
					IDspUserEvents8_SinkHelper eventSinkHelper = new IDspUserEvents8_SinkHelper();
					int Cookie = 0;
					m_ConnectionPoint.Advise(eventSinkHelper, out Cookie);
					eventSinkHelper.m_dwCookie = Cookie;
					eventSinkHelper.m_OnBreakPointRemovedDelegate = value;
					m_aEventSinkHelpers.Add(eventSinkHelper);
				}
			}
			remove
			{
				lock (this) {
					int aEventSinkHelpersCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for (int i = 0; i < aEventSinkHelpersCount; i++) {
						IDspUserEvents8_SinkHelper eventSinkHelper = (IDspUserEvents8_SinkHelper)m_aEventSinkHelpers[i];
						if (eventSinkHelper.m_OnBreakPointRemovedDelegate != null && eventSinkHelper.m_OnBreakPointRemovedDelegate.Equals (value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
							if (aEventSinkHelpersCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		public event IDspUserEvents8_OnBreakPointDisabledEventHandler OnBreakPointDisabled
		{
			add
			{
				lock (this) {
					if (m_ConnectionPoint == null) Init();
					IDspUserEvents8_SinkHelper eventSinkHelper = new IDspUserEvents8_SinkHelper();
					int Cookie = 0;
					m_ConnectionPoint.Advise(eventSinkHelper, out Cookie);
					eventSinkHelper.m_dwCookie = Cookie;
					eventSinkHelper.m_OnBreakPointDisabledDelegate = value;
					m_aEventSinkHelpers.Add(eventSinkHelper);
				}
			}
			remove
			{
				lock (this) {
					int aEventSinkHelpersCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for (int i = 0; i < aEventSinkHelpersCount; i++) {
						IDspUserEvents8_SinkHelper eventSinkHelper = (IDspUserEvents8_SinkHelper)m_aEventSinkHelpers[i];
						if (eventSinkHelper.m_OnBreakPointDisabledDelegate != null && eventSinkHelper.m_OnBreakPointDisabledDelegate.Equals (value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
							if (aEventSinkHelpersCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		public event IDspUserEvents8_OnBreakPointEnabledEventHandler OnBreakPointEnabled
		{
			add
			{
				lock (this) {
					if (m_ConnectionPoint == null) Init();
					IDspUserEvents8_SinkHelper eventSinkHelper = new IDspUserEvents8_SinkHelper();
					int Cookie = 0;
					m_ConnectionPoint.Advise(eventSinkHelper, out Cookie);
					eventSinkHelper.m_dwCookie = Cookie;
					eventSinkHelper.m_OnBreakPointEnabledDelegate = value;
					m_aEventSinkHelpers.Add(eventSinkHelper);
				}
			}
			remove
			{
				lock (this) {
					int aEventSinkHelpersCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for (int i = 0; i < aEventSinkHelpersCount; i++) {
						IDspUserEvents8_SinkHelper eventSinkHelper = (IDspUserEvents8_SinkHelper)m_aEventSinkHelpers[i];
						if (eventSinkHelper.m_OnBreakPointEnabledDelegate != null && eventSinkHelper.m_OnBreakPointEnabledDelegate.Equals (value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
							if (aEventSinkHelpersCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		public void Dispose()
		{
			// Same disposal sequence as the location provider: unadvise every connection and
			// release the connection point, then suppress the garbage collector's own call.
			lock (this) {
				if (m_ConnectionPoint != null) {
					int aEventSinkHelpersCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < aEventSinkHelpersCount; i++) {
						IDspUserEvents8_SinkHelper eventSinkHelper = (IDspUserEvents8_SinkHelper)m_aEventSinkHelpers[i];
						m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
					}
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			GC.SuppressFinalize(this);
		}
	}
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed partial class IDspUserEvents9_EventProvider : IDspUserEvents9_Event , IDisposable
	{
		// Connection point container
		UCOMIConnectionPointContainer m_ConnectionPointContainer;
		// Array of event sinks
		ArrayList m_aEventSinkHelpers;
		// Connection point
		UCOMIConnectionPoint m_ConnectionPoint;

		// Constructor
		public IDspUserEvents9_EventProvider(Object RefObj)
		{
			// The source object must also be a connection-point container for this cast to
			// succeed.
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)RefObj;
		}

		// Init method queries the source object for IConnectionPoint
		void Init()
		{
			UCOMIConnectionPoint tmp = null;
			// Sink interface ID for the symbol-loading connection point; this provider keeps a
			// separate connection point, helper list and cookies from the breakpoint provider even
			// if both wrap the same source object.
			Guid iidSink = new Guid("D1D4A68B-801F-4042-A251-6C728DBF9F22");
			m_ConnectionPointContainer.FindConnectionPoint(ref iidSink, out tmp);
			m_ConnectionPoint = (UCOMIConnectionPoint)tmp;
			m_aEventSinkHelpers = new ArrayList();
		}

		// Event add/remove methods
		public event IDspUserEvents9_OnNewSymbolsOfflineEventHandler OnNewSymbolsOffline
		{
			add
			{
				lock (this) {
					// With a single event, the first OnNewSymbolsOffline handler always triggers
					// Init, and so does the next handler after the last one was removed.
					if (m_ConnectionPoint == null) Init();
					IDspUserEvents9_SinkHelper eventSinkHelper = new IDspUserEvents9_SinkHelper();
					int Cookie = 0;
					m_ConnectionPoint.Advise(eventSinkHelper, out Cookie);
					eventSinkHelper.m_dwCookie = Cookie;
					eventSinkHelper.m_OnNewSymbolsOfflineDelegate = value;
					m_aEventSinkHelpers.Add(eventSinkHelper);
				}
			}
			remove
			{
				lock (this) {
					// Because this provider has one event, the count equals the number of
					// OnNewSymbolsOffline handlers still subscribed.
					int aEventSinkHelpersCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for (int i = 0; i < aEventSinkHelpersCount; i++) {
						IDspUserEvents9_SinkHelper eventSinkHelper = (IDspUserEvents9_SinkHelper)m_aEventSinkHelpers[i];
						if (eventSinkHelper.m_OnNewSymbolsOfflineDelegate != null && eventSinkHelper.m_OnNewSymbolsOfflineDelegate.Equals (value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
							// Removing the only remaining handler releases the connection point;
							// with two handlers, the first remove just unadvises its own cookie.
							if (aEventSinkHelpersCount == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}
		public void Dispose()
		{
			// Remaining connections are unadvised and the connection point released, and
			// SuppressFinalize keeps finalization from running during garbage collection.
			lock (this) {
				if (m_ConnectionPoint != null) {
					int aEventSinkHelpersCount = m_aEventSinkHelpers.Count;
					for (int i = 0; i < aEventSinkHelpersCount; i++) {
						IDspUserEvents9_SinkHelper eventSinkHelper = (IDspUserEvents9_SinkHelper)m_aEventSinkHelpers[i];
						m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
					}
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			GC.SuppressFinalize(this);
		}
	}
}
