/*
 * Connects .NET delegates to the IDE's real-time data exchange events, covering configuration,
 * enabling and disabling, and channels being opened, closed, enabled or disabled. All of these go
 * through a single COM connection point taken from the container given to the constructor. Each
 * add call advises a new sink helper that carries only that one delegate, and records the sink and
 * its cookie in a list shared by all events. Each remove call finds the first sink whose field for
 * that event equals the delegate, unadvises it and drops it from the list. Dropping the last sink
 * releases the connection point so a later add starts over through Init. Every add and remove
 * holds the provider's own monitor, so list changes and Advise/Unadvise calls never interleave.
 */
namespace CodeComposer {
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;

internal sealed partial class IRtdxEvents_EventProvider : IRtdxEvents_Event, IDisposable
{
	/// <summary>
	/// Kept after the connection point is released, because Init looks the connection point up from
	/// it again on every restart.
	/// </summary>
	private UCOMIConnectionPointContainer m_ConnectionPointContainer;
	/// <summary>
	/// Holds every advised sink regardless of which event it serves; removal scans it linearly. It
	/// is null before the first subscription and after the last unsubscription.
	/// </summary>
	private ArrayList m_aEventSinkHelpers;
	/// <summary>
	/// Non-null exactly while at least one sink is advised; this is the test each add uses to
	/// trigger Init.
	/// </summary>
	private UCOMIConnectionPoint m_ConnectionPoint;

	/// <summary>
	/// Finds the connection point and creates an empty list. It must run under the lock and only
	/// when the connection point is null, or a list holding live sinks would be replaced.
	/// </summary>
	private void Init() 
	{
		UCOMIConnectionPoint tmp = null;
		// Interface ID of the event interface whose connection point is requested.
		Guid iid = new System.Guid(new byte[]{(byte)17,(byte)210,(byte)59,(byte)2,(byte)195,(byte)29,(byte)210,(byte)17,(byte)139,(byte)199,(byte)0,(byte)64,(byte)5,(byte)90,(byte)169,(byte)219});;
		m_ConnectionPointContainer.FindConnectionPoint(ref iid, out tmp);
		m_ConnectionPoint=(UCOMIConnectionPoint)tmp;
		m_aEventSinkHelpers = new ArrayList();
	}

	/// <summary>
	/// The sink is advised before it is added to the list, so if Advise throws, nothing is recorded
	/// and the lock is still released by the finally block.
	/// </summary>
	public void add_OnRtdxConfigured(IRtdxEvents_OnRtdxConfiguredEventHandler NewDelegate)
	{
		Monitor.Enter(this);
		try
		{
			if (m_ConnectionPoint==null) Init();
			IRtdxEvents_SinkHelper pSink = new IRtdxEvents_SinkHelper();
			int cookie=0;
			// The cookie identifies this one advise on the connection point and is the only handle
			// Unadvise accepts for removing it.
			m_ConnectionPoint.Advise(pSink, out cookie);
			pSink.m_dwCookie = cookie;
			pSink.m_OnRtdxConfiguredDelegate = NewDelegate;
			m_aEventSinkHelpers.Add(pSink);
		}
		finally
		{
			Monitor.Exit(this);
		}
	}

	/// <summary>
	/// Calling this before any add, or handlers that never matched, leave everything unchanged,
	/// and only the first matching sink is removed per call.
	/// </summary>
	public void remove_OnRtdxConfigured(IRtdxEvents_OnRtdxConfiguredEventHandler OldDelegate)
	{
		Monitor.Enter(this);
		try
		{
			// Read before removal, so a value of 1 means the removed sink was the last one; with
			// three subscriptions across different events, only the third remove reaches the
			// release branch.
			int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
			for (int i = 0;i<count;i++)
			{
				IRtdxEvents_SinkHelper pSink = (IRtdxEvents_SinkHelper)(m_aEventSinkHelpers[i]);
				// Each sink has only one delegate field set, so this test also filters out sinks
				// created for the other events.
				if (pSink.m_OnRtdxConfiguredDelegate!=null && pSink.m_OnRtdxConfiguredDelegate.Equals(OldDelegate))
				{
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
					// Releasing the runtime wrapper and clearing both fields puts the provider
					// back into its starting state, ready for Init on the next add.
					if (count<=1)
					{
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
					// Leaving right after the removal keeps the loop from reading indexes that
					// RemoveAt has just shifted down.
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
	/// Subscribes to the disabled event the same way, storing the delegate in the sink's
	/// disabled-old field.
	/// </summary>
	public void add_OnRtdxDisabledOld(IRtdxEvents_OnRtdxDisabledOldEventHandler NewDelegate)
	{
		Monitor.Enter(this);
		try
		{
			if (m_ConnectionPoint==null) Init();
			IRtdxEvents_SinkHelper pSink = new IRtdxEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(pSink, out cookie);
			pSink.m_dwCookie = cookie;
			pSink.m_OnRtdxDisabledOldDelegate = NewDelegate;
			m_aEventSinkHelpers.Add(pSink);
		}
		finally
		{
			Monitor.Exit(this);
		}
	}

	/// <summary>
	/// Matches on the disabled-old field; the rest follows the configured-event remove.
	/// </summary>
	public void remove_OnRtdxDisabledOld(IRtdxEvents_OnRtdxDisabledOldEventHandler OldDelegate)
	{
		Monitor.Enter(this);
		try
		{
			int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
			for (int i = 0;i<count;i++)
			{
				IRtdxEvents_SinkHelper pSink = (IRtdxEvents_SinkHelper)(m_aEventSinkHelpers[i]);
				if (pSink.m_OnRtdxDisabledOldDelegate!=null && pSink.m_OnRtdxDisabledOldDelegate.Equals(OldDelegate))
				{
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
					if (count<=1)
					{
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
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
	/// Subscribes to the enabled event, storing the delegate in the sink's enabled-old field.
	/// </summary>
	public void add_OnRtdxEnabledOld(IRtdxEvents_OnRtdxEnabledOldEventHandler NewDelegate)
	{
		Monitor.Enter(this);
		try
		{
			if (m_ConnectionPoint==null) Init();
			IRtdxEvents_SinkHelper pSink = new IRtdxEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(pSink, out cookie);
			pSink.m_dwCookie = cookie;
			pSink.m_OnRtdxEnabledOldDelegate = NewDelegate;
			m_aEventSinkHelpers.Add(pSink);
		}
		finally
		{
			Monitor.Exit(this);
		}
	}

	/// <summary>
	/// Matches on the enabled-old field and releases the connection point when the list empties.
	/// </summary>
	public void remove_OnRtdxEnabledOld(IRtdxEvents_OnRtdxEnabledOldEventHandler OldDelegate)
	{
		Monitor.Enter(this);
		try
		{
			int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
			for (int i = 0;i<count;i++)
			{
				IRtdxEvents_SinkHelper pSink = (IRtdxEvents_SinkHelper)(m_aEventSinkHelpers[i]);
				if (pSink.m_OnRtdxEnabledOldDelegate!=null && pSink.m_OnRtdxEnabledOldDelegate.Equals(OldDelegate))
				{
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
					if (count<=1)
					{
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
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
	/// Subscribes to channel disabling through the sink's channel-disabled-old field.
	/// </summary>
	public void add_OnChannelDisabledOld(IRtdxEvents_OnChannelDisabledOldEventHandler NewDelegate)
	{
		Monitor.Enter(this);
		try
		{
			if (m_ConnectionPoint==null) Init();
			IRtdxEvents_SinkHelper pSink = new IRtdxEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(pSink, out cookie);
			pSink.m_dwCookie = cookie;
			pSink.m_OnChannelDisabledOldDelegate = NewDelegate;
			m_aEventSinkHelpers.Add(pSink);
		}
		finally
		{
			Monitor.Exit(this);
		}
	}

	/// <summary>
	/// Matches on the channel-disabled-old field; the other sinks are skipped because that field is
	/// null on them.
	/// </summary>
	public void remove_OnChannelDisabledOld(IRtdxEvents_OnChannelDisabledOldEventHandler OldDelegate)
	{
		Monitor.Enter(this);
		try
		{
			int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
			for (int i = 0;i<count;i++)
			{
				IRtdxEvents_SinkHelper pSink = (IRtdxEvents_SinkHelper)(m_aEventSinkHelpers[i]);
				if (pSink.m_OnChannelDisabledOldDelegate!=null && pSink.m_OnChannelDisabledOldDelegate.Equals(OldDelegate))
				{
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
					if (count<=1)
					{
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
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
	/// Subscribes to channel enabling through the sink's channel-enabled-old field.
	/// </summary>
	public void add_OnChannelEnabledOld(IRtdxEvents_OnChannelEnabledOldEventHandler NewDelegate)
	{
		Monitor.Enter(this);
		try
		{
			if (m_ConnectionPoint==null) Init();
			IRtdxEvents_SinkHelper pSink = new IRtdxEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(pSink, out cookie);
			pSink.m_dwCookie = cookie;
			pSink.m_OnChannelEnabledOldDelegate = NewDelegate;
			m_aEventSinkHelpers.Add(pSink);
		}
		finally
		{
			Monitor.Exit(this);
		}
	}

	/// <summary>
	/// Matches on the channel-enabled-old field and unadvises that sink by its stored cookie.
	/// </summary>
	public void remove_OnChannelEnabledOld(IRtdxEvents_OnChannelEnabledOldEventHandler OldDelegate)
	{
		Monitor.Enter(this);
		try
		{
			int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
			for (int i = 0;i<count;i++)
			{
				IRtdxEvents_SinkHelper pSink = (IRtdxEvents_SinkHelper)(m_aEventSinkHelpers[i]);
				if (pSink.m_OnChannelEnabledOldDelegate!=null && pSink.m_OnChannelEnabledOldDelegate.Equals(OldDelegate))
				{
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
					if (count<=1)
					{
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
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
	/// Subscribes to channel closing through the sink's channel-close-old field.
	/// </summary>
	public void add_OnChannelCloseOld(IRtdxEvents_OnChannelCloseOldEventHandler NewDelegate)
	{
		Monitor.Enter(this);
		try
		{
			if (m_ConnectionPoint==null) Init();
			IRtdxEvents_SinkHelper pSink = new IRtdxEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(pSink, out cookie);
			pSink.m_dwCookie = cookie;
			pSink.m_OnChannelCloseOldDelegate = NewDelegate;
			m_aEventSinkHelpers.Add(pSink);
		}
		finally
		{
			Monitor.Exit(this);
		}
	}

	/// <summary>
	/// Matches on the channel-close-old field, following the same release rule as the others.
	/// </summary>
	public void remove_OnChannelCloseOld(IRtdxEvents_OnChannelCloseOldEventHandler OldDelegate)
	{
		Monitor.Enter(this);
		try
		{
			int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
			for (int i = 0;i<count;i++)
			{
				IRtdxEvents_SinkHelper pSink = (IRtdxEvents_SinkHelper)(m_aEventSinkHelpers[i]);
				if (pSink.m_OnChannelCloseOldDelegate!=null && pSink.m_OnChannelCloseOldDelegate.Equals(OldDelegate))
				{
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
					if (count<=1)
					{
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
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
	/// Subscribes to channel opening through the sink's channel-open-old field.
	/// </summary>
	public void add_OnChannelOpenOld(IRtdxEvents_OnChannelOpenOldEventHandler NewDelegate)
	{
		Monitor.Enter(this);
		try
		{
			if (m_ConnectionPoint==null) Init();
			IRtdxEvents_SinkHelper pSink = new IRtdxEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(pSink, out cookie);
			pSink.m_dwCookie = cookie;
			pSink.m_OnChannelOpenOldDelegate = NewDelegate;
			m_aEventSinkHelpers.Add(pSink);
		}
		finally
		{
			Monitor.Exit(this);
		}
	}

	/// <summary>
	/// Matches on the channel-open-old field and removes only the first matching sink.
	/// </summary>
	public void remove_OnChannelOpenOld(IRtdxEvents_OnChannelOpenOldEventHandler OldDelegate)
	{
		Monitor.Enter(this);
		try
		{
			int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
			for (int i = 0;i<count;i++)
			{
				IRtdxEvents_SinkHelper pSink = (IRtdxEvents_SinkHelper)(m_aEventSinkHelpers[i]);
				if (pSink.m_OnChannelOpenOldDelegate!=null && pSink.m_OnChannelOpenOldDelegate.Equals(OldDelegate))
				{
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
					if (count<=1)
					{
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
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
	/// Only stores the container after casting it, which throws if the object does not implement
	/// the interface; the connection is deferred until the first subscription.
	/// </summary>
	public IRtdxEvents_EventProvider(Object ConnectionPointContainer)
	{
		m_ConnectionPointContainer=(UCOMIConnectionPointContainer)ConnectionPointContainer;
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
