/*
 * Receives callbacks from two event interfaces, profile-session events and breakpoint-manager
 * events, and forwards each one to a matching delegate held in a public field. Code in the same
 * assembly can create a helper and assign only the delegates it cares about. Each interface method
 * checks its own delegate and, when one is set, calls it with the same arguments. When the
 * delegate is null, the callback does nothing. The two classes share no state, and the methods
 * within a class share nothing beyond these fields.
 */
namespace CodeComposer
{

    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so COM sees the object
    /// only through the interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IProfileSessionEvents_SinkHelper : IProfileSessionEvents
    {
        /// <summary>
        /// Null until a caller assigns a handler; a null field makes OnProfilePointError a no-op
        /// rather than an error.
        /// </summary>
        public IProfileSessionEvents_OnProfilePointErrorEventHandler m_OnProfilePointErrorDelegate = null;
        public IProfileSessionEvents_OnResultUpdatedEventHandler m_OnResultUpdatedDelegate = null;
        public int m_dwCookie = 0;

        /// <summary>
        /// Internal, so only code in the same assembly can create the helper; it starts with every
        /// delegate null.
        /// </summary>
        internal IProfileSessionEvents_SinkHelper()
        {
        }

        /// <summary>
        /// The int argument is passed through unchanged. If the delegate combines several handlers,
        /// each runs in turn, and an exception from one stops the rest and reaches the caller.
        /// </summary>
        public void OnProfilePointError(int a)
        {
            if (m_OnProfilePointErrorDelegate != null)
            {
                m_OnProfilePointErrorDelegate(a);
                return;
            }
        }

        /// <summary>
        /// Same pattern as OnProfilePointError, using the result-updated delegate instead.
        /// </summary>
        public void OnResultUpdated(int a)
        {
            if (m_OnResultUpdatedDelegate != null)
            {
                m_OnResultUpdatedDelegate(a);
                return;
            }
        }
    }

    /// <summary>
    /// Same COM exposure rule as the profile-session helper, so only IBreakpointManagerListener is
    /// visible to COM.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IBreakpointManagerListener_SinkHelper : IBreakpointManagerListener
    {
        /// <summary>
        /// One delegate per listener callback; each starts null, and any left null simply ignores
        /// its event.
        /// </summary>
        public IBreakpointManagerListener_BatchUpdateFinishedEventHandler m_BatchUpdateFinishedDelegate = null;
        public IBreakpointManagerListener_BatchUpdateStartedEventHandler m_BatchUpdateStartedDelegate = null;
        public IBreakpointManagerListener_ActionListenerRemovedEventHandler m_ActionListenerRemovedDelegate = null;
        public IBreakpointManagerListener_ActionListenerAddedEventHandler m_ActionListenerAddedDelegate = null;
        public IBreakpointManagerListener_GroupDeletedEventHandler m_GroupDeletedDelegate = null;
        public IBreakpointManagerListener_GroupCreatedEventHandler m_GroupCreatedDelegate = null;
        public IBreakpointManagerListener_BreakpointHitEventHandler m_BreakpointHitDelegate = null;
        public IBreakpointManagerListener_BreakpointDisabledEventHandler m_BreakpointDisabledDelegate = null;
        public IBreakpointManagerListener_BreakpointEnabledEventHandler m_BreakpointEnabledDelegate = null;
        public IBreakpointManagerListener_BreakpointRemovedEventHandler m_BreakpointRemovedDelegate = null;
        public IBreakpointManagerListener_BreakpointAddedEventHandler m_BreakpointAddedDelegate = null;
        public int m_dwCookie = 0;

        internal IBreakpointManagerListener_SinkHelper()
        {
        }

        public void BatchUpdateFinished()
        {
            if (m_BatchUpdateFinishedDelegate != null)
            {
                m_BatchUpdateFinishedDelegate();
                return;
            }
        }
        
        /// <summary>
        /// Paired with BatchUpdateFinished by name, but the class keeps no state between the two
        /// calls and forwards each one independently.
        /// </summary>
        public void BatchUpdateStarted()
        {
            if (m_BatchUpdateStartedDelegate != null)
            {
                m_BatchUpdateStartedDelegate();
                return;
            }
        }
        
        public void ActionListenerRemoved(BreakpointActionListener a)
        {
            if (m_ActionListenerRemovedDelegate != null)
            {
                m_ActionListenerRemovedDelegate(a);
                return;
            }
        }
        
        public void ActionListenerAdded(BreakpointActionListener a)
        {
            if (m_ActionListenerAddedDelegate != null)
            {
                m_ActionListenerAddedDelegate(a);
                return;
            }
        }
        
        public void GroupDeleted(string a)
        {
            if (m_GroupDeletedDelegate != null)
            {
                m_GroupDeletedDelegate(a);
                return;
            }
        }
        
        public void GroupCreated(string a)
        {
            if (m_GroupCreatedDelegate != null)
            {
                m_GroupCreatedDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// The only callback with two arguments; the Breakpoint and the bool reach the handler in
        /// the same order.
        /// </summary>
        public void BreakpointHit(Breakpoint a, bool b)
        {
            if (m_BreakpointHitDelegate != null)
            {
                m_BreakpointHitDelegate(a, b);
                return;
            }
        }

        public void BreakpointDisabled(Breakpoint a)
        {
            if (m_BreakpointDisabledDelegate != null)
            {
                m_BreakpointDisabledDelegate(a);
                return;
            }
        }
        
        public void BreakpointEnabled(Breakpoint a)
        {
            if (m_BreakpointEnabledDelegate != null)
            {
                m_BreakpointEnabledDelegate(a);
                return;
            }
        }
        
        public void BreakpointRemoved(Breakpoint a)
        {
            if (m_BreakpointRemovedDelegate != null)
            {
                m_BreakpointRemovedDelegate(a);
                return;
            }
        }
        
        /// <summary>
        /// As in the other breakpoint callbacks, the Breakpoint reaches the handler exactly as
        /// received, with no null check on the argument.
        /// </summary>
        public void BreakpointAdded(Breakpoint a)
        {
            if (m_BreakpointAddedDelegate != null)
            {
                m_BreakpointAddedDelegate(a);
                return;
            }
        }
    }
}
