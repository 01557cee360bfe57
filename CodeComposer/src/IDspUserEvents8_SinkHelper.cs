/*
 * Relays six probe point and breakpoint notifications from the IDspUserEvents8 methods to
 * delegates held in public fields, one field per method. Each method hands its object argument on
 * unchanged and does nothing while its delegate is null. Only the notifications a caller has
 * assigned a handler for reach any code.
 */
namespace CodeComposer
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// ClassInterfaceType.None stops the runtime from generating a class interface, so COM clients
	/// see this object only through the interfaces it implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IDspUserEvents8_SinkHelper : IDspUserEvents8
	{
		public int m_dwCookie;
		public IDspUserEvents8_OnProbePointRemovedEventHandler	m_OnProbePointRemovedDelegate;
		public IDspUserEvents8_OnProbePointDisabledEventHandler	m_OnProbePointDisabledDelegate;
		public IDspUserEvents8_OnProbePointEnabledEventHandler	m_OnProbePointEnabledDelegate;
		public IDspUserEvents8_OnBreakPointRemovedEventHandler	m_OnBreakPointRemovedDelegate;
		public IDspUserEvents8_OnBreakPointDisabledEventHandler	m_OnBreakPointDisabledDelegate;
		public IDspUserEvents8_OnBreakPointEnabledEventHandler	m_OnBreakPointEnabledDelegate;


		public void OnProbePointRemoved( object a)
		{
			if ( m_OnProbePointRemovedDelegate != null )

				m_OnProbePointRemovedDelegate(a);
		}

		public void OnProbePointDisabled( object a)
		{
			if ( m_OnProbePointDisabledDelegate != null )

				m_OnProbePointDisabledDelegate(a);
		}

		public void OnProbePointEnabled( object a)
		{
			if ( m_OnProbePointEnabledDelegate != null )

				m_OnProbePointEnabledDelegate(a);
		}

		public void OnBreakPointRemoved( object a)
		{
			if ( m_OnBreakPointRemovedDelegate != null )

				m_OnBreakPointRemovedDelegate(a);
		}

		public void OnBreakPointDisabled( object a)
		{
			if ( m_OnBreakPointDisabledDelegate != null )

				m_OnBreakPointDisabledDelegate(a);
		}

		public void OnBreakPointEnabled( object a)
		{
			if ( m_OnBreakPointEnabledDelegate != null )

				m_OnBreakPointEnabledDelegate(a);
		}

		/// <summary>
		/// Starts with the cookie at 0 and every handler null, so all six notifications are ignored
		/// until a caller sets the fields.
		/// </summary>
		internal  IDspUserEvents8_SinkHelper(){
			this.m_dwCookie  = 0;
			this.m_OnProbePointRemovedDelegate = null;
			this.m_OnProbePointDisabledDelegate = null;
			this.m_OnProbePointEnabledDelegate = null;
			this.m_OnBreakPointRemovedDelegate = null;
			this.m_OnBreakPointDisabledDelegate = null;
			this.m_OnBreakPointEnabledDelegate = null;
		}

	}
}
