/*
 * Holds a choice between two display modes, RowPerCacheLine by default, and shows it in the
 * property grid as a string list whose positions stand for the enum's values. Changes made in code
 * go through Value, which stores the enum and raises OnPropertyChanged. It then maps the enum to
 * its list entry by numeric value and writes that label and index into the grid entry. Edits in
 * the grid come back as label strings to ValueChanging, which finds the matching entry by position
 * and turns that position back into the enum. The labels are added in AddToPropertyBag, while XML
 * stores the enum member name instead.
 */
using System;

using SeltaRia;

namespace CacheTagRamViewer.Properties
{
    /// <summary>
    /// Display mode property for Cache, Tag and Ram views
    /// </summary>
    public class CtrvProperty_DisplayMode : IUserConfigurableProperty, IDisposable
    {
        /// <summary>
        /// Passed to AddStringList as the initial index, so the grid entry starts on the stored
        /// mode; the default selects the first entry, "Row Per Cache Line".
        /// </summary>
        private EnumDisplayModes displayMode = EnumDisplayModes.RowPerCacheLine;
        /// <summary>
        /// Gates only OnPropertyChanged; the field and the grid are still updated while it is true.
        /// </summary>
        private Boolean isEventNotificationDisabled = false;

        // Properties supporting the CCS property component
        private const string name = "Display Mode";
        /// <summary>
        /// Same text as the name, so the grid repeats the name as its tooltip.
        /// </summary>
        private const string tooltip = "Display Mode";
        private const string description = "In Row Per Symbol display mode, only cache lines that contain addresses with " +
                                           "symbols defined are displayed, with each symbol in a separate row." +
                                           "In Row Per Cache Line display mode, each cache line is shown on a unique row with all " +
                                           "of its symbols shown in a string separated by commas";
        /// <summary>
        /// The order of its entries is the mapping between list positions and enum values that
        /// UpdatePropertyGrid and ValueChanging both rely on.
        /// </summary>
        public CcsStringList DisplayModeStringList = null;
        /// <summary>
        /// While this is null, UpdatePropertyGrid writes nothing to the grid and raises no refresh
        /// event.
        /// </summary>
        private CcsPropertySpec spec = null; // Will be set by AddPropertyToPropertyBag(). Is a reference to the property bag item for this instance of the property/
        /// <summary>
        /// Element name in the configuration file; the stored text under it is the enum member name
        /// from XmlValue.
        /// </summary>
        private const string xmlName = "DisplayMode";
        /// <summary>
        /// Created in the constructor and passed to AddStringList, so that a selection in the grid
        /// reaches ValueChanging.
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
        public CtrvProperty_DisplayMode()
        {
            this.propertyGridEventHandler += new CcsPropertySpec.OnValueChangingHandler(this.ValueChanging);
            // Starts empty; entries are appended only in AddToPropertyBag, and each call appends
            // both labels again.
            this.DisplayModeStringList = new CcsStringList(false);
        }

        #region Accessors to CtrvProperty_DisplayMode

        /// <summary>
        /// Returns the current value.
        /// </summary>
        public EnumDisplayModes Value
        {
            get{return this.displayMode;}
            set
            {
                // The field and event come first, so listeners see the new mode. The grid step
                // then runs even when the mode was unchanged, which brings a grid entry that
                // differs back in line.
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

        #endregion //Accessors to CtrvProperty_DisplayMode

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
            get { return tooltip; }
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
        /// XmlName used to identify the corresponding element in a configuration file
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
            // Writes the enum member name, e.g. "RowPerSymbol", not the spaced display label.
            get { return Value.ToString(); }
            set
            {
                // This is an exact, case-sensitive match against the enum name. Any other text,
                // including "rowpersymbol", the label "Row Per Symbol" or null, falls back to
                // RowPerCacheLine instead of failing.
                if(EnumDisplayModes.RowPerSymbol.ToString().Equals(value))
                {
                    Value = EnumDisplayModes.RowPerSymbol;
                }
                else
                {
                    Value = EnumDisplayModes.RowPerCacheLine;
                }
            }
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
            // The enumerator, has too be of the type string, since we are using a string list.
            // so make sure the items are added in the below order as the enum values, since there is no way
            // to tell the below which index needs to be marked as the current element.
            DisplayModeStringList.Add("Row Per Cache Line");
            // Append order fixes positions 0 and 1, which are treated as enum values. A new mode
            // needs its label added at the position equal to its numeric enum value.
            DisplayModeStringList.Add("Row Per Symbol");
            
            // The returned spec is kept for UpdatePropertyGrid, and the string list supplies the
            // choices the grid offers.
            this.spec = propertyBag.AddStringList(rank, this, Name, Tooltip, categoryName, Description, 
                                                  DisplayModeStringList, (UInt16) this.displayMode, readOnly, this.propertyGridEventHandler);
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
        private void SetValueAndNotifyClients(EnumDisplayModes newValue)
        {
            // An equal mode skips both the store and the event, so repeated sets of the same mode
            // notify at most once.
            if (this.displayMode != newValue)
            {
                this.displayMode = newValue;

                // Notify view logic that the property has been modified
                if (this.isEventNotificationDisabled == false && OnPropertyChanged != null)
                {
                    // Raised synchronously on the caller's thread, with the field already holding
                    // the new mode.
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
        private void UpdatePropertyGrid(EnumDisplayModes newValue)
        {
            // We need to grab the index of the new value and index it
            // into the string list
            UInt16 modeIndex = (UInt16)newValue;
            // The enum's numeric value is used directly as the list position. For example,
            // RowPerSymbol at position 1 yields "Row Per Symbol", and that label is what gets
            // compared with the grid's current value.
            string modeLabel = (this.spec != null) ? DisplayModeStringList[modeIndex] : null;

            // Should always check to see if the grid points to this object
            // but we haven't implemented a way to de-reference it when it is
            // removed from the property grid so at least check for null.
            if (this.spec != null && !modeLabel.Equals(this.spec.Value))
            {
                // Store the new value in the property grid
                this.spec.Value = modeLabel;

                // Update the string list to have it's current index equal to the
                // new enum value's index.
                this.DisplayModeStringList.SelectedIndex = modeIndex;


                // Notification to the client that the property grid requires a refresh
                if (OnPropertyGridRefreshRequired != null)
                {
                    // Raised only when a grid entry exists and held a different label. Both
                    // spec.Value and SelectedIndex are already updated when listeners run.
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
            // Only a true setValue is acted on.
            if (setValue == true)
            {
                // The cast assumes the grid reports the selection as a label string.
                string stringValue = (string)e.Value;
                // Both sides are trimmed and lower-cased, so the match ignores case and
                // surrounding spaces. For example, " ROW PER SYMBOL" matches the second entry.
                stringValue = stringValue.Trim().ToLower();
                // Counts list positions during the walk; the count at the match is the enum value
                // chosen.
                int index = 0;

                foreach (string value in DisplayModeStringList)
                {

                    if (value.Trim().ToLower().Equals(stringValue))
                    {
                        // For example, "row per symbol" matches at index 1 and gives
                        // (EnumDisplayModes)1. Only the field and OnPropertyChanged are touched,
                        // because the grid already shows the choice.
                        SetValueAndNotifyClients((EnumDisplayModes)index);
                        // Stops at the first match, so if repeated AddToPropertyBag calls have
                        // duplicated the labels, the earliest position wins and the index stays
                        // within the first pair.
                        break;
                    }

                    // If nothing matches, the loop ends with the mode unchanged and no event
                    // raised.
                    index++;
                }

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
                    // Delegates compare by target and method, so this removes the ValueChanging
                    // delegate added in the constructor and leaves the field null.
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
