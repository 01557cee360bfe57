using System;
using System.Windows.Forms;
using CcsMemoryServer;
using CcsMemoryServerCOMInterface;
using CcsMemoryServer.RequestDescriptorClassesAndInterfaces;
using SeltaRia;

namespace MMUPageTableViewer.Properties
{
	/// <summary>
	/// MptvProperty_MaxAdrsToDisplay represents the maximum physical address to display
	/// property, which specifies the last-level page table entry to be displayed
	/// </summary>
	public class MptvProperty_MaxAdrsToDisplay : IUserConfigurableProperty, ICcsMemoryRequestClient, IDisposable
	{
		private MptvPropertyMgr propertyMgr = null;
		private MptvDspTaskItem dspTaskItem = null;

		private CcsMemoryServer.ICcsMemoryRequestParameters memRequestParams = null;

		private UInt64 maxAdrsToDisplay = 0;
		private string userEnteredText = "";

		private bool isEventNotificationDisabled = false;

		private string name = "Max. Physical Adrs to Display";
			private string tooltip = "Max. Physical Address to Display";
			private string description = "Only page table entries for physical addresses <= this adrs are displayed.  Prefix hex numbers with 0x.  Symbolic names and C expressions can be used to specify the adrs.  Hit the Escape key torevert to the default value";

		private CcsPropertySpec spec = null;

		private string xmlName = "MaxPhysicalAdrsToDisplay";


		//Minimum address object.  This object needs the minAdrsObj to check that
		//min adrs is less than or = the specified max adrs.
		private MptvProperty_MinAdrsToDisplay minAdrsObj = null;
		

		CcsPropertySpec.OnValueChangingHandler propertyGridEventHandler = null;
		private object propertyDescriptorBeingEvaluated = null;

		public MptvProperty_MaxAdrsToDisplay(MptvDspTaskItem dspTaskItem, MptvPropertyMgr propertyMgr, 
												MptvProperty_MinAdrsToDisplay minAdrsObj)
		{
			this.dspTaskItem = dspTaskItem;
			this.propertyMgr = propertyMgr;
			this.minAdrsObj = minAdrsObj;

			propertyGridEventHandler += new CcsPropertySpec.OnValueChangingHandler(ValueChanging);

			memRequestParams = new CcsMemoryRequestParameters(
										0,
										CodeComposer.enumDspValueType.DVT_UINT32,
										EnumMemoryViews.MEMORYVIEW_PHYSICAL,
										0,
										CodeComposer.DSP_VALUE_FMT.DVF_DECIMAL,
										0);
		}

		public UInt64 Value
		{
			get
			{
				return maxAdrsToDisplay;
			}
			set
			{
				SetValueAndNotifyClients(value);

				//Update the property grid.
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

		//Can be used to temporarily disable event notification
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

		public CcsPropertySpec Spec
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
				return "0x" + Value.ToString("X8");
			}
			set
			{
				string tempStr = value;
				if(tempStr.StartsWith("0x"))
				{
					tempStr = tempStr.Substring(2, tempStr.Length-2);
					Value = UInt64.Parse(tempStr, System.Globalization.NumberStyles.HexNumber);
				}
				else
				{
					Value = UInt64.Parse(tempStr);
				}
			}
		}

		public MptvProperty_MinAdrsToDisplay MinAdrsObj
		{
			get
			{
				return minAdrsObj;
			}
		}


		//Used to add an IUserConfiguredProperty object to the property bag "propertyBag",
		//with a specified rank and category name.
		public void AddToPropertyBag(CcsPropertyBag propertyBag, byte rank, string categoryName, bool readOnly)
		{
			spec = propertyBag.Add(
									rank,									//Rank
									null,									//Property object
									Name,								//Property name
									Tooltip,							//Tooltip
									typeof(string),							//Property type
									categoryName,							//Category name
									Description,		//Property description
									"0x" + Value.ToString("X8"),			//Property value
									readOnly,								//Read only flag
									propertyGridEventHandler);			//Property grid event handler
		}


		//Don't change the value if it is the same as the value that is
		//already stored
		private void SetValueAndNotifyClients(UInt64 newValue)
		{
			if(maxAdrsToDisplay != newValue)
			{
				maxAdrsToDisplay = newValue;
				//Fire event to notify clients that value has changed
				if(!IsEventNotificationDisabled && OnPropertyChanged != null)
				{
					OnPropertyChanged(this, EventArgs.Empty);
				}
			}
		}

		private void UpdatePropertyGrid(string newValue)
		{
			if(spec != null && !Spec.Value.Equals(newValue))
			{
				spec.Value = newValue;
				if(OnPropertyGridRefreshRequired != null)
				{
					OnPropertyGridRefreshRequired(this, EventArgs.Empty);
				}							
			}
		}

		//Used to get the highest address in the entire address space.  The returned value
		//is 0 if dspTaskItem == null, since that means that the dsp device has not
		//been connected yet.
		public UInt64 GetMaxAdrsInDevice(MptvDspTaskItem dspTaskItem)
		{
			UInt64 devHighestAdrs = 0;

			if(dspTaskItem != null)
			{
				devHighestAdrs = 0;
				UInt64 pageHighestAdrs = 0;
				CcsTargetDeviceInfo devInfo = dspTaskItem.MemoryServer.Target.Info;
				for(short devPageNum = 0; devPageNum < devInfo.NumMemoryPages; devPageNum++)
				{
					pageHighestAdrs = devInfo.GetMaxAdrsInMemoryPage(devPageNum);
					if(pageHighestAdrs > devHighestAdrs)
					{
						devHighestAdrs = pageHighestAdrs;
					}
				}
			}
			return devHighestAdrs;
		}


		//Declare the events
		public event EventHandler OnPropertyChanged;

		public event EventHandler OnPropertyGridRefreshRequired;

		//Whenever the user changes states, parse the string for the new max adrs
		//and if it's invalid handle it here.
		private void ValueChanging(object sender, bool setValue, CcsPropertyValueEventArgs e)
		{
			if(setValue)
			{
				userEnteredText = (string)e.Value;
				propertyDescriptorBeingEvaluated = sender;
				EvaluateUserEnteredText(sender);
			}
		}

		#region "Notification Handlers"	
		public void UpdateOnTargetHalt()
		{
			EvaluateUserEnteredText(null);
		}
		#endregion 

		private void EvaluateUserEnteredText(object propertyDescriptorOrNull)
		{
			//If the user enters an empty string, don't display an error message box
			if(userEnteredText.Length > 0)
			{
				string inputString = userEnteredText.ToLower().Trim();
				UInt64 valToUse = 0;

				bool skipRangeChecking = false;
				if(propertyDescriptorOrNull != null)
				{
					skipRangeChecking = true;
				}
				
				//If any exceptions are generated in the try block below, then sendCExprEvalRequest
				//is set to true to indicate that the user entered a C expression that can be processed
				//and evaluated by the MemoryServer.
				bool sendCExprEvalRequest = false;
				try
				{
					if(inputString.StartsWith("0x"))
					{
						inputString = inputString.Substring(2, inputString.Length-2);
						valToUse = UInt64.Parse(inputString, System.Globalization.NumberStyles.HexNumber);
					}
					else
					{
						valToUse = UInt64.Parse(inputString);
					}
					//See if the maximum adrs entered is less than the minimum adrs
					//to display.  If so, display an error message.
					if(minAdrsObj != null && valToUse < minAdrsObj.Value)
					{
						propertyMgr.DisplayErrorMessage(Spec, "Max. Address Less Than Min. Address", "Maximum Address (0x" + valToUse.ToString("X") +
							") < Minimum Address (0x" + MinAdrsObj.Value.ToString("X") + ")", skipRangeChecking);
					}
					else
					{
						SetValueAndNotifyClients(valToUse);
					}
				}
				catch(Exception)
				{
					sendCExprEvalRequest = true;
				}

				if(sendCExprEvalRequest == true)
				{
					//Ask the memory server to evaluate the text as a C expression
					dspTaskItem.MemoryServer.RequestCExpressionEvaluation(this, userEnteredText, memRequestParams, this, propertyDescriptorOrNull);
				}
			}
		}



	
		#region "Memory Read/Write Request Completion handlers"	
		/**********************************************************************************
		 * OnCcsCExpressionEvaluationCompleteHandler(): 
		 *
		 * This notification handler is called back after all C expression evaluations
		 * that were submitted via the RequestCExpressionEvaluation() method are completed.
		 *
		 * Parameters:
		 *		ccsCExprEvalRequestDescriptor = CcsCExprEvalRequestDescriptor that was submitted
		 *		                                to the CcsMemoryServer via RequestCExpressionEvaluation().
		 *
		 * Return value:  None
		 *
		 **********************************************************************************/
		public void OnCcsCExpressionEvaluationCompleteHandler(object ccsCExprEvalRequestDescriptor)
		{
			UInt64 valToUse = this.Value;
			CcsCExprEvalRequestDescriptor reqDescriptor = ccsCExprEvalRequestDescriptor as CcsCExprEvalRequestDescriptor;

			//The client tag object is set when the request came from the property grid
			bool skipRangeChecking = false;
			if(reqDescriptor.ClientTagObject != null)
			{
				skipRangeChecking = true;
			}

			if(reqDescriptor.RequestStatus == CcsMemoryServer.EnumCcsMemoryRequestStates.STATE_REQUEST_COMPLETE)
			{
				valToUse = (UInt64)reqDescriptor.GetLong();
				if(valToUse < minAdrsObj.Value)
				{
					//Maximum adrs is less than minimum adrs
					propertyMgr.DisplayErrorMessage(Spec, "Maximum Adrs Less Than Minimum Adrs", "Maximum Adrs (0x" + valToUse.ToString("X") +
									") < Minimum Adrs (0x" + MinAdrsObj.Value.ToString("X") + ")", skipRangeChecking);					
				}
				else
				{
					SetValueAndNotifyClients(valToUse);
				}
			}
			else
			{
				propertyMgr.DisplayErrorMessage(Spec, "Expression Evaluation Error", reqDescriptor.ErrorInfoString, skipRangeChecking);
			}
		}	

		
		/**********************************************************************************
		 * OnCcsMemoryRequestCompleteHandler():  Used to handle notifications of completed
		 * memory access requests.  This handler is never implemented, since the request
		 * is always submitted to the CcsMemoryServer for C expression evaluations.
		 *
		 * Return value:  None
		 *
		 **********************************************************************************/		
		public void OnCcsMemoryRequestCompleteHandler(object ccsMemoryRequestDescriptor, long requestStartAdrs, long requestLengthInMAUs)
		{
			//This handler is never implemented, since the request is always submitted to the
			//CcsMemoryServer for C expression evaluations.
		}

		private void dspTaskItem_OnTargetHaltedEvent(object sender, EventArgs e)
		{
			EvaluateUserEnteredText(null);
		}
		#endregion
		
		public void Dispose()
		{
			propertyGridEventHandler -= new CcsPropertySpec.OnValueChangingHandler(ValueChanging);
		}
	}
}
