/*
 * Holds the sort order for the viewer as an EnumSortOptions value and shows it in the grid as a
 * drop-down list of display names. The Value setter stores the enum and raises OnPropertyChanged.
 * It then uses the enum's numeric value as an index into the list and writes that entry's text
 * into the spec. Grid edits arrive as text in ValueChanging and are matched against the list,
 * ignoring case and outer spaces. The position of the match is cast back to the enum. Saving uses
 * the enum's member names rather than the display text, so "LineAddress" is saved while the grid
 * shows "Line Address". The whole mapping depends on the list built in AddToPropertyBag being in
 * the same order as the enum's numeric values.
 */
using System;
using System.Windows.Forms;
using CacheTagRamViewer;
using SeltaRia;

namespace CacheTagRamViewer.Properties
{
    /// <summary>
    /// Class to encapsulate the property that manages how the CTRV data should be sorted
    /// </summary>
    public class CtrvProperty_SortBy : IUserConfigurableProperty, IDisposable
    {
        /// <summary>
        /// Default LineAddress, whose display text "Line Address" sits at list position 7. Passed to
        /// AddStringList as the initial index, so the grid entry starts on the stored order.
        /// </summary>
        private EnumSortOptions sortBy = EnumSortOptions.LineAddress;
        /// <summary>
        /// Suppresses only OnPropertyChanged. The value still changes, and no event is raised
        /// afterwards for changes made while it was set.
        /// </summary>
        bool isEventNotificationDisabled = false;

        string name = "Sort By";
        string tooltip = "Sort By";
        string description = "Data in the Cache Tag RAM Viewer can be sorted with one cache line per row, with no duplication of the cache line " +
            "data but all of the symbols resident in that cache line displayed in a single line of text, or with one symbol per row with a cache line " +
            "data appearing as many times as there are symbols that reside in it";
        /// <summary>
        /// Public, so other code can read or replace the list. The order of its entries is what
        /// ties display text to enum values in both directions.
        /// </summary>
        public CcsStringList SortByStringList = null;

        /// <summary>
        /// Null until AddToPropertyBag. UpdatePropertyGrid skips it and the list before then.
        /// </summary>
        CcsPropertySpec spec = null;
        string xmlName = "SortBy";

        public event EventHandler OnPropertyChanged;
        /// <summary>
        /// Raised only when the Value setter changes the text held by the spec; grid edits never
        /// raise it.
        /// </summary>
        public event EventHandler OnPropertyGridRefreshRequired;

        CcsPropertySpec.OnValueChangingHandler propertyGridEventHandler = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public CtrvProperty_SortBy()
        {
            // set up delegate handler
            propertyGridEventHandler += new CcsPropertySpec.OnValueChangingHandler(ValueChanging);

            // Created empty here. It gains its entries only when AddToPropertyBag runs, and the
            // Value setter indexes into it.
            SortByStringList = new CcsStringList(false);
        }

        /// <summary>
        /// Property that encapsulates how to sort the data in the CTRV
        /// Setting this property notifies property bag clients of the change
        /// </summary>
        public EnumSortOptions Value
        {
            get { return sortBy; }
            // OnPropertyChanged fires before the grid text is updated. The list must already be
            // filled by AddToPropertyBag whenever Value is set, because UpdatePropertyGrid looks
            // up the entry before it checks spec.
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
            // The enum's ToString gives the member name, such as "LineAddress", which is the form
            // the setter's branches compare against.
            get { return Value.ToString(); }
            set {
                // Each branch compares with a member name exactly, case included, so "lineaddress"
                // or the display text "Line Address" matches nothing. Text that matches no branch
                // leaves Value unchanged and raises no error. Every branch goes through Value, so
                // loading a setting also updates the grid when a spec exists.
                if (EnumSortOptions.CacheName.ToString().Equals(value))
                {
                    Value = EnumSortOptions.CacheName;
                }
                else if (EnumSortOptions.CoreId.ToString().Equals(value))
                {
                    Value = EnumSortOptions.CoreId;
                }
                else if (EnumSortOptions.IsDirty.ToString().Equals(value))
                {
                    Value = EnumSortOptions.IsDirty;
                }
                else if (EnumSortOptions.IsValid.ToString().Equals(value))
                {
                    Value = EnumSortOptions.IsValid;
                }
                else if (EnumSortOptions.LineAddress.ToString().Equals(value))
                {
                    Value = EnumSortOptions.LineAddress;
                }
                else if (EnumSortOptions.LRUway.ToString().Equals(value))
                {
                    Value = EnumSortOptions.LRUway;
                }
                else if (EnumSortOptions.SetNumber.ToString().Equals(value))
                {
                    Value = EnumSortOptions.SetNumber;
                }
                else if (EnumSortOptions.SymbolName.ToString().Equals(value))
                {
                    Value = EnumSortOptions.SymbolName;
                }
                else if (EnumSortOptions.WayNumber.ToString().Equals(value))
                {
                    Value = EnumSortOptions.WayNumber;
                }
            }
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
            // Adds the nine display names in the order the index casts assume: position 0 is "Core
            // ID" and position 8 is "Symbol Name".
            SortByStringList.Add("Core ID");
            SortByStringList.Add("Cache Name");
            SortByStringList.Add("Set Number");
            SortByStringList.Add("Way Number");
            SortByStringList.Add("Is Valid");
            SortByStringList.Add("Is Dirty");
            SortByStringList.Add("LRU Way");
            SortByStringList.Add("Line Address");
            SortByStringList.Add("Symbol Name");

            // Unlike the check box properties, this passes the instance itself rather than null as
            // the second argument. The stored order's value is its list position.
            spec = propertyBag.AddStringList(rank, this, Name, Tooltip, categoryName,
                    Description, SortByStringList, (ushort)sortBy, readOnly, propertyGridEventHandler);

        }

        /// <summary>
        /// Method to change the internal value and notify clients that the value has changed
        /// </summary>
        /// <param name="newValue">New EnumSortOptions value</param>
        void SetValueAndNotifyClients(EnumSortOptions newValue)
        {
            // only set value and notify clients if the value *has* changed
            if (sortBy != newValue)
            {
                // The field is written before the notification test, so a suppressed change is
                // still kept.
                sortBy = newValue;
                if (!IsEventNotificationDisabled)
                {
                    // Checked for null because invoking an event with no handlers would throw.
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
        /// <param name="newValue">New EnumSortOptions value</param>
        void UpdatePropertyGrid(EnumSortOptions newValue)
        {
            // Casting to ushort turns the enum's numeric value into a list position. For example,
            // a member whose value is 2 selects "Set Number", the third entry.
            ushort ui16SortOptionIdx = (ushort)newValue;
            string strUpdatedValue = (spec != null) ? SortByStringList[ui16SortOptionIdx] : null;

            // only update value in the property grid if it has changed
            if (spec != null)
            {
                // Compares display text rather than enum values, because the spec holds the list's
                // strings.
                if (!strUpdatedValue.Equals(spec.Value))
                {
                    // The list's selected index is then set to the same position, keeping the
                    // drop-down and the spec's text pointing at one entry.
                    spec.Value = strUpdatedValue;

                    // Update the drop down list - the mouse over text gets the index of the item in the list 
                    // to display
                    ((CcsPropertyCombobox)spec).SelectedIndex = SortByStringList.SelectedIndex = ui16SortOptionIdx;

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
                string strSortValue = (string)e.Value;
                // Trimming and lower-casing both sides lets " line ADDRESS " match "Line Address".
                // Inner spaces still count, so "LineAddress" does not match here.
                strSortValue = strSortValue.Trim().ToLower();

                // Counts list positions. The count at the match is cast to EnumSortOptions, so the
                // list order must follow the enum order.
                int ui16idx = 0;
                foreach (string strItem in SortByStringList)
                {
                    // Convert both items to lower case and remove whitespace
                    if (strItem.Trim().ToLower().Equals(strSortValue))
                    {
                        // This number item will correspond to the EnumSortOptions value as well
                        SetValueAndNotifyClients(((EnumSortOptions)ui16idx));
                        // Stops at the first match. Text that matches no entry leaves the value
                        // unchanged and raises no event. The spec is not rewritten on this path,
                        // and OnPropertyGridRefreshRequired is not raised.
                        break;
                    }
                    ui16idx++;
                }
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
            // Makes any Dispose call after the first do nothing.
            if (!this.disposed)
            {
                if (disposing) {
                        // Removes the constructor's ValueChanging delegate, because an equal
                        // delegate for the same method and instance is removed, leaving the field
                        // null.
                        propertyGridEventHandler -= new CcsPropertySpec.OnValueChangingHandler(ValueChanging);
                }
            }
            this.disposed = true;
        }
        #endregion

    }

}
