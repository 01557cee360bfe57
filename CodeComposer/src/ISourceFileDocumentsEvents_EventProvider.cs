/*
 * Connects .NET delegates to the IDE's source-file document events over one COM connection point,
 * which is looked up lazily from the container passed to the constructor. Every add call creates
 * its own sink helper, advises it on the connection point and keeps it in a shared list, with the
 * subscribed delegate stored in that sink's field for the one event being subscribed. Remove calls
 * search that list for the sink holding an equal delegate and unadvise it by its cookie. When the
 * last sink goes, the connection point is released, and the next add looks it up again. All add
 * and remove calls lock on the provider instance.
 */
namespace CodeComposer {
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;

internal sealed partial class ISourceFileDocumentsEvents_EventProvider : ISourceFileDocumentsEvents_Event, IDisposable
{
	/// <summary>
	/// Supplied by the constructor and kept for the provider's lifetime so that Init can look up
	/// the connection point again after a full release.
	/// </summary>
	private UCOMIConnectionPointContainer m_ConnectionPointContainer;
	/// <summary>
	/// One sink helper per live subscription; null until the first add and again after the last
	/// remove.
	/// </summary>
	private ArrayList m_aEventSinkHelpers;
	/// <summary>
	/// Null means no sinks are advised; add calls test this to decide whether Init must run first.
	/// </summary>
	private UCOMIConnectionPoint m_ConnectionPoint;

	/// <summary>
	/// Finds the connection point for the event interface and starts an empty sink list; callers
	/// run it only while holding the lock and only when the connection point is null.
	/// </summary>
	private void Init() 
	{
		UCOMIConnectionPoint tmp = null;
		// Interface ID of the outgoing event interface whose connection point is requested.
		Guid iid = new System.Guid(new byte[]{(byte)208,(byte)18,(byte)79,(byte)103,(byte)72,(byte)75,(byte)211,(byte)17,(byte)142,(byte)44,(byte)0,(byte)16,(byte)90,(byte)158,(byte)26,(byte)248});;
		m_ConnectionPointContainer.FindConnectionPoint(ref iid, out tmp);
		m_ConnectionPoint=(UCOMIConnectionPoint)tmp;
		m_aEventSinkHelpers = new ArrayList();
	}

	public void add_OnFileSaved(ISourceFileDocumentsEvents_OnFileSavedEventHandler NewDelegate)
	{
		Monitor.Enter(this);
		try
		{
			if (m_ConnectionPoint==null) Init();
			ISourceFileDocumentsEvents_SinkHelper pSink = new ISourceFileDocumentsEvents_SinkHelper();
			int cookie=0;
			// Advise hands back a cookie; it is stored on the sink because Unadvise needs exactly
			// that cookie to cut this one connection later.
			m_ConnectionPoint.Advise(pSink, out cookie);
			pSink.m_dwCookie = cookie;
			pSink.m_OnFileSavedDelegate = NewDelegate;
			m_aEventSinkHelpers.Add(pSink);
		}
		finally
		{
			Monitor.Exit(this);
		}
	}

	/// <summary>
	/// Before any add this changes nothing; only the first sink whose saved-file delegate is
	/// equal is removed, and a delegate added twice needs two removes.
	/// </summary>
	public void remove_OnFileSaved(ISourceFileDocumentsEvents_OnFileSavedEventHandler OldDelegate)
	{
		Monitor.Enter(this);
		try
		{
			// Taken before RemoveAt, so a value of 1 means the list has just become empty; for
			// example, with two subscriptions the first remove sees 2 and keeps the connection
			// point, and the second sees 1 and releases it.
			int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
			for (int i = 0;i<count;i++)
			{
				ISourceFileDocumentsEvents_SinkHelper pSink = (ISourceFileDocumentsEvents_SinkHelper)(m_aEventSinkHelpers[i]);
				// Delegate equality compares target and method, so a separately created delegate
				// for the same handler still matches; sinks for other events leave this field null
				// and are skipped.
				if (pSink.m_OnFileSavedDelegate!=null && pSink.m_OnFileSavedDelegate.Equals(OldDelegate))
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
	/// Same steps as the saved-file add, but the delegate goes into the sink's new-file field.
	/// </summary>
	public void add_OnFileNew(ISourceFileDocumentsEvents_OnFileNewEventHandler NewDelegate)
	{
		Monitor.Enter(this);
		try
		{
			if (m_ConnectionPoint==null) Init();
			ISourceFileDocumentsEvents_SinkHelper pSink = new ISourceFileDocumentsEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(pSink, out cookie);
			pSink.m_dwCookie = cookie;
			pSink.m_OnFileNewDelegate = NewDelegate;
			m_aEventSinkHelpers.Add(pSink);
		}
		finally
		{
			Monitor.Exit(this);
		}
	}

	public void remove_OnFileNew(ISourceFileDocumentsEvents_OnFileNewEventHandler OldDelegate)
	{
		Monitor.Enter(this);
		try
		{
			int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
			for (int i = 0;i<count;i++)
			{
				ISourceFileDocumentsEvents_SinkHelper pSink = (ISourceFileDocumentsEvents_SinkHelper)(m_aEventSinkHelpers[i]);
				if (pSink.m_OnFileNewDelegate!=null && pSink.m_OnFileNewDelegate.Equals(OldDelegate))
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
	/// Same steps, filling the sink's before-close field.
	/// </summary>
	public void add_OnFileBeforeClose(ISourceFileDocumentsEvents_OnFileBeforeCloseEventHandler NewDelegate)
	{
		Monitor.Enter(this);
		try
		{
			if (m_ConnectionPoint==null) Init();
			ISourceFileDocumentsEvents_SinkHelper pSink = new ISourceFileDocumentsEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(pSink, out cookie);
			pSink.m_dwCookie = cookie;
			pSink.m_OnFileBeforeCloseDelegate = NewDelegate;
			m_aEventSinkHelpers.Add(pSink);
		}
		finally
		{
			Monitor.Exit(this);
		}
	}

	public void remove_OnFileBeforeClose(ISourceFileDocumentsEvents_OnFileBeforeCloseEventHandler OldDelegate)
	{
		Monitor.Enter(this);
		try
		{
			int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
			for (int i = 0;i<count;i++)
			{
				ISourceFileDocumentsEvents_SinkHelper pSink = (ISourceFileDocumentsEvents_SinkHelper)(m_aEventSinkHelpers[i]);
				if (pSink.m_OnFileBeforeCloseDelegate!=null && pSink.m_OnFileBeforeCloseDelegate.Equals(OldDelegate))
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
	/// Same steps, filling the sink's file-opened field.
	/// </summary>
	public void add_OnFileOpened(ISourceFileDocumentsEvents_OnFileOpenedEventHandler NewDelegate)
	{
		Monitor.Enter(this);
		try
		{
			if (m_ConnectionPoint==null) Init();
			ISourceFileDocumentsEvents_SinkHelper pSink = new ISourceFileDocumentsEvents_SinkHelper();
			int cookie=0;
			m_ConnectionPoint.Advise(pSink, out cookie);
			pSink.m_dwCookie = cookie;
			pSink.m_OnFileOpenedDelegate = NewDelegate;
			m_aEventSinkHelpers.Add(pSink);
		}
		finally
		{
			Monitor.Exit(this);
		}
	}

	public void remove_OnFileOpened(ISourceFileDocumentsEvents_OnFileOpenedEventHandler OldDelegate)
	{
		Monitor.Enter(this);
		try
		{
			int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
			for (int i = 0;i<count;i++)
			{
				ISourceFileDocumentsEvents_SinkHelper pSink = (ISourceFileDocumentsEvents_SinkHelper)(m_aEventSinkHelpers[i]);
				if (pSink.m_OnFileOpenedDelegate!=null && pSink.m_OnFileOpenedDelegate.Equals(OldDelegate))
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
	/// Only casts and stores the container; no connection is made until the first add, and an
	/// object that is not a connection point container fails this cast.
	/// </summary>
	public ISourceFileDocumentsEvents_EventProvider(Object ConnectionPointContainer)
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
