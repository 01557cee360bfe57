using Syncfusion.Windows.Forms.Grid;

using SeltaRia;

namespace SeltaRia
{
	/// <summary>
	/// Item in a propertyBagValues ArrayList that is used by VelranexPropertyBag to populate the root row of a VelranexPropertyGrid
	/// </summary>
	public class CcsNestedPropertyBag : CcsPropertySpec
	{
		/// <summary>
		/// VelranexPropertyBag contained in this row of the grid.
		/// Is null if there's no VelranexPropertyBag in this row.
		/// </summary>
		public CcsPropertyBag NestedPropertyBag
		{
			get { return m_nestedPropertyBag; }
			set { m_nestedPropertyBag = value; }
		}
		/// <summary>
		/// Is this nested property bag expanded or not
		/// </summary>
		public bool Expanded
		{
			get { return m_isExpanded; }
			set { m_isExpanded = value; }
		}
		/// <summary>
		/// Used by VelranexPropertyGrid to allow recursive
		/// references to the SeltaRialer, to
		/// fire SeltaRialer.OnValueChanged when
		/// it happens anywhere in the nested structure.
		/// </summary>
		public override SeltaRialer Controller
		{
			get { return base.Controller; }
			set 
			{ 
				base.Controller = value;
				if( m_nestedPropertyBag != null )
					m_nestedPropertyBag.SetController( value );
			}
		}

		///////////////
		// Data Members
		///////////////
		#region Data Members
		protected CcsPropertyBag	m_nestedPropertyBag	= null;
		protected bool				m_isExpanded		= false;
		#endregion Data Members

		///////////////////
		// Other Operations
		///////////////////
		public CcsNestedPropertyBag() {}

		public override CcsPropertyBag GetNestedPropertyBag()
		{
			return this.m_nestedPropertyBag;
		}

		public override bool HasNestedPropertyBag()
		{
			return true;
		}

		public override void ConfigureGridCell(ref GridStyleInfo cell)
		{
			base.ConfigureGridCell( ref cell );
		}

		public override bool SaveCellInfo( ref GridStyleInfo cell )
		{
			return base.SaveCellInfo (ref cell);
		}

		public override void CopyFrom(CcsPropertySpec spec)
		{
			base.CopyFrom(spec);
			if( spec == null )
				return;
			CcsNestedPropertyBag rhs = spec as CcsNestedPropertyBag;
			this.m_nestedPropertyBag	= rhs.NestedPropertyBag;
			this.m_isExpanded			= rhs.Expanded;
		}
	}
}
