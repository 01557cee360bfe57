/*
 * Receives call-stack-change notifications through ICallStackEvents and passes each one to a
 * single delegate field that callers assign directly. When no delegate is set, the notification is
 * dropped.
 */
namespace CodeComposer
{
    using System.Security.Permissions;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
	public sealed class  ICallStackEvents_SinkHelper
		: CodeComposer.ICallStackEvents 
    {
        public ICallStackEvents_OnCallStackChangedEventHandler m_OnCallStackChangedDelegate;
        public int m_dwCookie ; 

        public void OnCallStackChanged()
        {
            if (m_OnCallStackChangedDelegate != null)
            {
                m_OnCallStackChangedDelegate();
            }
        }

       /// <summary>
       /// Internal, so only code in this assembly can create the sink. It starts with no handler
       /// and a zero cookie.
       /// </summary>
       internal ICallStackEvents_SinkHelper()
        {
            m_dwCookie = 0 ;
            m_OnCallStackChangedDelegate = null;
        }
    }
} 
