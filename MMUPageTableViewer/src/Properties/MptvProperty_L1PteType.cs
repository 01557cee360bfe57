using System;
using CcsMemoryServerCOMInterface;
using CcsMemoryServer.RequestDescriptorClassesAndInterfaces;
using SeltaRia;
using MMUPageTableViewer.MMUHandlers;

namespace MMUPageTableViewer.Properties
{
	/// <summary>
	/// MptvProperty_L1PteType represents the Page Table Entry Type bits.
	/// </summary>
	public class MptvProperty_L1PteType : IUserConfigurableProperty, IPageTableEntryOwner, IDisposable
	{
		private MptvDspTaskItem dspTaskItem = null;

		private CcsMemoryServer.ICcsMemoryRequestParameters memRequestParams = null;

		private int pteType = 0;

		private bool isEventNotificationDisabled = false;

		private string name = "L1 PTE Type";
			private string tooltip = "L1 PTE Type: Type of Level 1 Page Table Entry";
			private string description = "The L1 Page Table Entry type controls how the MMU interprets the selected entry in the Level 1 page table.  It can either indicate that the page of memory is to be treated as a page fault or a physical memory sector, or provide the base address of another page table that splits up the page into finer memory regions";

		public CcsStringList L1PteTypeStringList = null;
		private CcsPropertySpec spec = null;

		private string xmlName = "L1PteType";

		private MptvPageTableEntryHdlr pteHdlr = null;
		private MptvPageTableEntryHdlr masterPteHdlr = null;

		CcsPropertySpec.OnValueChangingHandler propertyGridEventHandler = null;

		public MptvProperty_L1PteType(MptvDspTaskItem dspTaskItem)
		{
			this.dspTaskItem = dspTaskItem;

			propertyGridEventHandler += new CcsPropertySpec.OnValueChangingHandler(ValueChanging);

			L1PteTypeStringList = new CcsStringList(false);

			memRequestParams = new CcsMemoryRequestParameters(
										0,
										CodeComposer.enumDspValueType.DVT_UINT32,
										EnumMemoryViews.MEMORYVIEW_GLOBAL,
										0,
										CodeComposer.DSP_VALUE_FMT.DVF_DECIMAL,
										0);
		}

		public int Value
		{
			get
			{
				return pteType;
			}
			set
			{
				SetValueAndNotifyClients(value);

				//Update the property grid.
				UpdatePropertyGrid(value);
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
				Value = int.Parse(value);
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
				if(pteHdlr.PageTableHdlrThatOwnsThisPte != null && pteHdlr.PageTableHdlrThatOwnsThisPte.ParentPteHdlr != null)
				{
					masterPteHdlr = pteHdlr.PageTableHdlrThatOwnsThisPte.ParentPteHdlr;
				}
				else
				{
					masterPteHdlr = pteHdlr;
				}
			}
		}		

		//Used to add an IUserConfiguredProperty object to the property bag "propertyBag",
		//with a specified rank and category name.
		public void AddToPropertyBag(CcsPropertyBag propertyBag, byte rank, string categoryName, bool readOnly)
		{
			L1PteTypeStringList.Add("00 : Page Fault");
			L1PteTypeStringList.Add("01 : Coarse Page Table Adrs");
			L1PteTypeStringList.Add("10 : 1MB Physical Sector");
			L1PteTypeStringList.Add("11 : Fine Page Table Adrs");
			spec = propertyBag.AddStringList(
									rank,							//Rank
									this,							//Can be null if "valueList" param is specified
									Name,							//Property name
									Tooltip,						//Tooltip
									categoryName,					//Category name
									Description,		//Property description
									L1PteTypeStringList,			//StringList to add
									0,								//Initial index
									readOnly,						//Read only flag
									propertyGridEventHandler);	//Property grid event handler
		}



		//Don't change the value if it is the same as the value that is
		//already stored
		private void SetValueAndNotifyClients(int newValue)
		{
			if(pteType != newValue)
			{
				pteType = newValue;
				//Fire event to notify clients that value has changed
				if(!IsEventNotificationDisabled && OnPropertyChanged != null)
				{
					OnPropertyChanged(this, EventArgs.Empty);
				}
			}
		}

		private void UpdatePropertyGrid(int newValue)
		{
			ushort newIndex = (ushort)newValue;
			string newItemString = L1PteTypeStringList[newIndex];
			if(spec != null && !Spec.Value.Equals(newIndex))
			{
				spec.Value = newIndex;
				L1PteTypeStringList.SelectedIndex = newIndex;
				if(OnPropertyGridRefreshRequired != null)
				{
					OnPropertyGridRefreshRequired(this, EventArgs.Empty);
				}							
			}
		}

		//Declare the events
		public event EventHandler OnPropertyChanged;

		public event EventHandler OnPropertyGridRefreshRequired;

		//Whenever the user changes states, look up the selected PTE type string
		//and store its index.
		private void ValueChanging(object sender, bool setValue, CcsPropertyValueEventArgs e)
		{
			if(setValue)
			{
				string inputString = (string)e.Value;
				inputString = inputString.Trim().ToLower();
				int newItemIndex = 0;
				foreach(string strParamAdrsType in L1PteTypeStringList)
				{
					if(strParamAdrsType.Trim().ToLower().Equals(inputString))
					{
						SetValueAndNotifyClients(newItemIndex);
						break;
					}
					newItemIndex++;
				}
			}
		}


		public void Dispose()
		{
			propertyGridEventHandler -= new CcsPropertySpec.OnValueChangingHandler(ValueChanging);
		}
	}
}
