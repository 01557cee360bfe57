/*
 * Receives OnTargetConnectFailed through IDspUserEvents14 and passes it on to a public delegate
 * field; the internal constructor leaves that field null, so the call is ignored until a handler
 * is assigned.
 */
using System.Runtime.InteropServices;

namespace CodeComposer
{
	/// <summary>
	/// IDspUserEvents14 Event Sink Helper.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IDspUserEvents14_SinkHelper : IDspUserEvents14
	{
		public int     m_dwCookie;
		public void OnTargetConnectFailed()
		{
			if( m_OnTargetConnectFailedDelegate != null)
				m_OnTargetConnectFailedDelegate();
		}
		public IDspUserEvents14_OnTargetConnectFailedEventHandler   m_OnTargetConnectFailedDelegate;
		internal IDspUserEvents14_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnTargetConnectFailedDelegate = null;
		}
	}
}
