/*
 * Forwards five target and emulator notifications, received through the IDspUserEvents4 methods,
 * to delegates kept in matching public fields. Callers assign those fields after construction. A
 * method whose field is still null returns without doing anything, so a notification with no
 * handler attached is dropped.
 */
namespace CodeComposer
{
	using System.Runtime.InteropServices;

	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IDspUserEvents4_SinkHelper : IDspUserEvents4
	{
		public int m_dwCookie;
		public IDspUserEvents4_OnEmulatorResetEventHandler	m_OnEmulatorResetDelegate;
		public IDspUserEvents4_OnTargetDisconnectingEventHandler	m_OnTargetDisconnectingDelegate;
		public IDspUserEvents4_OnTargetDisconnectedEventHandler	m_OnTargetDisconnectedDelegate;
		public IDspUserEvents4_OnTargetConnectingEventHandler	m_OnTargetConnectingDelegate;
		public IDspUserEvents4_OnTargetConnectedEventHandler	m_OnTargetConnectedDelegate;


		public void OnEmulatorReset()
		{
			if ( m_OnEmulatorResetDelegate != null )

				m_OnEmulatorResetDelegate();
		}

		/// <summary>
		/// The bool argument reaches the handler unchanged; this is the only method here that
		/// passes a value.
		/// </summary>
		public void OnTargetDisconnecting( bool a)
		{
			if ( m_OnTargetDisconnectingDelegate != null )

				m_OnTargetDisconnectingDelegate(a);
		}

		public void OnTargetDisconnected()
		{
			if ( m_OnTargetDisconnectedDelegate != null )

				m_OnTargetDisconnectedDelegate();
		}

		public void OnTargetConnecting()
		{
			if ( m_OnTargetConnectingDelegate != null )

				m_OnTargetConnectingDelegate();
		}

		public void OnTargetConnected()
		{
			if ( m_OnTargetConnectedDelegate != null )

				m_OnTargetConnectedDelegate();
		}

		/// <summary>
		/// Internal, so only code in this assembly can create the sink; each field starts at 0 or
		/// null, meaning no handler is attached yet.
		/// </summary>
		internal  IDspUserEvents4_SinkHelper(){
			this.m_dwCookie  = 0;
			this.m_OnEmulatorResetDelegate = null;
			this.m_OnTargetDisconnectingDelegate = null;
			this.m_OnTargetDisconnectedDelegate = null;
			this.m_OnTargetConnectingDelegate = null;
			this.m_OnTargetConnectedDelegate = null;
		}

	}
}
