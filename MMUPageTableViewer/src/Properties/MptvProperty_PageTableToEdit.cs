/*
 * Stores which page table level is being edited, 0 for level 1 or 1 for level 2, and shows it in
 * the property grid as a two-entry drop-down list. The entries are added in AddToPropertyBag. Grid
 * selections are matched back to their index by comparing text, ignoring case and surrounding
 * whitespace. Value and XmlValue set the index directly and also move the grid selection.
 * OnPropertyChanged fires on each change unless notification is disabled, and no target memory is
 * read or written.
 */
using System;
using CodeComposer;
using SeltaRia;

namespace MMUPageTableViewer.Properties
{
    public class MptvProperty_PageTableToEdit : IUserConfigurableProperty, IDisposable
    {
        #region Fields
        /// <summary>
        /// Index into PageTableToEditStringList: 0 selects Level 1, 1 selects Level 2.
        /// </summary>
        private int pteType = 0;
        private bool isEventNotificationDisabled = false;
        #endregion

        #region IUserConfigurableProperty Members
        private string name = "Page Table To Edit";
        private string tooltip = "Page Table To Edit";
        private string description = "Specifies whether the entry being edited is from the Level 1 (master) page table or the Level 2 page table it points to.  Level 1 page table entries can optionally specify the base address of a Level 2 page table which splits up the Level 1 page frame into smaller regions.";
        /// <summary>
        /// Filled only in AddToPropertyBag, so it is empty before that call, and UpdatePropertyGrid
        /// does nothing while it is empty.
        /// </summary>
        public CcsStringList PageTableToEditStringList = null;
        private CcsPropertySpec spec = null;
        private string xmlName = "PageTableToEdit";
        private event EventHandler OnPropertyChangedTracker = null;
        private event EventHandler OnPropertyGridRefreshRequiredTracker = null;
        private CcsPropertySpec.OnValueChangingHandler propertyGridEventHandler = null;
        #endregion

        #region Constructor
        public MptvProperty_PageTableToEdit()
        {
            // Initialize event handler for when the property value in the grid changes
            //
            propertyGridEventHandler += new CcsPropertySpec.OnValueChangingHandler(ValueChanging);

            PageTableToEditStringList = new CcsStringList(false);   // Not sorted, no duplicates
        }
        #endregion

        #region Accessors and Mutators
        public int Value
        {
            get
            {
                return pteType;
            }
            set
            {
                // Observers are notified before the grid selection moves; both steps are skipped
                // when nothing changed.
                SetValueAndNotifyClients(value);
                UpdatePropertyGrid(value);
            }
        }

        public bool IsEventNotificationDisabled
        {
            get
            {
                return isEventNotificationDisabled;
            }
            set
            {
                isEventNotificationDisabled = value;
            }
        }
        #endregion

        #region IUserConfigurableProperty Interface Properties
        public string Name
        {
            get
            {
                return name;
            }
        }

        public string Tooltip
        {
            get
            {
                return tooltip;
            }
        }
        public string Description
        {
            get
            {
                return description;
            }
        }
        public CcsPropertySpec Spec
        {
            get
            {
                return spec;
            }
        }
        #endregion

        #region XML ReadBack Properties
        public string XmlName
        {
            get
            {
                return xmlName;
            }
        }
        public string XmlValue
        {
            get
            {
                // Saved as the decimal index, e.g. "1" for Level 2.
                return Value.ToString();
            }
            set
            {
                // Any integer is accepted; an index outside the list is still stored, but the grid
                // selection stays where it was.
                Value = Int32.Parse(value);
            }
        }
        #endregion

        #region IUserConfigurableProperty Interface Methods
        public void AddToPropertyBag(CcsPropertyBag propertyBag, byte rank, string categoryName, bool readOnly)
        {
            // The order of these two calls fixes the index each entry maps to.
            PageTableToEditStringList.Add("Level 1 (Master) Page Table Entry");    // Index 0
            PageTableToEditStringList.Add("Level 2 Page Table Entry");             // Index 1
            // The current pteType becomes the initial selection, and the returned spec is what
            // UpdatePropertyGrid later writes to.
            spec = propertyBag.AddStringList(rank,
                                             this,
                                             Name,                              // Name
                                             Tooltip,                           // Tooltip
                                             categoryName,                      // Category
                                             Description,                       // Description
                                             PageTableToEditStringList,        // string list to display
                                             (UInt16)pteType,                   // Initial index to select
                                             readOnly,                          // Read Only
                                             propertyGridEventHandler);         // OnValueChanged handler
        }

        #endregion

        #region Event Notification Support
        // Any client who wants to observe the page to edit should add their event handler here
        public event EventHandler OnPropertyChanged
        {
            add
            {
                OnPropertyChangedTracker += value;
            }
            remove
            {
                OnPropertyChangedTracker -= value;
            }
        }

        public event EventHandler OnPropertyGridRefreshRequired
        {
            add
            {
                OnPropertyGridRefreshRequiredTracker += value;
            }
            remove
            {
                OnPropertyGridRefreshRequiredTracker -= value;
            }
        }
        #endregion

        #region IUserConfigurableProperty Interface Method Implementations
        #region Implementation Helper Methods
        private void SetValueAndNotifyClients(int newValue)
        {
            if (pteType != newValue)
            {
                pteType = newValue;
                if ((!IsEventNotificationDisabled) &&
                    (OnPropertyChangedTracker != null))
                {
                    OnPropertyChangedTracker(this, EventArgs.Empty);
                }
            }
        }

        private void UpdatePropertyGrid(int newValue)
        {
            // The cast comes before the range check, so a negative int such as -1 wraps to 65535
            // and is rejected as an index.
            UInt16 tempVal = (UInt16)newValue;
            if (PageTableToEditStringList.Count > 0)
            {
                if (tempVal < PageTableToEditStringList.Count)
                {
                    string tableToEditStrVal = PageTableToEditStringList[tempVal];
                    // spec.Value holds the index itself, and the list's SelectedIndex is moved
                    // with it so that both agree.
                    if ((spec != null) && (!spec.Value.Equals(tempVal)))
                    {
                        spec.Value = tempVal;
                        PageTableToEditStringList.SelectedIndex = tempVal;
                        if (OnPropertyGridRefreshRequiredTracker != null)
                        {
                            OnPropertyGridRefreshRequiredTracker(this, EventArgs.Empty);
                        }
                    } // Change required to property grid display AND string list
                }   // UInt16Val is a valid index
            }  // Did we initialize the string list above?
        }
        #endregion
        #endregion

        #region CcsPropertyGridEventHandler
        private void ValueChanging(object sender, bool setValue, CcsPropertyValueEventArgs e)
        {
            if (setValue)
            {
                Int32 index = 0;
                // The grid reports the text of the chosen entry, not its index.
                string oldSelectedStr = (string)e.Value;
                oldSelectedStr = oldSelectedStr.Trim().ToLower();
                // Walks the list in order so that index equals the matching position; text with no
                // match leaves the value unchanged.
                foreach (string pageTableToEditStr in PageTableToEditStringList)
                {
                    if (pageTableToEditStr.Trim().ToLower().Equals(oldSelectedStr))
                    {
                        // Only the stored index and observers change here; the grid already shows
                        // this choice, so UpdatePropertyGrid is not called.
                        SetValueAndNotifyClients(index);
                        break;
                    }
                    index++;
                }
            }
        }
        #endregion
        #region IDisposable Members
        public void Dispose()
        {
            // A delegate built from the same method and target compares equal, so this removes
            // ValueChanging from the field's delegate.
            propertyGridEventHandler -= new CcsPropertySpec.OnValueChangingHandler(ValueChanging);
        }
        #endregion
    }
}
