using System;
using System.Windows.Forms;

using SeltaRia;
using CcsMemoryServer;


namespace MMUPageTableViewer.Properties
{
    /// <summary>
    /// Encapsulates the MMUPageTableViewer TimePromptConfiguration property, which specifies the number of seconds the
    /// estimated time to read second-level page tables must exceed before a warning prompt is displayed (0 turns the
    /// prompt off).
    /// </summary>
    public class MptvProperty_TimePromptConfiguration : IUserConfigurableProperty, IDisposable
    {
        # region Variables

        ulong numSecondsBeforePrompting = 30;
        string userEnteredText = "";
        bool isEventNotificationDisabled = false;

        string name = "Time Prompt Configuration";
        string tooltip = "Time Prompt Configuration: number of seconds the estimated time to read L2 page tables must exceed" +
                         " before warning prompt displayed.";
        string description = "Enter a value of 0 to turn off warning prompt, or the number of seconds the estimated time to" +
                             " read L2 page tables must exceed before warning prompt is displayed.";
        CcsPropertySpec spec = null;

        string xmlName = "TimePromptConfiguration";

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
        public MptvProperty_TimePromptConfiguration()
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
        public ulong Value
        {
            get { return this.numSecondsBeforePrompting; }
            set
            {
                SetValueAndNotifyClients(value);
                UpdatePropertyGrid(value.ToString());
            }
        }

        public string UserEnteredText
        {
            get { return this.userEnteredText; }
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
                string str = value;

                if (str.StartsWith("0x"))
                {
                    str = str.Substring(2, (str.Length - 2));
                    this.Value = UInt64.Parse(str, System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    this.Value = UInt64.Parse(str);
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
            spec = propertyBag.Add(rank, null, Name, Tooltip, typeof(string), categoryName,
                                   Description, this.Value.ToString(), readOnly,
                                   this.propertyGridEventHandler);
        }
        
        #endregion

        /// <summary>
        /// Changes the true value of the property and sends OnPropertyChange event to
        /// subscribers.
        /// </summary>
        /// <param name="newValue">New value of the property.</param>
        void SetValueAndNotifyClients(ulong newValue)
        {
            if (this.numSecondsBeforePrompting != newValue)
            {
                this.numSecondsBeforePrompting = newValue;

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
        /// Called when the target is halted; re-evaluates the text last entered by the user.
        /// </summary>
        public void UpdateOnTargetHalt()
        {
            EvaluateUserEnteredText(null);
        }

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
                this.userEnteredText = (string)e.Value;
                EvaluateUserEnteredText(sender);
            }
        }

        void EvaluateUserEnteredText(object propertyDescriptorOrNull)
        {
            if (userEnteredText.Length > 0)
            {
                string newText = this.userEnteredText.ToLower().Trim();
                UInt64 temp = 0;

                try
                {
                    if (newText.StartsWith("0x"))
                    {
                        newText = newText.Substring(2, (newText.Length - 2));
                        temp = UInt64.Parse(newText, System.Globalization.NumberStyles.HexNumber);
                    }
                    else
                    {
                        temp = UInt64.Parse(newText);
                    }

                    this.SetValueAndNotifyClients(temp);
                }
                catch (System.Exception e)
                {
                    string message = e.Message;
                    MessageBox.Show(message);
                }
            }
        }

        /// <summary>
        /// Called when the target has finished evaluating a C expression.
        /// </summary>
        /// <param name="ccsCExprEvalRequestDescriptor">Descriptor that contains the expression pushed to the target
        /// and result returned by the target.</param>
        public void OnCcsCExpressionEvaluationCompleteHandler(object ccsCExprEvalRequestDescriptor)
        {
            CcsCExprEvalRequestDescriptor desc = ccsCExprEvalRequestDescriptor as CcsCExprEvalRequestDescriptor;

            if (desc.RequestStatus == EnumCcsMemoryRequestStates.Successful)
            {
                long value = desc.GetLong();
                ulong newValue = (ulong)value;

                if (value < 0)
                {
                    newValue = (ulong)(0xFFFFffff & value);
                }

                SetValueAndNotifyClients(newValue);
            }
            else
            {
                MessageBox.Show(desc.ErrorInfoString);
            }
        }

        /// <summary>
        /// Called when target completes a memory request.  This implementation does nothing.
        /// </summary>
        /// <param name="ccsMemoryRequestDescriptor">Object containing method argument information and/or results.</param>
        /// <param name="requestStartAdrs">Target address read or written.</param>
        /// <param name="requestLengthInMAUs">Number of MAUs read or written.</param>
        public void OnCcsMemoryRequestCompleteHandler(object ccsMemoryRequestDescriptor, long requestStartAdrs,
                                                      long requestLengthInMAUs)
        {
            // Do nothing.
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
