/*
 * Implements IProfCollectorEvents by forwarding each of the five callbacks it implements, with
 * their arguments unchanged, to a matching public delegate field when that field is non-null. The
 * internal constructor sets every field to null, so handlers must be assigned after construction
 * before any callback reaches them.
 */
using System.Runtime.InteropServices;

namespace CodeComposer
{
	/// <summary>
	/// IProfCollectorEvents Event Sink Helper.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IProfCollectorEvents_SinkHelper : IProfCollectorEvents
	{
		public int     m_dwCookie;
		public void OnControlChange()
		{
			if( m_OnControlChangeDelegate != null)
				m_OnControlChangeDelegate();
		}
		/// <summary>
		/// Passes changeType, name and data through as received; data is typed object, so its shape
		/// is left to the handler.
		/// </summary>
		public void OnRangeChange(ProfCollectorChangeType changeType, string name, object data)
		{
			if( m_OnRangeChangeDelegate != null)
				m_OnRangeChangeDelegate(changeType, name, data);
		}
		public void OnEventChange(ProfCollectorChangeType changeType, object data)
		{
			if( m_OnEventChangeDelegate != null)
				m_OnEventChangeDelegate(changeType, data);
		}
		/// <summary>
		/// The three status integers reach the handler untouched; this class attaches no meaning to
		/// them.
		/// </summary>
		public void OnStatusChanged(int status, int subStatus, int code)
		{
			if( m_OnStatusChangedDelegate != null)
				m_OnStatusChangedDelegate(status, subStatus, code);
		}
		public void OnStatusChanging(int status, int subStatus)
		{
			if( m_OnStatusChangingDelegate != null)
				m_OnStatusChangingDelegate(status, subStatus);
		}
		public IProfCollectorEvents_OnControlChangeEventHandler   m_OnControlChangeDelegate;
		public IProfCollectorEvents_OnRangeChangeEventHandler   m_OnRangeChangeDelegate;
		public IProfCollectorEvents_OnEventChangeEventHandler   m_OnEventChangeDelegate;
		public IProfCollectorEvents_OnStatusChangedEventHandler   m_OnStatusChangedDelegate;
		public IProfCollectorEvents_OnStatusChangingEventHandler   m_OnStatusChangingDelegate;
		internal IProfCollectorEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnControlChangeDelegate = null;
			m_OnRangeChangeDelegate = null;
			m_OnEventChangeDelegate = null;
			m_OnStatusChangedDelegate = null;
			m_OnStatusChangingDelegate = null;
		}
	}
}
