using System;
using System.Windows.Forms;

using SeltaRia;

namespace MMUPageTableViewer.Properties
{
    /// <summary>
    /// Encapsulates the MMUPageTableViewer WindowTitle property, which specifies the title of the MMUPageTableViewer window.
    /// </summary>
    public class MptvProperty_WindowTitle : IUserConfigurableProperty, IDisposable
    {
        # region Variables

        string windowTitle = "MMU Page Table Viewer";
        bool isEventNotificationDisabled = false;

        string name = "Window Title";
        string tooltip = "Window Title";
        string description = "This string is used to display the title for the MMU Page Table Viewer";
        CcsPropertySpec spec = null;

        string xmlName = "WindowTitle";

        CcsPropertySpec.OnValueChangingHandler propertyGridEventHandler = null;

        # endregion

        #region Events

        /// <summary>
        /// This event is triggered when the value of the property changes.
        /// </summary>
        event EventHandler propertyChangedListeners;
        public event EventHandler OnPropertyChanged
        {
            add { lock (this) { this.propertyChangedListeners += value; } }
            remove { lock (this) { this.propertyChangedListeners -= value; } }
        }

        /// <summary>
        /// This event is triggered when the value of the property displayed in a property grid changes,
        /// and the the property grid needs to be updated.
        /// </summary>
        EventHandler propertyGridListeners;
        public event EventHandler OnPropertyGridRefreshRequired
        {
            add { lock (this) { this.propertyGridListeners += value; } }
            remove { lock (this) { this.propertyGridListeners -= value; } }
        }

        #endregion

        #region Interface to IUserConfigurableProperty classes...

        #region Constructors...

        /// <summary>
        /// Constructor.
        /// </summary>
        public MptvProperty_WindowTitle()
        {
            this.propertyGridEventHandler += new CcsPropertySpec.OnValueChangingHandler(this.ValueChanging);
        }
        #endregion

        #region General properties...

        /// <summary>
        /// The actual value of the property.  This is the value programmatic clients see.
        /// This value is associated with the various controls to allow the user to
        /// modify its value.
        /// </summary>
        public string Value
        {
            get { return this.windowTitle; }
            set
            {
                SetValueAndNotifyClients(value);
                UpdatePropertyGrid(value);
            }
        }
        /// <summary>
        /// Flag that controls whether the OnPropertyChange event is sent to listeners or not.
        /// </summary>
        public bool IsEventNotificationDisabled
        {
            get { return this.isEventNotificationDisabled; }
            set { this.isEventNotificationDisabled = value; }
        }

        /// <summary>
        /// Human-readable name of the property displayed in the UI.
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Tooltip string associated with the property if the property is not surfaced in the GUI
        /// but is in a dialog box instead.  Not normally visible to the user.
        /// </summary>
        public string Tooltip
        {
            get { return this.tooltip; }
        }

        /// <summary>
        /// Human-readable description of the property.  Typically displayed as descriptive text
        /// in the GUI to the UI window, or a tooltip to the property in a property grid, etc...
        /// </summary>
        public string Description
        {
            get { return this.description; }
        }

        /// <summary>
        /// Property specification object used to surface properties in a property grid.  Null if not set
        /// by clients.
        /// </summary>
        public CcsPropertySpec Spec
        {
            get { return this.spec; }
        }

        #endregion

        #region Serialization and deserialization methods/properties

        /// <summary>
        /// Name used for serialization.
        /// </summary>
        public string XmlName
        {
            get { return this.xmlName; }
        }
        /// <summary>
        /// Value that should be written to the XML persistance file.
        /// </summary>
        public string XmlValue
        {
            get { return this.Value.ToString(); }
            set { this.Value = value; }
        }
        #endregion

        #region UI/property page interface methods...

        /// <summary>
        /// Adds the property to the "general dialog box" and/or property grid of the UI in property bags.
        /// </summary>
        /// <param name="propertyBag">Bag of common properties.</param>
        /// <param name="rank">Rank within the bag.</param>
        /// <param name="categoryName">Category for the property.</param>
        /// <param name="readOnly">true to make the UI widget read-only.</param>
        public void AddToPropertyBag(CcsPropertyBag propertyBag, byte rank, string categoryName, bool readOnly)
        {
            spec = propertyBag.Add(rank, null, Name, Tooltip, typeof(string), categoryName, Description,
                                   Value, readOnly, propertyGridEventHandler);
        }
        
        #endregion

        /// <summary>
        /// Changes the true value of the property and sends OnPropertyChange event to
        /// subscribers.
        /// </summary>
        /// <param name="newValue">New value of the property.</param>
        void SetValueAndNotifyClients(string newValue)
        {
            if (!this.windowTitle.Equals(newValue))
            {
                this.windowTitle = newValue;

                if ((this.IsEventNotificationDisabled == false)
                    && (this.propertyChangedListeners != null))
                {
                    this.propertyChangedListeners(this, System.EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Updates the value of corresponding property displayed in a property grid, the
        /// toolbar control, or a user-created GUI.
        /// </summary>
        /// <param name="newValue">New value to write to the property grid.</param>
        void UpdatePropertyGrid(string newValue)
        {
            if ((spec != null) && (spec.Value.Equals(newValue) == false))
            {
                spec.Value = newValue;

                if (this.propertyGridListeners != null)
                {
                    this.propertyGridListeners(this, System.EventArgs.Empty);
                }
            }
        }

        #endregion

        #region SimpleProperty event handling...

        /// <summary>
        /// Event handler called when the value of the property displayed in a property grid changes.
        /// 
        /// This method updates the value member function of the property and sends a PropertyChanged event to
        /// clients that have subscribed to the event.
        /// </summary>
        /// <param name="sender">Object that sent the value changing event.</param>
        /// <param name="setValue">true if the new value should be written to the value of the property.</param>
        /// <param name="e">Object wrapping the new value.</param>
        void ValueChanging(object sender, bool setValue, CcsPropertyValueEventArgs e)
        {
            if (setValue)
            {
                this.SetValueAndNotifyClients((string)e.Value);
            }
        }

        #endregion

        # region Clean-up code

        public void Dispose()
        {
            propertyGridEventHandler -= new SeltaRia.CcsPropertySpec.OnValueChangingHandler(this.ValueChanging);
        }
        #endregion
    }
}
