/*
 * Holds the show-dashboard flag as a check-box setting that defaults to true and is not tied to
 * any core. Values written by code go through Value, which stores the flag and raises
 * OnPropertyChanged on a real change, then puts the value into the grid spec and raises
 * OnPropertyGridRefreshRequired if the grid showed something else. Edits made in the grid come
 * back through ValueChanging and only update the field and listeners, since the grid already shows
 * them. Settings files store the flag as True or False through XmlValue.
 */
using System;
using SeltaRia;


namespace CacheTagRamViewer.Properties
{
	/// <summary>
	/// One property of the Cache Tag Ram Viewer's property set, which is managed by the CtrvPropertyMgr class.
	/// </summary>
	public class CtrvProperty_ShowDashboard: IUserConfigurableProperty, IDisposable
	{
	    /// <summary>
	    /// Constructor that connects this property to its property grid value changing handler.
	    /// </summary>
	    public CtrvProperty_ShowDashboard()
		{
			// The delegate is created once and held in a field, so the instance handed to
			// AddCheckBox stays available for the lifetime of this object.
			this.propertyGridEventHandler = new CcsPropertySpec.OnValueChangingHandler(this.ValueChanging);
		}


		//////////////////////////////////////////////////////////////////////////////////////////////
		//   Instance data

		/// <summary>
		/// Most recent value of this property
		/// </summary>
		bool showDashboard = true;

		/// <summary>
		/// Controls generation of notification events when the value of this property changes
		/// </summary>
		private bool isEventNotificationDisabled = false;

		/// <summary>
		/// This property's name (label) in the Cache Tag RAM Viewer's property tree.
		/// </summary>
		private string name = "Show Dashboard";

		/// <summary>
		/// This property's tool tip in the Cache Tag RAM Viewer's property tree.
		/// </summary>
		private string toolTip = "Show Dashboard";

		/// <summary>
		/// This property's description in the message box at the bottom of the Cache Tag RAM Viewer's property tree.
		/// </summary>
		private string description = "Controls whether the target status and cache controls at the top of the Cache Tag RAM Viewer display are shown or not.";

		/// <summary>
		/// This property's property specification object used by the SeltaRia to define the appearance and behavior.
		/// </summary>
		private CcsPropertySpec spec = null;		

		/// <summary>
		/// Name of this property used for saving and restoring this property in Cache Tag Ram Viewer settings files.
		/// </summary>
		private string xmlName = "ShowDashboard";

		/// <summary>
		/// Subscriber notification queue for APS OnPropertyChanged events
		/// </summary>
		private EventHandler OnPropertyChangedHandler = null;

		/// <summary>
		/// Subscriber notification queue for OnPropertyGridRefreshRequired events
		/// </summary>
		private EventHandler OnPropertyGridRefreshRequiredHandler = null;

        /// <summary>
        /// Handler to be called when the value of this property is changed in the property grid.
        /// </summary>
		CcsPropertySpec.OnValueChangingHandler propertyGridEventHandler = null;

        /// <summary>
        /// Value preserved to detect subsequent calls to Dispose.  This member is needed to implement the template that Microsoft published
		/// that handles the two ways that Dispose can be called (i.e. either via inheritance or by the using statement).
        /// </summary>
        private bool disposed = false;


		////////////////////////////////////////////////////////////////////////////////////////////////
		//   Properties

		/// <summary>
		/// Reads or writes the current value of this property and notifies event handlers and resets the property grid when the property value is changed in code.
		/// </summary>
		public bool Value
		{
			get
			{
				return this.showDashboard;
			}
			set
			{
				// Store and notify first, then sync the grid. Writing the value already held
				// raises no OnPropertyChanged, but the grid can still be corrected if it shows
				// something else.
				this.SetValueAndNotifyClients(value);
				// Before AddToPropertyBag has run, spec is null and this call does nothing. A
				// value loaded earlier reaches the grid only as the initial state passed to
				// AddCheckBox.
				this.UpdatePropertyGrid(value);
			}
		}


		/// <summary>
		/// Allows programs to prevent this object from sending 'OnPropertyChanged' notifications to 
		/// its event subscribers when this object's property value is changed programmatically (i.e. not by the user typing in the Cache Tag Ram Viewer's
		/// property tree).
		/// </summary>
		public bool IsEventNotificationDisabled
		{
			get{return this.isEventNotificationDisabled;}
			// The flag gates only OnPropertyChanged. The field is still written and the grid
			// refresh event still fires while notifications are disabled.
			set{this.isEventNotificationDisabled = value;}
		}

		/// <summary>
		/// This property's name (label) in the Cache Tag RAM Viewer's property tree.
		/// </summary>
		public string Name
		{
			get {return this.name;}
		}

		/// <summary>
		/// Tooltip for this property's name (label) in the Cache Tag RAM Viewer's property tree.
		/// </summary>
		public string Tooltip
		{
			get {return this.toolTip;}
		}

		/// <summary>
		/// This property's description in the message box at the bottom of the Cache Tag RAM Viewer's property tree.
		/// </summary>
		public string Description
		{
			get {return this.description;}
		}

		/// <summary>
		/// Reads the property specification object that is used with the SeltaRia to define the appearance and behavior of this property.  This object is stored in
		/// this specification object.
		/// </summary>
		public CcsPropertySpec Spec
		{
			get {return this.spec;}
		}

		/// <summary>
		/// Name of this property used for saving and restoring this property in Cache Tag Ram Viewer settings files.
		/// </summary>
		public string XmlName
		{
			get {return this.xmlName;}
		}

		/// <summary>
		/// Value of this property formatted for output in Cache Tag Ram Viewer settings files and conversion back to 
		/// a value when settings are loaded.
		/// </summary>
		public string XmlValue
		{
			// bool.ToString yields "True" or "False", which is exactly what the setter's
			// bool.Parse reads back.
			get {return this.Value.ToString();}

			set 
			{
				// bool.Parse ignores case and surrounding white space, throws FormatException for
				// any other text and ArgumentNullException for null, and leaves the current value
				// untouched when it throws. Going through Value means a loaded setting also
				// notifies listeners and updates the grid.
				this.Value = bool.Parse(value);
			}
		}

		///////////////////////////////////////////////////////////////////////////////////
		//   Methods



		/// <summary>
		/// This method initializes this property's specification object and adds the property to the property bag that is passed into this method.  This method was created
		/// to allow for the differences between properties when they are created.
		/// </summary>
		/// <param name="propertyBag">Property bag to add this property to</param>
		/// <param name="rank">Controls the location within the category that this property is displayed at.  Items are arranged with lower rank numbers above items with higher rank numbers.</param>
		/// <param name="categoryName">Name of category (a sub-set tree node in the tree display) that this property is to be placed in </param>
		/// <param name="readOnly">When true, this property cannot be edited by the user.</param>
		public void AddToPropertyBag(CcsPropertyBag propertyBag, byte rank, string categoryName, bool readOnly)
		{
			// The returned spec is kept because later Value writes go through it. The grid shows
			// Enabled and Disabled for the two states, and readOnly is passed through to the check
			// box.
			this.spec = propertyBag.AddCheckBox(rank, null, this.Name, this.Tooltip, categoryName, this.Description, this.Value, "Enabled", "Disabled", readOnly, this.propertyGridEventHandler);
		}

		/////////////////////////////////////////////////////////////////////////////////////////
		//   Event functions

		


		/// <summary>
		/// Handles notifying interested clients of changes to the value contained in this property
		/// without Updating the property grid to show the new value.
		/// </summary>
		/// <param name="newValue">New Value for the Identifier</param>
		private void SetValueAndNotifyClients(bool newValue)
		{
			// The equality guard keeps repeated writes of the same value silent, so a write that
			// matches the stored flag raises no event.
			if (this.showDashboard != newValue)
			{
				this.showDashboard = newValue;
				// This check comes after the field is written, so subscribers that read Value
				// during the event see the new flag. Suppressing notification never blocks the
				// store itself.
				if (this.IsEventNotificationDisabled == false  &&  this.OnPropertyChangedHandler != null)
				{
					this.OnPropertyChangedHandler(this, System.EventArgs.Empty);
				}
			}
		}


		/// <summary>
		/// Method to call that updates the property grid so the property contains the specified value
		/// and so that OnPropertyGridRefreshRequired event subscribers are notified of the change.
		/// </summary>
		/// <param name="newValue">New value to display in the property grid</param>
		private void UpdatePropertyGrid(bool newValue)
		{
			// spec.Value is an object holding the boxed check-box state, so Equals compares by
			// value. The refresh event fires only when the grid actually showed a different state.
			if(this.spec != null  &&  !this.spec.Value.Equals(newValue))
			{
				this.spec.Value = newValue;
				if(this.OnPropertyGridRefreshRequiredHandler != null)
				{
					OnPropertyGridRefreshRequiredHandler(this, System.EventArgs.Empty);
				}
			}
		}


		/// <summary>
		/// Event emitted when this property is changed for notifying other window processes of changes to
		/// the value of this property (but not of enumeration constants).  Subscribers to this event are 
		/// notified after the new property value is changed in memory.
		/// <para> The event object does not contain information on what propety was changed.</para>
		/// </summary>
		public event EventHandler OnPropertyChanged
		{
			// The Synchronized accessors lock on this instance while combining delegates, so
			// subscribers added from different threads are not lost. Raising the event happens
			// outside that lock.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{OnPropertyChangedHandler += value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{OnPropertyChangedHandler -= value;}
		}


		/// <summary>
		/// Event emitted when the value of this property is changed in the saved property set but the value
		/// of the property displayed in the property grid is not updated.  This event is emitted when either
		/// this containing object's value is changed (which may or may not cause a value to change) and 
		/// when the property grid has to be updated after focus leaves the property grid.
		/// </summary>
		public event EventHandler OnPropertyGridRefreshRequired
		{
			// These accessors use the same per-instance locking as OnPropertyChanged.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{OnPropertyGridRefreshRequiredHandler += value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{OnPropertyGridRefreshRequiredHandler -= value;}
		}



		/// <summary>
        /// <para>Absorbs value change events that are sent as a result of value changes in the property grid and
		/// passes the changed value on to the main property setting/getting methods.</para>
        /// <para> This event handler is set up when the spec object associated with this property is created and is what connects this property object's setter
        /// method to the property grid so changes made in the property grid rather than programmatically are automatically received.</para>
		/// </summary>
		/// <param name="sender">Object triggering the event (which is the spec object that was added to the property control to represent this property</param>
		/// <param name="setValue">If true, the new value is a valid value.  If false, the value is invalid.  CCS Apps represent properties that can have any of 
		///    a number of values, only one of which is proper, with a combo control--the setValue parameter lets the receiving program know whether the value is valid or not.</param>
		/// <param name="e">Property value event arguments containing the new value typed into the property grid control</param>
		private void ValueChanging(object sender, bool setValue, CcsPropertyValueEventArgs e)
		{
			// When setValue is false the grid is reporting an invalid entry, and the stored flag
			// is left alone. The cast expects a boxed bool from the check box, and the grid is not
			// updated here because it already shows the edit.
			if(setValue)
			{
				this.SetValueAndNotifyClients((bool)e.Value);
			}
		}




		#region IDisposeable Members

		/// <summary>
		/// Implementation of 'Dispose' method called by the class user that does the important work of cleaning up resources that need to be dealt with specially.
		/// </summary>
		public void Dispose()
		{			
			// Dispose(true) runs the cleanup once. This class declares no finalizer, so
			// SuppressFinalize matters only to a derived class that adds one.
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Implementation of the Dispose pattern as implemented at http://msdn.microsoft.com/msdnmag/issues/04/05/BasicDesignGuidelines/default.aspx that provides 
		/// the ability to handle the two different contexts that the Dispose method can be called in. 
		/// </summary>
		/// <param name="disposing">True when called during a call to Dispose or false when the function is called during finalization.</param>
		protected virtual void Dispose(bool disposing)
		{
			// The disposed flag turns every Dispose call after the first into a no-op.
			if (!this.disposed)
			{
				if (disposing)
				{
					this.propertyGridEventHandler -= new CcsPropertySpec.OnValueChangingHandler(this.ValueChanging);
				}
			}
			this.disposed = true;
		}

		#endregion

    }
}
