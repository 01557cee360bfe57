/*
 * Relays the IDspUserEvents7 sim-mode-changed notification to an optional delegate field. Without
 * an assigned delegate, the notification is ignored.
 */
namespace CodeComposer
{
    using System.Security.Permissions;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
	public sealed class  IDspUserEvents7_SinkHelper
		: CodeComposer.IDspUserEvents7 
    {
        public IDspUserEvents7_OnSimModeChangedEventHandler m_OnSimModeChangedDelegate;
        public int m_dwCookie ; 

        public void OnSimModeChanged()
        {
            if (m_OnSimModeChangedDelegate != null)
            {
                m_OnSimModeChangedDelegate();
            }
        }

       /// <summary>
       /// Starts with no handler and a zero cookie. Nothing in this class changes the cookie
       /// afterwards.
       /// </summary>
       internal IDspUserEvents7_SinkHelper()
        {
            m_dwCookie = 0 ;
            m_OnSimModeChangedDelegate = null;
        }
    }
} 
