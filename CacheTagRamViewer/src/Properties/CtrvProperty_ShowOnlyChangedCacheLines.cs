/*
 * Holds one on/off setting, whether only changed cache lines are shown, and keeps three copies of
 * it in step: the private field, the check box spec created in a property bag, and the text used
 * when saving. Code that sets Value updates the field and raises OnPropertyChanged. It then writes
 * the value into the spec and raises OnPropertyGridRefreshRequired. Edits made in the grid come
 * back through the ValueChanging delegate, which only updates the field and raises
 * OnPropertyChanged. AddToPropertyBag must run before any grid update can happen, because until
 * then spec is null and grid updates are skipped.
 */
using System;
using System.Windows.Forms;
using SeltaRia;

namespace CacheTagRamViewer.Properties
{
    /// <summary>
    /// Class to encapsulate the property that controls whether only cache lines that have changed
    /// are shown in the viewer
    /// </summary>
    public class CtrvProperty_ShowOnlyChangedCacheLines : IUserConfigurableProperty, IDisposable
    {
        /// <summary>
        /// Starts false, so a new instance shows every line until a saved value or the grid changes
        /// it.
        /// </summary>
        private bool showOnlyChangedCacheLines = false;
        /// <summary>
        /// While true, changes to the value still take effect, but OnPropertyChanged is not raised.
        /// Clearing the flag later raises nothing to make up for the changes missed in that time.
        /// OnPropertyGridRefreshRequired is not affected by this flag.
        /// </summary>
        bool isEventNotificationDisabled = false;

        string name = "Show Only Changed Cache Lines";
        string tooltip = "Show Only Changed Cache Lines";
        string description = "When true, only lines that have changed are displayed.";

        /// <summary>
        /// Stays null until AddToPropertyBag runs. Before that, setting Value changes only the
        /// field.
        /// </summary>
        CcsPropertySpec spec = null;
        string xmlName = "ShowOnlyChangedCacheLines";

        /// <summary>
        /// Raised only when the stored value really changes and notification is not disabled,
        /// whether the change came from the Value setter or from a grid edit.
        /// </summary>
        public event EventHandler OnPropertyChanged;
        /// <summary>
        /// Raised only when code sets Value and the spec held a different value. Edits made in the
        /// grid never raise it.
        /// </summary>
        public event EventHandler OnPropertyGridRefreshRequired;

        /// <summary>
        /// Built once in the constructor and handed to the bag in AddToPropertyBag, so the grid
        /// calls back ValueChanging on this instance.
        /// </summary>
        CcsPropertySpec.OnValueChangingHandler propertyGridEventHandler = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public CtrvProperty_ShowOnlyChangedCacheLines()
        {
            // set up delegate handler
            propertyGridEventHandler += new CcsPropertySpec.OnValueChangingHandler(ValueChanging);
        }

        /// <summary>
        /// Property that encapsulates boolean that tells if only cache lines that have changed should be displayed
        /// Setting this property notifies property bag clients of the change
        /// </summary>
        public bool Value
        {
            get { return showOnlyChangedCacheLines; }
            // The field is updated and OnPropertyChanged raised before the spec is touched, so
            // subscribers read the new Value while the grid may still show the old one. Setting
            // the same value twice does nothing the second time, because both helpers compare
            // before acting.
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
            // bool.ToString gives "True" or "False", which Boolean.Parse in the setter reads back.
            get { return Value.ToString(); }
            // Boolean.Parse accepts "true" or "false" in any case, with surrounding white space.
            // Any other text throws FormatException and null throws ArgumentNullException; in both
            // cases the value is left as it was.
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
            // The current Value becomes the check box's starting state, so a value loaded before
            // this call appears in the grid straight away.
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
            if (showOnlyChangedCacheLines != newValue)
            {
                showOnlyChangedCacheLines = newValue;
                // This test sits inside the change test, so a suppressed change cannot be reported
                // later by setting the same value again.
                if (!IsEventNotificationDisabled)
                {
                    // An event with no subscribers is null, and invoking it would throw
                    // NullReferenceException.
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
                // spec.Value is an object, so Equals compares the boxed value. When it already
                // equals newValue, nothing is written and no refresh event is raised.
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
            // A false setValue means the grid is only reading the value, so nothing is changed.
            if (setValue)
            {
                // The cast expects the grid to hand back a boxed bool. Only the field and
                // OnPropertyChanged are touched here; the spec is not written.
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
            // The flag makes any Dispose call after the first do nothing.
            if (!this.disposed)
            {
                if (disposing) {
                    // A new delegate for the same method and instance counts as equal, so this
                    // removes the one added in the constructor and leaves the field null.
                    propertyGridEventHandler -= new CcsPropertySpec.OnValueChangingHandler(ValueChanging);
                }
            }
            this.disposed = true;
        }
        #endregion

    }

}
