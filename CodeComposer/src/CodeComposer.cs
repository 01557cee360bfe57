/*
 * Event sink classes, each implementing one event interface and forwarding every callback to a
 * matching public delegate field. When that field is null, the callback does nothing. Each class
 * also holds a public integer cookie that is zeroed on construction and never read by these
 * classes. Constructors are internal, so instances can only be created inside this assembly, and
 * handlers are attached afterwards by assigning the public fields directly. ClassInterface(None)
 * stops the runtime from generating a class interface, so COM clients see only the implemented
 * event interface.
 */
using System.Runtime.InteropServices;

namespace CodeComposer {

    // IDspUserEvents3
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IDspUserEvents3_SinkHelper : IDspUserEvents3
    {
        /// <summary>
        /// Zero until written from outside the class. No method here reads it, so its value never
        /// affects which handler runs.
        /// </summary>
        public int m_dwCookie;
        public IDspUserEvents3_OnStartFileLoadEventHandler m_OnStartFileLoadDelegate;

        /// <summary>
        /// Leaves the handler null, so OnStartFileLoad does nothing until a delegate is assigned to
        /// the public field.
        /// </summary>
        internal IDspUserEvents3_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnStartFileLoadDelegate = null;
        }

        public void OnStartFileLoad()
        {
            // A missing handler is not an error; the callback simply returns without raising
            // anything.
            if (m_OnStartFileLoadDelegate != null)
            {
                m_OnStartFileLoadDelegate();
            }
        }
    }

    // IStatusBarEvents
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IStatusBarEvents_SinkHelper : IStatusBarEvents
    {
        public int m_dwCookie;
        /// <summary>
        /// The field holds a single delegate reference. Assigning it with = replaces any earlier
        /// handler instead of adding to it.
        /// </summary>
        public IStatusBarEvents_OnCancelButtonClickedEventHandler m_OnCancelButtonClickedDelegate;

        internal IStatusBarEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnCancelButtonClickedDelegate = null;
        }

        public void OnCancelButtonClicked()
        {
            if (m_OnCancelButtonClickedDelegate != null)
            {
                m_OnCancelButtonClickedDelegate();
            }
        }
    }

    // IPinConnectEvents
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IPinConnectEvents_SinkHelper : IPinConnectEvents
    {
        public int m_dwCookie;
        public IPinConnectEvents_OnConfigChangeEventHandler m_OnConfigChangeDelegate;

        internal IPinConnectEvents_SinkHelper()
        {
            m_dwCookie = 0;
            // With this null, OnConfigChange is silently dropped until a handler is attached.
            m_OnConfigChangeDelegate = null;
        }

        public void OnConfigChange()
        {
            if (m_OnConfigChangeDelegate != null)
            {
                m_OnConfigChangeDelegate();
            }
        }
    }


    // ISrcLineRefEvents

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ISrcLineRefEvents_SinkHelper : ISrcLineRefEvents
    {
        public int m_dwCookie;
        public ISrcLineRefEvents_OnSelectedEventHandler m_OnSelectedDelegate;
        public ISrcLineRefEvents_OnProbePointHitEventHandler m_OnProbePointHitDelegate;

        internal ISrcLineRefEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnSelectedDelegate = null;
            m_OnProbePointHitDelegate = null;
            // Clearing m_OnChangeDelegate here is valid even though the field is declared further
            // down. C# does not require a field to be declared before the constructor uses it.
            m_OnChangeDelegate = null;
        }

        public void OnSelected()
        {
            if (m_OnSelectedDelegate != null)
            {
                m_OnSelectedDelegate();
            }
        }

        public void OnProbePointHit()
        {
            if (m_OnProbePointHitDelegate != null)
            {
                m_OnProbePointHitDelegate();
            }
        }

        public ISrcLineRefEvents_OnChangeEventHandler m_OnChangeDelegate;

        /// <summary>
        /// The int argument is passed to the handler unchanged. No check or conversion is made on
        /// it here.
        /// </summary>
        public void OnChange(int value)
        {
            if (m_OnChangeDelegate != null)
            {
                m_OnChangeDelegate(value);
            }
        }
    }

    // IRegisterServerEvents

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IRegisterServerEvents_SinkHelper : IRegisterServerEvents
    {
        public int m_dwCookie;
        public IRegisterServerEvents_OnRegistersChangedEventHandler m_OnRegistersChangedDelegate;

        internal IRegisterServerEvents_SinkHelper()
        {
            m_dwCookie = 0;
            // Same pattern as the other sinks: until this is set, OnRegistersChanged has no
            // effect.
            m_OnRegistersChangedDelegate = null;
        }

        public void OnRegistersChanged()
        {
            if (m_OnRegistersChangedDelegate != null)
            {
                m_OnRegistersChangedDelegate();
            }
        }
    }

    // IRtdxExEvents

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IRtdxExEvents_SinkHelper : IRtdxExEvents
    {
        public int m_dwCookie;
        public IRtdxExEvents_OnRtdxConfiguredEventHandler m_OnRtdxConfiguredDelegate;
        public IRtdxExEvents_OnRtdxDisabledEventHandler m_OnRtdxDisabledDelegate;
        public IRtdxExEvents_OnRtdxEnabledEventHandler m_OnRtdxEnabledDelegate;

        internal IRtdxExEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnRtdxConfiguredDelegate = null;
            m_OnRtdxDisabledDelegate = null;
            m_OnRtdxEnabledDelegate = null;
            m_OnChannelDisabledDelegate = null;
            m_OnChannelEnabledDelegate = null;
            m_OnChannelCloseDelegate = null;
            // All seven handlers start null, and each callback checks only its own field. Setting
            // one handler therefore enables just that callback, and the other six stay no-ops.
            m_OnChannelOpenDelegate = null;
        }

        /// <summary>
        /// value goes to the handler as is, with no range check in this class.
        /// </summary>
        public void OnRtdxConfigured(int value)
        {
            if (m_OnRtdxConfiguredDelegate != null)
            {
                m_OnRtdxConfiguredDelegate(value);
            }
        }

        public void OnRtdxDisabled(int value)
        {
            if (m_OnRtdxDisabledDelegate != null)
            {
                m_OnRtdxDisabledDelegate(value);
            }
        }

        public void OnRtdxEnabled(int value)
        {
            if (m_OnRtdxEnabledDelegate != null)
            {
                m_OnRtdxEnabledDelegate(value);
            }
        }

        public IRtdxExEvents_OnChannelDisabledEventHandler m_OnChannelDisabledDelegate;
        public IRtdxExEvents_OnChannelEnabledEventHandler m_OnChannelEnabledDelegate;
        public IRtdxExEvents_OnChannelCloseEventHandler m_OnChannelCloseDelegate;
        public IRtdxExEvents_OnChannelOpenEventHandler m_OnChannelOpenDelegate;

        /// <summary>
        /// channel is passed through by reference. If the handler assigns a different object to it,
        /// that replacement reaches the caller of OnChannelDisabled.
        /// </summary>
        public void OnChannelDisabled(ref object channel, int value)
        {
            if (m_OnChannelDisabledDelegate != null)
            {
                m_OnChannelDisabledDelegate(ref channel, value);
            }
        }

        /// <summary>
        /// Uses the same by-reference pass-through of channel as OnChannelDisabled, but only
        /// m_OnChannelEnabledDelegate is consulted.
        /// </summary>
        public void OnChannelEnabled(ref object channel, int value)
        {
            if (m_OnChannelEnabledDelegate != null)
            {
                m_OnChannelEnabledDelegate(ref channel, value);
            }
        }

        /// <summary>
        /// If no close handler is set, the channel reference is left untouched and the call returns
        /// at once.
        /// </summary>
        public void OnChannelClose(ref object channel, int value)
        {
            if (m_OnChannelCloseDelegate != null)
            {
                m_OnChannelCloseDelegate(ref channel, value);
            }
        }

        /// <summary>
        /// The channel reference and the int go through in the same order the handler delegate
        /// declares them.
        /// </summary>
        public void OnChannelOpen(ref object channel, int value)
        {
            if (m_OnChannelOpenDelegate != null)
            {
                m_OnChannelOpenDelegate(ref channel, value);
            }
        }
    }
}
