using System;
using System.Collections;
using Syncfusion.Windows.Forms.Grid;

using SeltaRia;

namespace SeltaRia
{
	// Item in a propertyBagValues ArrayList that allows the user to choose which bag with.
	// Used by VelranexPropertyBag to put a combobox in the root row of a VelranexPropertyGrid to let
	// the user choose which VelranexPropertyBag to display.
	// Should contain only VelranexPropertyBags in propertyBagList.
	// Easily usable to collapse multiple variants of a property bag into one expandable SetValue.
	public class CcsNestedPropertyBagArray : CcsNestedPropertyBag
	{
		///////////////////////////////////////////////////////////////////////
		// Accessors
		///////////////////////////////////////////////////////////////////////
		/// <summary>
		/// ArrayList containing the VelranexPropertyBags that can be selected between
		/// Each row corresponds to one VelranexPropertyBag that will be programmatically
		/// toggled between.  Specifically: The first element in PropertyBagList
		/// is the 'default' or presented first.
		/// </summary>
		public ArrayList PropertyBagList
		{
			get { return m_propertyBagList; }
			set
			{
				m_propertyBagList = value;
				if( m_propertyBagList == null || m_indexOfSelectedBag >= m_propertyBagList.Count )
					m_indexOfSelectedBag = 0;
				m_propertyBagStringList.Clear();
				if( m_propertyBagList != null )
				{
					foreach( CcsPropertyBag pbag in m_propertyBagList )
					{
						pbag.ShowCategories = false;
						// Populate the property bag string list that's used
						// in the combo box editors...
						m_propertyBagStringList.Add( pbag.Name );
					}
				}
			}
		}
		/// <summary>
		/// Index of PropertyBagList currently being used by the cell.
		/// Users can assume this will always point to a valid entry in PropertyBagList.
		/// </summary>
		public ushort IndexOfSelectedBag
		{
			get { return m_indexOfSelectedBag; }
			set 
			{
				if( value < m_propertyBagList.Count )
				{
					m_indexOfSelectedBag = value; // array index remains valid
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
				base.Controller = value;
				if( m_propertyBagList != null )
					foreach( CcsPropertyBag pbag in m_propertyBagList )
						pbag.SetController( value );
			}
		}

		///////////////////////////////////////////////////////////////////////
		// Data members
		///////////////////////////////////////////////////////////////////////
		private ArrayList				m_propertyBagList		= null;
		private ushort					m_indexOfSelectedBag	= 0;
		private System.Collections.Specialized.StringCollection
										m_propertyBagStringList = null;

		///////////////////
		// Other Operations
		///////////////////
		/// <summary>
		/// All this is meant for is instantiating a few object member variables.
		/// </summary>
		public CcsNestedPropertyBagArray()
		{
			m_propertyBagStringList = new System.Collections.Specialized.StringCollection();
		}

		public override CcsPropertyBag GetNestedPropertyBag()
		{
			return m_propertyBagList[m_indexOfSelectedBag] as CcsPropertyBag;
		}

		/// <remarks>VelranexPropertySpec.cellInfo() (desc in base class definition) 
		/// expects the current value of the property has been fetched.  In 
		/// many cases, GET will perform this functionality by AlertListeners 
		/// leaving set a valid property value.
		/// </remarks>
		public override void ConfigureGridCell(ref GridStyleInfo cell)
		{
			if( m_propertyBagList.Count == 2 )
			{
				cell.CellValue = (m_indexOfSelectedBag == 0);
				cell.Description = (m_propertyBagList[m_indexOfSelectedBag] as CcsPropertyBag).Name;
				cell.CellType = "CheckBox";
				cell.CellValueType = typeof(bool);
				cell.TriState = false;
			}
			else
			{
				cell.CellType = "ComboBox";
				cell.CellValueType = typeof(string);
				cell.ExclusiveChoiceList = true;
				cell.ChoiceList = this.m_propertyBagStringList;
				cell.Text = (m_propertyBagList[m_indexOfSelectedBag] as CcsPropertyBag).Name;
				cell.ShowButtons = (GridShowButtons.Show);
			}

			this.SetEnabled(cell);
			this.AlertListeners( CcsPropertyValueEventType.GetValue, m_propertyBagList[m_indexOfSelectedBag] );
		}

		public override bool SaveCellInfo(ref GridStyleInfo cell)
		{
			// Check if the Set operation is being rejected
			if( this.AlertListeners( CcsPropertyValueEventType.SetValue, cell.CellValue ) == true )
			{
				return false;
			}

			if( m_propertyBagList.Count == 2 )
			{
				if( m_indexOfSelectedBag == 0 )
					m_indexOfSelectedBag = 1;
				else
					m_indexOfSelectedBag = 0;
			}
			else
			{
				int index = m_propertyBagStringList.IndexOf( (cell.CellValue as string) );
				if( index >= 0 )
					m_indexOfSelectedBag = (ushort)index;
				cell.Text = this.m_propertyBagStringList[m_indexOfSelectedBag];
			}

			// Notify the VelranexPropertyGrid that something's changed, it's only
			// interested if we're the root property bag
			if( this.Controller != null )
				this.Controller.RefreshProperties();
			AlertValueChanged();
			return true;
		}

		public override void CopyFrom( CcsPropertySpec spec )
		{
			base.CopyFrom(spec);
			if( spec == null )
				return;
			CcsNestedPropertyBagArray rhs = spec as CcsNestedPropertyBagArray;
			this.m_propertyBagList		= rhs.PropertyBagList;
			this.m_indexOfSelectedBag	= rhs.IndexOfSelectedBag;
			this.m_propertyBagStringList= new System.Collections.Specialized.StringCollection();
			foreach( string name in rhs.m_propertyBagStringList )
				this.m_propertyBagStringList.Add( name );
		}
	}
}
