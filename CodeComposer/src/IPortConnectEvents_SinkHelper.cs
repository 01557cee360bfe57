/*
 * Passes the argument-less OnConfigChange call of IPortConnectEvents to m_OnConfigChangeDelegate,
 * or ignores it while that field is null. The internal constructor starts that field at null and
 * m_dwCookie at zero.
 */
namespace CodeComposer
{
using System.Runtime.InteropServices;



[ClassInterface(ClassInterfaceType.None) ]
public sealed class IPortConnectEvents_SinkHelper : IPortConnectEvents
{
    public IPortConnectEvents_OnConfigChangeEventHandler m_OnConfigChangeDelegate;
    public int m_dwCookie;

    public void OnConfigChange()
    {
        if (m_OnConfigChangeDelegate != null)
            m_OnConfigChangeDelegate();
    }

    internal IPortConnectEvents_SinkHelper()
    {
        m_dwCookie = 0;
        m_OnConfigChangeDelegate = null;
    }
}
}
