/*
 * Bridges COM connection-point events to .NET delegates. Every add_ call first looks up the event
 * source's connection point if there is none yet. It then advises a new sink helper that carries
 * just that one delegate plus the returned cookie, and records the helper in a shared list. Every
 * remove_ call scans that list for the first helper whose matching delegate slot equals the
 * handler and unadvises it by cookie. If that helper was the list's only entry, it also releases
 * the connection point and clears both fields, so the next add_ starts over through Init. All add
 * and remove calls lock the provider instance, so the list and the connection point always change
 * under one lock.
 */
using System;
using System.Runtime.InteropServices;

namespace CodeComposer
{
	
	internal sealed partial class IDspUserEvents_EventProvider : IDspUserEvents_Event, System.IDisposable
	{
		/// <summary>
		/// Keeps the runtime callable wrapper as a connection-point container; the cast queries the
		/// COM object for that interface and throws InvalidCastException if the object lacks it. No
		/// connection point is looked up here; that waits for the first add_ call.
		/// </summary>
		public IDspUserEvents_EventProvider(object RCWFromUCOM)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer) RCWFromUCOM;
		}

		/// <summary>
		/// Only tells the garbage collector not to finalize this provider; no sink is unadvised and
		/// the connection point is not released.
		/// </summary>
		public void Dispose()
		{
			System.GC.SuppressFinalize(this);
		}
		
		/// <summary>
		/// Event source given to the constructor; Init asks it for the connection point each time
		/// one is needed, including after a full release.
		/// </summary>
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Sink helpers currently advised, one per added handler of any event kind, in insertion
		/// order. Init creates it and the last removal sets it to null, so it is non-null exactly
		/// while m_ConnectionPoint is.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Connection point for the event interface. It is null before the first add_ and after the
		/// last remove_, and that null is the test the add_ methods use to decide to call Init.
		/// </summary>
		private UCOMIConnectionPoint m_ConnectionPoint;
		
		/// <summary>
		/// Looks up the connection point by the event interface's ID and starts an empty helper
		/// list. It is only called from add_ methods, under the lock, when m_ConnectionPoint is
		/// null.
		/// </summary>
		private void Init()
		{
			//
			// Lookup the connection point for the events
			//
			UCOMIConnectionPoint pTmpConnectionPoint = null;
			// The interface ID is given as its 16 raw bytes in Guid byte order; it must match the
			// event interface the COM source exposes, or the lookup below fails.
			System.Guid IID_IDspUserEvents = new System.Guid(new byte[] {0, 97, 233, 87, 61, 217, 209, 17, 143, 218, 68, 69, 83, 84, 97, 111});
			// A failed lookup comes back from the wrapper as an exception before m_ConnectionPoint
			// is assigned, so it stays null and no list is made; the next add_ call simply tries
			// Init again.
			m_ConnectionPointContainer.FindConnectionPoint(ref IID_IDspUserEvents, out pTmpConnectionPoint);
			m_ConnectionPoint = (UCOMIConnectionPoint) pTmpConnectionPoint;
			
			//
			// Initialize the ArrayList
			//
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}


#region IDspUserEvents_Event Members


		/// <summary>
		/// Subscribes one OnRestart handler by giving it its own COM connection. Adding the same
		/// delegate twice makes two helpers and two connections, and each needs its own remove_
		/// call.
		/// </summary>
		public void add_OnRestart(IDspUserEvents_OnRestartEventHandler EventSink)
		{
			// All add_ and remove_ methods lock this same object, so lazy Init, Advise and list
			// updates for different events cannot interleave.
			lock (this)
			{
				// Null means either no handler was ever added or the last one was removed and the
				// connection released; in both cases Init rebuilds both fields.
				if (m_ConnectionPoint == null)
					Init();

				//
				// Create an event sink helper object
				//
				IDspUserEvents_SinkHelper SinkHelper = new IDspUserEvents_SinkHelper();
				int Cookie;
				// Advise registers the helper as the sink and returns the cookie that identifies
				// this connection. If it throws, the helper is never stored, so the list only ever
				// holds advised helpers.
				m_ConnectionPoint.Advise(SinkHelper, out Cookie);
				// The cookie is kept on the helper because Unadvise needs it later to disconnect
				// exactly this connection.
				SinkHelper.m_dwCookie = Cookie;
				// Only the OnRestart slot is set, so the helper's other delegate slots stay null;
				// the remove_ methods rely on that to tell helpers of different events apart.
				SinkHelper.m_OnRestartDelegate = EventSink;
				
				//
				// Add the sinkhelper to the list of sink helpers
				//
				m_aEventSinkHelpers.Add(SinkHelper);
			}
		}

		/// <summary>
		/// Disconnects the first helper whose OnRestart delegate equals the handler; if none
		/// matches, nothing changes.
		/// </summary>
		public void remove_OnRestart(IDspUserEvents_OnRestartEventHandler EventSink)
		{
			lock (this)
			{
				// iCount is the list size before any removal. The loop stops at its first match,
				// so the removal inside it never shifts an element the loop still reads.
				int iCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < iCount; i++)
				{
					IDspUserEvents_SinkHelper SinkHelper = (IDspUserEvents_SinkHelper) m_aEventSinkHelpers[i];
					// Helpers made for other events have a null OnRestart slot and are skipped.
					if (SinkHelper.m_OnRestartDelegate == null)
						continue;
					// Delegate equality compares target and method, so a new delegate built from
					// the same method on the same object matches the one added earlier.
					if (SinkHelper.m_OnRestartDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
						
						// Because iCount was read before RemoveAt, a value of 1 means the list is
						// now empty. Example: with helpers for OnHalt and OnRestart, removing the
						// OnRestart handler sees iCount 2 and keeps the connection; removing the
						// OnHalt handler afterwards sees iCount 1 and releases it.
						if (iCount == 1)
						{
							// Drops this wrapper's reference to the COM connection point; clearing
							// both fields afterwards makes the next add_ call go through Init for
							// a fresh one.
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Same steps as add_OnRestart, for the reset event: lazy Init, one Advise per handler,
		/// cookie and delegate stored on a new helper, and the helper appended to the shared list.
		/// </summary>
		public void add_OnReset(IDspUserEvents_OnResetEventHandler EventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();

				//
				// Create an event sink helper object
				//
				IDspUserEvents_SinkHelper SinkHelper = new IDspUserEvents_SinkHelper();
				int Cookie;
				m_ConnectionPoint.Advise(SinkHelper, out Cookie);
				SinkHelper.m_dwCookie = Cookie;
				SinkHelper.m_OnResetDelegate = EventSink;
				
				//
				// Add the sinkhelper to the list of sink helpers
				//
				m_aEventSinkHelpers.Add(SinkHelper);
			}
		}

		/// <summary>
		/// Matches only helpers whose OnReset slot is set. The connection is released only when
		/// this removal empties the whole list, not merely when the last reset handler goes.
		/// </summary>
		public void remove_OnReset(IDspUserEvents_OnResetEventHandler EventSink)
		{
			lock (this)
			{
				int iCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < iCount; i++)
				{
					IDspUserEvents_SinkHelper SinkHelper = (IDspUserEvents_SinkHelper) m_aEventSinkHelpers[i];
					if (SinkHelper.m_OnResetDelegate == null)
						continue;
					if (SinkHelper.m_OnResetDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
						
						if (iCount == 1)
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

		/// <summary>
		/// Gives the file-loaded handler its own connection; the cookie returned by Advise stays on
		/// the helper for the matching remove_ call.
		/// </summary>
		public void add_OnFileLoaded(IDspUserEvents_OnFileLoadedEventHandler EventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();

				//
				// Create an event sink helper object
				//
				IDspUserEvents_SinkHelper SinkHelper = new IDspUserEvents_SinkHelper();
				int Cookie;
				m_ConnectionPoint.Advise(SinkHelper, out Cookie);
				SinkHelper.m_dwCookie = Cookie;
				SinkHelper.m_OnFileLoadedDelegate = EventSink;
				
				//
				// Add the sinkhelper to the list of sink helpers
				//
				m_aEventSinkHelpers.Add(SinkHelper);
			}
		}

		/// <summary>
		/// Example: the list holds two helpers for OnFileLoaded handler A. Removing A unadvises
		/// only index 0, leaves the second connection live, and keeps the connection point because
		/// iCount was 2.
		/// </summary>
		public void remove_OnFileLoaded(IDspUserEvents_OnFileLoadedEventHandler EventSink)
		{
			lock (this)
			{
				int iCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < iCount; i++)
				{
					IDspUserEvents_SinkHelper SinkHelper = (IDspUserEvents_SinkHelper) m_aEventSinkHelpers[i];
					if (SinkHelper.m_OnFileLoadedDelegate == null)
						continue;
					if (SinkHelper.m_OnFileLoadedDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
						
						if (iCount == 1)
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

		/// <summary>
		/// Registers an OnCExprEvaluated handler; since Init runs inside the lock, two threads
		/// adding at once cannot both look up the connection point.
		/// </summary>
		public void add_OnCExprEvaluated(IDspUserEvents_OnCExprEvaluatedEventHandler EventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();

				//
				// Create an event sink helper object
				//
				IDspUserEvents_SinkHelper SinkHelper = new IDspUserEvents_SinkHelper();
				int Cookie;
				m_ConnectionPoint.Advise(SinkHelper, out Cookie);
				SinkHelper.m_dwCookie = Cookie;
				SinkHelper.m_OnCExprEvaluatedDelegate = EventSink;
				
				//
				// Add the sinkhelper to the list of sink helpers
				//
				m_aEventSinkHelpers.Add(SinkHelper);
			}
		}

		/// <summary>
		/// Takes the first equal OnCExprEvaluated helper out of the list and then unadvises it by
		/// its cookie; every other helper keeps its connection.
		/// </summary>
		public void remove_OnCExprEvaluated(IDspUserEvents_OnCExprEvaluatedEventHandler EventSink)
		{
			lock (this)
			{
				int iCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < iCount; i++)
				{
					IDspUserEvents_SinkHelper SinkHelper = (IDspUserEvents_SinkHelper) m_aEventSinkHelpers[i];
					if (SinkHelper.m_OnCExprEvaluatedDelegate == null)
						continue;
					if (SinkHelper.m_OnCExprEvaluatedDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
						
						if (iCount == 1)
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

		/// <summary>
		/// Adds an OnNewLocalFrame handler. Handlers of every event kind share m_ConnectionPoint
		/// and m_aEventSinkHelpers, so this call may be the one that makes them non-null again.
		/// </summary>
		public void add_OnNewLocalFrame(IDspUserEvents_OnNewLocalFrameEventHandler EventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();

				//
				// Create an event sink helper object
				//
				IDspUserEvents_SinkHelper SinkHelper = new IDspUserEvents_SinkHelper();
				int Cookie;
				m_ConnectionPoint.Advise(SinkHelper, out Cookie);
				SinkHelper.m_dwCookie = Cookie;
				SinkHelper.m_OnNewLocalFrameDelegate = EventSink;
				
				//
				// Add the sinkhelper to the list of sink helpers
				//
				m_aEventSinkHelpers.Add(SinkHelper);
			}
		}

		/// <summary>
		/// Removes one OnNewLocalFrame subscription; a handler that was never added, or was already
		/// removed, leaves the list and the connection untouched.
		/// </summary>
		public void remove_OnNewLocalFrame(IDspUserEvents_OnNewLocalFrameEventHandler EventSink)
		{
			lock (this)
			{
				int iCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < iCount; i++)
				{
					IDspUserEvents_SinkHelper SinkHelper = (IDspUserEvents_SinkHelper) m_aEventSinkHelpers[i];
					if (SinkHelper.m_OnNewLocalFrameDelegate == null)
						continue;
					if (SinkHelper.m_OnNewLocalFrameDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
						
						if (iCount == 1)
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

		/// <summary>
		/// Subscribes to profile-point clear notifications through a new helper whose only set
		/// delegate slot is OnProfilePointClear.
		/// </summary>
		public void add_OnProfilePointClear(IDspUserEvents_OnProfilePointClearEventHandler EventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();

				//
				// Create an event sink helper object
				//
				IDspUserEvents_SinkHelper SinkHelper = new IDspUserEvents_SinkHelper();
				int Cookie;
				m_ConnectionPoint.Advise(SinkHelper, out Cookie);
				SinkHelper.m_dwCookie = Cookie;
				SinkHelper.m_OnProfilePointClearDelegate = EventSink;
				
				//
				// Add the sinkhelper to the list of sink helpers
				//
				m_aEventSinkHelpers.Add(SinkHelper);
			}
		}

		/// <summary>
		/// Scans in insertion order, so when the same handler was added more than once, the oldest
		/// of its connections is the one disconnected.
		/// </summary>
		public void remove_OnProfilePointClear(IDspUserEvents_OnProfilePointClearEventHandler EventSink)
		{
			lock (this)
			{
				int iCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < iCount; i++)
				{
					IDspUserEvents_SinkHelper SinkHelper = (IDspUserEvents_SinkHelper) m_aEventSinkHelpers[i];
					if (SinkHelper.m_OnProfilePointClearDelegate == null)
						continue;
					if (SinkHelper.m_OnProfilePointClearDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
						
						if (iCount == 1)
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

		/// <summary>
		/// Subscribes to profile-point set notifications. A separate Advise per handler means the
		/// COM source keeps one connection for each handler, not one shared connection.
		/// </summary>
		public void add_OnProfilePointSet(IDspUserEvents_OnProfilePointSetEventHandler EventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();

				//
				// Create an event sink helper object
				//
				IDspUserEvents_SinkHelper SinkHelper = new IDspUserEvents_SinkHelper();
				int Cookie;
				m_ConnectionPoint.Advise(SinkHelper, out Cookie);
				SinkHelper.m_dwCookie = Cookie;
				SinkHelper.m_OnProfilePointSetDelegate = EventSink;
				
				//
				// Add the sinkhelper to the list of sink helpers
				//
				m_aEventSinkHelpers.Add(SinkHelper);
			}
		}

		/// <summary>
		/// Example: with one OnProfilePointSet helper, iCount is 1; after the match, the helper is
		/// removed and unadvised, the connection point is released, and both fields become null.
		/// </summary>
		public void remove_OnProfilePointSet(IDspUserEvents_OnProfilePointSetEventHandler EventSink)
		{
			lock (this)
			{
				int iCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < iCount; i++)
				{
					IDspUserEvents_SinkHelper SinkHelper = (IDspUserEvents_SinkHelper) m_aEventSinkHelpers[i];
					if (SinkHelper.m_OnProfilePointSetDelegate == null)
						continue;
					if (SinkHelper.m_OnProfilePointSetDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
						
						if (iCount == 1)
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

		/// <summary>
		/// Adds a probe-point clear handler; the helper is appended only after Advise succeeds and
		/// its cookie is recorded.
		/// </summary>
		public void add_OnProbePointClear(IDspUserEvents_OnProbePointClearEventHandler EventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();

				//
				// Create an event sink helper object
				//
				IDspUserEvents_SinkHelper SinkHelper = new IDspUserEvents_SinkHelper();
				int Cookie;
				m_ConnectionPoint.Advise(SinkHelper, out Cookie);
				SinkHelper.m_dwCookie = Cookie;
				SinkHelper.m_OnProbePointClearDelegate = EventSink;
				
				//
				// Add the sinkhelper to the list of sink helpers
				//
				m_aEventSinkHelpers.Add(SinkHelper);
			}
		}

		/// <summary>
		/// Skips every helper whose OnProbePointClear slot is null, so handlers for other events
		/// are never unadvised by this method even if they wrap the same method.
		/// </summary>
		public void remove_OnProbePointClear(IDspUserEvents_OnProbePointClearEventHandler EventSink)
		{
			lock (this)
			{
				int iCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < iCount; i++)
				{
					IDspUserEvents_SinkHelper SinkHelper = (IDspUserEvents_SinkHelper) m_aEventSinkHelpers[i];
					if (SinkHelper.m_OnProbePointClearDelegate == null)
						continue;
					if (SinkHelper.m_OnProbePointClearDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
						
						if (iCount == 1)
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

		/// <summary>
		/// Adds a probe-point set handler as a separate connection with its own cookie.
		/// </summary>
		public void add_OnProbePointSet(IDspUserEvents_OnProbePointSetEventHandler EventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();

				//
				// Create an event sink helper object
				//
				IDspUserEvents_SinkHelper SinkHelper = new IDspUserEvents_SinkHelper();
				int Cookie;
				m_ConnectionPoint.Advise(SinkHelper, out Cookie);
				SinkHelper.m_dwCookie = Cookie;
				SinkHelper.m_OnProbePointSetDelegate = EventSink;
				
				//
				// Add the sinkhelper to the list of sink helpers
				//
				m_aEventSinkHelpers.Add(SinkHelper);
			}
		}

		/// <summary>
		/// The break after the first match means a handler added twice needs two calls here before
		/// both connections are gone.
		/// </summary>
		public void remove_OnProbePointSet(IDspUserEvents_OnProbePointSetEventHandler EventSink)
		{
			lock (this)
			{
				int iCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < iCount; i++)
				{
					IDspUserEvents_SinkHelper SinkHelper = (IDspUserEvents_SinkHelper) m_aEventSinkHelpers[i];
					if (SinkHelper.m_OnProbePointSetDelegate == null)
						continue;
					if (SinkHelper.m_OnProbePointSetDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
						
						if (iCount == 1)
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

		/// <summary>
		/// Subscribes a breakpoint-clear handler; if m_ConnectionPoint was released by an earlier
		/// removal, Init looks it up again first.
		/// </summary>
		public void add_OnBreakPointClear(IDspUserEvents_OnBreakPointClearEventHandler EventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();

				//
				// Create an event sink helper object
				//
				IDspUserEvents_SinkHelper SinkHelper = new IDspUserEvents_SinkHelper();
				int Cookie;
				m_ConnectionPoint.Advise(SinkHelper, out Cookie);
				SinkHelper.m_dwCookie = Cookie;
				SinkHelper.m_OnBreakPointClearDelegate = EventSink;
				
				//
				// Add the sinkhelper to the list of sink helpers
				//
				m_aEventSinkHelpers.Add(SinkHelper);
			}
		}

		/// <summary>
		/// Example: helpers [OnBreakPointClear X, OnHalt Y] give iCount 2; removing X skips
		/// nothing, matches at i = 0, unadvises X, and keeps the connection for Y.
		/// </summary>
		public void remove_OnBreakPointClear(IDspUserEvents_OnBreakPointClearEventHandler EventSink)
		{
			lock (this)
			{
				int iCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < iCount; i++)
				{
					IDspUserEvents_SinkHelper SinkHelper = (IDspUserEvents_SinkHelper) m_aEventSinkHelpers[i];
					if (SinkHelper.m_OnBreakPointClearDelegate == null)
						continue;
					if (SinkHelper.m_OnBreakPointClearDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
						
						if (iCount == 1)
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

		/// <summary>
		/// Subscribes a breakpoint-set handler; the new helper's other delegate slots remain null.
		/// </summary>
		public void add_OnBreakPointSet(IDspUserEvents_OnBreakPointSetEventHandler EventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();

				//
				// Create an event sink helper object
				//
				IDspUserEvents_SinkHelper SinkHelper = new IDspUserEvents_SinkHelper();
				int Cookie;
				m_ConnectionPoint.Advise(SinkHelper, out Cookie);
				SinkHelper.m_dwCookie = Cookie;
				SinkHelper.m_OnBreakPointSetDelegate = EventSink;
				
				//
				// Add the sinkhelper to the list of sink helpers
				//
				m_aEventSinkHelpers.Add(SinkHelper);
			}
		}

		/// <summary>
		/// Only a delegate equal to one passed to add_OnBreakPointSet matches; the release step
		/// still depends on the size of the whole shared list.
		/// </summary>
		public void remove_OnBreakPointSet(IDspUserEvents_OnBreakPointSetEventHandler EventSink)
		{
			lock (this)
			{
				int iCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < iCount; i++)
				{
					IDspUserEvents_SinkHelper SinkHelper = (IDspUserEvents_SinkHelper) m_aEventSinkHelpers[i];
					if (SinkHelper.m_OnBreakPointSetDelegate == null)
						continue;
					if (SinkHelper.m_OnBreakPointSetDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
						
						if (iCount == 1)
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

		/// <summary>
		/// Adds a handler for the new-symbols event through its own advised helper.
		/// </summary>
		public void add_OnNewSymbols(IDspUserEvents_OnNewSymbolsEventHandler EventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();

				//
				// Create an event sink helper object
				//
				IDspUserEvents_SinkHelper SinkHelper = new IDspUserEvents_SinkHelper();
				int Cookie;
				m_ConnectionPoint.Advise(SinkHelper, out Cookie);
				SinkHelper.m_dwCookie = Cookie;
				SinkHelper.m_OnNewSymbolsDelegate = EventSink;
				
				//
				// Add the sinkhelper to the list of sink helpers
				//
				m_aEventSinkHelpers.Add(SinkHelper);
			}
		}

		/// <summary>
		/// Removes the first OnNewSymbols helper with an equal delegate, unadvises its cookie, and
		/// releases the connection point only if the list is now empty.
		/// </summary>
		public void remove_OnNewSymbols(IDspUserEvents_OnNewSymbolsEventHandler EventSink)
		{
			lock (this)
			{
				int iCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < iCount; i++)
				{
					IDspUserEvents_SinkHelper SinkHelper = (IDspUserEvents_SinkHelper) m_aEventSinkHelpers[i];
					if (SinkHelper.m_OnNewSymbolsDelegate == null)
						continue;
					if (SinkHelper.m_OnNewSymbolsDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
						
						if (iCount == 1)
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

		/// <summary>
		/// Adds a register-update handler; each call costs one Advise on the COM source.
		/// </summary>
		public void add_OnRegisterUpdate(IDspUserEvents_OnRegisterUpdateEventHandler EventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();

				//
				// Create an event sink helper object
				//
				IDspUserEvents_SinkHelper SinkHelper = new IDspUserEvents_SinkHelper();
				int Cookie;
				m_ConnectionPoint.Advise(SinkHelper, out Cookie);
				SinkHelper.m_dwCookie = Cookie;
				SinkHelper.m_OnRegisterUpdateDelegate = EventSink;
				
				//
				// Add the sinkhelper to the list of sink helpers
				//
				m_aEventSinkHelpers.Add(SinkHelper);
			}
		}

		/// <summary>
		/// Example: three helpers, the OnRegisterUpdate one at index 2, give iCount 3. Indexes 0
		/// and 1 are skipped for their null slot, index 2 is removed and unadvised, and the
		/// connection stays.
		/// </summary>
		public void remove_OnRegisterUpdate(IDspUserEvents_OnRegisterUpdateEventHandler EventSink)
		{
			lock (this)
			{
				int iCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < iCount; i++)
				{
					IDspUserEvents_SinkHelper SinkHelper = (IDspUserEvents_SinkHelper) m_aEventSinkHelpers[i];
					if (SinkHelper.m_OnRegisterUpdateDelegate == null)
						continue;
					if (SinkHelper.m_OnRegisterUpdateDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
						
						if (iCount == 1)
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

		/// <summary>
		/// Adds a memory-update handler; the cookie assignment must come after Advise, which is
		/// what produces it.
		/// </summary>
		public void add_OnMemoryUpdate(IDspUserEvents_OnMemoryUpdateEventHandler EventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();

				//
				// Create an event sink helper object
				//
				IDspUserEvents_SinkHelper SinkHelper = new IDspUserEvents_SinkHelper();
				int Cookie;
				m_ConnectionPoint.Advise(SinkHelper, out Cookie);
				SinkHelper.m_dwCookie = Cookie;
				SinkHelper.m_OnMemoryUpdateDelegate = EventSink;
				
				//
				// Add the sinkhelper to the list of sink helpers
				//
				m_aEventSinkHelpers.Add(SinkHelper);
			}
		}

		/// <summary>
		/// Unadvises one memory-update connection by the cookie saved at add time, after taking its
		/// helper out of the list.
		/// </summary>
		public void remove_OnMemoryUpdate(IDspUserEvents_OnMemoryUpdateEventHandler EventSink)
		{
			lock (this)
			{
				int iCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < iCount; i++)
				{
					IDspUserEvents_SinkHelper SinkHelper = (IDspUserEvents_SinkHelper) m_aEventSinkHelpers[i];
					if (SinkHelper.m_OnMemoryUpdateDelegate == null)
						continue;
					if (SinkHelper.m_OnMemoryUpdateDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
						
						if (iCount == 1)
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

		/// <summary>
		/// Adds a request-complete handler with its own helper and connection.
		/// </summary>
		public void add_OnRequestComplete(IDspUserEvents_OnRequestCompleteEventHandler EventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();

				//
				// Create an event sink helper object
				//
				IDspUserEvents_SinkHelper SinkHelper = new IDspUserEvents_SinkHelper();
				int Cookie;
				m_ConnectionPoint.Advise(SinkHelper, out Cookie);
				SinkHelper.m_dwCookie = Cookie;
				SinkHelper.m_OnRequestCompleteDelegate = EventSink;
				
				//
				// Add the sinkhelper to the list of sink helpers
				//
				m_aEventSinkHelpers.Add(SinkHelper);
			}
		}

		/// <summary>
		/// Disconnects one OnRequestComplete handler; when nothing matches, the loop runs to iCount
		/// and the method returns with no change.
		/// </summary>
		public void remove_OnRequestComplete(IDspUserEvents_OnRequestCompleteEventHandler EventSink)
		{
			lock (this)
			{
				int iCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < iCount; i++)
				{
					IDspUserEvents_SinkHelper SinkHelper = (IDspUserEvents_SinkHelper) m_aEventSinkHelpers[i];
					if (SinkHelper.m_OnRequestCompleteDelegate == null)
						continue;
					if (SinkHelper.m_OnRequestCompleteDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
						
						if (iCount == 1)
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

		/// <summary>
		/// Adds a running-state handler; the lock covers the whole sequence from the null check to
		/// the list append.
		/// </summary>
		public void add_OnRunning(IDspUserEvents_OnRunningEventHandler EventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();

				//
				// Create an event sink helper object
				//
				IDspUserEvents_SinkHelper SinkHelper = new IDspUserEvents_SinkHelper();
				int Cookie;
				m_ConnectionPoint.Advise(SinkHelper, out Cookie);
				SinkHelper.m_dwCookie = Cookie;
				SinkHelper.m_OnRunningDelegate = EventSink;
				
				//
				// Add the sinkhelper to the list of sink helpers
				//
				m_aEventSinkHelpers.Add(SinkHelper);
			}
		}

		/// <summary>
		/// Removes the first matching OnRunning handler; the connection point survives while
		/// handlers for any other event remain.
		/// </summary>
		public void remove_OnRunning(IDspUserEvents_OnRunningEventHandler EventSink)
		{
			lock (this)
			{
				int iCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < iCount; i++)
				{
					IDspUserEvents_SinkHelper SinkHelper = (IDspUserEvents_SinkHelper) m_aEventSinkHelpers[i];
					if (SinkHelper.m_OnRunningDelegate == null)
						continue;
					if (SinkHelper.m_OnRunningDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
						
						if (iCount == 1)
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

		/// <summary>
		/// Adds a halt handler through a freshly advised helper.
		/// </summary>
		public void add_OnHalt(IDspUserEvents_OnHaltEventHandler EventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();

				//
				// Create an event sink helper object
				//
				IDspUserEvents_SinkHelper SinkHelper = new IDspUserEvents_SinkHelper();
				int Cookie;
				m_ConnectionPoint.Advise(SinkHelper, out Cookie);
				SinkHelper.m_dwCookie = Cookie;
				SinkHelper.m_OnHaltDelegate = EventSink;
				
				//
				// Add the sinkhelper to the list of sink helpers
				//
				m_aEventSinkHelpers.Add(SinkHelper);
			}
		}

		/// <summary>
		/// Disconnects one OnHalt handler and, when it was the only helper of any kind, releases
		/// the connection point.
		/// </summary>
		public void remove_OnHalt(IDspUserEvents_OnHaltEventHandler EventSink)
		{
			lock (this)
			{
				int iCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < iCount; i++)
				{
					IDspUserEvents_SinkHelper SinkHelper = (IDspUserEvents_SinkHelper) m_aEventSinkHelpers[i];
					if (SinkHelper.m_OnHaltDelegate == null)
						continue;
					if (SinkHelper.m_OnHaltDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
						
						// iCount 1 here means this halt helper was the whole list, so nothing else
						// still needs the connection.
						if (iCount == 1)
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

		/// <summary>
		/// Adds an OnDestroy handler on its own connection, looking up the connection point first
		/// if none is held.
		/// </summary>
		public void add_OnDestroy(IDspUserEvents_OnDestroyEventHandler EventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();

				//
				// Create an event sink helper object
				//
				IDspUserEvents_SinkHelper SinkHelper = new IDspUserEvents_SinkHelper();
				int Cookie;
				m_ConnectionPoint.Advise(SinkHelper, out Cookie);
				SinkHelper.m_dwCookie = Cookie;
				SinkHelper.m_OnDestroyDelegate = EventSink;
				
				//
				// Add the sinkhelper to the list of sink helpers
				//
				m_aEventSinkHelpers.Add(SinkHelper);
			}
		}

		/// <summary>
		/// Removes one OnDestroy subscription in the same way as the other remove_ methods,
		/// matching only on the OnDestroy slot.
		/// </summary>
		public void remove_OnDestroy(IDspUserEvents_OnDestroyEventHandler EventSink)
		{
			lock (this)
			{
				int iCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < iCount; i++)
				{
					IDspUserEvents_SinkHelper SinkHelper = (IDspUserEvents_SinkHelper) m_aEventSinkHelpers[i];
					if (SinkHelper.m_OnDestroyDelegate == null)
						continue;
					if (SinkHelper.m_OnDestroyDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
						
						if (iCount == 1)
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

		/// <summary>
		/// Adds an OnGetUserNameForProbePoints handler; like every add_ here, it stores exactly one
		/// delegate on the new helper.
		/// </summary>
		public void add_OnGetUserNameForProbePoints(IDspUserEvents_OnGetUserNameForProbePointsEventHandler EventSink)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();

				//
				// Create an event sink helper object
				//
				IDspUserEvents_SinkHelper SinkHelper = new IDspUserEvents_SinkHelper();
				int Cookie;
				m_ConnectionPoint.Advise(SinkHelper, out Cookie);
				SinkHelper.m_dwCookie = Cookie;
				SinkHelper.m_OnGetUserNameForProbePointsDelegate = EventSink;
				
				//
				// Add the sinkhelper to the list of sink helpers
				//
				m_aEventSinkHelpers.Add(SinkHelper);
			}
		}

		/// <summary>
		/// Removes the first helper with an equal OnGetUserNameForProbePoints delegate; the release
		/// at the end depends only on whether the shared list is now empty.
		/// </summary>
		public void remove_OnGetUserNameForProbePoints(IDspUserEvents_OnGetUserNameForProbePointsEventHandler EventSink)
		{
			lock (this)
			{
				int iCount = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				for (int i = 0; i < iCount; i++)
				{
					IDspUserEvents_SinkHelper SinkHelper = (IDspUserEvents_SinkHelper) m_aEventSinkHelpers[i];
					if (SinkHelper.m_OnGetUserNameForProbePointsDelegate == null)
						continue;
					if (SinkHelper.m_OnGetUserNameForProbePointsDelegate.Equals(EventSink))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
						
						if (iCount == 1)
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
#endregion
	}
}
