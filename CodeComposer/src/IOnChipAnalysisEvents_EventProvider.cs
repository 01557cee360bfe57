/*
 * Connects on-chip analysis handlers to their COM event source in the same way as the breakpoint
 * provider. The first add finds the connection point, each add advises its own sink helper
 * carrying one handler and its cookie, and each remove unadvises the first matching sink.
 * Counter-reset and configuration-change sinks share one list, so the connection stays open until
 * the last sink of either event is removed.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Collections;

namespace CodeComposer
{
	internal sealed partial class IOnChipAnalysisEvents_EventProvider : IOnChipAnalysisEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Runs only while m_ConnectionPoint is null; it looks up the connection point by the IID
		/// in the byte array and gives the provider a new, empty sink list.
		/// </summary>
		private void Init()
		{
			UCOMIConnectionPoint conPoint = null;
            Guid guid = new Guid(new byte[] { 
            0x97, 0xb5, 0x10, 0x9a, 0x33, 0x70, 210, 0x11, 0xbd, 0x8b, 
            0, 0x80, 0xad, 0xc9, 0xc0, 0xeb
         });
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out conPoint);
			m_ConnectionPoint = (UCOMIConnectionPoint)conPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_OnCountersReset(IOnChipAnalysisEvents_OnCountersResetEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IOnChipAnalysisEvents_SinkHelper sink = new IOnChipAnalysisEvents_SinkHelper();
				int cookie = 0;
				// The cookie returned here is what remove_OnCountersReset later passes to
				// Unadvise.
				m_ConnectionPoint.Advise(sink, out cookie);
				sink.m_dwCookie = cookie;
				sink.m_OnCountersResetDelegate = handler;
				m_aEventSinkHelpers.Add(sink);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Removes one registration per call, the oldest equal handler; with no add before it, it
		/// changes nothing.
		/// </summary>
		public void remove_OnCountersReset(IOnChipAnalysisEvents_OnCountersResetEventHandler handler)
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
						IOnChipAnalysisEvents_SinkHelper sink = (IOnChipAnalysisEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sink.m_OnCountersResetDelegate != null && sink.m_OnCountersResetDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sink.m_dwCookie);
							// count is the size before RemoveAt, so a value of 1 means the list is
							// now empty and the connection point is released.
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
		/// Registers a new sink even when counter-reset sinks already exist; both events are served
		/// by the one connection point.
		/// </summary>
		public void add_OnConfigChange(IOnChipAnalysisEvents_OnConfigChangeEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IOnChipAnalysisEvents_SinkHelper sink = new IOnChipAnalysisEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sink, out cookie);
				sink.m_dwCookie = cookie;
				sink.m_OnConfigChangeDelegate = handler;
				m_aEventSinkHelpers.Add(sink);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_OnConfigChange(IOnChipAnalysisEvents_OnConfigChangeEventHandler handler)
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
						IOnChipAnalysisEvents_SinkHelper sink = (IOnChipAnalysisEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sink.m_OnConfigChangeDelegate != null && sink.m_OnConfigChangeDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sink.m_dwCookie);
							if (count > 1)
							{
								break;
							}
							// After this both fields are null, and the next add of either event
							// runs Init again.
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

		public IOnChipAnalysisEvents_EventProvider(object a_ConnectionPointContainer)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)a_ConnectionPointContainer;
		}

		/// <summary>
		/// Only tells the garbage collector not to finalize this provider; no sink is unadvised and
		/// the connection point is not released.
		/// </summary>
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
	}
}
