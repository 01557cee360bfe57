using System;
using System.Windows.Forms;
using CodeComposer;
using CcsMemoryServer.RequestDescriptorClassesAndInterfaces;
using CcsMemoryServerCOMInterface;
using SeltaRia;

namespace MMUPageTableViewer.Properties
{
    public class MptvProperty_MinAdrsToDisplay : IUserConfigurableProperty, ICcsMemoryRequestClient, IDisposable
    {
        #region Fields
        private MptvPropertyMgr propertyMgr = null;
        private MptvDspTaskItem dspTaskItem = null;
        private CcsMemoryServer.ICcsMemoryRequestParameters memRequestParams = null;
        private UInt64 minAdrsToDisplay = 0;
        private MptvProperty_MaxAdrsToDisplay maxAdrsObj = null;
        private string userEnteredText = "";
        private bool isEventNotificationDisabled = false;
        #endregion

        #region IUserConfigurableProperty Members
        private string name = "Min. Physical Adrs to Display";
        private string tooltip = "Min. Physical Address to Display";
        private string description = "Only page table entries for physical addresses >= this adrs are displayed.  Prefix hex numbers with 0x.  Symbolic names and C expressions can be used to specify the adrs.  Hit the Escape key torevert to the default value";
        private CcsPropertySpec spec = null;
        private string xmlName = "MinPhysicalAdrsToDisplay";
        private event EventHandler OnPropertyChangedTracker = null;
        private event EventHandler OnPropertyGridRefreshRequiredTracker = null;
        private CcsPropertySpec.OnValueChangingHandler propertyGridEventHandler = null;
        #endregion

        #region Constructor
        public MptvProperty_MinAdrsToDisplay(MptvDspTaskItem dspTaskItem, MptvPropertyMgr propertyMgr)
        {
            this.dspTaskItem = dspTaskItem;
            this.propertyMgr = propertyMgr;
            // Initialize event handler for when the property value in the grid changes
            //
            propertyGridEventHandler += new CcsPropertySpec.OnValueChangingHandler(ValueChanging);

            // Initialize memory request parameters
            //
            memRequestParams = new CcsMemoryRequestParameters(0,                                    // No wait ( run free or halt?)
                                                        enumDspValueType.DRT_INT4U,                 // Value is unsigned 4 bytes:  DRT is the ExpressionAnalyzer enum for DSP <-> Host data representation types
                                                        EnumMemoryViews.CCS_Memory_Standard_View,   // No local memory munging of data to make things look like they're in target memory order (e.g. as strings)
                                                        0,                                          // No Code Composer stall behavior depth
                                                        DSP_VALUE_FMT.DSFmtDecimal,                 // Value Format is Decimal
                                                        0);                                         // Null strings allowed
        }
        #endregion

        #region Accessors and Mutators
        public UInt64 Value
        {
            get
            {
                return minAdrsToDisplay;
            }
            set
            {
                SetValueAndNotifyClients(value);
                UpdatePropertyGrid("0x" + value.ToString("X8"));
            }
        }

        public MptvProperty_MaxAdrsToDisplay MaxAdrsObj
        {
            get
            {
                return maxAdrsObj;
            }
            set
            {
                maxAdrsObj = value;
            }
        }

        public string UserEnteredText
        {
            get
            {
                return userEnteredText;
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
                return "0x" + Value.ToString("X8");
            }
            set
            {
                string tempStr = value;

                if (tempStr.StartsWith("0x"))
                {
                    tempStr = tempStr.Substring(2, tempStr.Length - 2);
                    Value = UInt64.Parse(tempStr, System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    Value = UInt64.Parse(tempStr);
                }
            }
        }
        #endregion

        #region IUserConfigurableProperty Interface Methods
        public void AddToPropertyBag(CcsPropertyBag propertyBag, byte rank, string categoryName, bool readOnly)
        {
            spec = propertyBag.Add(rank,                    // Rank
                                    null,
                                    this.Name,              // Name
                                    this.Tooltip,           // Tooltip
                                    typeof(string),         // Value type
                                    categoryName,           // Category
                                    this.Description,       // Description
                                    "0x" + this.Value.ToString("X"),
                                    readOnly,               // Read Only
                                    propertyGridEventHandler);     // OnValueChanged handler
        }

        #endregion
        /// <summary>
        /// Gets the minimum address that exists in a PhysicalStopCriteria memory device
        /// </summary>
        /// <param name="dspTaskItem">The MmuPageTableViewer task currently running</param>
        /// <returns>The minimum address that exists in the device, or 0 if any error occurs or the memory device supports all addresses</returns>
        public UInt64 GetMinAdrsInDevice(MptvDspTaskItem dspTaskItem)
        {
            UInt64 minAdrs = 0;

            if (dspTaskItem != null)
            {
                minAdrs = uint.MaxValue;
                UInt64 tempAdrs = 0;
                CcsMemoryServer.CcsTargetDeviceInfo deviceInfo = dspTaskItem.MemoryServer.Target.Info;
                for (short id = 0; id < deviceInfo.NumMemoryPages; id++)
                {
                    tempAdrs = deviceInfo.GetMinAdrsInMemoryPage(id);
                    if (tempAdrs < minAdrs)
                    {
                        minAdrs = tempAdrs;
                    }
                }
            }
            return minAdrs;
        }
        #region Event Notification Support
        // Any client who wants to observe the Min Address value should add their event handler here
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
        // This method should not be used to change the value if IsEventNotificationDisabled == true
        private void SetValueAndNotifyClients(UInt64 newValue)
        {
            if (minAdrsToDisplay != newValue)
            {
                minAdrsToDisplay = newValue;
                if ((!IsEventNotificationDisabled) &&
                    (OnPropertyChangedTracker != null))
                {
                    OnPropertyChangedTracker(this, EventArgs.Empty);
                }
            }
        }

        private void UpdatePropertyGrid(string newValue)
        {
            if ((spec != null) && (!spec.Value.Equals(newValue)))
            {
                spec.Value = newValue;
                if (OnPropertyGridRefreshRequiredTracker != null)
                {
                    OnPropertyGridRefreshRequiredTracker(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        /// <summary>
        /// Called when target halts.  This causes updates in C expression variable values to take effect in this control
        /// </summary>
        public void UpdateOnTargetHalt()
        {
            EvaluateUserEnteredText(null);
        }
        #endregion

        #region CcsPropertyGridEventHandler
        private void ValueChanging(object sender, bool setValue, CcsPropertyValueEventArgs e)
        {
            if (setValue)
            {
                userEnteredText = (string)e.Value;
                EvaluateUserEnteredText(sender);
            }
        }

        private void EvaluateUserEnteredText(object propertyDescriptorOrNull)
        {
            if (userEnteredText.Length > 0)
            {
                string lowerCaseText = userEnteredText.ToLower().Trim();
                UInt64 tempAddress = 0;
                bool evalCExprRequestIssued = false;
                bool exceptionOccurred = false;

                try
                {
                    if (lowerCaseText.StartsWith("0x"))
                    {
                        lowerCaseText = lowerCaseText.Substring(2, lowerCaseText.Length - 2);
                        tempAddress = UInt64.Parse(lowerCaseText, System.Globalization.NumberStyles.HexNumber);
                    }
                    else
                    {
                        tempAddress = UInt64.Parse(lowerCaseText);
                    }
                    SetValueAndNotifyClients(tempAddress);

                    // Check to see if user entered a bogus value (max adrs < min adrs), and display
                    // an error message and return the max adrs to its old value if that is the case.
                    //
                    if (maxAdrsObj != null)
                    {
                        if (tempAddress > maxAdrsObj.Value)
                        {
                            // Set the max adrs value back to what it was and then set the property grid and properties to the old value directly
                            propertyMgr.DisplayErrorMessage(Spec, "Max. Address Less Than Min. Address", "Maximum Address (0x" + maxAdrsObj.Value.ToString("X") + ") < Minimum Address (0x" + tempAddress.ToString("X") + ")", evalCExprRequestIssued);
                        }
                    }
                }
                catch (Exception exc)
                {
                    string ignoreMessage = exc.Message;
                    exceptionOccurred = true;
                }
                if (exceptionOccurred)
                {
                    dspTaskItem.MemoryServer.RequestCExpressionEvaluation(this, userEnteredText, memRequestParams, this, propertyDescriptorOrNull);
                }
            }
        }
        #endregion

        #region ICcsMemoryRequestClient Members
        public void OnCcsCExpressionEvaluationCompleteHandler(object ccsCExprEvalRequestDescriptor)
        {
            CcsMemoryServer.CcsCExprEvalRequestDescriptor cExprRequestDesc = ccsCExprEvalRequestDescriptor as CcsMemoryServer.CcsCExprEvalRequestDescriptor;
            // Get the client tag object, which is set if the user made the request via edit and the request failed...
            //
            bool evalCExprRequestIssued = false;
            if (cExprRequestDesc.ClientTagObject != null)
            {
                evalCExprRequestIssued = true;
            }

            if (cExprRequestDesc.RequestStatus == CcsMemoryServer.EnumCcsMemoryRequestStates.CcsMemReqState_Complete)
            {
                Int64 tempVal = cExprRequestDesc.GetLong();
                UInt64 tempAdrs = (UInt64)tempVal;
                if (tempVal < 0)
                {
                    tempAdrs = (UInt64)(uint.MaxValue & tempVal);
                }
                SetValueAndNotifyClients(tempAdrs);

                // Check to see if user entered a bogus value (max adrs < min adrs), and display
                // an error message and return the max adrs to its old value if that is the case.
                //
                if (maxAdrsObj != null)
                {
                    if (tempAdrs > maxAdrsObj.Value)
                    {
                        // Set the max adrs value back to what it was and then set the property grid and properties to the old value directly
                        propertyMgr.DisplayErrorMessage(Spec, "Max. Address Less Than Min. Address", "Maximum Address (0x" + maxAdrsObj.Value.ToString("X") + ") < Minimum Address (0x" + tempAdrs.ToString("X") + ")", evalCExprRequestIssued);
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(cExprRequestDesc.ErrorInfoString);
            }
        }

        public void OnCcsMemoryRequestCompleteHandler(object ccsMemoryRequestDescriptor, Int64 requestStartAdrs, Int64 requestLengthInMAUs)
        {
            // There are no CCS Memory Requests issued by this property
        }
        #endregion
        #region IDisposable Members
        public void Dispose()
        {
            propertyGridEventHandler -= new CcsPropertySpec.OnValueChangingHandler(ValueChanging);
        }
        #endregion
    }
}
