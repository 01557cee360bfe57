/*
 * Adds a tri-state flag, a checked value and checked/unchecked texts to a nested property bag. Its
 * cell overrides only pass the cell on to CcsNestedPropertyBag, so this class does not read these
 * fields while configuring or saving the cell. CopyFrom copies them after the base fields.
 */
using Syncfusion.Windows.Forms.Grid;

using SeltaRia;

namespace SeltaRia
{
	public class CcsNestedPropertyBagCheckbox : CcsNestedPropertyBag
	{
		///////////////////////////////////////////////////////////////////////
		// Accessors
		///////////////////////////////////////////////////////////////////////
		public bool TriState
		{
			get { return m_triState; }
			set { m_triState = value; }
		}
		/// <summary>
		/// Reads and writes the inherited m_currentValue; the getter casts it to bool.
		/// </summary>
		public bool Checked
		{
			get { return ((bool)m_currentValue); }
			set { m_currentValue = value; }
		}
		public string StringWhenChecked
		{
			get { return m_strChecked; }
			set { m_strChecked = value; }
		}
		public string StringWhenUnchecked
		{
			get { return m_strUnchecked; }
			set { m_strUnchecked = value; }
		}
		public override SeltaRialer Controller
		{
			get { return base.Controller; }
			set 
			{ 
				///////////////////////////////
				base.Controller = value;
				// Forwarding the controller lets changes inside the nested bag reach it.
				if( m_nestedPropertyBag != null )
					m_nestedPropertyBag.SetController( value );
			}
		}


		///////////////////////////////////////////////////////////////////////
		// Data Members
		///////////////////////////////////////////////////////////////////////
		protected string m_strChecked;
		protected string m_strUnchecked;
		protected bool	m_triState	= false;
		///////////////////
		// Other Operations
		///////////////////

		public CcsNestedPropertyBagCheckbox() {}
		
		public override void ConfigureGridCell(ref GridStyleInfo cell)
		{
			base.ConfigureGridCell(ref cell);
		}

		public override bool SaveCellInfo(ref GridStyleInfo cell)
		{
			return base.SaveCellInfo(ref cell);
		}

		public override void CopyFrom( CcsPropertySpec spec )
		{
			// Copies the nested bag and expanded state first; a null spec returns before the three
			// fields below.
			base.CopyFrom(spec);
			if( spec == null )
				return;
			CcsNestedPropertyBagCheckbox rhs = spec as CcsNestedPropertyBagCheckbox;
			this.m_triState			= rhs.TriState;
			this.m_strChecked		= rhs.StringWhenChecked;
			this.m_strUnchecked		= rhs.StringWhenUnchecked;
		}
	}
}
