/*
 * Connects handlers for the layout-switch-completed event to the debug control window's COM
 * connection point. The first add looks the point up, each add advises a new sink holding one
 * handler and its cookie, and each remove unadvises the first sink with an equal handler. With
 * only one event, the connection point is released as soon as its last handler is removed.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Collections;

namespace CodeComposer
{
	internal sealed partial class IDebugControlWindowEvents_EventProvider : IDebugControlWindowEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Fetches the connection point for the IID in the byte array and starts an empty list;
		/// callers run it under the provider lock.
		/// </summary>
		private void Init()
		{
			UCOMIConnectionPoint conPoint = null;
            Guid guid = new Guid(new byte[] { 
            0xac, 0xd3, 0x66, 0xaf, 0xca, 0xde, 0x4c, 0x42, 0x85, 14, 
            12, 0xed, 9, 0x71, 150, 0x60
         });
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out conPoint);
			m_ConnectionPoint = (UCOMIConnectionPoint)conPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_OnLayoutSwitchCompleted(IDebugControlWindowEvents_OnLayoutSwitchCompletedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IDebugControlWindowEvents_SinkHelper sink = new IDebugControlWindowEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(sink, out cookie);
				sink.m_dwCookie = cookie;
				sink.m_OnLayoutSwitchCompletedDelegate = handler;
				m_aEventSinkHelpers.Add(sink);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_OnLayoutSwitchCompleted(IDebugControlWindowEvents_OnLayoutSwitchCompletedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 < count)
				{
					do
					{
						IDebugControlWindowEvents_SinkHelper sink = (IDebugControlWindowEvents_SinkHelper)m_aEventSinkHelpers[index];
						// Delegate equality means an equal handler built from the same method and
						// target also matches, not only the same delegate instance.
						if (sink.m_OnLayoutSwitchCompletedDelegate != null && sink.m_OnLayoutSwitchCompletedDelegate.Equals(handler))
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

		public IDebugControlWindowEvents_EventProvider(object a_ConnectionPointContainer)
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
