/*
 * Holds the foreground colour used to draw symbols for one core. There is one instance per core,
 * told apart by the core id given to the constructor. Setting Value stores the colour and raises
 * OnPropertyChanged, then writes it into a spec of type Color in the property bag and raises
 * OnPropertyGridRefreshRequired. Edits in the grid come back through ValueChanging and update only
 * the field and the change event. For saving, named colours are written by name and all others as
 * "0x" followed by the hexadecimal ARGB value; the setter reads either form back.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SeltaRia;

namespace CacheTagRamViewer.Properties
{
    /// <summary>
    /// Class to encapsulate the property that controls the color that symbols are drawn with
    /// </summary>
    public class CtrvProperty_SymbolColor : IUserConfigurableProperty, IDisposable
    {
        /// <summary>
        /// Only a starting value; the constructor always replaces it with its argument.
        /// </summary>
        private string strCoreId = "0";

        /// <summary>
        /// Blue is a named colour, so until it is changed XmlValue saves it as "Blue".
        /// </summary>
        private System.Drawing.Color symbolColor = System.Drawing.Color.Blue;
        /// <summary>
        /// Suppresses only OnPropertyChanged. The colour still changes, and nothing is raised later
        /// for the missed changes.
        /// </summary>
        bool isEventNotificationDisabled = false;

        string name = "Symbol Color";
        string tooltip = "Symbol Color";
        string description = "When Show Symbols is true, determines the foreground color that symbols such as labels are displayed with.";

        /// <summary>
        /// Null until AddToPropertyBag runs. UpdatePropertyGrid tests for this and skips the grid
        /// before then.
        /// </summary>
        CcsPropertySpec spec = null;
        string xmlName = "SymbolColor";

        public event EventHandler OnPropertyChanged;
        public event EventHandler OnPropertyGridRefreshRequired;

        CcsPropertySpec.OnValueChangingHandler propertyGridEventHandler = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public CtrvProperty_SymbolColor(string strCoreId)
        {
            // set up delegate handler
            propertyGridEventHandler += new CcsPropertySpec.OnValueChangingHandler(ValueChanging);

            // Adjust the name to suit the core
            this.strCoreId = strCoreId;
            // For example, core id "1" gives the display name "Symbol Color (Core 1)". XmlName
            // stays "SymbolColor" for every core, so only Name and StrCoreId differ between
            // instances.
            name = name + " (Core " + this.strCoreId + ")";
        }

        /// <summary>
        /// Read-only, so the core an instance belongs to is fixed at construction.
        /// </summary>
        public string StrCoreId
        {
            get { return strCoreId; }
        }

        /// <summary>
        /// Property that encapsulates the color used to display symbol names and labels
        /// Setting this property notifies property bag clients of the change
        /// </summary>
        public System.Drawing.Color Value
        {
            get { return symbolColor; }
            // OnPropertyChanged is raised before the spec changes, so subscribers read the new
            // colour while the grid may still show the old one. Setting an equal colour raises
            // neither event.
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
        /// Property that returns the CcsPropertySpec for the propert bag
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
            get
            {
                String strColorValue = "";
                // IsNamedColor is true only for colours made from a name, not for those built with
                // FromArgb, even when the ARGB value matches a named colour. For example,
                // Color.FromArgb(255, 0, 0, 255) is saved as "0xFF0000FF", not "Blue". Hex
                // formatting of a negative int gives its two's-complement digits, so opaque red,
                // -65536, is written as "0xFFFF0000".
                if (Value.IsNamedColor)
                    strColorValue = Value.Name;
                else
                    // Internally in .Net it stores colors as 32 bits, so we can save it as int, being
                    // careful not to save the negative sign
                    strColorValue = "0x" + Value.ToArgb().ToString("X");
                return strColorValue;
            }
            set
            {
                // Only a lower-case "0x" prefix selects the hex branch. Any other text, "0X"
                // included, is treated as a colour name.
                if (value.StartsWith("0x"))
                {
                    int i32Color;
                    // HexNumber does not accept the "0x" prefix, hence the Substring. Eight digits
                    // are read as a signed int, so "FFFF0000" comes back as -65536, the same value
                    // ToArgb produced. More than eight digits throws OverflowException, and
                    // non-hex text throws FormatException.
                    i32Color = Int32.Parse(value.Substring(2, value.Length - 2),
                        System.Globalization.NumberStyles.HexNumber);  // Hex with NO leading zeroes;
                    // FromArgb(int) takes all 32 bits including alpha, so transparency survives
                    // the round trip. The result is not a named colour.
                    Value = System.Drawing.Color.FromArgb(i32Color);
                }
                else
                {
                    // Text without the prefix, such as "Blue", goes to Color.FromName.
                    Value = System.Drawing.Color.FromName(value);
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
        public void AddToPropertyBag(CcsPropertyBag propertyBag, byte rank, string categoryName,
            bool readOnly)
        {
            // The current Value is the spec's starting colour, so load the saved value first if
            // the grid should show it.
            spec = propertyBag.Add(rank, null, Name, Tooltip, typeof(System.Drawing.Color), categoryName,
                Description, Value, readOnly, propertyGridEventHandler);

        }

        /// <summary>
        /// Method to change the internal value and notify clients that the value has changed
        /// </summary>
        /// <param name="newValue">New System.Drawing.Color value</param>
        void SetValueAndNotifyClients(System.Drawing.Color newValue)
        {
            // Color.Equals compares name and state as well as ARGB. A named Blue and an unnamed
            // colour with the same ARGB therefore count as different, and the change is still
            // stored and reported.
            if (!symbolColor.Equals(newValue))
            {
                symbolColor = newValue;
                // Checked after the field is written, so suppression hides the event but not the
                // change.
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
        /// <param name="newValue">New System.Drawing.Color value</param>
        void UpdatePropertyGrid(System.Drawing.Color newValue)
        {
            // only update value in the property grid if it has changed
            if ((spec != null) && (!spec.Value.Equals(newValue)))
            {
                // Written only when spec exists and holds a different colour. Only then is a grid
                // refresh requested.
                spec.Value = newValue;
                if (OnPropertyGridRefreshRequired != null)
                {
                    OnPropertyGridRefreshRequired(this, EventArgs.Empty);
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
                // Expects a boxed Color from the grid. The spec is not written back and no refresh
                // event is raised.
                SetValueAndNotifyClients((System.Drawing.Color)e.Value);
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
            // A second Dispose call does nothing.
            if (!this.disposed)
            {
                if (disposing) {
                        // Removes the delegate added in the constructor, since a new delegate for
                        // the same method and instance compares equal; the field becomes null.
                        propertyGridEventHandler -= new CcsPropertySpec.OnValueChangingHandler(ValueChanging);
                }
            }
            this.disposed = true;
        }
        #endregion

    }

}
