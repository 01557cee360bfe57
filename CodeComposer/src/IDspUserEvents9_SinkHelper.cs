/*
 * Passes the single IDspUserEvents9 notification on to m_OnNewSymbolsOfflineDelegate, and ignores
 * it while that field is still null.
 */
namespace CodeComposer
{
	using System.Runtime.InteropServices;


	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IDspUserEvents9_SinkHelper : IDspUserEvents9
	{
		public int m_dwCookie;
		public IDspUserEvents9_OnNewSymbolsOfflineEventHandler	m_OnNewSymbolsOfflineDelegate;


		public void OnNewSymbolsOffline()
		{
			if ( m_OnNewSymbolsOfflineDelegate != null )

				m_OnNewSymbolsOfflineDelegate();
		}

		internal  IDspUserEvents9_SinkHelper(){
			this.m_dwCookie  = 0;
			this.m_OnNewSymbolsOfflineDelegate = null;
		}

	}
}
