/*
 * Builds and owns the set of user-configurable viewer properties and exposes each one's value
 * through a plain typed accessor. General settings go into one list and page-table-entry settings
 * into a second list. SetPteHdlr later points the entry list at one selected entry: it sets the
 * category heading and the handler on each entry property, then refreshes the property grid. The
 * constructor must create the address-range objects in a fixed order, because each one needs
 * references to the objects built before it.
 */
using System;
using System.Collections;
using CcsMemoryServerCOMInterface;
using MMUPageTableViewer;
using MMUPageTableViewer.MMUHandlers;
using CcsMemoryServer.GuiConfiguration;



namespace MMUPageTableViewer.Properties 
{
	/// <summary>
	/// Defines all exposed user-defined properties available to a user.
	/// Any property that's implements the IUserConfigurableProperty interface should be added here, and
	/// created in the constructor.
	/// </summary>
	public class MptvProperties : IDisposable
	{
		#region Variables
		private MptvDspTaskItem 	hostDspTaskItem = null;
		private MptvPropertyMgr 	propertyMgr 	= null;
		/// <summary>
		/// Holds the general settings. Only some of the created objects are added here; the others
		/// stay reachable solely through their public fields.
		/// </summary>
		private ArrayList 			listOfProperties    = null;
		/// <summary>
		/// Holds the per-entry settings whose category is rewritten on each SetPteHdlr call. The
		/// constructor adds only PageTableEntryDataObj.
		/// </summary>
		private ArrayList			listOfPteProperties = null;
		/// <summary>
		/// Stays null until InitializeMemoryServerProperties has run, so ClientOwnedProperties
		/// returns null before then.
		/// </summary>
		private CcsClientOwnedGuiProperties clientOwnedProperties = null;

		//User-Configurable Properties
		public MptvProperty_WindowTitle WindowTitleObj    = null;
		public MptvProperty_ShowDashboard ShowDashboardObj = null;
		public MptvProperty_ShowOnlyMasterPageTable ShowOnlyMasterPageTableObj = null;
		public MptvProperty_AutoUpdate AutoUpdateObj      = null;
		public MptvProperty_UseTestData UseTestDataObj    = null;
		public MptvProperty_ShowPageFaultEntries ShowPageFaultEntriesObj    = null;
		public MptvProperty_MinAdrsToDisplay MinAdrsToDisplayObj   = null;
		public MptvProperty_MaxAdrsToDisplay MaxAdrsToDisplayObj   = null;
		public MptvProperty_LogicalStartAdrs LogicalStartAdrsObj = null;
		
		//Any items in PTE section will be displayed together.  Each object in the list will get the new Category_Pte
		//value that gets set by MptvPropertyMgr.CategoryName_Pte property.
		public MptvProperty_PageTableToEdit PageTableToEditObj = null;
		public MptvProperty_PageTableEntryData PageTableEntryDataObj = null;
		public MptvProperty_PhysicalStartAdrs PhysicalStartAdrsObj = null;
		public MptvProperty_SortBy SortByObj = null;
		public MptvProperty_DomainId DomainIdObj = null;
		public MptvProperty_L1PteType L1PteTypeObj = null;
		#endregion


		#region Constructors/Destructor
		public MptvProperties(MptvDspTaskItem hostDspTaskItem, MptvPropertyMgr propertyMgr, ArrayList listOfDspTaskItems)
		{
			this.hostDspTaskItem = hostDspTaskItem;
			this.propertyMgr = propertyMgr;
			listOfProperties = new ArrayList();
			listOfPteProperties = new ArrayList();

			
            WindowTitleObj = new MptvProperty_WindowTitle();
            listOfProperties.Add(WindowTitleObj);
			
			ShowDashboardObj = new MptvProperty_ShowDashboard();
			listOfProperties.Add(ShowDashboardObj);

			AutoUpdateObj = new MptvProperty_AutoUpdate();
			listOfProperties.Add(AutoUpdateObj);

			// UseTestDataObj is created but is not added to either list.
			UseTestDataObj = new MptvProperty_UseTestData();

			ShowPageFaultEntriesObj = new MptvProperty_ShowPageFaultEntries();
			listOfProperties.Add(ShowPageFaultEntriesObj);

			MinAdrsToDisplayObj = new MptvProperty_MinAdrsToDisplay(hostDspTaskItem, propertyMgr );
			// The lower bound starts at the smallest address the host device reports.
			MinAdrsToDisplayObj.Value = MinAdrsToDisplayObj.GetMinAdrsInDevice(hostDspTaskItem);
			listOfProperties.Add(MinAdrsToDisplayObj);
			
			// The max object is built after the min object because its constructor takes the min
			// object, and the min object needs the max object afterwards for range checks.
			MaxAdrsToDisplayObj = new MptvProperty_MaxAdrsToDisplay(hostDspTaskItem, propertyMgr, MinAdrsToDisplayObj);
			MaxAdrsToDisplayObj.Value = MaxAdrsToDisplayObj.GetMaxAdrsInDevice(hostDspTaskItem);
			listOfProperties.Add(MaxAdrsToDisplayObj);

			//Give reference of max adrs obj to min adrs obj.  This creates
			//back-reference is needed since MinAdrs needs access max adrs property obj
			//to properly validate ranges.
			MinAdrsToDisplayObj.MaxAdrsObj = MaxAdrsToDisplayObj;

			LogicalStartAdrsObj = new MptvProperty_LogicalStartAdrs(hostDspTaskItem, propertyMgr, MinAdrsToDisplayObj, MaxAdrsToDisplayObj);
			// This reads MinAdrsToDisplayObj.Value, so the logical start begins at the device
			// minimum that was assigned above.
			LogicalStartAdrsObj.Value = MinAdrsToDisplay;
			listOfProperties.Add(LogicalStartAdrsObj);

			ShowOnlyMasterPageTableObj = new MptvProperty_ShowOnlyMasterPageTable ();
			listOfProperties.Add (ShowOnlyMasterPageTableObj);

			SortByObj = new MptvProperty_SortBy();
			listOfProperties.Add (SortByObj);

			PageTableEntryDataObj = new MptvProperty_PageTableEntryData(hostDspTaskItem);
			// This is the only entry added to the per-entry list, so it is the only one whose
			// category and handler SetPteHdlr updates.
			ListOfPteProperties.Add(PageTableEntryDataObj);

			// PageTableToEditObj, L1PteTypeObj, PhysicalStartAdrsObj and DomainIdObj are created
			// without being added to either list.
			PageTableToEditObj = new MptvProperty_PageTableToEdit();

			L1PteTypeObj = new MptvProperty_L1PteType(hostDspTaskItem);

			PhysicalStartAdrsObj = new MptvProperty_PhysicalStartAdrs(hostDspTaskItem);

			DomainIdObj = new MptvProperty_DomainId(hostDspTaskItem);
		}

		public void Dispose()
		{
		}
		#endregion


		#region Properties
		public ArrayList ListOfProperties 
		{
			get 
			{
				return listOfProperties;
			}
		}

		public ArrayList ListOfPteProperties 
		{
			get 
			{
				return listOfPteProperties;
			}
		}

		public CcsClientOwnedGuiProperties ClientOwnedProperties 
		{
			get 
			{
				return clientOwnedProperties;
			}
		}
		#endregion


		/// <summary>
		/// Selects the entry to edit. It records whether the owning table is a parent entry, builds
		/// a category heading, stamps that heading on the manager and on every entry property's
		/// spec, hands the handler to the properties that own an entry, and refreshes the grid.
		/// pteHdlr, its owning table handler and its display handler are dereferenced without null
		/// checks.
		/// </summary>
		public void SetPteHdlr(MptvPageTableEntryHdlr pteHdlr)
		{
			//Set owning condition
			if (pteHdlr.PageTableHdlrThatOwnsThisPte.IsTableAdrsAParentPageTableEntry == true)
			{
				//Determine whether we are editing a parent or child pte.
				PageTableToEdit = 1;
			}
			else
			{
				// 1 means the owning table's address is a parent entry and 0 means it is not; the
				// value goes through the PageTableToEdit accessor into PageTableToEditObj.
				PageTableToEdit = 0;
			}


			MptvPteDisplayHdlr displayHdlr   = pteHdlr.PteDisplayHdlr;
			// The heading comes out as, for example, "Logical Address = <text> (L1 Page Table
			// Entry)", with L2 in place of L1 for second-level entries.
			string			   categoryName  = "Logical Address = " + displayHdlr.GetDisplayText_LogicalAdrs();
			if (displayHdlr.IsL1PageTableEntry == true)
			{
				categoryName += " (L1";
			}
			else
			{
				categoryName += " (L2";
			}
			categoryName += " Page Table Entry)";

			propertyMgr.CategoryName_Pte = categoryName;

			SeltaRia.CcsPropertySpec spec = null;
			// Each entry's Spec is written without a null check, so every property in the list
			// needs a spec from an earlier AddToPropertyBag call before this runs.
			foreach (IUserConfigurableProperty property in ListOfPteProperties)
			{
				spec          = property.Spec;
				spec.Category = categoryName;
				// Only properties that implement IPageTableEntryOwner receive the handler; the
				// others get only the new category.
				if (property is IPageTableEntryOwner)
				{
					(property as IPageTableEntryOwner).PteHdlr = pteHdlr;
				}	
			} //end foreach


			//Refresh the grid.
			if (propertyMgr.PropertyGrid != null)
			{
				// The refresh is skipped when the manager has no grid attached yet.
				propertyMgr.PropertyGrid.Refresh();
			}
		}

		#region Helper Methods
		/// <summary>
		/// These accessors pass straight through to each object's Value. A set therefore uses that
		/// object's own setter, which for AutoUpdate raises OnPropertyChanged only when the value
		/// actually changes and pushes the value into the grid spec.
		/// </summary>
		public string WindowTitle 
		{
			get 
			{
				return WindowTitleObj.Value;
			}
			set 
			{
				WindowTitleObj.Value = value;
			}
		}

		public bool ShowDashboard 
		{
			get 
			{
				return ShowDashboardObj.Value;
			}
			set 
			{
				ShowDashboardObj.Value = value;
			}
		}
		
		public bool ShowOnlyMasterPageTable 
		{  
			get 
			{
				return ShowOnlyMasterPageTableObj.Value;
			}
			set 
			{
				ShowOnlyMasterPageTableObj.Value = value;
			}
		}

		public bool AutoUpdate 
		{
			get 
			{
				return AutoUpdateObj.Value;
			}
			set 
			{
				AutoUpdateObj.Value = value;
			}
		}

		public bool UseTestData 
		{
			get 
			{
				return UseTestDataObj.Value;
			}
			set 
			{
				UseTestDataObj.Value = value;
			}
		}

		public bool ShowPageFaultEntries 
		{
			get 
			{
				return ShowPageFaultEntriesObj.Value;
			}
			set 
			{
				ShowPageFaultEntriesObj.Value = value;
			}
		}

		/// <summary>
		/// Reading or writing these accessors before the constructor has run its assignments would
		/// hit a null object.
		/// </summary>
		public UInt64 MinAdrsToDisplay 
		{
			get 
			{
				return MinAdrsToDisplayObj.Value;
			}
			set 
			{
				MinAdrsToDisplayObj.Value = value;
			}
		}

		public UInt64 MaxAdrsToDisplay 
		{
			get 
			{
				return MaxAdrsToDisplayObj.Value;
			}
			set 
			{
				MaxAdrsToDisplayObj.Value = value;
			}
		}

		public UInt64 LogicalStartAdrs 
		{
			get 
			{
				return LogicalStartAdrsObj.Value;
			}
			set 
			{
				LogicalStartAdrsObj.Value = value;
			}
		}

		public int PageTableToEdit
		{
			get 
			{
				return PageTableToEditObj.Value;
			}
			set 
			{
				PageTableToEditObj.Value = value;
			}
		}

		public Int64 PageTableEntryData
		{
			get 
			{
				return PageTableEntryDataObj.Value;
			}
			set 
			{
				PageTableEntryDataObj.Value = value;
			}
		}

		public UInt64 PhysicalStartAdrs
		{
			get 
			{
				return PhysicalStartAdrsObj.Value;
			}
			set 
			{
				PhysicalStartAdrsObj.Value = value;
			}
		}

		public EnumSortOptions SortBy
		{
			get 
			{
				return SortByObj.Value;
			}
			set 
			{
				SortByObj.Value = value;
			}
		}

		public UInt32 DomainId
		{
			get 
			{
				return DomainIdObj.Value;
			}
			set 
			{
				DomainIdObj.Value = value;
			}
		}

		public Int32 L1PteType
		{
			get 
			{
				return L1PteTypeObj.Value;
			}
			set 
			{
				L1PteTypeObj.Value = value;
			}
		}
		#endregion


		/// <summary>
		/// Initializes memory server properties that are used to group memory address requests together.
		/// This reduces the time taken to read data from target by omitting costly transaction trips back 
		/// and forth from client to memory server and target.
		/// </summary>
		private void InitializeMemoryServerProperties()
		{
			// The bag is sized from the target's maximum address in memory page 0, and it is bound
			// to the host's memory server for page 0.
			clientOwnedProperties = new CcsClientOwnedGuiProperties("Properties for the memory window", hostDspTaskItem.MemoryServer.Target.Info.GetMaxAdrsInMemoryPage(0));
			clientOwnedProperties.Config(hostDspTaskItem.MemoryServer, 0);
			// Every bag entry is hidden, so these server settings never show in the property grid.
			clientOwnedProperties.PropertyBag.HideAllProperties();
		}

	}
}
