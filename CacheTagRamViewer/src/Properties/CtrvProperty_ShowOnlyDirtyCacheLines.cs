/*
 * Holds one on/off setting, whether only dirty cache lines are shown, and keeps the field, a check
 * box spec in a property bag and the saved text in step. Setting Value stores the new state and
 * raises OnPropertyChanged. It then copies the state into the spec and raises
 * OnPropertyGridRefreshRequired. A change made by the user in the grid arrives through the
 * ValueChanging delegate, which updates only the field and the change event. Until
 * AddToPropertyBag has run, spec is null and only the field changes.
 */
using System;
using System.Windows.Forms;
using SeltaRia;

namespace CacheTagRamViewer.Properties
{
    /// <summary>
    /// Class to encapsulate the property that controls whether only cache lines that are dirty
    /// are shown in the viewer
    /// </summary>
    public class CtrvProperty_ShowOnlyDirtyCacheLines : IUserConfigurableProperty, IDisposable
    {
        /// <summary>
        /// Starts false, so all lines are shown until the setting is loaded or edited.
        /// </summary>
        private bool showOnlyDirtyCacheLines = false;
        /// <summary>
        /// Suppresses only OnPropertyChanged. The value still changes, and no catch-up event is
        /// raised when the flag is cleared again.
        /// </summary>
        bool isEventNotificationDisabled = false;

        string name = "Show Only Dirty Cache Lines";
        string tooltip = "Show Only Dirty Cache Lines";
        string description = "When true, only lines that are dirty are displayed.";

        /// <summary>
        /// Null until AddToPropertyBag assigns it. UpdatePropertyGrid tests for this and does
        /// nothing before then.
        /// </summary>
        CcsPropertySpec spec = null;
        string xmlName = "ShowOnlyDirtyCacheLines";

        /// <summary>
        /// Raised once for each real change of the stored value, from code or from the grid, unless
        /// notification is disabled.
        /// </summary>
        public event EventHandler OnPropertyChanged;
        /// <summary>
        /// Raised only from the Value setter, and only when the spec held a different value than
        /// the one set.
        /// </summary>
        public event EventHandler OnPropertyGridRefreshRequired;

        /// <summary>
        /// Holds the ValueChanging callback that AddToPropertyBag passes to the bag.
        /// </summary>
        CcsPropertySpec.OnValueChangingHandler propertyGridEventHandler = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public CtrvProperty_ShowOnlyDirtyCacheLines()
        {
            // set up delegate handler
            propertyGridEventHandler += new CcsPropertySpec.OnValueChangingHandler(ValueChanging);
        }

        /// <summary>
        /// Property that encapsulates boolean that tells if only cache lines that are dirty should be displayed
        /// Setting this property notifies property bag clients of the change
        /// </summary>
        public bool Value
        {
            get { return showOnlyDirtyCacheLines; }
            // The order matters: the field and OnPropertyChanged come first, then the spec.
            // Subscribers therefore see the new Value before the grid does. Repeating the same
            // value raises neither event.
            set { SetValueAndNotifyClients(value); UpdatePropertyGrid(value); }
        }

        /// <summary>
        /// Property that tells whether the event notification for changes from this property is disabled.
        /// This flag is used by the Load() method during property restoration from file, so that during
        /// property loading from file, the property can be loaded without triggering events that would
        /// otherwise cause the properties to be verified and corrected (since the properties cannot 
        /// be loaded in any particular order).
        /// </summary>
        public bool IsEventNotificationDisabled
        {
            get { return isEventNotificationDisabled; }
            set { isEventNotificationDisabled = value; }
        }

        /// <summary>
        /// Property that returns a string giving the name of the property
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Property that returns a string with the tooltip for the property
        /// </summary>
        public string Tooltip
        {
            get { return tooltip; }
        }

        /// <summary>
        /// Property that returns a string with the description of the property (in help box at bottom of
        /// properties dialog)
        /// </summary>
        public string Description
        {
            get { return description; }
        }

        /// <summary>
        /// Property that returns the CcsPropertySpec for the property bag
        /// </summary>
        public CcsPropertySpec Spec
        {
            get { return spec; }
        }

        /// <summary>
        /// Property that returns a string that XML files use to indicate the property
        /// </summary>
        public string XmlName
        {
            get { return xmlName; }
        }

        /// <summary>
        /// Property that gets or sets as a string the value of the property
        /// </summary>
        public string XmlValue
        {
            // Writes "True" or "False", the form Boolean.Parse reads back.
            get { return Value.ToString(); }
            // Case and surrounding white space are ignored by Boolean.Parse. Text other than true
            // or false throws FormatException and leaves the value unchanged.
            set { Value = Boolean.Parse(value); }
        }

        /// <summary>
        /// Method to add the property to a property bag.  The property bag calls the properties back
        /// to add them to the bag so that the property can create and manage it's own spec.
        /// </summary>
        /// <param name="propertyBag">The CcsPropertyBag object to which the property should be added</param>
        /// <param name="rank">The rank of the property within the property bag (lower numbers are higher in
        /// the list)</param>
        /// <param name="readOnly">If true, the property is read only</param>
        public void AddToPropertyBag(CcsPropertyBag propertyBag, byte rank, string categoryName, bool readOnly)
        {
            // Uses the current Value as the check box's starting state, so load saved values
            // before this call if the grid should show them at once.
            spec = propertyBag.AddCheckBox(rank, null, Name, Tooltip, categoryName, Description, Value, "True", "False", readOnly,
                propertyGridEventHandler);

        }

        /// <summary>
        /// Method to change the internal value and notify clients that the value has changed
        /// </summary>
        /// <param name="newValue">New boolean value</param>
        void SetValueAndNotifyClients(bool newValue)
        {
            // only set value and notify clients if the value *has* changed
            if (showOnlyDirtyCacheLines != newValue)
            {
                showOnlyDirtyCacheLines = newValue;
                // Checked after the field is written, so a suppressed change is still stored.
                if (!IsEventNotificationDisabled)
                {
                    // Invoking an event with no subscribers would throw, so it is tested for null
                    // first.
                    if (OnPropertyChanged != null)
                    {
                        OnPropertyChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Method to update the value displayed in the property grid
        /// </summary>
        /// <param name="newValue">New boolean value</param>
        void UpdatePropertyGrid(bool newValue)
        {
            // only update value in the property grid if it has changed
            if (spec != null)
            {
                // Compares the boxed value held by the spec. If it already matches, the grid is
                // left alone and no refresh is requested.
                if (!spec.Value.Equals(newValue))
                {
                    spec.Value = newValue;
                    if (OnPropertyGridRefreshRequired != null)
                    {
                        OnPropertyGridRefreshRequired(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Method that is a callback when the value of the property is changing, used to cause the 
        /// changed value to be propagated to event subscribers
        /// </summary>
        /// <param name="sender">Object of the sender</param>
        /// <param name="setValue">Argument that indicates whether the value is being saved or whether a get was requested</param>
        /// <param name="e">Argument that encapsulates the new value</param>
        void ValueChanging(object sender, bool setValue, CcsPropertyValueEventArgs e)
        {
            // When setValue is false the grid is only reading, and this callback does nothing.
            if (setValue)
            {
                // Expects a boxed bool from the grid. The spec is not written back, and no refresh
                // event is raised for grid edits.
                SetValueAndNotifyClients((bool)e.Value);
            }
        }

        #region IDisposable Support
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        bool disposed = false;
        protected virtual void Dispose(bool disposing)
        {
            // Guards against a second Dispose call.
            if (!this.disposed)
            {
                if (disposing) {
                        // Removes the ValueChanging delegate added in the constructor, because
                        // delegates for the same method and instance compare equal; the field ends
                        // up null.
                        propertyGridEventHandler -= new CcsPropertySpec.OnValueChangingHandler(ValueChanging);
                }
            }
            this.disposed = true;
        }
        #endregion

    }

}
