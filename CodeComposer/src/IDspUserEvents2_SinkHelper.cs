/*
 * Bridges the two IDspUserEvents2 notifications to delegates. Each interface method checks its own
 * delegate field and, when one is set, invokes it. The two fields are independent, so either event
 * can be handled without the other.
 */
namespace CodeComposer
{
    using System.Security.Permissions;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so only the implemented
    /// event interface is exposed.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
	public sealed class  IDspUserEvents2_SinkHelper
		: CodeComposer.IDspUserEvents2 
    {
        public IDspUserEvents2_OnContinuousRefreshUpdateEventHandler m_OnContinuousRefreshUpdateDelegate;
        public IDspUserEvents2_OnCExprEvaluatedLVEventHandler m_OnCExprEvaluatedLVDelegate;
        public int m_dwCookie ; 

        public void OnContinuousRefreshUpdate()
        {
            if (m_OnContinuousRefreshUpdateDelegate != null)
            {
                m_OnContinuousRefreshUpdateDelegate();
            }
        }

        /// <summary>
        /// All four arguments reach the assigned handler unchanged and in the same order.
        /// </summary>
        public void OnCExprEvaluatedLV(object a, short b, bool c, string d)
        {
            if (m_OnCExprEvaluatedLVDelegate != null)
            {
                m_OnCExprEvaluatedLVDelegate(a, b, c, d);
            }
        }

       internal IDspUserEvents2_SinkHelper()
        {
            m_dwCookie = 0 ;
            m_OnContinuousRefreshUpdateDelegate = null;
            m_OnCExprEvaluatedLVDelegate = null;
        }
    }
} 
