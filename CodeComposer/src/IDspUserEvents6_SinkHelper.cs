/*
 * Relays the IDspUserEvents6 restore-debug-state notification to an optional delegate field and
 * skips the call when none is assigned. Only code in the same assembly can construct it, through
 * the internal constructor.
 */
namespace CodeComposer
{
    using System.Security.Permissions;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
	public sealed class  IDspUserEvents6_SinkHelper
		: CodeComposer.IDspUserEvents6 
    {
        public IDspUserEvents6_OnRestoreDebugStateEventHandler m_OnRestoreDebugStateDelegate;
        public int m_dwCookie ; 

        public void OnRestoreDebugState()
        {
            if (m_OnRestoreDebugStateDelegate != null)
            {
                m_OnRestoreDebugStateDelegate();
            }
        }

       internal IDspUserEvents6_SinkHelper()
        {
            m_dwCookie = 0 ;
            m_OnRestoreDebugStateDelegate = null;
        }
    }
} 
