using System;
using System.Collections.Specialized;

using Syncfusion.Windows.Forms.Grid;

using SeltaRia;

namespace SeltaRia
{
	/// <summary>
	/// Item in a propertyBagValues ArrayList that is used by VelranexPropertyBag 
	/// to populate the root row of a VelranexPropertyGrid with a combobox to pick 
	/// one member out of a list of strings.
	/// </summary>
	public class CcsPropertyCombobox : CcsPropertySpec
	{
		///////////////////////////////////////////////////////////////////////
		// Accessors
		///////////////////////////////////////////////////////////////////////
		/// <summary>
		/// The valid selections for this combobox to represent
		/// </summary>
		public CcsStringList Selections
		{
			get { return this.m_strVelranexSelections; }
			set 
			{
				this.m_strVelranexSelections = value;

				// Bind it back into the StringCollection
				this.m_strSelections = new StringCollection();
				foreach( string s in this.m_strVelranexSelections )
				{
					this.m_strSelections.Add( s );
				}
				// A list too short for the selected index starts again at its first entry
				if( this.m_selectedIndex >= this.m_strSelections.Count )
					this.m_selectedIndex = 0;
			}
		}
		/// <summary>
		/// Getter for index that's currently selected in Selections
		/// </summary>
		public int SelectedIndex
		{
			get { return this.m_selectedIndex; }
			set
			{
				if( value >= 0 && value < this.m_strSelections.Count )
				{
					this.m_selectedIndex = value;
				}
			}
		}

		//
		// Data Members
		//
		// The valid selections for this combobox to represent.
		// Together, these both keep a state of the valid strings
		// that can be placed in the combobox
		protected CcsStringList m_strVelranexSelections;
		protected StringCollection m_strSelections = new StringCollection();
		protected int m_selectedIndex = 0;

		public CcsPropertyCombobox()
		{
			this.m_strVelranexSelections = new CcsStringList( false );
		}

		#region Overrides CcsPropertySpec virtual operations
		public override void ConfigureGridCell( ref GridStyleInfo cell )
		{
			cell.CellType = "ComboBox";
			cell.CellValueType = typeof(string);
			cell.ExclusiveChoiceList = true;
			cell.ChoiceList = this.m_strSelections;
			cell.Text = this.m_strSelections.Count > 0 ? this.m_strSelections[(ushort)m_selectedIndex] : "";
			this.m_currentValue = cell.Text;

			this.SetEnabled(cell);
			
			if( this.IsReadOnly || !this.isEnabled )
				cell.ShowButtons = (GridShowButtons.Hide);
			else
				cell.ShowButtons = (GridShowButtons.Show);

			this.AlertListeners( CcsPropertyValueEventType.GetValue, cell.Text);
		}
		public override bool SaveCellInfo( ref GridStyleInfo cell )
		{
			// Reject save operations when user's forced us into Read Only...
			if( this.m_isReadOnly == true )
				return false;

			// Check if the Set operation is being rejected
			if( this.AlertListeners( CcsPropertyValueEventType.SetValue, cell.CellValue ) == true )
			{
				return false;
			}

			// Push the data from the combobox to the property bag
			if( this.m_strSelections.Contains( cell.CellValue as string ) )
			{
				this.m_selectedIndex = this.m_strSelections.IndexOf( cell.CellValue as string );
			}
			cell.Text = this.m_strSelections[(ushort)m_selectedIndex];

			// Notify the VelranexPropertyGrid that something's changed, it's only
			// interested if we're the root property bag
			if( this.Controller != null )
				this.Controller.RefreshProperties();

			AlertValueChanged();
			return true;
		}
		#endregion Overrides CcsPropertySpec virtual operations

		public override void CopyFrom( CcsPropertySpec spec )
		{
			base.CopyFrom(spec);
			if( spec == null )
				return;
			CcsPropertyCombobox rhs = spec as CcsPropertyCombobox;
			this.m_strVelranexSelections		= rhs.Selections;
			this.m_strSelections		= rhs.m_strSelections;
			this.m_selectedIndex		= rhs.SelectedIndex;
		}
	}
}
