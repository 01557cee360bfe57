/*
 * Receives the OnRefreshWindow call of IDspUserEvents11 and forwards it to the delegate stored in
 * a public field; with no delegate assigned, the call is silently dropped.
 */
using System.Runtime.InteropServices;

namespace CodeComposer
{
	/// <summary>
	/// IDspUserEvents11 Event Sink Helper.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IDspUserEvents11_SinkHelper : IDspUserEvents11
	{
		public int     m_dwCookie;
		public void OnRefreshWindow()
		{
			if( m_OnRefreshWindowDelegate != null)
				m_OnRefreshWindowDelegate();
		}
		public IDspUserEvents11_OnRefreshWindowEventHandler   m_OnRefreshWindowDelegate;
		internal IDspUserEvents11_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnRefreshWindowDelegate = null;
		}
	}
}
