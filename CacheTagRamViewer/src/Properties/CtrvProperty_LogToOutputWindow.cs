/*
 * Holds one Boolean setting, off by default, and keeps it in step across the private field, a
 * check box in a property bag and a "True"/"False" XML string. Code-side writes use the Value
 * setter, which updates the field and raises OnPropertyChanged, then updates the grid entry and
 * raises OnPropertyGridRefreshRequired. Grid edits come back through ValueChanging and touch only
 * the field. AddToPropertyBag supplies the spec; before it runs, grid updates are skipped.
 */
using System;

using SeltaRia;

namespace CacheTagRamViewer.Properties
{
    /// <summary>
    /// Logging view changes to output window
    /// </summary>
    public class CtrvProperty_LogToOutputWindow : IUserConfigurableProperty, IDisposable
    {
        /// <summary>
        /// Starts false, so XmlValue writes "False" until something turns it on.
        /// </summary>
        private Boolean logToOutputWindow = false;
        /// <summary>
        /// Suppresses only OnPropertyChanged; the stored value and the grid refresh event are
        /// unaffected.
        /// </summary>
        private Boolean isEventNotificationDisabled = false;

        // Support for the SeltaRia
        private const string name = "Log Changes to Output Window";
        /// <summary>
        /// Same text as the name, so the tooltip repeats it.
        /// </summary>
        private const string toolTip = "Log Changes to Output Window";
        private const string description = "When enabled, displayed cache lines that have changed are logged to the CCStudio output window when the view is refreshed.";
        /// <summary>
        /// While null, UpdatePropertyGrid skips the grid, so Value and XmlValue can be set before
        /// the property bag entry exists.
        /// </summary>
        private CcsPropertySpec spec = null; // Will be set by AddPropertyToPropertyBag(). Is a reference to the property bag item for this instance of the property/
        /// <summary>
        /// Configuration-file element name for XmlValue; saved files match by this exact text.
        /// </summary>
        private const string xmlName = "LogChangesToOutputWindow";
        /// <summary>
        /// Given to AddCheckBox so that check box edits are routed to ValueChanging.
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
        public CtrvProperty_LogToOutputWindow()
        {
            // The field starts as null, so it ends up holding exactly one ValueChanging delegate.
            this.propertyGridEventHandler += new CcsPropertySpec.OnValueChangingHandler(this.ValueChanging);
        }

        #region Accessors to CtrvProperty_LogToOutputWindow

        /// <summary>
        /// Returns the current value.
        /// </summary>
        public Boolean Value
        {
            get{return this.logToOutputWindow;}
            set
            {
                // The field is updated and listeners are told first; the grid step runs
                // regardless, so a grid entry holding a different value is brought back in line.
                this.SetValueAndNotifyClients(value);
                this.UpdatePropertyGrid(value);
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

        #endregion //Accessors to CtrvProperty_LogToOutputWindow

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
            get{ return description;}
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
            // Produces "True" or "False", which the setter parses back.
            get{return Value.ToString();}
            // Boolean.Parse accepts "true" or "false" in any case with surrounding spaces. Other
            // text throws FormatException and null throws ArgumentNullException, and the value is
            // left as it was.
            set {Value = Boolean.Parse(value);}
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
            // The check box starts at the current Value, so a setting loaded earlier appears in
            // the grid. The spec is kept for later grid writes.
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
            // Setting the same value again returns without storing or notifying.
            if (this.logToOutputWindow != newValue)
            {
                this.logToOutputWindow = newValue;

                // Notify view logic that the property has been modified
                if (this.isEventNotificationDisabled == false && OnPropertyChanged != null)
                {
                    // Raised synchronously on the calling thread, after the new value is stored.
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
                    // Fires only when a grid entry exists and its value differed. For example,
                    // with the field false and the grid true, setting Value to false raises this
                    // event but not OnPropertyChanged.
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
            // Only a true setValue updates the value. The cast assumes a boxed Boolean from the
            // check box.
            if (setValue == true)
            {
                // Nothing is written back to the grid and no refresh event is raised, since the
                // grid is the source of this change.
                SetValueAndNotifyClients((Boolean)e.Value);

            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Guards against repeat calls, so the unsubscribe runs once.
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
                    // Delegate removal matches by target and method, so the constructor's
                    // ValueChanging delegate is removed and the field becomes null.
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
            // Tells the runtime not to finalize this object, because cleanup has already run.
            GC.SuppressFinalize(this);
        }
        #endregion //IDisposable_Members



    }
}
