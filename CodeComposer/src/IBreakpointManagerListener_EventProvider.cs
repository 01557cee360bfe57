/*
 * Connects managed delegates to the breakpoint manager's COM connection point. Each add_ method
 * wraps one handler in a new sink helper, registers that sink with Advise and keeps it in a list.
 * Each remove_ method finds the first sink holding an equal handler, unregisters it by its cookie
 * and drops it. The connection point is looked up lazily on the first add and released when the
 * last sink of any event goes, and every add and remove shares the list and connection point under
 * one lock on the provider.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Collections;

namespace CodeComposer
{
	internal sealed partial class IBreakpointManagerListener_EventProvider : IBreakpointManagerListener_Event, IDisposable
	{
		/// <summary>
		/// The event source object handed to the constructor; only Init reads it, each time the
		/// connection point has to be looked up again.
		/// </summary>
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Holds one sink helper per add call, in registration order; it is null until the first
		/// Init and again after the last sink is removed, so it is recreated together with the
		/// connection point.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null means not connected: every add tests it to decide whether Init must run, and the
		/// last removal releases it and sets it back to null.
		/// </summary>
		private UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point for the outgoing event interface whose IID is built from
		/// the 16 bytes below, then starts an empty sink list; it runs under the caller's lock and
		/// needs the container set by the constructor.
		/// </summary>
		private void Init()
		{
			UCOMIConnectionPoint conPoint = null;
            Guid guid = new Guid(new byte[] { 
            199, 0xc0, 0xc0, 0x91, 0xf9, 0x38, 0xa9, 0x4b, 0xac, 11, 
            0x4d, 0x1b, 0xeb, 0xb5, 0x1b, 0x9c
         });
            // Under standard interop a failing HRESULT here is raised as an exception, which
            // leaves m_ConnectionPoint null so the next add tries Init again.
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out conPoint);
			m_ConnectionPoint = (UCOMIConnectionPoint)conPoint;
			// Init replaces the list, so it may only run while no sinks are registered; the null
			// test in each add ensures that.
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Each call opens a separate connection even if sinks already exist, so adding the same
		/// handler twice registers two sinks and needs two removes.
		/// </summary>
		public void add_BatchUpdateFinished(IBreakpointManagerListener_BatchUpdateFinishedEventHandler handler)
		{
			// Locks on the provider instance itself; every add_ and remove_ method takes this same
			// lock, so changes to the list and the connection point from different threads are
			// serialized.
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IBreakpointManagerListener_SinkHelper sink = new IBreakpointManagerListener_SinkHelper();
				int cookie = 0;
				// Advise registers the sink with the COM source and returns the cookie naming this
				// one connection; if it throws, the sink is never added to the list and the
				// finally block still releases the lock.
				m_ConnectionPoint.Advise(sink, out cookie);
				// The cookie stays on the sink because Unadvise needs it later to drop exactly
				// this connection.
				sink.m_dwCookie = cookie;
				// Only this event's delegate slot is filled, which is what each remove_ method
				// tests to find the sinks of its own event.
				sink.m_BatchUpdateFinishedDelegate = handler;
				m_aEventSinkHelpers.Add(sink);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Removes only the first sink whose handler equals the given one, by delegate equality
		/// (same method and target); a handler never added, or null, changes nothing, also while the
		/// list is null before the first add and after the last removal.
		/// </summary>
		public void remove_BatchUpdateFinished(IBreakpointManagerListener_BatchUpdateFinishedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				// count is taken before any removal and later tells whether the sink being removed
				// was the last one.
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					do
					{
						IBreakpointManagerListener_SinkHelper sink = (IBreakpointManagerListener_SinkHelper)m_aEventSinkHelpers[index];
						// The null test skips sinks with no delegate in this slot before Equals is
						// called on it.
						if (sink.m_BatchUpdateFinishedDelegate != null && sink.m_BatchUpdateFinishedDelegate.Equals(handler))
						{
							// The sink leaves the list before Unadvise, so if Unadvise throws, the
							// lock is still released but the sink is already gone from the list.
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sink.m_dwCookie);
							// count still holds the size before RemoveAt: with two sinks count is
							// 2, one remains and the connection point is kept; with one sink count
							// is 1 and the lines below close the connection.
							if (count > 1)
							{
								break;
							}
							// Releasing the wrapper and clearing both fields returns the provider
							// to its unconnected state, so the next add runs Init and finds the
							// connection point again.
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
						index++;
					}
					while (index < count);
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same steps as add_BatchUpdateFinished, with the handler stored in the
		/// batch-update-started slot of a new sink.
		/// </summary>
		public void add_BatchUpdateStarted(IBreakpointManagerListener_BatchUpdateStartedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IBreakpointManagerListener_SinkHelper sink = new IBreakpointManagerListener_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sink, out cookie);
				sink.m_dwCookie = cookie;
				sink.m_BatchUpdateStartedDelegate = handler;
				m_aEventSinkHelpers.Add(sink);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// count spans sinks of every event, so removing the last batch-update-started handler
		/// keeps the connection open while any other event still has a sink.
		/// </summary>
		public void remove_BatchUpdateStarted(IBreakpointManagerListener_BatchUpdateStartedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					do
					{
						IBreakpointManagerListener_SinkHelper sink = (IBreakpointManagerListener_SinkHelper)m_aEventSinkHelpers[index];
						if (sink.m_BatchUpdateStartedDelegate != null && sink.m_BatchUpdateStartedDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sink.m_dwCookie);
							if (count > 1)
							{
								break;
							}
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
						index++;
					}
					while (index < count);
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// The delegate is attached only after Advise returns, so a failed Advise leaves no
		/// half-registered handler in the list.
		/// </summary>
		public void add_ActionListenerRemoved(IBreakpointManagerListener_ActionListenerRemovedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IBreakpointManagerListener_SinkHelper sink = new IBreakpointManagerListener_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sink, out cookie);
				sink.m_dwCookie = cookie;
				sink.m_ActionListenerRemovedDelegate = handler;
				m_aEventSinkHelpers.Add(sink);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// The scan starts at index 0, so when one handler was added twice, the older registration
		/// is removed first.
		/// </summary>
		public void remove_ActionListenerRemoved(IBreakpointManagerListener_ActionListenerRemovedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					do
					{
						IBreakpointManagerListener_SinkHelper sink = (IBreakpointManagerListener_SinkHelper)m_aEventSinkHelpers[index];
						if (sink.m_ActionListenerRemovedDelegate != null && sink.m_ActionListenerRemovedDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sink.m_dwCookie);
							if (count > 1)
							{
								break;
							}
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
						index++;
					}
					while (index < count);
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Adding after a full teardown works like the first add, because m_ConnectionPoint is null
		/// again and Init rebuilds both fields.
		/// </summary>
		public void add_ActionListenerAdded(IBreakpointManagerListener_ActionListenerAddedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IBreakpointManagerListener_SinkHelper sink = new IBreakpointManagerListener_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sink, out cookie);
				sink.m_dwCookie = cookie;
				sink.m_ActionListenerAddedDelegate = handler;
				m_aEventSinkHelpers.Add(sink);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Returns without any change when no sink matches; index only runs up to the count taken
		/// at the start.
		/// </summary>
		public void remove_ActionListenerAdded(IBreakpointManagerListener_ActionListenerAddedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					do
					{
						IBreakpointManagerListener_SinkHelper sink = (IBreakpointManagerListener_SinkHelper)m_aEventSinkHelpers[index];
						if (sink.m_ActionListenerAddedDelegate != null && sink.m_ActionListenerAddedDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sink.m_dwCookie);
							if (count > 1)
							{
								break;
							}
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
						index++;
					}
					while (index < count);
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Group events use the same shared list and connection point as the breakpoint and
		/// batch-update events.
		/// </summary>
		public void add_GroupDeleted(IBreakpointManagerListener_GroupDeletedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IBreakpointManagerListener_SinkHelper sink = new IBreakpointManagerListener_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sink, out cookie);
				sink.m_dwCookie = cookie;
				sink.m_GroupDeletedDelegate = handler;
				m_aEventSinkHelpers.Add(sink);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// An empty but non-null list, possible when Advise failed right after Init, gives count 0,
		/// and the loop body never runs.
		/// </summary>
		public void remove_GroupDeleted(IBreakpointManagerListener_GroupDeletedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					do
					{
						IBreakpointManagerListener_SinkHelper sink = (IBreakpointManagerListener_SinkHelper)m_aEventSinkHelpers[index];
						if (sink.m_GroupDeletedDelegate != null && sink.m_GroupDeletedDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sink.m_dwCookie);
							if (count > 1)
							{
								break;
							}
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
						index++;
					}
					while (index < count);
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// A sink made here answers only through its group-created slot; removing it needs
		/// remove_GroupCreated with an equal handler.
		/// </summary>
		public void add_GroupCreated(IBreakpointManagerListener_GroupCreatedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IBreakpointManagerListener_SinkHelper sink = new IBreakpointManagerListener_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sink, out cookie);
				sink.m_dwCookie = cookie;
				sink.m_GroupCreatedDelegate = handler;
				m_aEventSinkHelpers.Add(sink);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Breaks after the first match, so at most one sink is removed and unadvised per call.
		/// </summary>
		public void remove_GroupCreated(IBreakpointManagerListener_GroupCreatedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					do
					{
						IBreakpointManagerListener_SinkHelper sink = (IBreakpointManagerListener_SinkHelper)m_aEventSinkHelpers[index];
						if (sink.m_GroupCreatedDelegate != null && sink.m_GroupCreatedDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sink.m_dwCookie);
							if (count > 1)
							{
								break;
							}
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
						index++;
					}
					while (index < count);
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Each breakpoint-hit handler gets its own advised sink, so the number of connections to
		/// the source grows with every subscription.
		/// </summary>
		public void add_BreakpointHit(IBreakpointManagerListener_BreakpointHitEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IBreakpointManagerListener_SinkHelper sink = new IBreakpointManagerListener_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sink, out cookie);
				sink.m_dwCookie = cookie;
				sink.m_BreakpointHitDelegate = handler;
				m_aEventSinkHelpers.Add(sink);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Sinks of other events with delegates in other slots fail the null test here and are left
		/// untouched.
		/// </summary>
		public void remove_BreakpointHit(IBreakpointManagerListener_BreakpointHitEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					do
					{
						IBreakpointManagerListener_SinkHelper sink = (IBreakpointManagerListener_SinkHelper)m_aEventSinkHelpers[index];
						if (sink.m_BreakpointHitDelegate != null && sink.m_BreakpointHitDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sink.m_dwCookie);
							if (count > 1)
							{
								break;
							}
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
						index++;
					}
					while (index < count);
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same add sequence for the breakpoint-disabled event: lazy Init, Advise, then cookie and
		/// handler stored before the sink joins the list.
		/// </summary>
		public void add_BreakpointDisabled(IBreakpointManagerListener_BreakpointDisabledEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IBreakpointManagerListener_SinkHelper sink = new IBreakpointManagerListener_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sink, out cookie);
				sink.m_dwCookie = cookie;
				sink.m_BreakpointDisabledDelegate = handler;
				m_aEventSinkHelpers.Add(sink);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// The list entry and the COM connection are dropped together, so the list always mirrors
		/// the advised sinks.
		/// </summary>
		public void remove_BreakpointDisabled(IBreakpointManagerListener_BreakpointDisabledEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					do
					{
						IBreakpointManagerListener_SinkHelper sink = (IBreakpointManagerListener_SinkHelper)m_aEventSinkHelpers[index];
						if (sink.m_BreakpointDisabledDelegate != null && sink.m_BreakpointDisabledDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sink.m_dwCookie);
							if (count > 1)
							{
								break;
							}
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
						index++;
					}
					while (index < count);
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// The lock is held across the Advise call, so a COM callback that tries to add or remove
		/// on another thread waits until it returns.
		/// </summary>
		public void add_BreakpointEnabled(IBreakpointManagerListener_BreakpointEnabledEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IBreakpointManagerListener_SinkHelper sink = new IBreakpointManagerListener_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sink, out cookie);
				sink.m_dwCookie = cookie;
				sink.m_BreakpointEnabledDelegate = handler;
				m_aEventSinkHelpers.Add(sink);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Matching uses Equals, so an equal delegate built again from the same method and target
		/// also removes the registration.
		/// </summary>
		public void remove_BreakpointEnabled(IBreakpointManagerListener_BreakpointEnabledEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					do
					{
						IBreakpointManagerListener_SinkHelper sink = (IBreakpointManagerListener_SinkHelper)m_aEventSinkHelpers[index];
						if (sink.m_BreakpointEnabledDelegate != null && sink.m_BreakpointEnabledDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sink.m_dwCookie);
							if (count > 1)
							{
								break;
							}
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
						index++;
					}
					while (index < count);
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same add sequence for the breakpoint-removed event, under the same provider lock.
		/// </summary>
		public void add_BreakpointRemoved(IBreakpointManagerListener_BreakpointRemovedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IBreakpointManagerListener_SinkHelper sink = new IBreakpointManagerListener_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sink, out cookie);
				sink.m_dwCookie = cookie;
				sink.m_BreakpointRemovedDelegate = handler;
				m_aEventSinkHelpers.Add(sink);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// After the last sink is gone, further calls to this or any other remove_ method find the
		/// list null.
		/// </summary>
		public void remove_BreakpointRemoved(IBreakpointManagerListener_BreakpointRemovedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					do
					{
						IBreakpointManagerListener_SinkHelper sink = (IBreakpointManagerListener_SinkHelper)m_aEventSinkHelpers[index];
						if (sink.m_BreakpointRemovedDelegate != null && sink.m_BreakpointRemovedDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sink.m_dwCookie);
							if (count > 1)
							{
								break;
							}
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
						index++;
					}
					while (index < count);
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Last of the add_ methods; like the others, it calls Init only when no connection point
		/// is held.
		/// </summary>
		public void add_BreakpointAdded(IBreakpointManagerListener_BreakpointAddedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IBreakpointManagerListener_SinkHelper sink = new IBreakpointManagerListener_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sink, out cookie);
				sink.m_dwCookie = cookie;
				sink.m_BreakpointAddedDelegate = handler;
				m_aEventSinkHelpers.Add(sink);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same removal steps; releasing the connection point here also ends delivery for any event
		/// that still had sinks only if this was the very last sink, which count guards.
		/// </summary>
		public void remove_BreakpointAdded(IBreakpointManagerListener_BreakpointAddedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					do
					{
						IBreakpointManagerListener_SinkHelper sink = (IBreakpointManagerListener_SinkHelper)m_aEventSinkHelpers[index];
						if (sink.m_BreakpointAddedDelegate != null && sink.m_BreakpointAddedDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sink.m_dwCookie);
							if (count > 1)
							{
								break;
							}
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
							break;
						}
						index++;
					}
					while (index < count);
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Only stores the container, and no COM call is made until the first add; an object that
		/// does not implement the connection-point-container interface makes this cast throw.
		/// </summary>
		public IBreakpointManagerListener_EventProvider(object a_ConnectionPointContainer)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)a_ConnectionPointContainer;
		}

		public void Dispose()
		{
			// SuppressFinalize only stops the runtime from finalizing the object when it is
			// collected; no sink is unadvised here.
			GC.SuppressFinalize(this);
		}
	}
}
