/*
 * Shows a nested bag's row as a checkbox whose state lives in the inherited m_currentValue, with
 * the cell's Description switching between the checked and unchecked strings. ConfigureGridCell
 * fills the cell from that value and then raises a GetValue event. SaveCellInfo first raises
 * SetValue; only when no listener rejects it does it store the new state, refresh the controller
 * and raise the value-changed alert.
 */
using Syncfusion.Windows.Forms.Grid;

namespace SeltaRia
{
	/// <summary>
	/// Nested property bag whose row in the VelranexPropertyGrid is shown as a checkbox.
	/// </summary>
	public class CcsBoolListedPropertyBag : CcsNestedPropertyBag
	{
		///////////////////////////////////////////////////////////////////////
		// Accessors
		///////////////////////////////////////////////////////////////////////
		public bool TriState
		{
			get { return m_triState; }
			set { m_triState = value; }
		}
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
				// Passing the controller down lets changes in the nested bag reach the same
				// controller.
				base.Controller = value;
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

		public CcsBoolListedPropertyBag() {}

		public override void ConfigureGridCell(ref GridStyleInfo cell)
		{
			cell.CellValue = this.m_currentValue;
			cell.CellValueType = typeof(bool);
			// The cast needs m_currentValue to hold a bool before the cell is configured.
			bool isChecked = (bool)this.m_currentValue;
			cell.Description = isChecked ? m_strChecked : m_strUnchecked;
			cell.CellType = "CheckBox";
			cell.TriState = m_triState;
			this.SetEnabled(cell);
			// Listeners are told only after the cell is filled, and they receive the cell's value.
			this.AlertListeners( CcsPropertyValueEventType.GetValue, cell.CellValue );
		}

		public override bool SaveCellInfo(ref GridStyleInfo cell)
		{
			// Check if the Set operation is being rejected
			if( this.AlertListeners( CcsPropertyValueEventType.SetValue, cell.CellValue ) == true )
				return false;

			// Any value that is not a boolean, such as null, is stored as unchecked.
			bool isChecked = cell.CellValue is bool && (bool)cell.CellValue;
			m_currentValue = isChecked;
			cell.Description = isChecked ? m_strChecked : m_strUnchecked;

			// Notify the VelranexPropertyGrid that something's changed, it's only
			// interested if we're the root property bag
			if( this.Controller != null )
				this.Controller.RefreshProperties();

			// Raised after the refresh, and only for an accepted change.
			this.AlertValueChanged();
			return true;
		}

		public override void CopyFrom( CcsPropertySpec spec )
		{
			// The base copies the nested bag and expanded state first; a null spec stops after
			// that step.
			base.CopyFrom(spec);
			if( spec == null )
				return;
			CcsBoolListedPropertyBag rhs = spec as CcsBoolListedPropertyBag;
			this.m_triState			= rhs.TriState;
			this.m_strChecked		= rhs.StringWhenChecked;
			this.m_strUnchecked		= rhs.StringWhenUnchecked;
		}
	}
}
