/*
 * Holds the lowest address of the range shown for one core, accepting it from code, from settings
 * files or as text typed in the property grid. Typed text is kept in userEnteredText and parsed as
 * a decimal or 0x-prefixed hex number. If that fails, the same text is sent to the target's memory
 * server as a C expression, and the result arrives later through
 * OnCcsCExpressionEvaluationCompleteHandler. Both paths store the number through
 * SetValueAndNotifyClients and then compare it with the linked maximum-address property, reporting
 * an inverted range through the property manager. UpdateOnTargetHalt re-runs the evaluation so
 * that symbolic addresses follow the target after each halt, and Value writes also rewrite the
 * grid text as eight-digit hex.
 */
using System;
using System.Windows.Forms;
using CodeComposer;
using SeltaRia;
using CcsMemoryServerCOMInterface;
using CcsMemoryServer;
using CcsMemoryServer.RequestDescriptorClassesAndInterfaces;

namespace CacheTagRamViewer.Properties
{
	/// <summary>
	/// One property of the Cache Tag Ram Viewer's property set, which is managed by the CtrvPropertyMgr class.
	/// </summary>
	public class CtrvProperty_MinAdrsToDisplay: IUserConfigurableProperty, ICcsMemoryRequestClient, IDisposable
	{
	    /// <summary>
	    /// Constructor that links a Ctrv property to the cache tag update task and message queue that 
		/// the task function processes messages from associated with it.
	    /// </summary>
	    /// <param name="dspTaskItem">Display task item that contains the values being edited</param>
		/// <param name="propertyMgr">Property manager associated with this property object</param>
		/// <param name="strCoreId">Bracketed 1 digit string containing the number of the core in a multicore device.
		/// (The number starts at 0 for all devices.)  If the device does not have multiple cores, then this string is
		/// an empty string.</param>
	    public CtrvProperty_MinAdrsToDisplay(CtrvDspTaskItem dspTaskItem, CtrvPropertyMgr propertyMgr, string strCoreId)
		{
			// The task item's memory server is what C expression requests are sent to. The
			// property manager is used only to show range errors.
			this.dspTaskItem = dspTaskItem;
			this.propertyMgr = propertyMgr;
			this.propertyGridEventHandler = new CcsPropertySpec.OnValueChangingHandler(this.ValueChanging);
			this.strCoreId = strCoreId;
			// The label is fixed here, once. With strCoreId "[0]" it reads "Min. Adrs to Display
			// (Core [0])".
			this.name += " (Core " + this.strCoreId + ")";
			// One request-parameter object is built here and reused for every C expression
			// evaluation this property sends. It asks for an unsigned int in hex format in the
			// unified memory view, with zero for the other numeric fields.
			this.memRequestParams = new CcsMemoryServer.RequestDescriptorClassesAndInterfaces.CcsMemoryRequestParameters((short)0, enumDspValueType.enumDspValueType_UNSIGNED_INT, 
				             EnumMemoryViews.UNIFIED_MEM_VIEW, (short)0, DSP_VALUE_FMT.FORMAT_UBYTE_HEX, (ushort)0);
		}


		//////////////////////////////////////////////////////////////////////////////////////////////
		//   Instance data

		/// <summary>
		/// Property manager associated with this property object
		/// </summary>
		private CtrvPropertyMgr propertyMgr = null;

		/// <summary>
		/// Display task item that caches tag data processed by the Cache Tag RAM Viewer and this property manager is attached to which provides a message queue that can be used to send requests
		/// this class makes that require tasks associated with the display task item to perform work.
		/// </summary>
		private CtrvDspTaskItem dspTaskItem = null;

		/// <summary>
		/// Full memory request parameters object that is filled in when this object needs to ask the Cache Tag Ram Viewer to evaluate a C expression
		/// for it.
		/// </summary>
		private CcsMemoryServer.ICcsMemoryRequestParameters memRequestParams = null;

		/// <summary>
		/// Bracketed 1 digit string containing the number of the core in a multicore device.  If the device does not
		/// have multiple cores, then this string is an empty string.
		/// </summary>

		string strCoreId = "0";

		/// <summary>
		/// Most recent value of this property
		/// </summary>
		private ulong minAdrsToDisplay = 0;

		/// <summary>
		/// Reference to the Max Adrs to Display property object that will be used to check the legality of this 
		/// property's value.  (If the value of this object would be greater than the value of the Max Adrs to Display object, then an
		/// error pops up.)
		/// </summary>
		private CtrvProperty_MaxAdrsToDisplay maxAdrsObj = null;

		/// <summary>
		/// Contains the string containing the value of this property that was typed into the control in its last revision after text editing is complete
		/// (i.e. after re-focusing or typing the Enter key) and that has been checked for correctness.
		/// </summary>
		string userEnteredText = "";

		/// <summary>
		/// Controls generation of notification events when the value of this property changes
		/// </summary>
		private bool isEventNotificationDisabled = false;

		/// <summary>
		/// This property's name (label) in the Cache Tag RAM Viewer's property tree.
		/// </summary>
		private string name = "Min. Adrs to Display";

		/// <summary>
		/// This property's tool tip in the Cache Tag RAM Viewer's property tree.
		/// </summary>
		private string tooltip = "Min. Adrs to Display";

		/// <summary>
		/// This property's description in the message box at the bottom of the Cache Tag RAM Viewer's property tree.
		/// </summary>
		private string description = "Only lines of memory that include an address >= this address and are either in cache now or were in cache the last time the display was updated are displayed.  Prefix hex numbers with 0x.  Symbolic names and C expressions can be used to specify the address.  Hit the Escape key to revert to the default value";

		/// <summary>
		/// This property's property specification object used by the SeltaRia to define the appearance and behavior.
		/// </summary>
		private CcsPropertySpec spec = null;		

		/// <summary>
		/// Name of this property used for saving and restoring this property in Cache Tag Ram Viewer settings files.
		/// </summary>
		private string xmlName = "MinAdrsToDisplay";

		/// <summary>
		/// Subscriber notification queue for APS OnPropertyChanged events
		/// </summary>
		private EventHandler OnPropertyChangedHandler = null;

		/// <summary>
		/// Subscriber notification queue for OnPropertyGridRefreshRequired events
		/// </summary>
		private EventHandler OnPropertyGridRefreshRequiredHandler = null;

        /// <summary>
        /// Handler to be called when the value of this property is changed in the property grid.
        /// </summary>
		CcsPropertySpec.OnValueChangingHandler propertyGridEventHandler = null;

        /// <summary>
        /// Value preserved to detect subsequent calls to Dispose.  This member is needed to implement the template that Microsoft published
		/// that handles the two ways that Dispose can be called (i.e. either via inheritance or by the using statement).
        /// </summary>
        private bool disposed = false;


		////////////////////////////////////////////////////////////////////////////////////////////////
		//   Properties

		/// <summary>
		/// Bracketed 1 digit string containing the number of the core in a multicore device.  If the device does not
		/// have multiple cores, then this string is an empty string.
		/// </summary>
		public string StrCoreId
		{
			get {return this.strCoreId;}
		}

		/// <summary>
		/// Reads or writes the current value of this property and notifies event handlers and resets the property grid when the property value is changed in code.
		/// </summary>
		public ulong Value
		{
			get
			{
				return this.minAdrsToDisplay;
			}
			set
			{
				// Setting a value from code stores it and notifies listeners, then rewrites the
				// grid text. userEnteredText is not touched, so a later target halt re-evaluates
				// the last typed text and can replace a number set here.
				this.SetValueAndNotifyClients(value);
				// For example, 0x1F is shown as "0x0000001F". UpdatePropertyGrid compares strings,
				// and this padded text differs from the unpadded "0x1F" the grid starts with, so
				// the first write after AddToPropertyBag rewrites the text even when the number is
				// unchanged.
				this.UpdatePropertyGrid("0x" + value.ToString("X8"));
			}
		}


		/// <summary>
		/// Max Adrs to Display property object that is used to check the legality of this property's value.
		/// </summary>
		public CtrvProperty_MaxAdrsToDisplay MaxAdrsObj
		{
			get{return this.maxAdrsObj;}
			// The link runs one way: this object only reads MaxAdrsObj.Value for range checks, and
			// leaving it null turns those checks off.
			set{this.maxAdrsObj = value;}
		}

		/// <summary>
		/// Contains the string containing the value of this property that was typed into the control in its last revision after text editing is complete
		/// (i.e. after re-focusing or typing the Enter key) and that has been checked for correctness.
		/// </summary>
		public string UserEnteredText
		{
			// This is set only by grid edits in ValueChanging. XmlValue and Value writes leave it
			// unchanged, so it stays empty after settings are loaded if nothing was typed.
			get{return this.userEnteredText;}
		}


		/// <summary>
		/// Allows programs to prevent this object from sending 'OnPropertyChanged' notifications to 
		/// its event subscribers when this object's property value is changed programmatically (i.e. not by the user typing in the Cache Tag Ram Viewer's
		/// property tree).
		/// </summary>
		public bool IsEventNotificationDisabled
		{
			get{return this.isEventNotificationDisabled;}
			set{this.isEventNotificationDisabled = value;}
		}

		/// <summary>
		/// This property's name (label) in the Cache Tag RAM Viewer's property tree.
		/// </summary>
		public string Name
		{
			get {return this.name;}
		}

		/// <summary>
		/// Tooltip for this property's name (label) in the Cache Tag RAM Viewer's property tree.
		/// </summary>
		public string Tooltip
		{
			get {return this.tooltip;}
		}

		/// <summary>
		/// This property's description in the message box at the bottom of the Cache Tag RAM Viewer's property tree.
		/// </summary>
		public string Description
		{
			get {return this.description;}
		}

		/// <summary>
		/// Reads the property specification object that is used with the SeltaRia to define the appearance and behavior of this property.  This object is stored in
		/// this specification object.
		/// </summary>
		public CcsPropertySpec Spec
		{
			get {return this.spec;}
		}

		/// <summary>
		/// Name of this property used for saving and restoring this property in Cache Tag Ram Viewer settings files.
		/// </summary>
		public string XmlName
		{
			get {return this.xmlName;}
		}

		/// <summary>
		/// Value of this property formatted for output in Cache Tag Ram Viewer settings files and conversion back to 
		/// a value when settings are loaded.
		/// </summary>
		public string XmlValue
		{
			// For example, 4096 is written as "0x00001000", which the setter parses back as hex.
			get {return "0x" + this.Value.ToString("X8");}

			set 
			{
				string newValue = value;
				// Only a lowercase 0x prefix is stripped here, whereas the typed-text path
				// lowercases first. "0X10" therefore goes to the decimal parse and throws
				// FormatException, and null input makes StartsWith throw.
				if(newValue.StartsWith("0x"))
				{
					newValue = newValue.Substring(2, newValue.Length-2);
					// For example, "0x0000FF00" becomes "0000FF00" and parses to 65280. Only plain
					// numbers are accepted on this path, so symbolic names are not evaluated when
					// settings load.
					this.Value = ulong.Parse(newValue, System.Globalization.NumberStyles.HexNumber);
				}
				else
				{
					// Decimal text such as "4096" is accepted. A negative number or a value above
					// ulong.MaxValue throws OverflowException.
					this.Value = ulong.Parse(newValue);
				}
			}
		}

		///////////////////////////////////////////////////////////////////////////////////
		//   Methods

		/// <summary>
		/// This method initializes this property's specification object and adds the property to the property bag that is passed into this method.  This method was created
		/// to allow for the differences between properties when they are created.
		/// </summary>
		/// <param name="propertyBag">Property bag to add this property to</param>
		/// <param name="rank">Controls the location within the category that the property is displayed at.  Items are arranged with lower rank numbers above items with higher rank numbers.</param>
		/// <param name="categoryName">Name of category (a sub-set tree node in the tree display) that this property is to be placed in </param>
		/// <param name="readOnly">When true, this property cannot be edited by the user.</param>
		public void AddToPropertyBag(CcsPropertyBag propertyBag, byte rank, string categoryName, bool readOnly)
		{
			// The grid holds this value as a string in unpadded hex, such as "0x1F". The stored
			// spec is what UpdatePropertyGrid compares against and what range error messages are
			// attached to.
			this.spec = propertyBag.Add(rank, null, this.Name, this.Tooltip, typeof(string), categoryName, this.Description, "0x" + this.Value.ToString("X"), readOnly, this.propertyGridEventHandler);
		}


		/// <summary>
		/// Determines the lowest start address in target device memory of any memory pages loaded into the Cache Tag RAM Viewer.
		/// </summary>
		/// <param name="dspTaskItem">Display task containing all of the memory pages to use</param>
		/// <returns>Lowest addressed memory location (the address of its first MAU)</returns>
		public ulong GetMinAdrsInDevice(CtrvDspTaskItem dspTaskItem)
		{
			// With no task item the result is 0.
			ulong minAdrs = 0;

			if(dspTaskItem != null)
			{
				// Seeding with 0xFFFFFFFF lets any lower page start replace it. If the target
				// reports no memory pages, the loop never runs and 0xFFFFFFFF is returned.
				minAdrs = 0xFFFFFFFF;
				ulong tempAdrs = 0;
				CcsTargetDeviceInfo ccsTargetDeviceInfo = dspTaskItem.MemoryServer.Target.Info;
				for(short i=0; i<ccsTargetDeviceInfo.NumMemoryPages; ++i)
				{
					// For example, pages starting at 0x80000000 and 0x00800000 give 0x00800000.
					// Only the passed task item is read, not this object's dspTaskItem field.
					tempAdrs = ccsTargetDeviceInfo.GetMinAdrsInMemoryPage(i);
					if(tempAdrs < minAdrs)
					{
						minAdrs = tempAdrs;
					}
				}
			}

			return minAdrs;
		}


		/// <summary>
		/// Handles notifying interested clients of changes to the value contained in this property
		/// without Updating the property grid to show the new value.
		/// </summary>
		/// <param name="newValue">New Value for the Identifier</param>
		private void SetValueAndNotifyClients(ulong newValue)
		{
			// The field store and OnPropertyChanged happen only on a real change, and the
			// notification is also gated by IsEventNotificationDisabled.
			if (this.minAdrsToDisplay != newValue)
			{
				this.minAdrsToDisplay = newValue;
				if (this.IsEventNotificationDisabled == false  &&  this.OnPropertyChangedHandler != null)
				{
					this.OnPropertyChangedHandler(this, System.EventArgs.Empty);
				}
			}
			// The refresh event fires on every call, whether or not the value changed, so the grid
			// redraws after each evaluation, including one that yields the same number from
			// differently written text.
			if(this.OnPropertyGridRefreshRequiredHandler != null)
			{
				OnPropertyGridRefreshRequiredHandler(this, System.EventArgs.Empty);
			}
		}


		/// <summary>
		/// Method to call that updates the property grid so the property contains the specified value
		/// and so that OnPropertyGridRefreshRequired event subscribers are notified of the change.
		/// </summary>
		/// <param name="newValue">New value to display in the property grid</param>
		private void UpdatePropertyGrid(string newValue)
		{
			// spec.Value holds text here, so Equals compares strings: "0x10" and "0x00000010"
			// count as different. On a Value write whose text changes, the refresh event therefore
			// fires twice, once in SetValueAndNotifyClients and once below.
			if(this.spec != null  &&  !this.spec.Value.Equals(newValue))
			{
				this.spec.Value = newValue;
				if(this.OnPropertyGridRefreshRequiredHandler != null)
				{
					OnPropertyGridRefreshRequiredHandler(this, System.EventArgs.Empty);
				}
			}
		}


		/// <summary>
		/// Event emitted when this property is changed for notifying other window processes of changes to
		/// the value of this property (but not of enumeration constants).  Subscribers to this event are 
		/// notified after the new property value is changed in memory.
		/// <para> The event object does not contain information on what propety was changed.</para>
		/// </summary>
		public event EventHandler OnPropertyChanged
		{
			// The Synchronized accessors lock on this instance while combining delegates. Raising
			// the event happens outside that lock.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{OnPropertyChangedHandler += value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{OnPropertyChangedHandler -= value;}
		}


		/// <summary>
		/// Event emitted when the value of this property is changed in the saved property set but the value
		/// of the property displayed in the property grid is not updated.  This event is emitted when either
		/// this containing object's value is changed (which may or may not cause a value to change) and 
		/// when the property grid has to be updated after focus leaves the property grid.
		/// </summary>
		public event EventHandler OnPropertyGridRefreshRequired
		{
			// These accessors use the same per-instance locking as OnPropertyChanged.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{OnPropertyGridRefreshRequiredHandler += value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{OnPropertyGridRefreshRequiredHandler -= value;}
		}



		/// <summary>
		/// Method is invoked every time the core is halted.  It re-evaluates the text most recently entered by the user so that
		/// addresses given as symbolic names or C expressions are brought up to date.
		/// </summary>
		public void UpdateOnTargetHalt()
		{
			// Passing null marks the call as not coming from the grid, so range errors are shown
			// with onPropertyGrid false. With no typed text nothing is evaluated, and a number set
			// in code or loaded from settings is kept across halts.
			this.EvaluateUserEnteredText(null);
		}


		/// <summary>
		/// <para>Absorbs value change events that are sent as a result of value changes in the property grid and
		/// passes the changed value on to the main property setting/getting methods.</para>
        /// <para> This event handler is set up when the spec object associated with this property is created and is what connects this property object's setter
        /// method to the property grid so changes made in the property grid rather than programmatically are automatically received.</para>
		/// </summary>
		/// <param name="sender">Object triggering the event (which is the spec object that was added to the property control to represent this property</param>
		/// <param name="setValue">If true, the new value is a valid value.  If false, the value is invalid.  CCS Apps represent properties that can have any of 
		///    a number of values, only one of which is proper, with a combo control--the setValue parameter lets the receiving program know whether the value is valid or not.</param>
		/// <param name="e">Property value event arguments containing the new value typed into the property grid control</param>
		private void ValueChanging(object sender, bool setValue, CcsPropertyValueEventArgs e)
		{
			// An entry the grid flags as invalid is ignored, and both the stored text and the
			// number stay as they were.
			if(setValue)
			{
				// The raw text is kept, rather than a number, so that later halts can re-evaluate
				// names and expressions against the current target state. The cast expects the
				// grid to deliver a string, matching the typeof(string) given to the property bag.
				this.userEnteredText = (string)e.Value;
				// The sender is non-null here, which marks range errors from this evaluation as
				// coming from the grid.
				this.EvaluateUserEnteredText(sender);
			}
		}


		/// <summary>
		/// Examines the userEnteredText member to convert it into a ulong that is put into the minAdrsToDisplay member.  If the conversion can't be done using
		/// System.Convert, then the entered text is treated as a C expression and is sent to the C expression evaluator to evaluate for it.
		/// </summary>
		/// <param name="propertyDescriptorOrNull">Is the property descriptor associated with the property grid when this function is called from OnValueChanging
		/// or null when the function is not called from the property grid code.</param>
		private void EvaluateUserEnteredText(object propertyDescriptorOrNull)
		{
			// Empty text means no value has been typed, so the current number is kept.
			if(this.userEnteredText.Length > 0)
			{
				// Lowercasing lets a "0X" prefix match the check below, and Trim drops surrounding
				// spaces. The original text, not this processed copy, is what goes to the C
				// expression evaluator.
				string processedString = this.userEnteredText.ToLower().Trim();

				// Initialize the temporary variables used to convert the string into a ulong
				ulong tempValue = 0;
				bool onPropertyGrid = false;
				if(propertyDescriptorOrNull != null)
				{
					onPropertyGrid = true;
				}


				bool needCExprEval = false;
				try
				{
					if(processedString.StartsWith("0x"))
					{
						processedString = processedString.Substring(2, processedString.Length-2);
					    // For example, "0x1000" becomes "1000" and parses to 4096. A bare "0x"
					    // leaves an empty string, which throws and falls through to C expression
					    // evaluation.
					    tempValue = ulong.Parse(processedString, System.Globalization.NumberStyles.HexNumber);
					}
					else
					{
						// Decimal text such as "4096" parses directly. A name like "buffer", a
						// negative number or a value above ulong.MaxValue throws, and the text is
						// then treated as an expression.
						tempValue = ulong.Parse(processedString);
					}

					// The number is stored before the range check, so a minimum above the maximum
					// is kept and only reported.
					this.SetValueAndNotifyClients(tempValue);
					if(this.MaxAdrsObj != null)
					{
						// Do the comparison on the raw numbers rather than examining the property value in
						// the tree to avoid the string versus number conversion that the property grid expects.
						if(tempValue > this.MaxAdrsObj.Value)
						{
							// For example, with a maximum of 0x1000 and a typed 0x2000 the message
							// reads "Maximum Address (0x1000) < Minimum Address (0x2000)". Equal
							// values pass without a message.
							this.propertyMgr.DisplayErrorMessage(this.Spec, "Max. Address Less Than Min. Address", "Maximum Address (0x" + this.MaxAdrsObj.Value.ToString("X") + ") < Minimum Address (0x" +  tempValue.ToString("X") + ")", onPropertyGrid);
						}
					}
				}
                catch (Exception ex)
                {
					// Discard the exception from System.Convert since it won't be used
                    string message = ex.Message;
					needCExprEval = true;
                }

				// If the conversion of the user entered string failed then
				// we have to send the expression to the C Expression evaluator to try to convert it.
				if(needCExprEval == true)
				{
					// The request is asynchronous: this method returns at once, and the result is
					// applied later in OnCcsCExpressionEvaluationCompleteHandler, with this object
					// passed as the requesting client.
					this.dspTaskItem.MemoryServer.RequestCExpressionEvaluation(this, this.userEnteredText, this.memRequestParams, this, propertyDescriptorOrNull);
				}
			}
		}




		/// <summary>
		/// Method called by the C expression compiler task when the compilation and evaluation is complete.
		/// </summary>
		/// <param name="ccsCExprEvalRequestDescriptor">C expression evaluation request descriptor holding the result of the evaluation</param>
		public void OnCcsCExpressionEvaluationCompleteHandler(object ccsCExprEvalRequestDescriptor)
		{
			CcsMemoryServer.CcsCExprEvalRequestDescriptor descriptor = ccsCExprEvalRequestDescriptor as CcsMemoryServer.CcsCExprEvalRequestDescriptor;

			bool onPropertyGrid = false;
			// Whether a range error is reported as coming from the grid depends only on whether
			// the descriptor carries a client tag object.
			if(descriptor.ClientTagObject != null)
			{
				onPropertyGrid = true;
			}


			if(descriptor.RequestStatus == EnumCcsMemoryRequestStates.REQUEST_COMPLETE_NO_ERRORS)
			{
				// The evaluator's result is read as a signed 64-bit number.
				long tempNum = descriptor.GetLong();

				ulong tempValue = (ulong)tempNum;
				// A negative result keeps only its low 32 bits. An expression that evaluates to -1
				// becomes 0xFFFFFFFF and -16 becomes 0xFFFFFFF0, while non-negative results are
				// used unchanged.
				if(tempNum < 0)
				{
					tempValue = (ulong)(0x00000000FFFFFFFF & tempNum);
				}

				// This follows the same store-then-check order as the typed-number path in
				// EvaluateUserEnteredText.
				this.SetValueAndNotifyClients(tempValue);
				if(this.MaxAdrsObj != null)
				{
					// Do the comparison on the raw numbers rather than examining the property value in
					// the tree to avoid the string versus number conversion that the property grid expects.
					if(tempValue > this.MaxAdrsObj.Value)
					{
						this.propertyMgr.DisplayErrorMessage(this.Spec,  "Max. Address Less Than Min. Address", "Maximum Address (0x" + this.MaxAdrsObj.Value.ToString("X") + ") < Minimum Address (0x" +  tempValue.ToString("X") + ")", onPropertyGrid);
					}
				}
			}
			else
			{
				// A failed evaluation shows the evaluator's error text in a plain message box and
				// leaves the stored value as it was.
				MessageBox.Show(descriptor.ErrorInfoString);
			}
		}


		/// <summary>
		/// Method called when the memory read most recently requested by this class is completed.  Method does nothing
		/// but is here because this object implements ICcsMemoryRequestClient since the C evaluation there places a memory
		/// request request along with the C evaluation request.
		/// </summary>
		/// <param name="ccsMemoryRequestDescriptor">Memory request descriptor after memory request is completed.</param>
		/// <param name="requestStartAdrs">Address from assembly source line associated with this request.</param>
		/// <param name="requestLengthInMAUs">Length from assembly source line associated with this request requested in MAUs.</param>
		public void OnCcsMemoryRequestCompleteHandler(object ccsMemoryRequestDescriptor, long requestStartAdrs, long requestLengthInMAUs)
		{
		}




		#region IDisposeable Members

		/// <summary>
		/// Implementation of 'Dispose' method called by the class user that does the important work of cleaning up resources that need to be dealt with specially.
		/// </summary>
		public void Dispose()
		{			
			// Dispose(true) runs the cleanup once. This class declares no finalizer, so
			// SuppressFinalize matters only to a derived class that adds one.
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Implementation of the Dispose pattern as implemented at http://msdn.microsoft.com/msdnmag/issues/04/05/BasicDesignGuidelines/default.aspx that provides 
		/// the ability to handle the two different contexts that the Dispose method can be called in. 
		/// </summary>
		/// <param name="disposing">True when called during a call to Dispose or false when the function is called during finalization.</param>
		protected virtual void Dispose(bool disposing)
		{
			// The disposed flag turns every Dispose call after the first into a no-op.
			if (!this.disposed)
			{
				if (disposing)
				{
					this.propertyGridEventHandler -= new CcsPropertySpec.OnValueChangingHandler(this.ValueChanging);
				}
			}
			this.disposed = true;
		}

		#endregion

    }
}
