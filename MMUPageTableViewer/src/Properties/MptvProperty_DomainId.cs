using System;
using CcsMemoryServer;
using CcsMemoryServerCOMInterface;
using CcsMemoryServer.RequestDescriptorClassesAndInterfaces;
using SeltaRia;
using MMUPageTableViewer.MMUHandlers;

namespace MMUPageTableViewer.Properties
{
	/// <summary>
	/// MptvProperty_DomainId represents the Page Table Entry Domain ID bits.
	/// </summary>
	public class MptvProperty_DomainId : IUserConfigurableProperty, IPageTableEntryOwner, ICcsMemoryRequestClient, IDisposable
	{
		private MptvDspTaskItem dspTaskItem = null;

		private CcsMemoryServer.ICcsMemoryRequestParameters memRequestParams = null;

		private uint domainIdToDisplay = 0;
		private string userEnteredText = "";

		private bool isEventNotificationDisabled = false;

		private string name = "Domain Id";
			private string tooltip = "Domain Id (specified in Level 1 page table entry)";
			private string description = "Specifies which domain the access permissions (client / system / no access) apply to the page frame";

		private CcsPropertySpec spec = null;

		private string xmlName = "DomainId";

		private MptvPageTableEntryHdlr pteHdlr = null;
		private MptvPageTableEntryHdlr masterPteHdlr = null;

		CcsPropertySpec.OnValueChangingHandler propertyGridEventHandler = null;

		public MptvProperty_DomainId(MptvDspTaskItem dspTaskItem)
		{
			this.dspTaskItem = dspTaskItem;

			propertyGridEventHandler += new CcsPropertySpec.OnValueChangingHandler(ValueChanging);

			memRequestParams = new CcsMemoryRequestParameters(
										0,
										CodeComposer.enumDspValueType.DVT_UINT32,
										EnumMemoryViews.MEMORYVIEW_GLOBAL,
										0,
										CodeComposer.DSP_VALUE_FMT.DVF_DECIMAL,
										0);
		}

		public uint Value
		{
			get
			{
				return domainIdToDisplay;
			}
			set
			{
				SetValueAndNotifyClients(value);

				//Update the property grid.
				UpdatePropertyGrid(value.ToString());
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
				return Value.ToString();
			}
			set
			{
				string tempStr = value;
				if(tempStr.StartsWith("0x"))
				{
					tempStr = tempStr.Substring(2, tempStr.Length-2);
					Value = UInt32.Parse(tempStr, System.Globalization.NumberStyles.HexNumber);
				}
				else
				{
					Value = UInt32.Parse(tempStr);
				}
			}
		}

		public MptvPageTableEntryHdlr PteHdlr
		{
			get
			{
				return pteHdlr;
			}
			set
			{
				pteHdlr = value;

				//If the MMU Handler object is a sub-page of another PTE, then pteHdlr.DomainId
				// returns the domain specified by the L1 PTE, whereas masterPteHdlr.DomainId
				// returns the domain value specified in this PTE.
				if(pteHdlr.PageTableHdlrThatOwnsThisPte != null && pteHdlr.PageTableHdlrThatOwnsThisPte.ParentPteHdlr != null)
				{
					masterPteHdlr = pteHdlr.PageTableHdlrThatOwnsThisPte.ParentPteHdlr;
				}
				else
				{
					masterPteHdlr = pteHdlr;
				}
				domainIdToDisplay = masterPteHdlr.DomainId;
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
									Value.ToString(),						//Property value
									readOnly,									//Read only flag
									propertyGridEventHandler);			//Property grid event handler
		}


		//Don't change the value if it is the same as the value that is
		//already stored
		private void SetValueAndNotifyClients(uint newValue)
		{
			if(domainIdToDisplay != newValue)
			{
				domainIdToDisplay = newValue;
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

		//Declare the events
		public event EventHandler OnPropertyChanged;

		public event EventHandler OnPropertyGridRefreshRequired;
		
		public void UpdateOnTargetHalt()
		{
			EvaluateUserEnteredText(null);
		}

		//Whenever the user changes states, parse the string for the new domain id
		private void ValueChanging(object sender, bool setValue, CcsPropertyValueEventArgs e)
		{
			if(setValue)
			{
				userEnteredText = (string)e.Value;
				EvaluateUserEnteredText(sender);
			}
		}

		private void EvaluateUserEnteredText(object propertyDescriptorOrNull)
		{
			//Ignore an empty string; invalid input is ignored as well
			if(userEnteredText.Length > 0)
			{
				string inputString = userEnteredText.ToLower().Trim();
				uint valToUse = 0;
				try
				{
					if(inputString.StartsWith("0x"))
					{
						inputString = inputString.Substring(2, inputString.Length-2);
						valToUse = UInt32.Parse(inputString, System.Globalization.NumberStyles.HexNumber);
					}
					else
					{
						valToUse = UInt32.Parse(inputString);
					}
					SetValueAndNotifyClients(valToUse);
				}
				catch
				{
				}
			}
		}



		//OnCcsCExpressionEvaluationCompleteHandler handles evaluation of
		//C expressions entered as address parameters to the MMU Page Table Viewer.
		public void OnCcsCExpressionEvaluationCompleteHandler(object ccsCExprEvalRequestDescriptor)
		{
			CcsCExprEvalRequestDescriptor reqDescriptor = ccsCExprEvalRequestDescriptor as CcsCExprEvalRequestDescriptor;
			if(reqDescriptor.RequestStatus == CcsMemoryServer.EnumCcsMemoryRequestStates.STATE_REQUEST_COMPLETE)
			{
				uint adrs = (uint)reqDescriptor.GetLong();
				SetValueAndNotifyClients(adrs);
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(reqDescriptor.ErrorInfoString);
			}
		}	
		
		//Used to handle notifications of completed memory access requests
		public void OnCcsMemoryRequestCompleteHandler(object ccsMemoryRequestDescriptor, long requestStartAdrs, long requestLengthInMAUs)
		{
			//Never used
		}	


		public void Dispose()
		{
			propertyGridEventHandler -= new CcsPropertySpec.OnValueChangingHandler(ValueChanging);
		}
	}
}
