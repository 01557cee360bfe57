/*
 * Adapts callback interfaces to .NET delegates. Each sealed sink class implements one event
 * interface, and each callback method calls the matching public delegate field if one is assigned;
 * otherwise it returns without doing anything. Code in this assembly creates a sink through its
 * internal constructor, which sets every delegate to null and the cookie to 0. That code then
 * assigns the delegates it wants and keeps its cookie value in m_dwCookie. Nothing here combines
 * or clears delegates, so the owning code alone decides which handlers run.
 */
using System.Runtime.InteropServices;
namespace CodeComposer
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM clients reach this
    /// object only through the IDspUserEvents10 interface it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IDspUserEvents10_SinkHelper : IDspUserEvents10
    {
        /// <summary>
        /// Public so the owning code can assign or replace the handler directly; while it is null,
        /// OnRemoveDebugState does nothing.
        /// </summary>
        public IDspUserEvents10_OnRemoveDebugStateEventHandler m_OnRemoveDebugStateDelegate;

        /// <summary>
        /// Starts at 0 and is neither read nor changed in this class; it holds whatever cookie the
        /// owning code stores for this sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The flag a is passed through unchanged; with no handler assigned the call is dropped
        /// without raising an exception.
        /// </summary>
        public void OnRemoveDebugState(bool a)
        {
            if (m_OnRemoveDebugStateDelegate != null)
            {
                m_OnRemoveDebugStateDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create sinks.
        /// </summary>
        internal IDspUserEvents10_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnRemoveDebugStateDelegate = null;
        }
    }

    /// <summary>
    /// The two handlers are independent: assigning one leaves the other event dropped while its
    /// field stays null.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IDspUserEvents13_SinkHelper : IDspUserEvents13
    {
        public IDspUserEvents13_OnRealtimeModeSwitchEventHandler m_OnRealtimeModeSwitchDelegate;

        public IDspUserEvents13_OnNonDebugChangeEventHandler m_OnNonDebugChangeDelegate;

        public int m_dwCookie;

        public void OnRealtimeModeSwitch()
        {
            if (m_OnRealtimeModeSwitchDelegate != null)
            {
                m_OnRealtimeModeSwitchDelegate();
                return;
            }
        }

        public void OnNonDebugChange()
        {
            if (m_OnNonDebugChangeDelegate != null)
            {
                m_OnNonDebugChangeDelegate();
                return;
            }
        }

        internal IDspUserEvents13_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnRealtimeModeSwitchDelegate = null;
            m_OnNonDebugChangeDelegate = null;
        }
    }

    /// <summary>
    /// Same forwarding pattern as the other sinks, with a single handler that receives the boolean
    /// argument unchanged.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IDspUserEvents12_SinkHelper : IDspUserEvents12
    {
        public IDspUserEvents12_OnGlobalBreakpointsChangedEventHandler m_OnGlobalBreakpointsChangedDelegate;

        public int m_dwCookie;

        public void OnGlobalBreakpointsChanged(bool a)
        {
            if (m_OnGlobalBreakpointsChangedDelegate != null)
            {
                m_OnGlobalBreakpointsChangedDelegate(a);
                return;
            }
        }

        internal IDspUserEvents12_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnGlobalBreakpointsChangedDelegate = null;
        }
    }

    /// <summary>
    /// OnPluginActivated forwards its integer argument as received; OnControlWindowMoved carries no
    /// data.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IDebugControlWindowEvents2_SinkHelper : IDebugControlWindowEvents2
    {
        public IDebugControlWindowEvents2_OnPluginActivatedEventHandler m_OnPluginActivatedDelegate;

        public IDebugControlWindowEvents2_OnControlWindowMovedEventHandler m_OnControlWindowMovedDelegate;

        public int m_dwCookie;

        public void OnPluginActivated(int a)
        {
            if (m_OnPluginActivatedDelegate != null)
            {
                m_OnPluginActivatedDelegate(a);
                return;
            }
        }

        public void OnControlWindowMoved()
        {
            if (m_OnControlWindowMovedDelegate != null)
            {
                m_OnControlWindowMovedDelegate();
                return;
            }
        }

        internal IDebugControlWindowEvents2_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnPluginActivatedDelegate = null;
            m_OnControlWindowMovedDelegate = null;
        }
    }

    /// <summary>
    /// Four independent handlers cover the set and get outcomes; the failure callbacks pass their
    /// string argument straight to the handler.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IPrimitiveLocationEvents_SinkHelper : IPrimitiveLocationEvents
    {
        public IPrimitiveLocationEvents_onSetFailedEventHandler m_onSetFailedDelegate;

        public IPrimitiveLocationEvents_onSetCompletedEventHandler m_onSetCompletedDelegate;

        public IPrimitiveLocationEvents_onGetFailedEventHandler m_onGetFailedDelegate;

        public IPrimitiveLocationEvents_onGetCompletedEventHandler m_onGetCompletedDelegate;

        public int m_dwCookie;

        public void onSetFailed(string a)
        {
            if (m_onSetFailedDelegate != null)
            {
                m_onSetFailedDelegate(a);
                return;
            }
        }

        public void onSetCompleted()
        {
            if (m_onSetCompletedDelegate != null)
            {
                m_onSetCompletedDelegate();
                return;
            }
        }

        public void onGetFailed(string a)
        {
            if (m_onGetFailedDelegate != null)
            {
                m_onGetFailedDelegate(a);
                return;
            }
        }

        /// <summary>
        /// The value argument is handed to the handler as received; if no handler is assigned the
        /// result is ignored.
        /// </summary>
        public void onGetCompleted(value a)
        {
            if (m_onGetCompletedDelegate != null)
            {
                m_onGetCompletedDelegate(a);
                return;
            }
        }

        internal IPrimitiveLocationEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_onSetFailedDelegate = null;
            m_onSetCompletedDelegate = null;
            m_onGetFailedDelegate = null;
            m_onGetCompletedDelegate = null;
        }
    }
}
