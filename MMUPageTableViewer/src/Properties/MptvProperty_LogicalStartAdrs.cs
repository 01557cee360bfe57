using System;
using System.Windows.Forms;
using CcsMemoryServer;
using CcsMemoryServerCOMInterface;
using CcsMemoryServer.RequestDescriptorClassesAndInterfaces;
using SeltaRia;

namespace MMUPageTableViewer.Properties
{
	/// <summary>
	/// MptvProperty_LogicalStartAdrs represents the logical start address
	/// property, which specifies the first-level page table entry to be displayed
	/// </summary>
	public class MptvProperty_LogicalStartAdrs : IUserConfigurableProperty, ICcsMemoryRequestClient, IDisposable
	{
		private MptvDspTaskItem dspTaskItem = null;

		private CcsMemoryServer.ICcsMemoryRequestParameters memRequestParams = null;

		private UInt64 logicalStartAdrs = 0;
		private string userEnteredText = "";

		//Properties with minimum and maximum page table entry address to display	
		private MptvProperty_MinAdrsToDisplay minAdrsObj = null;
		private MptvProperty_MaxAdrsToDisplay maxAdrsObj = null;

		private bool isEventNotificationDisabled = false;


		private string name = "Logical Adrs";
			private string tooltip = "Logical Address";
			private string description = "The logical start address specifies the first entry to display in the MMU Page Table Viewer display.";

		private CcsPropertySpec spec = null;

		private string xmlName = "LogicalAdrsToEdit";

		CcsPropertySpec.OnValueChangingHandler propertyGridEventHandler = null;
		private object propertyDescriptorBeingEvaluated = null;

		public MptvProperty_LogicalStartAdrs(MptvDspTaskItem dspTaskItem, MptvPropertyMgr propertyMgr,  
										MptvProperty_MinAdrsToDisplay minAdrsObj,  MptvProperty_MaxAdrsToDisplay maxAdrsObj)
		{
			this.dspTaskItem = dspTaskItem;
			this.minAdrsObj = minAdrsObj;
			this.maxAdrsObj = maxAdrsObj;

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
				return logicalStartAdrs;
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

		public MptvProperty_MinAdrsToDisplay MinAdrsObj
		{
			get
			{
				return minAdrsObj;
			}
		}

		public MptvProperty_MaxAdrsToDisplay MaxAdrsObj
		{
			get
			{
				return maxAdrsObj;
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
									readOnly,								//Read only setting
									propertyGridEventHandler);			//Property grid event handler
		}


		private void SetValueAndNotifyClients(UInt64 newValue)
		{
			//Don't test for newValue == logicalStartAdrs; otherwise, the following scenario
			//will not cause a refresh:
			//1. Type a valid expression that sets logicalStartAdrs = 0x12340000.  
			//2. Halt target, which triggers the MemoryOptionsMgr to write out 0x12340000 to the DSP
			//   memory read/write box.
			//3. Replace expression in profile edit "Logical Start Adrs" box with 0x12345678 and hit Enter.
			//   This assigns logicalStartAdrs = 0x12345678, but doesn't trigger a refresh.  There is
			//   a mismatch, since logicalStartAdrs now contains 0x12345678, but the DSP memory read/write
			//   box has 0x12340000
			//Fire event to notify clients that value has changed
			logicalStartAdrs = newValue;

			if(!IsEventNotificationDisabled && OnPropertyChanged != null)
			{
				OnPropertyChanged(this, EventArgs.Empty);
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

		//Declare the events
		public event EventHandler OnPropertyChanged;

		public event EventHandler OnPropertyGridRefreshRequired;

		//Whenever the user changes states, parse the string for the new start adrs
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


		public void SetUserEnteredText(string strLogicalStartAdrs)
		{
			userEnteredText = strLogicalStartAdrs;
			EvaluateUserEnteredText(null);
		}

		private void EvaluateUserEnteredText(object propertyDescriptorOrNull)
		{
			//If the user enters an empty string, don't display an error message box
			if(userEnteredText.Length > 0)
			{
				string inputString = userEnteredText.ToLower().Trim();
				UInt64 valToUse = 0;
				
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

					//Ensure that the start adrs is between min and max displayed entry
					if(valToUse < minAdrsObj.Value)
					{
						valToUse = minAdrsObj.Value;
					}

					if(valToUse > maxAdrsObj.Value)
					{
						valToUse = maxAdrsObj.Value;
					}

					SetValueAndNotifyClients(valToUse);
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


		public void Dispose()
		{
			propertyGridEventHandler -= new CcsPropertySpec.OnValueChangingHandler(ValueChanging);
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
			if(reqDescriptor.RequestStatus == CcsMemoryServer.EnumCcsMemoryRequestStates.STATE_REQUEST_COMPLETE)
			{
				valToUse = (UInt64)reqDescriptor.GetLong();

				//Ensure that the start adrs is between min and max displayed entry
				if(valToUse < minAdrsObj.Value)
				{
					valToUse = minAdrsObj.Value;
				}
				if(valToUse > maxAdrsObj.Value)
				{
					valToUse = maxAdrsObj.Value;
				}

				SetValueAndNotifyClients(valToUse);
			}
			else
			{
				MessageBox.Show(reqDescriptor.ErrorInfoString, "Expression Evaluation Error");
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
	}
}
