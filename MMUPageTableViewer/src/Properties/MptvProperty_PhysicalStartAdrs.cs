/*
 * Holds the physical page frame start address reported by the level 1 handler of the selected page
 * table entry, and lets the user edit it in the property grid. When a handler is assigned, that
 * level 1 handler is either the parent entry of the table that owns the selected entry, or the
 * selected entry itself. Grid text is parsed as hex or decimal, and text that fails to parse is
 * sent to the memory server for evaluation, with the result delivered to
 * OnCcsCExpressionEvaluationCompleteHandler. Changes only update the stored value and notify
 * observers; this class issues no memory writes.
 */
using System;
using System.Windows.Forms;
using CodeComposer;
using CcsMemoryServer.RequestDescriptorClassesAndInterfaces;
using CcsMemoryServerCOMInterface;
using SeltaRia;
using MMUPageTableViewer.MMUHandlers;

namespace MMUPageTableViewer.Properties
{
    /// <summary>
    /// Acts as a memory request client only for expression evaluation; its memory-request
    /// completion handler is empty.
    /// </summary>
    public class MptvProperty_PhysicalStartAdrs : IUserConfigurableProperty, IPageTableEntryOwner, ICcsMemoryRequestClient, IDisposable
    {
        #region Fields
        private MptvDspTaskItem dspTaskItem = null;
        private CcsMemoryServer.ICcsMemoryRequestParameters memRequestParams = null;
        /// <summary>
        /// Compared before every change, so setting an equal value raises no event.
        /// </summary>
        private UInt64 physicalStartAdrs = 0;
        /// <summary>
        /// Raw grid text kept so UpdateOnTargetHalt can evaluate it again; while it is empty,
        /// evaluation does nothing.
        /// </summary>
        private string userEnteredText = "";
        private bool isEventNotificationDisabled = false;
        #endregion

        #region IUserConfigurableProperty Members
        private string name = "Physical Start Adrs";
        private string tooltip = "Physical Start Address";
        private string description = "Physical Start Adrs is used to set the upper bits of the page table entry data value, pointing to either a physical page frame of memory or a level 2 page table";
        private CcsPropertySpec spec = null;
        private string xmlName = "PhysicalAdrsToEdit";
        private event EventHandler OnPropertyChangedTracker = null;
        private event EventHandler OnPropertyGridRefreshRequiredTracker = null;
        private CcsPropertySpec.OnValueChangingHandler propertyGridEventHandler = null;
        #endregion
        private MptvPageTableEntryHdlr pteHdlr = null;
        /// <summary>
        /// Handler whose frame start address is shown; it differs from pteHdlr only when the
        /// selected entry's table has a parent entry.
        /// </summary>
        private MptvPageTableEntryHdlr masterPteHdlr = null;

        #region Constructor
        /// <summary>
        /// The physical-view request parameters built here are used only for the expression
        /// evaluation requests below.
        /// </summary>
        public MptvProperty_PhysicalStartAdrs(MptvDspTaskItem dspTaskItem)
        {
            this.dspTaskItem = dspTaskItem;
            // Initialize event handler for when the property value in the grid changes
            //
            propertyGridEventHandler += new CcsPropertySpec.OnValueChangingHandler(ValueChanging);

            // Initialize memory request parameters
            //
            memRequestParams = new CcsMemoryRequestParameters(0,                                    // No wait ( run free or halt?)
                                                        enumDspValueType.DRT_INT4U,                 // Value is unsigned 4 bytes:  DRT is the ExpressionAnalyzer enum for DSP <-> Host data representation types
                                                        EnumMemoryViews.CCS_Memory_Physical_View,   // No local memory munging of data to make things look like they're in target memory order (e.g. as strings)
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
                return physicalStartAdrs;
            }
            set
            {
                // Observers are notified before the grid text is refreshed; e.g. 0x1000 is shown
                // as "0x00001000".
                SetValueAndNotifyClients(value);
                UpdatePropertyGrid("0x" + value.ToString("X8"));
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
        #endregion

        #region IUserConfigurableProperty Interface Properties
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
                // Always eight uppercase hex digits after a lowercase "0x", which the setter below
                // parses back as hex.
                return "0x" + Value.ToString("X8");
            }
            set
            {
                string tempStr = value;

                // Only the exact lowercase "0x" prefix selects hex; anything else is parsed as
                // decimal, and a parse failure throws to the caller.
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

        #region IPageTableEntryOwnerImplementatio

        public MptvPageTableEntryHdlr PteHdlr
        {
            set
            {
                // The address is assigned straight to the field below, so assigning a handler
                // neither raises OnPropertyChanged nor refreshes the grid text.
                pteHdlr = value;
                // The value must not be null, since its owning table is read without a check; the
                // parent is used only when both the owning table and its parent entry exist.
                if ((pteHdlr.PageTableHdlrThatOwnsThisPte != null) && (pteHdlr.PageTableHdlrThatOwnsThisPte.ParentPteHdlr != null))
                {
                    masterPteHdlr = pteHdlr.PageTableHdlrThatOwnsThisPte.ParentPteHdlr;
                }
                else
                {
                    masterPteHdlr = pteHdlr;
                }
                // At this point, masterPteHdlr is always the L1 PTE Handler
                physicalStartAdrs = masterPteHdlr.GetPhysicalPageFrameStartAdrs();
            }
            get
            {
                return pteHdlr;
            }
        }
        #endregion

        #region IUserConfigurableProperty Interface Methods
        public void AddToPropertyBag(CcsPropertyBag propertyBag, byte rank, string categoryName, bool readOnly)
        {
            // Registered as a plain string entry; the initial text uses unpadded hex, e.g.
            // "0x1000", while later updates use eight digits.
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

        #region Event Notification Support
        // Any client who wants to observe the page table physical adrs value should add their event handler here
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
            // Equal values are ignored, so evaluating unchanged text again on a target halt raises
            // no event.
            if (physicalStartAdrs != newValue)
            {
                physicalStartAdrs = newValue;
                if ((!IsEventNotificationDisabled) &&
                    (OnPropertyChangedTracker != null))
                {
                    OnPropertyChangedTracker(this, EventArgs.Empty);
                }
            }
        }

        private void UpdatePropertyGrid(string newValue)
        {
            // Refresh listeners fire only when spec exists and the text actually differs.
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
            // Evaluates the last grid text again, so a symbolic expression picks up new variable
            // values; an unchanged result has no effect.
            EvaluateUserEnteredText(null);
        }
        #endregion

        #region CcsPropertyGridEventHandler
        private void ValueChanging(object sender, bool setValue, CcsPropertyValueEventArgs e)
        {
            if (setValue)
            {
                // Stored before evaluation so that later halts can repeat it.
                userEnteredText = (string)e.Value;
                EvaluateUserEnteredText(sender);
            }
        }

        private void EvaluateUserEnteredText(object propertyDescriptorOrNull)
        {
            if (userEnteredText.Length > 0)
            {
                // Lower-casing lets a "0X" prefix and uppercase hex digits parse; the untrimmed
                // original text is what goes to the expression evaluator.
                string lowerCaseText = userEnteredText.ToLower().Trim();
                UInt64 tempAddress = 0;
                bool exceptionOccurred = false;

                try
                {
                    if (lowerCaseText.StartsWith("0x"))
                    {
                        string hexString = lowerCaseText.Substring(2, lowerCaseText.Length - 2);
                        // Accepts up to sixteen hex digits; a negative decimal such as "-1" makes
                        // UInt64.Parse throw, so such text goes to expression evaluation.
                        tempAddress = UInt64.Parse(hexString, System.Globalization.NumberStyles.HexNumber);
                    }
                    else
                    {
                        tempAddress = UInt64.Parse(lowerCaseText);
                    }
                    // This call is inside the try, so an exception thrown by an OnPropertyChanged
                    // observer also leads to expression evaluation.
                    SetValueAndNotifyClients(tempAddress);
                }
                catch
                {
                    exceptionOccurred = true;
                }
                if (exceptionOccurred)
                {
                    // Asynchronous; the result arrives later in
                    // OnCcsCExpressionEvaluationCompleteHandler.
                    dspTaskItem.MemoryServer.RequestCExpressionEvaluation(this, userEnteredText, memRequestParams, this, null);
                }
            }
        }
        #endregion

        #region ICcsMemoryRequestClient Members
        public void OnCcsCExpressionEvaluationCompleteHandler(object ccsCExprEvalRequestDescriptor)
        {
            CcsMemoryServer.CcsCExprEvalRequestDescriptor cExprRequestDesc = ccsCExprEvalRequestDescriptor as CcsMemoryServer.CcsCExprEvalRequestDescriptor;

            if (cExprRequestDesc.RequestStatus == CcsMemoryServer.EnumCcsMemoryRequestStates.CcsMemReqState_Complete)
            {
                // The signed result is cast without masking, so -1 becomes 0xFFFFFFFFFFFFFFFF.
                UInt64 tempValue = (UInt64)(cExprRequestDesc.GetLong());
                SetValueAndNotifyClients(tempValue);

                // Do not update the property grid as the change that was made was from bogus user input
            }
            else
            {
                // On failure the error text is shown to the user and the current value stays
                // unchanged.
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
            // A delegate built from the same method and target compares equal, so this removes
            // ValueChanging from the field's delegate.
            propertyGridEventHandler -= new CcsPropertySpec.OnValueChangingHandler(ValueChanging);
        }
        #endregion
    }
}
