/*
 * Implements IDspUserEvents15 by mapping each of the five callbacks it implements to a matching
 * public delegate field, and invokes that delegate when one is set. The internal constructor sets
 * every field to null, so a callback that arrives before its handler is assigned does nothing.
 * Each field can be set independently of the others.
 */
using System.Runtime.InteropServices;

namespace CodeComposer
{
	/// <summary>
	/// IDspUserEvents15 Event Sink Helper.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IDspUserEvents15_SinkHelper : IDspUserEvents15
	{
		public int     m_dwCookie;
		public void OnHaltOnResetChanged()
		{
			// The null test keeps an event with no handler from throwing a NullReferenceException
			// back into the caller.
			if( m_OnHaltOnResetChangedDelegate != null)
				m_OnHaltOnResetChangedDelegate();
		}
		public void OnSecureStatusChanged()
		{
			if( m_OnSecureStatusChangedDelegate != null)
				m_OnSecureStatusChangedDelegate();
		}
		public void OnPowerStatusChanged()
		{
			if( m_OnPowerStatusChangedDelegate != null)
				m_OnPowerStatusChangedDelegate();
		}
		public IDspUserEvents15_OnHaltOnResetChangedEventHandler   m_OnHaltOnResetChangedDelegate;
		public IDspUserEvents15_OnSecureStatusChangedEventHandler   m_OnSecureStatusChangedDelegate;
		public IDspUserEvents15_OnPowerStatusChangedEventHandler   m_OnPowerStatusChangedDelegate;
		public void OnHeldInReset()
		{
			if( m_OnHeldInResetDelegate != null)
				m_OnHeldInResetDelegate();
		}
		public void OnAlreadyRunning()
		{
			if( m_OnAlreadyRunningDelegate != null)
				m_OnAlreadyRunningDelegate();
		}
		public IDspUserEvents15_OnHeldInResetEventHandler   m_OnHeldInResetDelegate;
		public IDspUserEvents15_OnAlreadyRunningEventHandler   m_OnAlreadyRunningDelegate;
		internal IDspUserEvents15_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnHaltOnResetChangedDelegate = null;
			m_OnSecureStatusChangedDelegate = null;
			m_OnPowerStatusChangedDelegate = null;
			m_OnHeldInResetDelegate = null;
			m_OnAlreadyRunningDelegate = null;
		}
	}
}
