using System.Drawing;
using Syncfusion.Windows.Forms.Grid;

namespace SeltaRia
{
	/// <summary>
	/// VelranexPropertyCategory represents a category header in the property grid.
	/// Normally, this will end up being a row in a VelranexPropertyGrid with text "Category",
	/// and a border near the bottom.
	/// </summary>
	public class CcsPropertyCategory : CcsPropertySpec
	{
		// Is this nested property bag expanded or not
		public bool Expanded
		{
			get { return m_isExpanded; }
			set { m_isExpanded = value; }
		}

		///////////////
		// Data Members
		///////////////
		#region Data Members
		protected bool m_isExpanded = true;
		private GridBorder m_gridBorder = null;
		#endregion Data Members

		public CcsPropertyCategory()
		{
			m_gridBorder = new GridBorder( GridBorderStyle.Solid );
		}

		/// <summary>
		/// VelranexPropertySpec.cellInfo() (desc in base class definition) expects 
		/// the current value of the property has been fetched.  In many 
		/// cases, GET will perform this functionality by AlertListeners 
		/// leaving set a valid property value.
		/// </summary>
		/// <param name="cell">GridStyleInfo from the callback that needs to be edited.</param>
		public override void ConfigureGridCell( ref GridStyleInfo cell )
		{
			cell.BackColor = Color.LightGray;
			cell.Borders.All = m_gridBorder;
		}

		public override void CopyFrom(CcsPropertySpec spec)
		{
			base.CopyFrom(spec);
			if( spec == null )
				return;
			CcsPropertyCategory rhs = spec as CcsPropertyCategory;
			this.m_isExpanded = rhs.m_isExpanded;
		}
	}
}
