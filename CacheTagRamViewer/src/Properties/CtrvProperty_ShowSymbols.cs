/*
 * Holds one on/off setting, whether symbols are read from the device and shown against the cache
 * lines that hold them, and keeps the field, a check box spec and the saved text in step. Unlike
 * the other flags, it starts true. Setting Value writes the field and raises OnPropertyChanged,
 * then writes the spec and raises OnPropertyGridRefreshRequired. Grid edits come back through
 * ValueChanging and touch only the field and the change event. Nothing reaches the grid until
 * AddToPropertyBag has created the spec.
 */
using System;
using System.Windows.Forms;
using SeltaRia;

namespace CacheTagRamViewer.Properties
{
    /// <summary>
    /// Class to encapsulate the property that controls whether symbols are queried from the device and
    /// displayed in the viewer
    /// </summary>
    public class CtrvProperty_ShowSymbols : IUserConfigurableProperty, IDisposable
    {
        /// <summary>
        /// Starts true, so a new instance shows symbols until a saved value or the grid turns them
        /// off.
        /// </summary>
        private bool showSymbols = true;
        /// <summary>
        /// While set, value changes are stored but OnPropertyChanged stays silent. Nothing is
        /// raised later for changes made during that time.
        /// </summary>
        bool isEventNotificationDisabled = false;

        string name = "Show Symbols";
        string tooltip = "Show Symbols";
        /// <summary>
        /// The "\n" splits the help text over two lines.
        /// </summary>
        string description = "When true, all of the symbols for each device are read out and are displayed against the cache lines that they are resident in (if any)\n" +
         "(Tip: turn off to improve single step execution speed)";

        /// <summary>
        /// Remains null until AddToPropertyBag; every grid update before that is skipped.
        /// </summary>
        CcsPropertySpec spec = null;
        string xmlName = "ShowSymbols";

        /// <summary>
        /// Raised only for a real change of the stored value, from either the Value setter or a
        /// grid edit, and only while notification is enabled.
        /// </summary>
        public event EventHandler OnPropertyChanged;
        /// <summary>
        /// Raised only by the Value setter when the spec held a different value; grid edits do not
        /// raise it.
        /// </summary>
        public event EventHandler OnPropertyGridRefreshRequired;

        /// <summary>
        /// The single ValueChanging callback created in the constructor and given to the bag.
        /// </summary>
        CcsPropertySpec.OnValueChangingHandler propertyGridEventHandler = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public CtrvProperty_ShowSymbols()
        {
            // set up delegate handler
            propertyGridEventHandler += new CcsPropertySpec.OnValueChangingHandler(ValueChanging);
        }

        /// <summary>
        /// Property that encapsulates boolean that tells whether to query device symbols
        /// Setting this property notifies property bag clients of the change
        /// </summary>
        public bool Value
        {
            get { return showSymbols; }
            // Writes the field and notifies subscribers before updating the spec, so handlers of
            // OnPropertyChanged see the new Value even though the grid is updated afterwards.
            // Setting an unchanged value is a no-op.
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
            // bool.ToString yields "True" or "False", matching what the setter parses.
            get { return Value.ToString(); }
            // Boolean.Parse ignores case and outer white space. Any other text throws
            // FormatException and the value stays as it was.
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
            // The check box starts at the current Value, so a value loaded before this call is
            // shown at once.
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
            if (showSymbols != newValue)
            {
                showSymbols = newValue;
                // The field is already updated when this is checked, so disabling notification
                // hides the event but not the change.
                if (!IsEventNotificationDisabled)
                {
                    // Guards the invocation, because an event with no handlers is null.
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
                // Equals on the boxed spec value. An equal value means the grid already shows it,
                // so no write or refresh happens.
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
            // Reads from the grid pass false and are ignored.
            if (setValue)
            {
                // The grid's value is cast to bool. Only the field and OnPropertyChanged are
                // updated; the spec is not rewritten.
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
            // Makes repeated Dispose calls harmless.
            if (!this.disposed)
            {
                if (disposing) {
                        // Removes the constructor's delegate, since a new delegate for the same
                        // method and instance is equal to it, and leaves the field null.
                        propertyGridEventHandler -= new CcsPropertySpec.OnValueChangingHandler(ValueChanging);
                }
            }
            this.disposed = true;
        }
        #endregion

    }

}
