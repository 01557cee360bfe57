using System;
using System.ComponentModel;

namespace SeltaRia
{
	/// <summary>
	/// Passed to a spec's ValueChanging handlers on every get or set of its value.
	/// Setting Cancel rejects the set.
	/// </summary>
	public class CcsPropertyValueEventArgs : CancelEventArgs
	{
		private CcsPropertySpec m_spec;
		private CcsPropertyBag m_bag;
		private object m_value;
		private bool m_expandNestedBag = false;

		public CcsPropertyValueEventArgs(CcsPropertyValueEventType eventType, CcsPropertySpec spec, CcsPropertyBag bag, object newValue)
		{
			m_spec = spec;
			m_bag = bag;
			m_value = newValue;
		}

		public object Value
		{
			get { return m_value; }
			set { m_value = value; }
		}
		public CcsPropertySpec PropertySpec
		{
			get { return m_spec; }
		}
		public CcsPropertyBag PropertyBag
		{
			get { return m_bag; }
		}
		/// <summary>
		/// Set by a handler so that the spec's nested bag is expanded once the event is done.
		/// </summary>
		public bool ExpandNestedPropertyBagAfterEventComplete
		{
			get { return m_expandNestedBag; }
			set { m_expandNestedBag = value; }
		}
	}

	/// <summary>
	/// Passed to a spec's ValueChanged handlers after its value has been set.
	/// </summary>
	public class CcsPropertyValueChangedEventArgs : EventArgs
	{
		private CcsPropertySpec m_spec;
		private CcsPropertyBag m_bag;

		public CcsPropertyValueChangedEventArgs(CcsPropertySpec spec, CcsPropertyBag bag)
		{
			m_spec = spec;
			m_bag = bag;
		}

		public CcsPropertySpec PropertySpec
		{
			get { return m_spec; }
		}
		public CcsPropertyBag PropertyBag
		{
			get { return m_bag; }
		}
		public object Value
		{
			get { return m_spec.Value; }
		}
	}
}
