/*
 * Holds the text shown as the viewer window's title and keeps the field, a string spec in the
 * property bag and the saved text in step. Setting Value stores the text and raises
 * OnPropertyChanged, then writes the spec and raises OnPropertyGridRefreshRequired. Edits in the
 * grid arrive through ValueChanging and update only the field and the change event. The saved form
 * is the title itself, with no conversion either way.
 */
using System;
using System.Windows.Forms;
using SeltaRia;

namespace CacheTagRamViewer.Properties
{
    /// <summary>
    /// Class to encapsulate the property that holds the title displayed for the viewer window
    /// </summary>
    public class CtrvProperty_WindowTitle : IUserConfigurableProperty, IDisposable
    {
        /// <summary>
        /// Default title, used until a saved value is loaded or the user edits it in the grid.
        /// </summary>
        private string windowTitle = "Cache Tag RAM Viewer";
        /// <summary>
        /// Suppresses only OnPropertyChanged. The title still changes, and no event is raised later
        /// for the changes made meanwhile.
        /// </summary>
        bool isEventNotificationDisabled = false;

        string name = "Window Title";
        string tooltip = "Window Title";
        string description = "This string is used to display the title for the Cache Tag Ram Viewer";

        /// <summary>
        /// Null until AddToPropertyBag runs; UpdatePropertyGrid skips the grid before then.
        /// </summary>
        CcsPropertySpec spec = null;
        string xmlName = "WindowTitle";

        /// <summary>
        /// Raised once for each real change of the title, from code or from the grid, unless
        /// notification is disabled.
        /// </summary>
        public event EventHandler OnPropertyChanged;
        /// <summary>
        /// Raised only from the Value setter, when the spec held different text.
        /// </summary>
        public event EventHandler OnPropertyGridRefreshRequired;

        /// <summary>
        /// The ValueChanging callback built in the constructor and handed to the bag.
        /// </summary>
        CcsPropertySpec.OnValueChangingHandler propertyGridEventHandler = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public CtrvProperty_WindowTitle()
        {
            // set up delegate handler
            propertyGridEventHandler += new CcsPropertySpec.OnValueChangingHandler(ValueChanging);
        }

        /// <summary>
        /// Property that encapsulates the string displayed as the title of the viewer window
        /// Setting this property notifies property bag clients of the change
        /// </summary>
        public string Value
        {
            get { return windowTitle; }
            // The field and OnPropertyChanged come before the spec, so handlers see the new title
            // before the grid shows it. Setting identical text raises neither event.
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
            // Calling ToString on a string returns that string, so the title is saved unchanged.
            get { return Value.ToString(); }
            // No parsing or trimming is done: saved text, including any leading or trailing
            // spaces, becomes the title exactly.
            set { Value = value; }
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
            // Declares the spec as a string and starts it at the current title, so load the saved
            // value first if the grid should show it.
            spec = propertyBag.Add(rank, null, Name, Tooltip, typeof(string), categoryName, Description, Value, readOnly, propertyGridEventHandler);
        }

        /// <summary>
        /// Method to change the internal value and notify clients that the value has changed
        /// </summary>
        /// <param name="newValue">New string value</param>
        void SetValueAndNotifyClients(string newValue)
        {
            // only set value and notify clients if the value *has* changed
            if (!windowTitle.Equals(newValue))
            {
                // The string comparison just above is ordinal and case-sensitive, so "Viewer" and
                // "viewer" count as a change and raise OnPropertyChanged.
                windowTitle = newValue;
                // Checked after the new title is stored, so suppression hides only the event.
                if (!IsEventNotificationDisabled)
                {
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
        /// <param name="newValue">New string value</param>
        void UpdatePropertyGrid(string newValue)
        {
            // only update value in the property grid if it has changed
            if (spec != null)
            {
                // Compares the spec's value with the new text. Matching text means the grid is
                // already current, so no write or refresh happens.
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
        /// <param name="e">Argument that encapsulates the new value as a string</param>
        void ValueChanging(object sender, bool setValue, CcsPropertyValueEventArgs e)
        {
            // Reads from the grid pass false and change nothing.
            if (setValue)
            {
                // Expects the grid to supply a string. Only the field and OnPropertyChanged are
                // updated; the spec is not rewritten and no refresh is requested.
                SetValueAndNotifyClients((string)e.Value);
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
                        // Removes the constructor's ValueChanging delegate, because a new delegate
                        // for the same method and instance is equal to it, and leaves the field
                        // null.
                        propertyGridEventHandler -= new CcsPropertySpec.OnValueChangingHandler(ValueChanging);
                }
            }
            this.disposed = true;
        }
        #endregion

    }

}
