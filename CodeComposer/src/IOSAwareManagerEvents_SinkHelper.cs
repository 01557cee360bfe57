/*
 * Passes the OnOSObjectRefresh call of IOSAwareManagerEvents to m_OnOSObjectRefreshDelegate with
 * both arguments unchanged, and drops the event while that field is null. m_dwCookie starts at
 * zero.
 */
namespace CodeComposer
{
using System.Runtime.InteropServices;



[ClassInterface(ClassInterfaceType.None) ]
public sealed class IOSAwareManagerEvents_SinkHelper : IOSAwareManagerEvents
{
    public IOSAwareManagerEvents_OnOSObjectRefreshEventHandler m_OnOSObjectRefreshDelegate;
    public int m_dwCookie;

    public void OnOSObjectRefresh(bool a, string  b)
    {
        if (m_OnOSObjectRefreshDelegate != null)
            m_OnOSObjectRefreshDelegate(a, b);
    }

    internal IOSAwareManagerEvents_SinkHelper()
    {
        m_dwCookie = 0;
        m_OnOSObjectRefreshDelegate = null;
    }
}
}
