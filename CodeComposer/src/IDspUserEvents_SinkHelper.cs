/*
 * Receives the calls of the IDspUserEvents interface and passes each one to a matching public
 * delegate field. Outside code handles an event by storing a delegate in that field instead of
 * implementing the whole interface. Each event method checks only its own field and does nothing
 * when it is null, so events without a handler are dropped. Only code in the same assembly can
 * create instances, through the internal constructor. That constructor sets every delegate to null
 * and m_dwCookie to zero; outside code then sets these fields, and this class never reads
 * m_dwCookie.
 */
namespace CodeComposer
{
using System.Runtime.InteropServices;



/// <summary>
/// With no class interface, COM clients reach this object only through the interfaces it
/// implements.
/// </summary>
[ClassInterface(ClassInterfaceType.None) ]
public sealed class IDspUserEvents_SinkHelper : IDspUserEvents
{
    /// <summary>
    /// Each field holds the handler for the event of the same name. Because these are multicast
    /// delegates, a field can hold several targets, which run in order.
    /// </summary>
    public IDspUserEvents_OnRestartEventHandler m_OnRestartDelegate;
    public IDspUserEvents_OnResetEventHandler m_OnResetDelegate;
    public IDspUserEvents_OnFileLoadedEventHandler m_OnFileLoadedDelegate;
    public IDspUserEvents_OnCExprEvaluatedEventHandler m_OnCExprEvaluatedDelegate;
    public IDspUserEvents_OnNewLocalFrameEventHandler m_OnNewLocalFrameDelegate;
    public IDspUserEvents_OnProfilePointClearEventHandler m_OnProfilePointClearDelegate;
    public IDspUserEvents_OnProfilePointSetEventHandler m_OnProfilePointSetDelegate;
    public IDspUserEvents_OnProbePointClearEventHandler m_OnProbePointClearDelegate;
    public IDspUserEvents_OnProbePointSetEventHandler m_OnProbePointSetDelegate;
    public IDspUserEvents_OnBreakPointClearEventHandler m_OnBreakPointClearDelegate;
    public IDspUserEvents_OnBreakPointSetEventHandler m_OnBreakPointSetDelegate;
    public IDspUserEvents_OnNewSymbolsEventHandler m_OnNewSymbolsDelegate;
    public IDspUserEvents_OnRegisterUpdateEventHandler m_OnRegisterUpdateDelegate;
    public IDspUserEvents_OnMemoryUpdateEventHandler m_OnMemoryUpdateDelegate;
    public IDspUserEvents_OnRequestCompleteEventHandler m_OnRequestCompleteDelegate;
    public IDspUserEvents_OnRunningEventHandler m_OnRunningDelegate;
    public IDspUserEvents_OnHaltEventHandler m_OnHaltDelegate;
    public IDspUserEvents_OnDestroyEventHandler m_OnDestroyDelegate;
    public IDspUserEvents_OnGetUserNameForProbePointsEventHandler m_OnGetUserNameForProbePointsDelegate;
    /// <summary>
    /// Starts at zero and is written by outside code; nothing in this class reads it.
    /// </summary>
    public int m_dwCookie;

    public void OnRestart(int a)
    {
        // A null field means no one has subscribed, so the event is ignored. An exception thrown
        // by a handler passes back to the caller of this method.
        if (m_OnRestartDelegate != null)
            m_OnRestartDelegate(a);
    }

    public void OnReset(int a)
    {
        if (m_OnResetDelegate != null)
            m_OnResetDelegate(a);
    }

    /// <summary>
    /// Both arguments are passed on unchanged and in the same order, as in the other forwarding
    /// methods.
    /// </summary>
    public void OnFileLoaded(FileLoadError a, bool b)
    {
        if (m_OnFileLoadedDelegate != null)
            m_OnFileLoadedDelegate(a, b);
    }

    public void OnCExprEvaluated(object a, short b, string  c)
    {
        if (m_OnCExprEvaluatedDelegate != null)
            m_OnCExprEvaluatedDelegate(a, b, c);
    }

    public void OnNewLocalFrame()
    {
        if (m_OnNewLocalFrameDelegate != null)
            m_OnNewLocalFrameDelegate();
    }

    public void OnProfilePointClear(object a)
    {
        if (m_OnProfilePointClearDelegate != null)
            m_OnProfilePointClearDelegate(a);
    }

    public void OnProfilePointSet(object a)
    {
        if (m_OnProfilePointSetDelegate != null)
            m_OnProfilePointSetDelegate(a);
    }

    public void OnProbePointClear(object a)
    {
        if (m_OnProbePointClearDelegate != null)
            m_OnProbePointClearDelegate(a);
    }

    public void OnProbePointSet(object a)
    {
        if (m_OnProbePointSetDelegate != null)
            m_OnProbePointSetDelegate(a);
    }

    public void OnBreakPointClear(object a)
    {
        if (m_OnBreakPointClearDelegate != null)
            m_OnBreakPointClearDelegate(a);
    }

    public void OnBreakPointSet(object a)
    {
        if (m_OnBreakPointSetDelegate != null)
            m_OnBreakPointSetDelegate(a);
    }

    public void OnNewSymbols(bool a)
    {
        if (m_OnNewSymbolsDelegate != null)
            m_OnNewSymbolsDelegate(a);
    }

    public void OnRegisterUpdate(object a, bool b)
    {
        if (m_OnRegisterUpdateDelegate != null)
            m_OnRegisterUpdateDelegate(a, b);
    }

    public void OnMemoryUpdate(object a, bool b)
    {
        if (m_OnMemoryUpdateDelegate != null)
            m_OnMemoryUpdateDelegate(a, b);
    }

    public void OnRequestComplete(object a, bool b)
    {
        if (m_OnRequestCompleteDelegate != null)
            m_OnRequestCompleteDelegate(a, b);
    }

    public void OnRunning()
    {
        if (m_OnRunningDelegate != null)
            m_OnRunningDelegate();
    }

    public void OnHalt(object a)
    {
        if (m_OnHaltDelegate != null)
            m_OnHaltDelegate(a);
    }

    public void OnDestroy()
    {
        if (m_OnDestroyDelegate != null)
            m_OnDestroyDelegate();
    }

    /// <summary>
    /// The caller's string arrives by ref but is handed to the handler as out. A handler must
    /// therefore assign a new value and cannot read the incoming one. With several subscribers, the
    /// last one's value is returned; with none, the caller's string stays as it was.
    /// </summary>
    public void OnGetUserNameForProbePoints(ref string  a)
    {
        if (m_OnGetUserNameForProbePointsDelegate != null)
            m_OnGetUserNameForProbePointsDelegate(out a);
    }

    internal IDspUserEvents_SinkHelper()
    {
        // Setting each field to null and zero repeats the runtime defaults, which makes the empty
        // starting state explicit.
        m_dwCookie = 0;
        m_OnRestartDelegate = null;
        m_OnResetDelegate = null;
        m_OnFileLoadedDelegate = null;
        m_OnCExprEvaluatedDelegate = null;
        m_OnNewLocalFrameDelegate = null;
        m_OnProfilePointClearDelegate = null;
        m_OnProfilePointSetDelegate = null;
        m_OnProbePointClearDelegate = null;
        m_OnProbePointSetDelegate = null;
        m_OnBreakPointClearDelegate = null;
        m_OnBreakPointSetDelegate = null;
        m_OnNewSymbolsDelegate = null;
        m_OnRegisterUpdateDelegate = null;
        m_OnMemoryUpdateDelegate = null;
        m_OnRequestCompleteDelegate = null;
        m_OnRunningDelegate = null;
        m_OnHaltDelegate = null;
        m_OnDestroyDelegate = null;
        m_OnGetUserNameForProbePointsDelegate = null;
    }
}
}
