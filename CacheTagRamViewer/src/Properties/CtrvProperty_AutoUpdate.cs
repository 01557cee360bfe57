/*
 * Holds one on/off setting, true by default, and keeps three copies of it in step: the private
 * field, a check box entry in a property bag, and an XML string. Changes made in code go through
 * the Value setter, which stores the value and raises OnPropertyChanged, then writes it into the
 * grid entry and raises OnPropertyGridRefreshRequired. Edits made in the grid arrive through
 * ValueChanging and only update the field, since the grid already shows them. Until
 * AddToPropertyBag has run, the spec is null, so only the field and OnPropertyChanged are
 * affected.
 */
using System;

using SeltaRia;

namespace CacheTagRamViewer.Properties
{
    /// <summary>
    /// Auto update property
    /// </summary>
    public class CtrvProperty_AutoUpdate : IUserConfigurableProperty, IDisposable
    {
        /// <summary>
        /// Starts as true, so until Value or XmlValue sets it otherwise the getter reports true and
        /// XmlValue writes "True".
        /// </summary>
        private Boolean autoUpdate = true;
        /// <summary>
        /// Gates only OnPropertyChanged; while it is true the field is still updated and
        /// OnPropertyGridRefreshRequired is still raised.
        /// </summary>
        private Boolean isEventNotificationDisabled = false;

        // Support for the SeltaRia
        private const string name = "Auto-Update";
        /// <summary>
        /// Same text as the name, so the grid shows the name again as its tooltip.
        /// </summary>
        private const string toolTip = "Auto-Update";
        private const string description = "Controls whether the display is automatically updated when a target device halts,or requires a manual refresh.";
        /// <summary>
        /// While this is null, UpdatePropertyGrid skips all grid writes, so the Value setter can
        /// run before the grid entry exists.
        /// </summary>
        private CcsPropertySpec spec = null; // Will be set by AddPropertyToPropertyBag(). Is a reference to the property bag item for this instance of the property/
        /// <summary>
        /// Element name that XmlValue is stored under in the configuration file; files saved under
        /// a different name would no longer match it.
        /// </summary>
        private const string xmlName = "AutoUpdate";
        /// <summary>
        /// Built once in the constructor and handed to the property bag in AddToPropertyBag, so
        /// that edits in the check box reach ValueChanging.
        /// </summary>
        private CcsPropertySpec.OnValueChangingHandler propertyGridEventHandler = null;

        /// <summary>
        /// This property is serialized in the window state file. When the view is activated and we are 
        /// checking the window state, the property grid is not displayed. We need to update the grid if
        /// the user has opened the view and starts interacting with the window before activating the window.
        /// </summary>
        public event EventHandler OnPropertyChanged;

        /// <summary>
        /// Notification to the view logic that a display refresh is required when the property's value has been changed
        /// in the properties dialog.
        /// </summary>
        public event EventHandler OnPropertyGridRefreshRequired;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CtrvProperty_AutoUpdate()
        {
            // The field starts as null, so after this it holds exactly one delegate to
            // ValueChanging.
            this.propertyGridEventHandler += new CcsPropertySpec.OnValueChangingHandler(this.ValueChanging);
        }

        #region Accessors to CtrvProperty_AutoUpdate

        /// <summary>
        /// Returns the current value.
        /// </summary>
        public Boolean Value
        {
            get { return this.autoUpdate; }
            set
            {
                // The field and OnPropertyChanged come first, so a listener that reads Value sees
                // the new state. The grid step runs even when the field already held the value,
                // which brings a grid entry that differs back in line.
                SetValueAndNotifyClients(value);
                UpdatePropertyGrid(value);
            }
        }

        /// <summary>
        /// Turn on/off notification that the value has changed.
        /// </summary>
        public Boolean IsEventNotificationDisabled
        {
            get { return this.isEventNotificationDisabled; }
            set { this.isEventNotificationDisabled = value; }
        }

        #endregion //Accessors to CtrvProperty_AutoUpdate

        #region IUserConfigurableProperty Members

        /// <summary>
        /// Get the property's name.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Get the property's tooltip for GUIs displaying it such as a property grid.
        /// </summary>
        public string Tooltip
        {
            get { return toolTip; }
        }

        /// <summary>
        /// Get the property's description.
        /// </summary>
        public string Description
        {
            get { return description; }
        }

        /// <summary>
        /// Get the property's specification.
        /// </summary>
        public CcsPropertySpec Spec
        {
            get { return this.spec; }
        }

        /// <summary>
        /// XmlName used to identify the corresponding element in a configuration file.
        /// </summary>
        public string XmlName
        {
            get { return xmlName; }
        }

        /// <summary>
        /// Get/Set the property's value as a string.
        /// </summary>
        public string XmlValue
        {
            // Boolean.ToString yields "True" or "False", and Boolean.Parse in the setter reads
            // both back.
            get { return Value.ToString(); }
            // Boolean.Parse ignores case and surrounding white space, so "true" and " FALSE " both
            // load. Any other text throws FormatException and null throws ArgumentNullException,
            // and in both cases the value is left unchanged.
            set { Value = Boolean.Parse(value); }
        }

        /// <summary>
        ///  Creates an element in a property bag that represents this property.
        /// </summary>
        /// <param name="propertyBag">
        ///  The property bag to create the element in.
        /// </param>
        /// <param name="rank">
        ///  The rank of the new element (in the context of the property grid).
        /// </param>
        /// <param name="categoryName">
        ///  The category of the new element (in the context of the property grid).
        /// </param>
        /// <param name="readOnly">
        ///  True to create a read-only property; false otherwise.
        /// </param>
        public void AddToPropertyBag(CcsPropertyBag propertyBag, byte rank, string categoryName, Boolean readOnly)
        {
            // Seeds the check box with the current Value, so a value loaded earlier through
            // XmlValue shows up. The returned spec is kept so that later Value changes can be
            // written into the grid.
            this.spec = propertyBag.AddCheckBox(rank, null, Name, Tooltip, categoryName,
                                                Description, Value, "Enabled", "Disabled", readOnly,
                                                this.propertyGridEventHandler); 
        }

        #endregion

        /// <summary>
        /// Set's the new value in this property and notifies the view logic to perform an update, if necessary.
        /// 
        /// This method is not thread-signal nor thread-multicast safe.
        /// </summary>
        /// <param name="newValue">
        ///  The new value.
        /// </param>
        private void SetValueAndNotifyClients(Boolean newValue)
        {
            // An equal value skips both the store and the event, so setting true twice raises
            // OnPropertyChanged at most once.
            if (this.autoUpdate != newValue)
            {
                this.autoUpdate = newValue;

                // Notify view logic that the property has been modified
                if (this.isEventNotificationDisabled == false && OnPropertyChanged != null)
                {
                    // Raised synchronously on the caller's thread, after the field already holds
                    // the new value.
                    OnPropertyChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Updates the property grid with the new value, when necessary.
        /// This method is not thread safe.
        /// </summary>
        /// <param name="newValue">
        ///  The new value.
        /// </param>
        private void UpdatePropertyGrid(Boolean newValue)
        {
            // Should always check to see if the grid points to this object
            // but we haven't implemented a way to de-reference it when it is
            // removed from the property grid so at least check for null.
            if (this.spec != null && !this.spec.Value.Equals(newValue))
            {
                // Store the new value in the property grid
                this.spec.Value = newValue;

                // Notification to the client that the property grid requires a refresh
                if (OnPropertyGridRefreshRequired != null)
                {
                    // Raised only when a grid entry exists and held a different value, and
                    // independently of whether OnPropertyChanged fired. For example, with the
                    // field true and the grid false, setting Value to true raises only this event.
                    OnPropertyGridRefreshRequired(this, EventArgs.Empty);
                }
            }
        }

        #region IUserConfigurableProperty Members

        /// <summary>
        /// Handles when the value of the property has changes in the 
        /// property sheet
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="setValue"></param>
        /// <param name="e"></param>
        private void ValueChanging(object sender, Boolean setValue, CcsPropertyValueEventArgs e)
        {
            // Only a true setValue is acted on. The cast assumes the check box reports a boxed
            // Boolean.
            if (setValue == true)
            {
                // The grid is not written back and OnPropertyGridRefreshRequired is not raised,
                // because the change came from the grid itself.
                SetValueAndNotifyClients((Boolean)e.Value);
                
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Makes Dispose idempotent: a second call skips the unsubscribe.
        /// </summary>
        bool disposed = false;
        /// <summary>
        /// Dispose(bool disposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly
        /// or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.
        /// If disposing equals false, the method has been called by the
        /// runtime from inside the finalizer and you should not reference
        /// other objects. Only unmanaged resources can be disposed.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if (disposing)
                {
                    // Delegates compare by target and method, so removing a freshly built
                    // ValueChanging delegate takes out the one added in the constructor and leaves
                    // the field null.
                    this.propertyGridEventHandler -= new CcsPropertySpec.OnValueChangingHandler(this.ValueChanging);
                }

                // Note disposing has been done.
                disposed = true;
            }
        }

        /// <summary>
        /// This code added to correctly implement the disposable pattern.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in
            // Dispose(bool disposing) above.
            Dispose(true);
            // Tells the runtime not to finalize this object, since cleanup has already run.
            GC.SuppressFinalize(this);
        }
        #endregion //IDisposable_Members
    }
}
