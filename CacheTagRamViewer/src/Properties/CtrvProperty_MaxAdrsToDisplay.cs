/*
 * Holds one core's upper address bound for the cache tag display and lets the user edit it in a
 * property grid. Edited text comes in through ValueChanging and is parsed as hex with a 0x prefix
 * or as decimal. Text that fails to parse is sent to the memory server as a C expression, and the
 * result arrives later in OnCcsCExpressionEvaluationCompleteHandler. The stored text is evaluated
 * again on target halt, so a symbolic bound follows the target's current values. A new value
 * raises OnPropertyChanged, unless notifications are disabled, and OnPropertyGridRefreshRequired;
 * the grid cell can only be updated after AddToPropertyBag has created the spec.
 */
using System;
using Interop = CodeComposer;
using PropertyControls = SeltaRia;
using PropertyValueEventArgs = SeltaRia.CcsPropertyValueEventArgs;

namespace CacheTagRamViewer.Properties
{
    /// <summary>
    /// Acts both as a user-editable property and as a memory server client, so expression results
    /// are delivered back to this object.
    /// </summary>
    public class CtrvProperty_MaxAdrsToDisplay : IUserConfigurableProperty, CcsMemoryServerCOMInterface.ICcsMemoryRequestClient
    {
        private CtrvPropertyMgr propertyMgr = null;
        private CtrvDspTaskItem dspTaskItem = null;
        /// <summary>
        /// Built once in the constructor and passed unchanged with every expression evaluation
        /// request.
        /// </summary>
        private CcsMemoryServer.ICcsMemoryRequestParameters memRequestParams = null;

        private string strCoreId = "0";
        /// <summary>
        /// Stays 0 until a value is parsed, evaluated or set through Value or XmlValue.
        /// </summary>
        private ulong maxAdrsToDisplay = 0;
        /// <summary>
        /// Raw text last committed in the grid; while it is empty, re-evaluation on halt does
        /// nothing.
        /// </summary>
        private string userEnteredText = "";
        /// <summary>
        /// Suppresses only OnPropertyChanged; grid refresh events are still raised.
        /// </summary>
        private bool isEventNotificationDisabled = false;
        private string name = "Max. Adrs to Display";
        private string tooltip = "Max. Adrs to Display";
        private string description = "Only lines of memory that include an address <= this address and are either in cache now or were in cache the last time the display was updated are displayed.  Prefix hex numbers with 0x.  Symbolic names and C expressions can be used to specify the address.  Hit the Escape key to revert to the default value";
        /// <summary>
        /// Null until AddToPropertyBag runs, and UpdatePropertyGrid skips the grid while it is
        /// null.
        /// </summary>
        private PropertyControls.CcsPropertySpec spec = null;
        private string xmlName = "MaxAdrsToDisplay";
        /// <summary>
        /// May be null, in which case no comparison with a minimum is made.
        /// </summary>
        private CtrvProperty_MinAdrsToDisplay minAdrsObj = null;

        // events
        public event EventHandler OnPropertyChanged = null;
        public event EventHandler OnPropertyGridRefreshRequired = null;
        private PropertyControls.CcsPropertySpec.OnValueChangingHandler propertyGridEventHandler = null;
        
        // Utility
        private object propertyDescriptorBeingEvaluated = null;


        //=====================================================================================
		//      C O N S T R U C T O R
		//=====================================================================================
        public CtrvProperty_MaxAdrsToDisplay(CtrvDspTaskItem dspTaskItem, CtrvPropertyMgr propertyMgr, string strCoreId, CtrvProperty_MinAdrsToDisplay minAdrsObj)
        {
            this.dspTaskItem = dspTaskItem;
            this.propertyMgr = propertyMgr;
            this.minAdrsObj = minAdrsObj;
            // Created before AddToPropertyBag so that the bag receives a ready handler that routes
            // grid edits to ValueChanging.
            propertyGridEventHandler += new PropertyControls.CcsPropertySpec.OnValueChangingHandler(ValueChanging);
            this.strCoreId = strCoreId;
            // For core "0" the displayed name becomes "Max. Adrs to Display (Core 0)".
            name += " (Core " + this.strCoreId + ")";
            // Requests results as unsigned integers in a byte memory view with hex formatting.
            memRequestParams = new CcsMemoryServer.RequestDescriptorClassesAndInterfaces.CcsMemoryRequestParameters(
                0,
                Interop.enumDspValueType.enumDspValueType_UNSIGNED_INT,
                CcsMemoryServerCOMInterface.EnumMemoryViews.memoryView_BYTE,
                0,
                Interop.DSP_VALUE_FMT.DSP_FMT_Hex_Val,
                0
            );
        }

        public string StrCoreId
        {
            get
            {
                return strCoreId;
            }
        }
        public ulong Value
        {
            get
            {
                return maxAdrsToDisplay;
            }
            set
            {
                // Notifies first and then pushes the formatted text into the grid; 0x1234 is shown
                // as "0x00001234", and X8 pads to at least eight digits while wider values print
                // in full.
                SetValueAndNotifyClients(value);
                UpdatePropertyGrid("0x"+value.ToString("X8"));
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

        public PropertyControls.CcsPropertySpec Spec
        {
            get
            {
                return spec;
            }
        }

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
                // Uses the same "0x" plus X8 format as the grid, so a saved value reads back as
                // hex.
                return "0x" + Value.ToString("X8");
            }
            set
            {
                string newVal = value;
                // Only a lowercase 0x prefix selects hex, so "0x10" gives 16; any other text is
                // parsed as decimal, so "10" gives 10. Parse exceptions pass to the caller.
                if( newVal.StartsWith("0x") )
                {
                    newVal = newVal.Substring(2,newVal.Length-2);
                    Value = ulong.Parse(newVal,System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    Value = ulong.Parse(newVal);
                }
                
            }
        }

        public CtrvProperty_MinAdrsToDisplay MinAdrsObj
        {
            get
            {
                return minAdrsObj;
            }
        }

        public void AddToPropertyBag(PropertyControls.CcsPropertyBag propertyBag,byte rank, string categoryName, bool readOnly)
        {
            // The value is registered as a string so the user can type symbols and expressions;
            // edits come back through propertyGridEventHandler.
            spec = propertyBag.Add(rank, null, Name, Tooltip, typeof(string), categoryName, Description, "0x" + Value.ToString("X8"), readOnly, this.propertyGridEventHandler);
        }

        private void SetValueAndNotifyClients(ulong newValue)
        {
            // An unchanged value raises no events at all.
            if (maxAdrsToDisplay != newValue)
            {
                maxAdrsToDisplay = newValue;

                if ((!IsEventNotificationDisabled) && (OnPropertyChanged != null))
                {
                    OnPropertyChanged(this, new EventArgs());
                }

                if (OnPropertyGridRefreshRequired != null)
                {
                    OnPropertyGridRefreshRequired(this, new EventArgs());
                }
            }
        }

        private void UpdatePropertyGrid(string newValue)
        {
            if (spec != null)
            {
                // Comparing with the current cell text avoids a refresh request when the grid
                // already shows this value.
                if (!(spec.Value.Equals(newValue)))
                {
                    spec.Value = newValue;
                    if (OnPropertyGridRefreshRequired != null)
                    {
                        OnPropertyGridRefreshRequired(this, new EventArgs());
                    }
                }
            }
        }



        /// <summary>
        /// Returns the largest per-page maximum over every memory page of the given task item's
        /// target, or 0 when the item is null or the target reports no pages; it reads the
        /// parameter, not the field.
        /// </summary>
        public ulong GetMaxAdrsInDevice(CtrvDspTaskItem dspTaskItem)
        {
            ulong maxAdrs = 0;
            if (dspTaskItem != null)
            {
                maxAdrs = 0;
                ulong candidateMaxAdrs = 0;

                CcsMemoryServer.CcsTargetDeviceInfo targetInfo = dspTaskItem.MemoryServer.Target.Info;

                // Determine all possibly valid addresses
                for (short memoryPageIndex = 0; memoryPageIndex < targetInfo.NumMemoryPages; memoryPageIndex++)
                {
                    candidateMaxAdrs = targetInfo.GetMaxAdrsInMemoryPage(memoryPageIndex);

                    if (candidateMaxAdrs > maxAdrs)
                    {
                        maxAdrs = candidateMaxAdrs;
                    }
                }
            }

            return maxAdrs;
        }

        public void UpdateOnTargetHalt()
        {
            // Passes null so any error is reported without showing an error form on screen.
            EvaluateUserEnteredText(null);
        }

        // Private Methods
        private void ValueChanging(object sender, bool setValue, PropertyValueEventArgs e)
        {
            if (setValue)
            {
                // The cast holds because the property was registered with type string; the text is
                // stored so later halts can evaluate it again.
                this.userEnteredText = (string)e.Value;
                this.propertyDescriptorBeingEvaluated = sender;
                EvaluateUserEnteredText(sender);
            }
        }

        private void EvaluateUserEnteredText(object propertyDescriptorOrNull)
        {
            if (this.userEnteredText.Length > 0)
            {
                // Lowercasing lets "0X8000" match the hex branch and give 32768, and trimming
                // drops surrounding spaces.
                string strHexOrDec = this.userEnteredText.ToLower().Trim();
                ulong newMaxAdrs = 0;
                bool showErrorFormOnScreen = false;

                // A non-null descriptor means the user has just edited the cell, so errors are
                // shown on screen.
                if (propertyDescriptorOrNull != null)
                {
                    showErrorFormOnScreen = true;
                }

                bool evalAsExpn = false;
                {
                    try
                    {
                        if (strHexOrDec.StartsWith("0x"))
                        {
                            strHexOrDec = strHexOrDec.Substring(2, strHexOrDec.Length - 2);
                            newMaxAdrs = ulong.Parse(strHexOrDec, System.Globalization.NumberStyles.HexNumber);
                        }
                        else
                        {
                            newMaxAdrs = ulong.Parse(strHexOrDec);
                        }
                        SetValueAndNotifyClients(newMaxAdrs);

                        // If min and max are valid and backward, show error
                        if (minAdrsObj != null)
                        {
                            // Equal minimum and maximum raise no error.
                            if (newMaxAdrs < minAdrsObj.Value)
                            {
                                propertyMgr.DisplayErrorMessage(
                                    Spec,
                                    "Max. Address Less Than Min. Address",
                                    "Maximum Address (0x" + newMaxAdrs.ToString("X") + ") < Minimum Address (0x" + MinAdrsObj.Value.ToString("X") + ")",
                                    showErrorFormOnScreen
                                    );
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        string msg = ex.Message;
                        // Any parse failure, such as a symbol name, "0x1g", or a number too large
                        // for ulong, falls through to evaluation as a C expression.
                        evalAsExpn = true;
                    }
                }

                // The original untrimmed text is sent, not the lowercased copy. The descriptor or
                // null travels with the request and comes back as ClientTagObject.
                if (evalAsExpn)
                {
                    // Assume an expression
                    dspTaskItem.MemoryServer.RequestCExpressionEvaluation(this, userEnteredText, memRequestParams, this, propertyDescriptorOrNull);
                }
            }
        }

        public void OnCcsCExpressionEvaluationCompleteHandler(object ccsCExprEvalRequestDescriptor)
        {
            CcsMemoryServer.CcsCExprEvalRequestDescriptor requestDescriptor = ccsCExprEvalRequestDescriptor as CcsMemoryServer.CcsCExprEvalRequestDescriptor;

            // The tag is only non-null for requests started by a grid edit, which mirrors the
            // on-screen rule in EvaluateUserEnteredText.
            bool showErrorFormOnScreen = false;
            if (requestDescriptor.ClientTagObject != null)
            {
                showErrorFormOnScreen = true;
            }

            if (requestDescriptor.RequestStatus == CcsMemoryServer.EnumCcsMemoryRequestStates.rqst_COMPLETED)
            {
                long temp = requestDescriptor.GetLong();
                ulong newAdrs = (ulong)temp;
                // A negative result keeps only its low 32 bits, so -1 becomes 0xFFFFFFFF and -2
                // becomes 0xFFFFFFFE; non-negative results are used unchanged.
                if (temp < 0)
                {
                    newAdrs = (ulong)(temp & 0x00000000ffffffff);
                }

                // A result below the minimum leaves the stored value unchanged and only reports
                // the error.
                if (minAdrsObj == null || newAdrs >= minAdrsObj.Value)
                {
                    SetValueAndNotifyClients(newAdrs);
                }
                else
                {
                    propertyMgr.DisplayErrorMessage(
                                Spec,
                                "Maximum Address Less Than Minimum Address",
                                "Maximum Address (0x" + newAdrs.ToString("X") + ") < Minimum Address (0x" + MinAdrsObj.Value.ToString("X") + ")",
                                showErrorFormOnScreen
                                );

                }
            }
            else
            {
                // Any status other than completed shows the memory server's error text.
                propertyMgr.DisplayErrorMessage(
                    Spec,
                    "Expression Evaluation Error",
                    requestDescriptor.ErrorInfoString,
                    showErrorFormOnScreen
                    );
            }
        }

        public void OnCcsMemoryRequestCompleteHandler(object ccsMemoryRequestDescriptor, long requestStartAdrs, long requestLengthInMAUs)
        {
        }

        /// <summary>
        /// Performs the same silent re-evaluation as UpdateOnTargetHalt, in event-handler form.
        /// </summary>
        private void dspTaskItem_OnTargetHaltedEvent(object sender, EventArgs e)
        {
            EvaluateUserEnteredText(null);
        }


    }

}
