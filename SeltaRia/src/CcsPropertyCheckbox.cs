/*
 * Shows a boolean property as a checkbox cell in the grid and writes the user's edits back into
 * it. ConfigureGridCell fills the cell from m_currentValue and the two label strings, then reports
 * the read to listeners. SaveCellInfo lets listeners refuse a write before it stores the new
 * value, refreshes the controller and raises the change notice. The cell description always
 * matches the stored check state.
 */
using Syncfusion.Windows.Forms.Grid;

using SeltaRia;

namespace SeltaRia
{
	public class CcsPropertyCheckbox : CcsPropertySpec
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
			// Unboxes the stored value, so m_currentValue must already hold a bool before this is
			// read.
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

		///////////////////////////////////////////////////////////////////////
		// Data Members
		///////////////////////////////////////////////////////////////////////
		protected string m_strChecked;
		protected string m_strUnchecked;
		protected bool	m_triState	= false;
		///////////////////
		// Other Operations
		///////////////////

		public CcsPropertyCheckbox() {}
		
		public override void ConfigureGridCell(ref GridStyleInfo cell)
		{
			cell.CellValue = this.m_currentValue;
			cell.CellValueType = typeof(bool);
			// This unboxes the stored value in the same way, so a bool value must be set before
			// the cell is configured.
			bool check = (bool)this.m_currentValue;
			if( check == true )
			{
				cell.Description = m_strChecked;
			}
			else
			{
				cell.Description = m_strUnchecked;
			}
			cell.CellType = "CheckBox";

			cell.TriState = m_triState;
			this.SetEnabled(cell);
			this.AlertListeners( CcsPropertyValueEventType.GetValue, cell.CellValue );
		}

		public override bool SaveCellInfo(ref GridStyleInfo cell)
		{
			// Check if the Set operation is being rejected
			if( this.AlertListeners( CcsPropertyValueEventType.SetValue, cell.CellValue ) == true )
			{
				// A true result from the SetValue alert means a listener refused the write, so
				// nothing is stored.
				return false;
			}
			else
			{
				// Any cell value that is not a bool, such as null, is stored as unchecked.
				bool check = cell.CellValue is bool && (bool)cell.CellValue;
				m_currentValue = check;
				if( check == true )
				{
					cell.Description = m_strChecked;
				}
				else
				{
					cell.Description = m_strUnchecked;
				}

				// Notify the VelranexPropertyGrid that something's changed, it's only
				// interested if we're the root property bag
				if( this.Controller != null )
					this.Controller.RefreshProperties();

				cell.EndUpdate();
				// Raised only after the value and description are stored and the controller has
				// been refreshed.
				this.AlertValueChanged();
				return true;
			}
		}

		public override void CopyFrom( CcsPropertySpec spec )
		{
			base.CopyFrom(spec);
			if( spec == null )
				return;
			CcsPropertyCheckbox rhs = spec as CcsPropertyCheckbox;
			this.m_triState			= rhs.TriState;
			this.m_strChecked		= rhs.StringWhenChecked;
			this.m_strUnchecked		= rhs.StringWhenUnchecked;
		}
	}
}
