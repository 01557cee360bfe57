/*
 * Forwards IDspUserEvents5 callbacks for external-memory changes and memory-map updates to
 * matching delegate fields. Each callback does nothing unless its own field holds a delegate. The
 * constructor starts both fields as null and the cookie at zero.
 */
namespace CodeComposer
{
    using System.Security.Permissions;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
	public sealed class  IDspUserEvents5_SinkHelper
		: CodeComposer.IDspUserEvents5 
    {
        public IDspUserEvents5_OnExtMemoryChangedEventHandler m_OnExtMemoryChangedDelegate;
        public IDspUserEvents5_OnMemoryMapUpdateEventHandler m_OnMemoryMapUpdateDelegate;
        public int m_dwCookie ; 

        /// <summary>
        /// The bool flag is passed to the handler exactly as received.
        /// </summary>
        public void OnExtMemoryChanged(bool a)
        {
            if (m_OnExtMemoryChangedDelegate != null)
            {
                m_OnExtMemoryChangedDelegate(a);
            }
        }

        public void OnMemoryMapUpdate()
        {
            if (m_OnMemoryMapUpdateDelegate != null)
            {
                m_OnMemoryMapUpdateDelegate();
            }
        }

       internal IDspUserEvents5_SinkHelper()
        {
            m_dwCookie = 0 ;
            m_OnExtMemoryChangedDelegate = null;
            m_OnMemoryMapUpdateDelegate = null;
        }
    }
} 
