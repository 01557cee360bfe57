using System;
using System.Windows.Forms;

using SeltaRia;

namespace MMUPageTableViewer.Properties
{
    /// <summary>
    /// Encapsulates the MMUPageTableViewer SortBy property, which determines the column used to sort the
    /// data displayed in the MMU page table view.
    /// </summary>
    public class MptvProperty_SortBy : IUserConfigurableProperty, IDisposable
    {
        # region Variables

        EnumSortOptions sortBy = EnumSortOptions.LogicalAdrs;
        bool isEventNotificationDisabled = false;

        string name = "Sort By";
        string tooltip = "Sort By";
        string description = "Data in the MMU Page Table Viewer can be sorted by any of the table column headers.";
        public CcsStringList SortByStringList = null;
        CcsPropertySpec spec = null;

        string xmlName = "SortBy";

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
        public MptvProperty_SortBy()
        {
            this.propertyGridEventHandler += new CcsPropertySpec.OnValueChangingHandler(this.ValueChanging);
            this.SortByStringList = new CcsStringList(false);
        }
        #endregion

        #region General properties...

        /// <summary>
        /// The actual value of the property.  This is the value programmatic clients see.
        /// This value is associated with the various controls to allow the user to
        /// modify its value.
        /// </summary>
        public EnumSortOptions Value
        {
            get { return this.sortBy; }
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
            set
            {
                if (EnumSortOptions.ProcessId.ToString().Equals(value))
                {
                    this.Value = EnumSortOptions.ProcessId;
                }
                else if (EnumSortOptions.LogicalAdrs.ToString().Equals(value))
                {
                    this.Value = EnumSortOptions.LogicalAdrs;
                }
                else if (EnumSortOptions.PhysicalAdrs.ToString().Equals(value))
                {
                    this.Value = EnumSortOptions.PhysicalAdrs;
                }
                else if (EnumSortOptions.PageSize.ToString().Equals(value))
                {
                    this.Value = EnumSortOptions.PageSize;
                }
                else if (EnumSortOptions.DomainId.ToString().Equals(value))
                {
                    this.Value = EnumSortOptions.DomainId;
                }
                else if (EnumSortOptions.AccessPermission.ToString().Equals(value))
                {
                    this.Value = EnumSortOptions.AccessPermission;
                }
                else if (EnumSortOptions.UserPermission.ToString().Equals(value))
                {
                    this.Value = EnumSortOptions.UserPermission;
                }
                else if (EnumSortOptions.SystemPermission.ToString().Equals(value))
                {
                    this.Value = EnumSortOptions.SystemPermission;
                }
                else if (EnumSortOptions.TableType.ToString().Equals(value))
                {
                    this.Value = EnumSortOptions.TableType;
                }
                else if (EnumSortOptions.Attributes.ToString().Equals(value))
                {
                    this.Value = EnumSortOptions.Attributes;
                }
                else if (EnumSortOptions.EntryType.ToString().Equals(value))
                {
                    this.Value = EnumSortOptions.EntryType;
                }
                else if (EnumSortOptions.L1TableAdrs.ToString().Equals(value))
                {
                    this.Value = EnumSortOptions.L1TableAdrs;
                }
                else if (EnumSortOptions.L2TableAdrs.ToString().Equals(value))
                {
                    this.Value = EnumSortOptions.L2TableAdrs;
                }
            }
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
            this.SortByStringList.Add("Process ID");
            this.SortByStringList.Add("Logical Address");
            this.SortByStringList.Add("Physical Address");
            this.SortByStringList.Add("Page Size");
            this.SortByStringList.Add("Domain ID");
            this.SortByStringList.Add("Access Permission");
            this.SortByStringList.Add("User Permission");
            this.SortByStringList.Add("System Permission");
            this.SortByStringList.Add("Attributes");
            this.SortByStringList.Add("Table Type");
            this.SortByStringList.Add("Entry Type");
            this.SortByStringList.Add("L1 Table Address");
            this.SortByStringList.Add("L2 Table Address");
            spec = propertyBag.AddStringList(rank, this, Name, Tooltip, categoryName, Description, this.SortByStringList,
                                             (ushort)((int)Value - 1), readOnly, this.propertyGridEventHandler);
        }
        
        #endregion

        /// <summary>
        /// Changes the true value of the property and sends OnPropertyChange event to
        /// subscribers.
        /// </summary>
        /// <param name="newValue">New value of the property.</param>
        void SetValueAndNotifyClients(EnumSortOptions newValue)
        {
            if (this.sortBy != newValue)
            {
                this.sortBy = newValue;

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
        void UpdatePropertyGrid(EnumSortOptions newValue)
        {
            int newlySelectedIndex = (int)newValue - 1;
            string newlySelectedString = (this.spec != null) ? this.SortByStringList[(ushort)newlySelectedIndex] : null;

            if ((this.spec != null) && (this.spec.Value != null) && (this.spec.Value.Equals(newlySelectedString) == false))
            {
                this.spec.Value = newlySelectedString;
                ((CcsPropertyCombobox)this.spec).SelectedIndex = this.SortByStringList.SelectedIndex = newlySelectedIndex;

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
                string newSortBy = (string)e.Value;
                newSortBy = newSortBy.Trim().ToLower();
                int newSortByInt = 1;

                foreach (string str in this.SortByStringList)
                {
                    if (str.Trim().ToLower().Equals(newSortBy))
                    {
                        this.SetValueAndNotifyClients((EnumSortOptions)newSortByInt);
                        break;
                    }

                    newSortByInt++;
                }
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
