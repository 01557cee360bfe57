using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Syncfusion.Windows.Forms.Grid;

namespace SeltaRia
{
	#region CcsPropertySpec Class

	/// <summary>
	/// The base class used for the lowest level of objects that will show up as rows the VelranexPropertyGrid.
	/// Used to wrap every piece of data you want to show up in VelranexPropertyGrid.
	/// </summary>
	/// <seealso cref="VelranexPropertyCategory">VelranexPropertyCategory Class</seealso>
	/// <seealso cref="VelranexNestedPropertyBag">VelranexNestedPropertyBag Class</seealso>
	/// <seealso cref="VelranexPropertyCheckbox">VelranexPropertyCheckbox Class</seealso>
	/// <seealso cref="VelranexPropertyColor">VelranexPropertyColor Class</seealso>
	/// <seealso cref="VelranexPropertyCombobox">VelranexPropertyCombobox Class</seealso>
	public class CcsPropertySpec
	{
		///////////////////////////////////////////////////////////////////////
		// Constants
		///////////////////////////////////////////////////////////////////////
		private static readonly Color CELL_COLOR_ENABLED = Color.Black;
		private static readonly Color CELL_COLOR_DISABLED = Color.LightGray;

		///////////////////////////////////////////////////////////////////////
		#region Delegates
		public delegate void OnValueChangingHandler( object sender, bool setValue,
									CcsPropertyValueEventArgs e);
		public delegate void OnValueChangedHandler( object sender,
									CcsPropertyValueChangedEventArgs e);
		#endregion Delegates
		///////////////////////////////////////////////////////////////////////
		#region Events
		private OnValueChangingHandler	m_OnValueChangingHandler;
		private OnValueChangedHandler	m_OnValueChangedHandler;
		/// <summary>
		/// Used by an object to hook up a method to recieve OnValueChanging.
		/// OnValueChanging is called when Gets or Sets are performed on 
		/// this object's Value.
		/// </summary>
		public event OnValueChangingHandler ValueChanging
		{
			add		{m_OnValueChangingHandler += value;}
			remove	{m_OnValueChangingHandler -= value;}
		}
		/// <summary>
		/// Used by an object to hook up a method to recieve OnValueChanged.
		/// OnValueChanged is called after this object's Value has been set.
		/// </summary>
		public event OnValueChangedHandler ValueChanged
		{
			add		{ m_OnValueChangedHandler += value; }
			remove	{ m_OnValueChangedHandler -= value; }
		}
		#endregion // Events

		///////////////////////////////////////////////////////////////////////
		// Data members
		///////////////////////////////////////////////////////////////////////
		#region Constructor(s)
		public CcsPropertySpec() : base() { }
		#endregion Constructor(s)
		///////////////////////////////////////////////////////////////////////
		#region Accessors
		public int Rank
		{
			get{ return m_rank; }
			set{ m_rank = value; }
		}
		public string ToolTipText
		{
			get{ return m_toolTipText; }
			set{ m_toolTipText = value; }
		}
		public string Category
		{
			get { return m_category.CategoryInfo.Name; }
			set { m_category.CategoryInfo.Name = value; }
		}
		public CcsCategory CategoryObject
		{
			get { return m_category; }
			set { m_category = value; }
		}
		public object DefaultValue
		{
			get{ return m_defaultValue; }
			set{ m_defaultValue = value; }
		}
		public object Value
		{
			get{ return m_currentValue; }
			set
			{
				m_currentValue = value;
				AlertListeners( CcsPropertyValueEventType.SetValue,
					m_currentValue );
			}
		}
		public string	Name
		{
			get{return m_name;}
			set{m_name = value;}
		}
		/// <summary>
		/// Used to remove the ranking prefix when displaying the name
		/// in the property grid, but keep it around for sorting
		/// purposes.
		/// </summary>
		public string NameWithRankPrefixRemoved
		{
			get{ return m_name; }
		}
		public string TypeName
		{
			get{ return m_type; }
			set{ m_type = value; }
		}
		public bool IsReadOnly
		{
			get{ return m_isReadOnly; }
			set{ m_isReadOnly = value; }
		}
		public bool isEnabled
		{
			get{ return m_isEnabled; }
			set{ m_isEnabled = value; }
		}
		public object TagObject
		{
			get{ return m_tagObject; }
			set{ m_tagObject = value; }
		}
		public object HelperObject
		{
			get{ return m_helperobject; }
			set{ m_helperobject = value; }
		}
		public string Description
		{
			get{ return m_description; }
			set{ m_description = value; }
		}
		public CcsPropertyBag ParentBag
		{
			get{ return m_parentBag; }
			set{ m_parentBag = value; }
		}
		public virtual SeltaRialer Controller
		{
			get{ return m_controller; }
			set{ m_controller = value; }
		}
		public bool isHidden
		{
			get{ return m_hidden; }
			set{ m_hidden = value; }
		}
#endregion // Accessors
		///////////////////////////////////////////////////////////////////////

		///////////////
		// Data Members
		///////////////
		#region Data Members
		protected int			m_rank = 0;
		protected string		m_toolTipText;
		protected CcsCategory	m_category;
		protected object		m_defaultValue;
		protected object		m_currentValue;
		protected string		m_description;
		protected string		m_name;
		protected string		m_type;
		protected bool			m_isReadOnly = false;
		protected bool			m_isEnabled = true;
		protected object		m_tagObject = null;
		protected object		m_helperobject = null;
		protected CcsPropertyBag m_parentBag = null;
		protected SeltaRialer m_controller = null;
		protected bool			m_hidden = false;
		#endregion Data Members

		///////////////////
		// Other Operations
		///////////////////
		#region Other Operations
		/// <summary>
		/// Copy the values from the given object into the current object
		/// </summary>
		/// <param name="spec">VelranexPropertySpec to copy values from</param>
		public virtual void CopyFrom( CcsPropertySpec spec )
		{
			if( spec == null )
				return;

			this.Rank			= spec.Rank;
			this.m_toolTipText	= spec.ToolTipText;
			this.m_category		= spec.CategoryObject;
			this.m_defaultValue	= spec.DefaultValue;
			this.m_currentValue	= spec.Value;
			this.m_description	= spec.Description;
			this.m_name			= spec.Name;
			this.m_type			= spec.TypeName;
			this.m_isReadOnly	= spec.IsReadOnly;
			this.m_isEnabled	= spec.isEnabled;
			this.m_tagObject		= spec.TagObject;
			this.m_helperobject	= spec.HelperObject;
			this.m_parentBag	= spec.ParentBag;
			this.m_controller	= spec.Controller;
			this.m_hidden		= spec.isHidden;
		}
		/// <summary>
		/// Check if this spec contains a nested property bag.
		/// By default, returns false.
		/// </summary>
		/// <remarks>Overridden by VelranexNestedPropertyBag</remarks>
		public virtual bool HasNestedPropertyBag()
		{
			return false;
		}
		/// <summary>
		/// Return the nested property bag, if there is one, null otherwise.
		/// </summary>
		public virtual CcsPropertyBag GetNestedPropertyBag()
		{
			return null;
		}
		/// <summary>
		/// Use the information in the property bag to configure a GridStyleInfo
		/// cell for display.
		/// </summary>
		/// <param name="cell">Grid cell to be configured</param>
		public virtual void ConfigureGridCell(ref GridStyleInfo cell)
		{
			this.AlertListeners( CcsPropertyValueEventType.GetValue, m_currentValue );

			cell.Text = Convert.ToString( m_currentValue );
			cell.CellType = "TextBox";
			SetEnabled(cell);
			
			if ( this.IsCurrentValueEqualToDefault() )
			{
				cell.Font.Bold = false;
			}
			else
			{
				cell.Font.Bold = true;
			}
		}
		/// <summary>
		/// Save the data from the grid cell after a grid process.
		/// </summary>
		/// <returns>Boolean if the save operation was successful</returns>
		/// <param name="cell">Grid cell to be saved</param>
		public virtual bool SaveCellInfo(ref GridStyleInfo cell)
		{
			// Check if the Set operation is being rejected
			if( this.AlertListeners( CcsPropertyValueEventType.SetValue, cell.CellValue ) == true )
			{
				cell.CellValue = m_currentValue;
				return false;
			}
			m_currentValue = cell.CellValue;
			// Notify the VelranexPropertyGrid that something's changed, it's only
			// interested if we're the root property bag
			if( this.Controller != null )
				this.Controller.RefreshProperties();
			AlertValueChanged();
			return true;
		}
		/// <summary>
		/// Custom drawing of the cell. Does nothing by default.
		/// </summary>
		/// <param name="sender">VelranexPropertyGrid object</param>
		/// <param name="e">GridDrawCellEventArgs</param>
		/// <param name="grid">VelranexPropertyGrid object</param>
		public virtual void DrawCell(	object sender,
										GridDrawCellEventArgs e,
										CcsPropertyGrid grid )
		{
			// This function is a NOP
		}
		#endregion Other Operations

		/////////////
		// Internals
		/////////////
		#region Internals
		/// <summary>
		/// Alert the Value Setting or Getting logic in the types being inherited,
		/// that they've been Got or Set.
		/// </summary>
		/// <param name="eventType">Whether this is a Get or a Set</param>
		/// <param name="newValue">The value being got or set</param>
		/// <returns>
		/// TRUE if the related Set or Get is to be cancelled, i.e. if the
		/// Set or the Get is to be rejected.
		/// </returns>
		protected virtual bool AlertListeners( CcsPropertyValueEventType eventType, object newValue )
		{
			if( newValue is System.DBNull )
				return true;
			bool cancel = false;
			try
			{
				// Only fire the event if there is an object attached
				if( m_OnValueChangingHandler != null )
				{
					// Create a handler object to pass around
					CcsPropertyValueEventArgs val = new CcsPropertyValueEventArgs(
													eventType,
													this,
													this.m_parentBag,
													newValue );
					// Invoke the method with the params, values are returned in the handler object
					bool wasSetOperation = false;
					if( CcsPropertyValueEventType.SetValue == eventType )
						wasSetOperation = true;
					m_OnValueChangingHandler( this, wasSetOperation, val );
					// Return whether to accept value set or get operation.
					// IF e.Cancel is true, then cancel the operation.
					cancel = val.Cancel;
					if( val.ExpandNestedPropertyBagAfterEventComplete && this is CcsNestedPropertyBag )
						((CcsNestedPropertyBag)this).Expanded = true;
				}
				// must never throw an exception here, causes bad grid behavior
			} catch {}
			return cancel;
		}
		/// <summary>
		/// Alert the listeners that the value of this property has been set.
		/// </summary>
		protected virtual void AlertValueChanged( )
		{
			try
			{
				// Only fire the event if there is an object attached
				if( m_OnValueChangedHandler != null )
				{
					// Create a handler object to pass around
					CcsPropertyValueChangedEventArgs val = new CcsPropertyValueChangedEventArgs(
						this,
						this.m_parentBag );
					// Invoke the method with the params
					m_OnValueChangedHandler( this, val );
				}
				// must never throw an exception here, causes bad grid behavior
			} catch {}
		}
		/// <summary>
		/// Is the current value of the property equal to the default value?
		/// If so, that means it should be displayed normal rather than bold
		/// </summary>
		/// <returns>Boolean if the default and current value are the same</returns>
		protected virtual bool IsCurrentValueEqualToDefault()
		{
			if( object.Equals( m_currentValue, m_defaultValue ) )
				return true;
			return false;
		}
		/// <summary>
		/// Enable or disable a grid cell, displaying in color and letting the
		/// user interact with the cell or not, depending on whether isEnabled 
		/// TRUE or FALSE (appropriately)
		/// </summary>
		/// <param name="cell">The grid cell to enable or disable</param>
		protected virtual void SetEnabled(GridStyleInfo cell)
		{
			if( this.isEnabled == false )
			{
				// Disabled Color
				cell.TextColor = CELL_COLOR_DISABLED;
				// Disable the cell (Syncfusion prop)
				cell.Enabled = false;
				// Make the cell read-only as well
				cell.ReadOnly = true;
			}
			else
			{
				// Enabled Color
				cell.TextColor = CELL_COLOR_ENABLED;
				// Enable the cell (Syncfusion prop)
				cell.Enabled = true;
				// Make the cell read-WRITE again
				cell.ReadOnly = false;
			}
		}
		#endregion Internals
	}

	#endregion CcsPropertySpec Class
}
