/*
 * Holds the 32-bit data word of the page table entry currently assigned through PteHdlr, shows it
 * in the property grid as a hex string, and writes edits back to target memory at that entry's
 * address. Grid text is parsed as hex or decimal, and text that fails to parse is sent to the
 * memory server as a C expression whose result arrives later. Each changed value goes through
 * SetValueAndNotifyClients, which issues an asynchronous write. OnPropertyChanged is raised only
 * when the write-complete callback runs, which also copies the value into the entry handler.
 */
using System;
using System.Windows.Forms;
using CodeComposer;
using CcsMemoryServerCOMInterface;
using CcsMemoryServer.RequestDescriptorClassesAndInterfaces;
using SeltaRia;
using MMUPageTableViewer.MMUHandlers;

namespace MMUPageTableViewer.Properties
{
    /// <summary>
    /// Registers itself as the client of both the memory writes and the C expression evaluations it
    /// issues, so both kinds of completion come back to the two handlers at the end of the class.
    /// </summary>
    public class MptvProperty_PageTableEntryData : IUserConfigurableProperty, IPageTableEntryOwner, ICcsMemoryRequestClient, IDisposable
    {
        #region Fields
        private MptvDspTaskItem dspTaskItem = null;
        private CcsMemoryServer.ICcsMemoryRequestParameters memRequestParams = null;
        /// <summary>
        /// Last value loaded from the handler or set by the user; a target write is issued only
        /// when this changes.
        /// </summary>
        private Int64 pageTableEntryData = 0;
        /// <summary>
        /// Raw grid text kept so UpdateOnTargetHalt can evaluate it again; while it is empty,
        /// evaluation does nothing.
        /// </summary>
        private string userEnteredText = "";
        /// <summary>
        /// When true, only OnPropertyChanged is suppressed in the write-complete handler; the
        /// target write itself still happens.
        /// </summary>
        private bool isEventNotificationDisabled = false;
        #endregion

        #region IUserConfigurableProperty Members
        private string name = "Page Table Entry Data";
        private string tooltip = "Page Table Entry Data";
        private string description = "Page Table Entry Data is used to edit the data value of the page table entry selected in the MMU Page Table Viewer.";
        /// <summary>
        /// Null until AddToPropertyBag runs; UpdatePropertyGrid does nothing while it is null.
        /// </summary>
        private CcsPropertySpec spec = null;
        private string xmlName = "PageTableEntryData";
        private event EventHandler OnPropertyChangedTracker = null;
        private event EventHandler OnPropertyGridRefreshRequiredTracker = null;
        /// <summary>
        /// A single delegate instance, handed to the property bag and removed again in Dispose.
        /// </summary>
        private CcsPropertySpec.OnValueChangingHandler propertyGridEventHandler = null;
        #endregion
        private MptvPageTableEntryHdlr pteHdlr = null;
        /// <summary>
        /// Target address of the entry being edited, taken from the handler's L1 or L2 address;
        /// every write goes to this address.
        /// </summary>
        private UInt64 pteAdrs = 0;

        #region Constructor
        /// <summary>
        /// Only the task item is stored, so edits stay local and reach target memory only after a
        /// handler has been assigned to PteHdlr.
        /// </summary>
        public MptvProperty_PageTableEntryData(MptvDspTaskItem dspTaskItem)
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
        public Int64 Value
        {
            get
            {
                return pageTableEntryData;
            }
            set
            {
                // The write to target, if any, is issued before the grid text is refreshed; the
                // grid shows eight hex digits, e.g. 26 becomes "0x0000001A".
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
                // decimal, and a parse failure throws to the caller instead of falling back to
                // expression evaluation as grid input does.
                if (tempStr.StartsWith("0x"))
                {
                    tempStr = tempStr.Substring(2, tempStr.Length - 2);
                    // Going through Value means that a restored setting is also written to target
                    // when a handler is set and the value differs.
                    Value = Int64.Parse(tempStr, System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    Value = Int64.Parse(tempStr);
                }
            }
        }
        #endregion

        #region IPageTableEntryOwnerImplementatio

        public MptvPageTableEntryHdlr PteHdlr
        {
            set
            {
                pteHdlr = value;
                if (pteHdlr != null)
                {
                    // Picks which table's entry address is edited; the data word is read from the
                    // same handler in either case.
                    if (pteHdlr.IsL1PageTableEntry)
                    {
                        pteAdrs = pteHdlr.PageTableEntryAdrs_L1;
                    }
                    else
                    {
                        pteAdrs = pteHdlr.PageTableEntryAdrs_L2;
                    }
                    // Assigned straight to the field instead of through SetValueAndNotifyClients,
                    // so selecting an entry shows its data without writing it back or raising
                    // OnPropertyChanged.
                    pageTableEntryData = pteHdlr.PageTableEntryData;
                    // Since we use C long types set to size 4 because the ECE CCS API does not support 64 bit types
                    // - manually mask off any upper bits (do not allow sign extension)
                    //
                    if (pageTableEntryData < 0)
                    {
                        // Example: data reported as -1 becomes 0x00000000FFFFFFFF and is shown as
                        // "0xFFFFFFFF".
                        pageTableEntryData &= 0x00000000FFFFFFFF;
                    }
                    UpdatePropertyGrid("0x" + pageTableEntryData.ToString("X8"));
                }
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
            // Registered as a plain string entry; the initial text uses unpadded hex, e.g. "0x1A",
            // while later updates use eight digits.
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
        // Any client who wants to observe the Page Table Entry Data value should add their event handler here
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
        private void SetValueAndNotifyClients(Int64 newValue)
        {
            // Equal values are ignored, so evaluating unchanged text again on a target halt issues
            // no write.
            if (pageTableEntryData != newValue)
            {
                pageTableEntryData = newValue;

                // Tell the memory server to write this value out to memory
                //
                if (PteHdlr != null)
                {
                    Int64 minAdrsOfRequest = 0;
                    string requestStatusInfo = null;
                    // The write completes asynchronously in OnCcsMemoryRequestCompleteHandler,
                    // which is where observers get notified; with no handler assigned, the value
                    // only changes locally and no notification is raised.
                    dspTaskItem.MemoryServer.RequestTargetMemoryWrite_Data(this, (Int64)pteAdrs, pageTableEntryData, memRequestParams, this, this, out minAdrsOfRequest, out requestStatusInfo);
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
            // Null is passed because no grid descriptor exists on this path; this class does not
            // forward it to the expression request anyway.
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
                Int64 tempValue = 0;
                bool exceptionOccurred = false;

                try
                {
                    if (lowerCaseText.StartsWith("0x"))
                    {
                        string hexString = lowerCaseText.Substring(2, lowerCaseText.Length - 2);
                        // HexNumber reads sixteen digits as two's complement, so
                        // "0xFFFFFFFFFFFFFFFF" gives -1, which the mask below turns into
                        // 0xFFFFFFFF.
                        tempValue = Int64.Parse(hexString, System.Globalization.NumberStyles.HexNumber);
                    }
                    else
                    {
                        tempValue = Int64.Parse(lowerCaseText);
                    }
                    // Since we use C long types set to size 4 because the ECE CCS API does not support 64 bit types
                    // - manually mask off any upper bits (do not allow sign extension)
                    //
                    if (tempValue < 0)
                    {
                        // Example: decimal "-2" becomes 0xFFFFFFFE; positive values wider than 32
                        // bits are left as they are.
                        tempValue &= 0x00000000FFFFFFFF;
                    }

                    SetValueAndNotifyClients(tempValue);
                }
                catch
                {
                    // Any exception in the try, whether from parsing text such as a symbol name or
                    // from issuing the write, leads to expression evaluation of the same text.
                    exceptionOccurred = true;
                }
                if (exceptionOccurred)
                {
                    // The result arrives later in OnCcsCExpressionEvaluationCompleteHandler; a
                    // null tag is passed here.
                    dspTaskItem.MemoryServer.RequestCExpressionEvaluation(this, userEnteredText, memRequestParams, this, null);
                }
            }
        }
        #endregion

        #region ICcsMemoryRequestClient Members
        public void OnCcsCExpressionEvaluationCompleteHandler(object ccsCExprEvalRequestDescriptor)
        {
            // Handle any eval expression requests that were issued by this class
            //
            CcsMemoryServer.CcsCExprEvalRequestDescriptor cExprRequestDesc = ccsCExprEvalRequestDescriptor as CcsMemoryServer.CcsCExprEvalRequestDescriptor;

            // On success, the evaluated value goes through the same compare-and-write path as a
            // typed number; the grid text is left as the user typed it.
            if (cExprRequestDesc.RequestStatus == CcsMemoryServer.EnumCcsMemoryRequestStates.CcsMemReqState_Complete)
            {
                Int64 tempValue = cExprRequestDesc.GetLong();
                SetValueAndNotifyClients(tempValue);
            }
            else
            {
                // On failure the error text is shown to the user and the current value stays
                // unchanged.
                System.Windows.Forms.MessageBox.Show(cExprRequestDesc.ErrorInfoString);
            }
        }

        /// <summary>
        /// Runs when the write issued in SetValueAndNotifyClients finishes; it copies the field's
        /// current value into the handler so that the handler matches target memory.
        /// </summary>
        public void OnCcsMemoryRequestCompleteHandler(object ccsMemoryRequestDescriptor, Int64 requestStartAdrs, Int64 requestLengthInMAUs)
        {
            // Save the value that has now been written to memory into the PTE handler
            //
            if (PteHdlr != null)
            {
                PteHdlr.PageTableEntryData = pageTableEntryData;
            }

            // Observers hear about a change here, after the target write has completed, not at the
            // moment the value was set.
            if (!IsEventNotificationDisabled)
            {
                if (OnPropertyChangedTracker != null)
                {
                    OnPropertyChangedTracker(this, EventArgs.Empty);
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
