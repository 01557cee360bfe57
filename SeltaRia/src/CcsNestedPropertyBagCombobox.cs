using System;
using System.Collections.Specialized;

using Syncfusion.Windows.Forms.Grid;

using SeltaRia;

namespace SeltaRia
{
	/// <summary>
	/// VelranexNestedPropertyBagCombobox is a nested property bag whose row
	/// in the VelranexPropertyGrid is shown as a combobox.
	/// </summary>
	public class CcsNestedPropertyBagCombobox : CcsNestedPropertyBag
	{
		/// <summary>
		/// The valid selections for this combobox to represent
		/// </summary>
		public StringCollection Selections
		{
			get { return m_strSelections; }
			set { m_strSelections = value; }
		}
		/// <summary>
		/// Getter for index that's currently selected in Selections
		/// </summary>
		public ushort SelectedIndex
		{
			get { return m_indexIntoSelections; }
			set
			{
				if( value < m_strSelections.Count )
				{
					m_indexIntoSelections = value;
				}
			}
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
				///////////////////////////////
				base.Controller = value;
				if( m_nestedPropertyBag != null )
					m_nestedPropertyBag.SetController( value );
			}
		}

		///////////////
		// Data Members
		///////////////
		private StringCollection m_strSelections;
		private ushort m_indexIntoSelections;

		public CcsNestedPropertyBagCombobox() {}
		///////////////////////////////////////////////////////////////////////
		#region Overrides CcsNestedPropertyBag virtual operations
		public override void ConfigureGridCell(ref GridStyleInfo cell)
		{
			cell.CellType = "ComboBox";
			cell.ExclusiveChoiceList = true;
			cell.ChoiceList = this.m_strSelections;
			cell.Text = this.m_strSelections[this.m_indexIntoSelections];
			cell.ShowButtons = (GridShowButtons.Show);
			this.SetEnabled(cell);
			this.AlertListeners( CcsPropertyValueEventType.GetValue, cell.CellValue );
		}
		public override bool SaveCellInfo(ref GridStyleInfo cell)
		{
			// Check if the Set operation is being rejected
			if( this.AlertListeners( CcsPropertyValueEventType.SetValue, cell.CellValue ) == true )
			{
				return false;
			}

			if( this.m_strSelections.Contains( cell.CellValue as string ) )
			{
				this.m_indexIntoSelections = (ushort)
					this.m_strSelections.IndexOf( cell.CellValue as string );
			}
			cell.Text = this.m_strSelections[this.m_indexIntoSelections];

			// Notify the VelranexPropertyGrid that something's changed, it's only
			// interested if we're the root property bag
			if( this.Controller != null )
				this.Controller.RefreshProperties();

			this.AlertValueChanged();
			return true;
		}
		#endregion Overrides CcsNestedPropertyBag virtual operations
		///////////////////////////////////////////////////////////////////////

		public override void CopyFrom(CcsPropertySpec spec)
		{
			base.CopyFrom(spec);
			if( spec == null )
				return;
			CcsNestedPropertyBagCombobox rhs = spec as CcsNestedPropertyBagCombobox;
			this.m_strSelections		= rhs.Selections;
			this.m_indexIntoSelections	= rhs.SelectedIndex;
		}
	}
}
