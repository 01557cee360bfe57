/*
 * Keeps one memory window's display settings as a property bag shown in a property grid:
 * background coloring mode, cache line boundary markers, one enable checkbox per memory analyzer,
 * and the start address and memory page context. Config has to run first; it binds the bag to the
 * memory server and to that page's server-owned properties, then creates, shows or hides grid
 * entries depending on the memory hierarchy and device support. Edits made in the grid arrive
 * through the value-changed handlers. These update local state, raise RefreshRequired,
 * OnClientRefreshRequiredEvent and (for coloring) BackgroundColoringModeChanged, then copy the
 * settings into the server's shared defaults through SetProperties. The settings round-trip
 * through an XML string with one element per property, named after the property with spaces turned
 * into underscores.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.XPath;

using CcsMemoryServer.MemoryAnalyzers;
using CcsMemoryServer.MemoryAttributeHandlers;
using CcsMemoryServerCOMInterface;

using CodeComposer;
using SeltaRia;
using CcsEventLog;

namespace CcsMemoryServer.GuiConfiguration
{
	public class CcsClientOwnedGuiProperties : SeltaRia.CcsPropertyBag
	{
       //This category name defines the category name  of the properties that are only displayed when the 
		//memory analyzers are installed.
		public const int CATEGORY_INDEX_MEMORY_CONFIGURATION = 2;
		/// <summary>
		/// UpdateVisibilityOfMemoryAnalyzerProperties uses this as the category name of the
		/// analyzer checkboxes, and matches it to remove that category from Categories when
		/// analysis is unavailable.
		/// </summary>
		private string strMemoryAnalyzerCategory = "Bold Values (Memory Analyzers)";

		private string strTargetProcessorId = "";
		/// <summary>
		/// The constructor wraps the instance handler methods in these delegates, which are then
		/// attached to ValueChanged of the grid entries created in Config and
		/// UpdateVisibilityOfMemoryAnalyzerProperties.
		/// </summary>
		private SeltaRia.CcsPropertySpec.OnValueChangedHandler OnCacheLineBoundaryMarkerChangedInPropertyGridHandler = null;
		private SeltaRia.CcsPropertySpec.OnValueChangedHandler OnMemoryLevelColoringEnableChangedInPropertyGridHandler = null;
		private SeltaRia.CcsPropertySpec.OnValueChangedHandler OnBoldValueConfigurationChangedInPropertyGridHandler = null;

		/// <summary>
		/// Backing delegates for the custom event accessors below; each is null-checked before it
		/// is invoked.
		/// </summary>
		private SeltaRia.CcsPropertySpec.OnValueChangedHandler RefreshRequiredEvent = null;
		private System.EventHandler OnClientRefreshRequiredHandler=null;

		/// <summary>
		/// Server-owned settings for the configured page, rebound by Config;
		/// IsMemoryAnalysisEnabled reads through it and reports false while it is null.
		/// </summary>
		private CcsServerOwnedGuiProperties serverOwnedGuiProps = null;


		private SeltaRia.CcsPropertySpec.OnValueChangedHandler BackgroundColoringModeChangedEvent = null;
		/// <summary>
		/// Copies of the target's cache descriptors, filled only while the list is empty; the cache
		/// at position i matches boundary-marker option i+1, because option 0 is "None".
		/// </summary>
		private ArrayList listOfCaches = null;
		private bool isConfigured = false;
		/// <summary>
		/// The code converts directly between this value and the SelectedIndex of
		/// listOfBackgroundColoringOptions, so enum values are used as positions in that option
		/// list.
		/// </summary>
		private EnumBackgroundColoringOptions backgroundColoringMode = EnumBackgroundColoringOptions.Cache;
		private SeltaRia.CcsStringList listOfBackgroundColoringOptions = null;
		private SeltaRia.CcsStringList listOfCacheLineBoundaryMarkerOptions = null;
		private SeltaRia.CcsStringList listOfAddressTypes = null;
		private CcsMemoryServerClass memoryServer = null;
		private string startAddressContext = "SP";
		private short memoryPageContext = 0;
		/// <summary>
		/// Stays at 0xFFFFFFFF until the MemoryPageContext setter asks the target for the real
		/// maximum of the page.
		/// </summary>
		private ulong maxAdrsInDeviceMemoryPage = 0xFFFFFFFF;
		private bool deviceSupportsMemoryAnalysis = false;
		public event SeltaRia.CcsPropertySpec.OnValueChangedHandler RefreshRequired
		{
			add { RefreshRequiredEvent += value;  }
			remove { RefreshRequiredEvent -= value; }
		}
		public event System.EventHandler OnClientRefreshRequiredEvent
		{
			add { OnClientRefreshRequiredHandler += value;  }
			remove { OnClientRefreshRequiredHandler -= value; }
		}
		public event SeltaRia.CcsPropertySpec.OnValueChangedHandler BackgroundColoringModeChanged
		{
			add { BackgroundColoringModeChangedEvent += value;  }
			remove { BackgroundColoringModeChangedEvent -= value; }
		}

		/// <summary>
		/// Only the handler delegates and an empty cache list are set up here; grid entries are
		/// created later, when Config runs.
		/// </summary>
		public CcsClientOwnedGuiProperties(string name, ulong maxAdrs) : base(name) {
			base.Name = name;

			OnMemoryLevelColoringEnableChangedInPropertyGridHandler += new SeltaRia.CcsPropertySpec.OnValueChangedHandler(MemoryLevelColoringEnableChangedEventHandler);
			OnCacheLineBoundaryMarkerChangedInPropertyGridHandler += new SeltaRia.CcsPropertySpec.OnValueChangedHandler(CacheLineBoundaryMarkerChangedEventHandler);
            OnBoldValueConfigurationChangedInPropertyGridHandler += new SeltaRia.CcsPropertySpec.OnValueChangedHandler(BoldValueConfigurationChangedEventHandler);


			listOfCaches = new ArrayList();

		}
        public ArrayList ListOfCaches
        {
            get
            {
                return listOfCaches;
            }
            set
            {
                listOfCaches = value;
            }
        }
        /// <summary>
        /// True for every mode except None, so plain Cache coloring also counts as enabled.
        /// </summary>
        public bool IsMemoryLevelColoringEnabled
        {
            get
            {
                bool retVal = false;
                if (backgroundColoringMode != EnumBackgroundColoringOptions.None)
                {
                    retVal = true;
                }
                return retVal;
            }
        }

		public bool IsConfigured
		{
			get {return isConfigured;}
			set {isConfigured = value;}
		}


		public EnumBackgroundColoringOptions BackgroundColoringMode
		{
			get {return backgroundColoringMode;}
			set {backgroundColoringMode = value;}
		}
        public SeltaRia.CcsStringList  ListOfBackgroundColoringOptions
        {
            get
            {
                return listOfBackgroundColoringOptions;
            }
        }
        public SeltaRia.CcsStringList ListOfCacheLineBoundaryMarkerOptions
        {
            get
            {
                return listOfCacheLineBoundaryMarkerOptions;
            }
        }
        public SeltaRia.CcsStringList ListOfAddressTypes
        {
            get
            {
                return listOfAddressTypes;
            }
        }
        public CcsMemoryServerClass MemoryServer
        {
            get
            {
                return memoryServer;
            }
            set
            {
                memoryServer = value;
            }
        }
        public string StartAddressContext
        {
            get
            {
                return startAddressContext;
            }
            set
            {
                // Storing the value and then pushing the whole object to the shared defaults needs
                // memoryServer, which Config sets.
                startAddressContext = value;
                
                //propagate the new value to all other windows
                memoryServer.DefaultClientOwnedGuiProperties.SetProperties(this);
            }
        }
        public Int16 MemoryPageContext
        {
            get
            {
                return memoryPageContext;
            }
            set
            {
                // Before Config has set memoryServer, only the field changes; after that the
                // page's maximum address is refreshed and the settings are propagated.
                memoryPageContext = value;
                if (memoryServer != null)
                {
                    maxAdrsInDeviceMemoryPage = memoryServer.Target.Info.GetMaxAdrsInMemoryPage(value);
                    //propagate the new value to all other windows
                    memoryServer.DefaultClientOwnedGuiProperties.SetProperties(this);
                }
            }
        }
        bool IsAutoSaveEnabled
        {
            get 
            {
                bool retVal = false;
                // Reads the "Auto-save OnHalt" entry by name and gives false when the bag has no
                // such entry.
                SeltaRia.CcsPropertySpec autoSaveEnabled = FindPropertyByName("Auto-save OnHalt");
                if (autoSaveEnabled != null)
                {
                    retVal = (bool)autoSaveEnabled.Value;
                }
                return (retVal); 
            }
            
        }


        public bool IsMemoryAnalysisEnabled
        {
            get
            {
                bool retVal = false;
                if (serverOwnedGuiProps != null)
                {
                    retVal = serverOwnedGuiProps.IsMemoryAnalysisEnabled;
                }
                return (retVal);
            }
        }
        public ulong MaxAdrsInDeviceMemoryPage
        {
            get
            {
                return maxAdrsInDeviceMemoryPage;
            }
            set
            {
                maxAdrsInDeviceMemoryPage = value;
            }
        }
        public bool DeviceSupportsMemoryAnalysis
        {
            get
            {
                return deviceSupportsMemoryAnalysis;
            }
            set
            {
                deviceSupportsMemoryAnalysis = value;
            }
        }
        public string DspTaskFullPathName
        {
            get
            {
                string retVal = "";
                if (memoryServer != null)
                {
                    retVal = ((IDspTask)memoryServer.Target.DspTask).FullPathName;
                }
                return retVal;
            }
        }
        public SeltaRia.CcsPropertyBag PropertyBag
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Binds to the server and page, then rebuilds the option lists and grid entries; calling
        /// it again reuses entries that already exist. Returns true once setup completes.
        /// </summary>
        public bool  Config(CcsMemoryServerClass memoryServer, short memoryPageNumber)
		{
			bool retVal = false;

			this.memoryServer = memoryServer;
			strTargetProcessorId = memoryServer.Target.Info.StrTargetProcessorId;
			if (serverOwnedGuiProps != null)
			{
				// Unsubscribes from the previously bound page before subscribing to the new one,
				// so repeated calls never leave the handler attached twice or listening to a stale
				// page. Removing a freshly built delegate works because delegates compare equal by
				// target and method.
				serverOwnedGuiProps.OnMemoryAnalysisEnableChangingEvent -= new SeltaRia.CcsPropertySpec.OnValueChangingHandler(serverOwnedGuiProps_OnMemoryAnalysisEnableChangingEvent);
			}
			serverOwnedGuiProps = memoryServer.GetServerOwnedGuiPropertiesForPage(memoryPageNumber);
			serverOwnedGuiProps.OnMemoryAnalysisEnableChangingEvent += new SeltaRia.CcsPropertySpec.OnValueChangingHandler(serverOwnedGuiProps_OnMemoryAnalysisEnableChangingEvent);

            SeltaRia.CcsPropertySpec cachePropertyDescriptor;


			// Ranks of entries added here start at 200; the analyzer checkboxes use their own
			// ranks starting at 4.
			byte elementIndex = 200;


			CcsMemoryHierarchyHandler memoryHierarchyDescriptor = memoryServer.GetMemoryHierarchyHandler(memoryPageNumber);

			bool enableColoring = false;
			// Coloring is offered only when the hierarchy has more than one memory type; for
			// example, a hierarchy listing a single memory hides the entry and forces the mode to
			// None.
			if (memoryHierarchyDescriptor != null && memoryHierarchyDescriptor.ListOfMemoryTypes.Count > 1)
			{
				enableColoring = true;
				// When both this window and the shared defaults say None, the shared default is
				// switched to Cache, so coloring comes on for a hierarchy that supports it.
				if (BackgroundColoringMode == EnumBackgroundColoringOptions.None && this.memoryServer.DefaultClientOwnedGuiProperties.BackgroundColoringMode == EnumBackgroundColoringOptions.None)
				{
					this.memoryServer.DefaultClientOwnedGuiProperties.BackgroundColoringMode = EnumBackgroundColoringOptions.Cache;
				}
			}

			if (memoryServer != null)
			{
				deviceSupportsMemoryAnalysis = memoryServer.IsMemoryAnalysisSupported(memoryPageNumber);

				if (listOfBackgroundColoringOptions == null)
				{
					listOfBackgroundColoringOptions = new CcsStringList(false);
				}
				listOfBackgroundColoringOptions.Clear();
				listOfBackgroundColoringOptions.Add("None");
				listOfBackgroundColoringOptions.Add("Cache Coloring");
				listOfBackgroundColoringOptions.Add ("Memory Level Coloring");
				// The selection comes from the shared defaults, not from this window's own mode,
				// so a newly configured window follows the last propagated choice.
				listOfBackgroundColoringOptions.SelectedIndex = (Int32)this.memoryServer.DefaultClientOwnedGuiProperties.BackgroundColoringMode;

				cachePropertyDescriptor = FindPropertyByName("Background Coloring Mode");

				if (enableColoring)
				{
					// The grid entry and its handler are created only once; later calls just
					// recompute the mode.
					if (cachePropertyDescriptor == null)
					{
						cachePropertyDescriptor =  AddStringList(elementIndex++,
							listOfBackgroundColoringOptions, 
							"Background Coloring Mode", 
							"Background Coloring Mode: Configures how the memory window colors the background of displayed memory locations", 
							"Memory Window Configuration",CATEGORY_INDEX_MEMORY_CONFIGURATION,
							"None: turns off background coloring.\nCache Coloring: background color reflects which level of cache the memory was read from\nMemory Level Coloring: background color reflects which level of cache or mapped memory the memory was read from.", 
							listOfBackgroundColoringOptions,
							(UInt16)listOfBackgroundColoringOptions.SelectedIndex,false,null);
		
						cachePropertyDescriptor.ValueChanged +=new SeltaRia.CcsPropertySpec.OnValueChangedHandler(OnMemoryLevelColoringEnableChangedInPropertyGridHandler);
					}
					backgroundColoringMode = (CcsMemoryServer.EnumBackgroundColoringOptions) listOfBackgroundColoringOptions.SelectedIndex;
				}
				else
				{
					if (cachePropertyDescriptor != null)
					{
						HideProperty(cachePropertyDescriptor);
					}
					backgroundColoringMode = EnumBackgroundColoringOptions.None;
				}

				if (listOfAddressTypes == null)
				{
					listOfAddressTypes = new SeltaRia.CcsStringList(false);
				}
				listOfAddressTypes.Clear();

				CcsMemoryTypeDescriptor view;
				if (memoryHierarchyDescriptor != null)
				{
					// Address types come only from the first memory view of the hierarchy.
					view = memoryHierarchyDescriptor.ListOfMemoryViews[0] as CcsMemoryTypeDescriptor;
					view.InitListOfVirtualMemoryViewStrings(listOfAddressTypes);
				}

				// This runs after deviceSupportsMemoryAnalysis has been refreshed above, because
				// the visibility test reads it.
				UpdateVisibilityOfMemoryAnalyzerProperties();
				if (memoryHierarchyDescriptor != null && deviceSupportsMemoryAnalysis)
				{
					
					// Copies are made only on the first configuration; later calls keep the
					// existing copies and their marker flags.
					if (listOfCaches.Count == 0)
					{
						foreach (CcsMemoryTypeDescriptor cacheDesc in memoryHierarchyDescriptor.ListOfTargetCaches)
						{
							CcsMemoryTypeDescriptor tempCacheDesc = new CcsMemoryTypeDescriptor(cacheDesc);
							listOfCaches.Add(tempCacheDesc);
						}
					}

					cachePropertyDescriptor = FindPropertyByName("Cache Line Boundary Markers");

					if (listOfCacheLineBoundaryMarkerOptions == null)
					{
						listOfCacheLineBoundaryMarkerOptions = new SeltaRia.CcsStringList(false);
					}
					// Rebuilt as "None" followed by one entry per cache; with caches named L1D and
					// L2 the options are "None", "L1D boundary markers" and "L2 boundary markers",
					// and index 2 selects L2.
					listOfCacheLineBoundaryMarkerOptions.Clear();
					listOfCacheLineBoundaryMarkerOptions.Add("None");
					foreach (CcsMemoryTypeDescriptor cacheDescriptor in listOfCaches)
					{
						listOfCacheLineBoundaryMarkerOptions.Add(cacheDescriptor.Name + " boundary markers");
					}
					listOfCacheLineBoundaryMarkerOptions.SelectedIndex = this.memoryServer.DefaultClientOwnedGuiProperties.SelectedCacheLineBoundaryMarkerDescriptor;


					// An existing entry only gets the rebuilt option list as its helper object, so
					// its handler is not attached a second time.
					if (cachePropertyDescriptor != null)
					{
						cachePropertyDescriptor.HelperObject = listOfCacheLineBoundaryMarkerOptions;
					}
					else
					{

						cachePropertyDescriptor =  AddStringList(elementIndex++, listOfCacheLineBoundaryMarkerOptions, 
							"Cache Line Boundary Markers", 
							"Cache Line Boundary Markers: indicates the start address of each line of memory", 
							"Memory Window Configuration",CATEGORY_INDEX_MEMORY_CONFIGURATION,
							"Configures the memory window to draw a thin line around the left and top edges of the data at the start of a cache line.", 
							listOfCacheLineBoundaryMarkerOptions,
							(UInt16)listOfCacheLineBoundaryMarkerOptions.SelectedIndex,false,null);
				
						cachePropertyDescriptor.ValueChanged +=new SeltaRia.CcsPropertySpec.OnValueChangedHandler(OnCacheLineBoundaryMarkerChangedInPropertyGridHandler);
					}
					// The marker entry is shown only while the coloring mode is not None.
					if (IsMemoryLevelColoringEnabled == false)
					{
						HideProperty(cachePropertyDescriptor);
					}
					else
					{
						UnhideProperty (cachePropertyDescriptor);
					}


				}
				// Assigned through the property so that the page's maximum address is refreshed
				// and the settings are propagated to the defaults.
				MemoryPageContext = memoryPageNumber;
				retVal = true;
			}
			return (retVal);
		}
		public EnumAttributeTypeFlags GetAttributeFlags()
		{
			// Location in the memory hierarchy is always requested; cache tag RAM details are
			// added only while memory analysis is enabled.
			EnumAttributeTypeFlags retVal = EnumAttributeTypeFlags.LocationInMemoryHierarchy; 
			if (IsMemoryAnalysisEnabled)
			{
				retVal |= EnumAttributeTypeFlags.CacheTagRamDetails ;
			}
			return retVal;
		}

		public CcsMemoryTypeDescriptor GetSelectedCacheLineBoundaryMarkerDescriptor()
		{
			CcsMemoryTypeDescriptor desc = null;
			// Selection 0 ("None") gives null and selection n gives ListOfCaches[n-1]; the option
			// list exists only after Config has run with analysis support.
			int selection = listOfCacheLineBoundaryMarkerOptions.SelectedIndex;
			if (selection > 0)
			{
				desc = (CcsMemoryTypeDescriptor) ListOfCaches[selection-1];
			}
			return desc;
		}

		//this is the event handler that is called in the context of the property grid
		public void MemoryLevelColoringEnableChangedEventHandler(object desc, SeltaRia.CcsPropertyValueChangedEventArgs ea)
		{
			SeltaRia.CcsPropertySpec propertyDescriptor = desc as SeltaRia.CcsPropertySpec;
			// Only combobox entries are handled; any other sender is ignored.
			if (propertyDescriptor != null && propertyDescriptor is SeltaRia.CcsPropertyCombobox)
			{
				SeltaRia.CcsPropertyCombobox propertyCombobox = (propertyDescriptor as SeltaRia.CcsPropertyCombobox);
				SeltaRia.CcsStringList cacheLineBoundaryMarkerOptions = propertyCombobox.Selections;
				Int32 selected = propertyCombobox.SelectedIndex;
				// The grid selection is copied into the option list and the mode, so that Config
				// and SetProperties see the new choice.
				ListOfBackgroundColoringOptions.SelectedIndex = selected;
				backgroundColoringMode = (CcsMemoryServer.EnumBackgroundColoringOptions) selected;

				// The bag and grid are refreshed first, then listeners are notified in order:
				// BackgroundColoringModeChanged, RefreshRequired, OnClientRefreshRequiredEvent,
				// and finally the shared defaults are updated.
				ea.PropertyBag.UpdateProperties(this);
				if (ea.PropertyBag.PropertyGrid != null)
				{
					((Control)ea.PropertyBag.PropertyGrid).Refresh();
				}
				if (this.BackgroundColoringModeChangedEvent != null)
				{
					this.BackgroundColoringModeChangedEvent(desc, ea);
				}
				if (this.RefreshRequiredEvent != null)
				{
					this.RefreshRequiredEvent(desc, ea);
				}

				if (this.OnClientRefreshRequiredHandler != null)
				{
					this.OnClientRefreshRequiredHandler(this, EventArgs.Empty);
				}

				//Propagate the new setting to all active windows
				MemoryServer.DefaultClientOwnedGuiProperties.SetProperties(this);

			}
		}

		
		//This method Lights up the memory analyzer properties in the property grid
		//window when the memory analyzers are installed and hides the memory analyzer properties when the analyzers are 
		//disabled.  
		private void UpdateVisibilityOfMemoryAnalyzerProperties()
		{
			SeltaRia.CcsPropertySpec  Prop;
			
			// Analyzer checkboxes are ranked from 4, separately from the combobox entries that
			// Config ranks from 200.
			byte elementIndex = 4;

			foreach (ICcsMemoryAnalyzer analyzer in memoryServer.MemoryAnalyzerList)
			{

				// Each analyzer's checkbox is keyed by its ShortDescription; it is created once,
				// starting from the analyzer's IsEnabledByDefault, and wired to the bold-value
				// handler.
				Prop = FindPropertyByName(analyzer.ShortDescription);
				if (Prop == null)
				{

					//adding the name of each memory analyzer to the list
					Prop = AddCheckBox(elementIndex++, (Object) analyzer, analyzer.ShortDescription,analyzer.ToolTipText,  this.strMemoryAnalyzerCategory ,3 ,analyzer.LongDescription , analyzer.IsEnabledByDefault , "Enabled","Disabled",false,null);
					Prop.ValueChanged += new SeltaRia.CcsPropertySpec.OnValueChangedHandler(OnBoldValueConfigurationChangedInPropertyGridHandler);
				}
				//The visibility of the memory analyzer's property is determined by the device support
				//and by the autosave and realtime analysis properties.
				if (Prop != null)
				{
					// A checkbox is shown only when the device supports analysis and the page's
					// server-owned settings have it enabled.
					if (deviceSupportsMemoryAnalysis == false || IsMemoryAnalysisEnabled == false)
					{
						HideProperty(Prop);
					}
					else
					{
						UnhideProperty(Prop);
					}
				}
			}

			// When analysis is unavailable, the analyzer category itself is also removed; only the
			// first category with that name is removed.
			if (Categories != null && Categories.Count > 0)
			{
				if (deviceSupportsMemoryAnalysis == false || IsMemoryAnalysisEnabled == false)
				{
					CcsCategory category = null;
					for (int i=0; i < Categories.Count;i++)
					{
						category = Categories[i] as CcsCategory;
						if (category != null && category.CategoryInfo.Name.Length > 0 &&
                            category.CategoryInfo.Name.Equals(strMemoryAnalyzerCategory))
						{
							Categories.RemoveAt(i);
							break;
						}
					}
				}
			}

		}
        //this is the event handler that is called in the context of the property grid
        public void BoldValueConfigurationChangedEventHandler(object desc, SeltaRia.CcsPropertyValueChangedEventArgs ea)
        {
            // The checkbox value is already held by the property, so this handler only notifies
            // listeners and propagates the settings.
            if (this.RefreshRequiredEvent != null)
            {
                this.RefreshRequiredEvent(desc, ea);
            }

            if (this.OnClientRefreshRequiredHandler != null)
            {
                this.OnClientRefreshRequiredHandler(this, EventArgs.Empty);
            }
            //Propagate the new setting to all active windows
            MemoryServer.DefaultClientOwnedGuiProperties.SetProperties(this);
        }

        //this is the event handler that is called in the context of the property grid
        public void CacheLineBoundaryMarkerChangedEventHandler(object desc, SeltaRia.CcsPropertyValueChangedEventArgs ea)
        {
            SeltaRia.CcsPropertySpec propertyDescriptor = desc as SeltaRia.CcsPropertySpec;
            if (propertyDescriptor != null && propertyDescriptor is SeltaRia.CcsPropertyCombobox)
            {
                SeltaRia.CcsPropertyCombobox propertyCombobox = (propertyDescriptor as SeltaRia.CcsPropertyCombobox);
                SeltaRia.CcsStringList cacheLineBoundaryMarkerOptions = propertyCombobox.Selections;
                Int32 selected = propertyCombobox.SelectedIndex;
                ListOfCacheLineBoundaryMarkerOptions.SelectedIndex = selected;
                // Counts from 1 because option 0 is "None": the cache whose position matches the
                // selection gets its marker flag and all others are cleared. For example,
                // selection 2 flags only the second cache, and selection 0 clears every cache.
                int selectedCacheDescriptor = 1;
                foreach (CcsMemoryTypeDescriptor desc2 in ListOfCaches)
                {
                    if (selectedCacheDescriptor == cacheLineBoundaryMarkerOptions.SelectedIndex)
                    {
                        desc2.CacheLineBorderMarkerEnabled = true;
                    }
                    else
                    {
                        desc2.CacheLineBorderMarkerEnabled = false;
                    }
                    selectedCacheDescriptor++;
                }


                if (this.RefreshRequiredEvent != null)
                {
                    this.RefreshRequiredEvent(desc, ea);
                }

                if (this.OnClientRefreshRequiredHandler != null)
                {
                    this.OnClientRefreshRequiredHandler(this, EventArgs.Empty);
                }
                //Propagate the new setting to all active windows
                MemoryServer.DefaultClientOwnedGuiProperties.SetProperties(this);
            }
        }
        ///  <summary>
        ///  Returns a string for saving context info to xml
        ///  </summary>
        public string SaveContextAsXmlString()	
		{
			// Same result as GetContextAsXmlString.
			return GetContextAsXmlString();
		}
		public string GetContextAsXmlString()
		{
			string retVal="";
			// Builds the document in memory: one root element, one child per property, then
			// StartAddress and MemoryPage. For example, a "Background Coloring Mode" selection of
			// 1 is written as Background_Coloring_Mode with text 1.
			StringWriter outStringWriter = new StringWriter();
			XmlTextWriter xmlOutputFile = new XmlTextWriter(outStringWriter);
			xmlOutputFile.Formatting= System.Xml.Formatting.Indented; //indents nested nodes

			xmlOutputFile.WriteStartElement("CcsClientOwnedGuiProperties");
			try
			{
				SeltaRia.CcsPropertySpecCollection properties = Properties;
                foreach (SeltaRia.CcsPropertySpec prop in properties)
                {
                    xmlOutputFile.WriteStartElement(prop.NameWithRankPrefixRemoved.Replace(" ", "_"));

                    //check for boolean
                    if (prop is SeltaRia.CcsNestedPropertyBagCheckbox ||
                        prop is SeltaRia.CcsPropertyCheckbox)
                    {
                        // Checkboxes are stored as the bool text that SetContextFromXmlString
                        // reads back with bool.Parse.
                        xmlOutputFile.WriteString(prop.Value.ToString());
                    }
                    //check for enumerated type
                    else if (prop is SeltaRia.CcsPropertyCombobox ||
                        prop is SeltaRia.CcsNestedPropertyBagCombobox)
                    {
                        SeltaRia.CcsPropertyCombobox combobox = prop as SeltaRia.CcsPropertyCombobox;
                        SeltaRia.CcsStringList options = combobox.Selections;
                        // Comboboxes store the selected index rather than the option text.
                        xmlOutputFile.WriteString(options.SelectedIndex.ToString());
                    }
                    else
                    {
                        xmlOutputFile.WriteString(prop.Value.ToString());
                    }

                    xmlOutputFile.WriteEndElement();
                }
				xmlOutputFile.WriteStartElement("StartAddress");
				xmlOutputFile.WriteString(startAddressContext);
				xmlOutputFile.WriteEndElement();

				xmlOutputFile.WriteStartElement("MemoryPage");
				xmlOutputFile.WriteString(memoryPageContext.ToString());
				xmlOutputFile.WriteEndElement();
			}
			catch (Exception e)
			{
				// Errors are logged and not rethrown, so the caller gets the XML written up to the
				// failure point.
				CcsMemoryServerMgr.TraceLog(false,System.Diagnostics.TraceLevel.Error, false,
					"Exception saving context to xml file ","CcsClientOwnedGuiProperties.GetContextAsXmlString",e,strTargetProcessorId);
			}
			finally
			{
				// The root element is closed and the writer released whether or not writing
				// failed.
				xmlOutputFile.WriteEndElement();
				xmlOutputFile.Close();

			}
			// Read after Close so that all buffered output is included.
			retVal = outStringWriter.ToString();
			
			return retVal;

		}

		/// <summary>
		/// accepts an xml string for recalling context info from xml
		/// </summary>
		/// <param name="strXmlContext">The Xml string</param>
		public void RestoreContextFromXmlString(string xPathSearchPrefix,string strXmlContext)
		{
			// Same as SetContextFromXmlString.
			SetContextFromXmlString(xPathSearchPrefix, strXmlContext);
		}
		public void SetContextFromXmlString(string xPathSearchPrefix,string strXmlContext)
		{
			// Elements are found at the prefix plus "CcsClientOwnedGuiProperties/" plus the
			// element name; with prefix "Root/" the coloring mode is looked up at
			// "Root/CcsClientOwnedGuiProperties/Background_Coloring_Mode".
			string searchExpressionPrefix = xPathSearchPrefix +  "CcsClientOwnedGuiProperties/" ;

			try
			{
				// Parses the string as an element fragment; with XmlResolver null, no external
				// resources are fetched while reading.
				XmlTextReader xReader = new XmlTextReader(strXmlContext, XmlNodeType.Element, null);
				xReader.XmlResolver = null;

				XPathDocument xPathConfigurationDoc = new XPathDocument(xReader);
				XPathNavigator navigator = xPathConfigurationDoc.CreateNavigator();

				string searchExpression;
				XPathNodeIterator nodeIterator;
				string strXmlElement = "";

                SeltaRia.CcsPropertySpecCollection properties = Properties;
                foreach (SeltaRia.CcsPropertySpec memProperty in properties)
                {
                    searchExpression = searchExpressionPrefix + memProperty.NameWithRankPrefixRemoved.Replace(" ", "_");
                    nodeIterator = navigator.Select(searchExpression);

                    // Every matching node is applied in turn, so with duplicates the last one
                    // wins; a property with no element keeps its value.
                    while (nodeIterator.MoveNext())
                    {
                        strXmlElement = nodeIterator.Current.Value;

                        //deserialize boolean
                        if (memProperty is SeltaRia.CcsNestedPropertyBagCheckbox ||
                            memProperty is SeltaRia.CcsPropertyCheckbox)
                        {
                            // bool.Parse throws on text other than True or False; the catch below
                            // then skips every later property as well as StartAddress and
                            // MemoryPage.
                            bool chkBoxValue = bool.Parse(strXmlElement);
                            memProperty.Value = chkBoxValue;
                        }
                        //deserialize enumerated type
                        else if (memProperty is SeltaRia.CcsPropertyCombobox ||
                            memProperty is SeltaRia.CcsNestedPropertyBagCombobox)
                        {
                            SeltaRia.CcsPropertyCombobox combobox = (memProperty as SeltaRia.CcsPropertyCombobox);
                            SeltaRia.CcsStringList options = combobox.Selections;
                            // Only the option list's SelectedIndex is set here; the handler
                            // methods that change mode and marker flags are not called directly.
                            int selected = int.Parse(strXmlElement);
                            options.SelectedIndex = selected;

                        }
                        else
                        {
                            // Any other property gets the text as both its default and its current
                            // value.
                            memProperty.DefaultValue = strXmlElement;
                            memProperty.Value = strXmlElement;
                        }
                    }
                }

				searchExpression = searchExpressionPrefix +  "StartAddress";
				nodeIterator = navigator.Select(searchExpression);
				if (nodeIterator.MoveNext())
				{
					strXmlElement = nodeIterator.Current.Value;
					// Goes through the setter, which also pushes the settings to the shared
					// defaults.
					StartAddressContext = strXmlElement;
				}

				searchExpression = searchExpressionPrefix +  "MemoryPage";
				nodeIterator = navigator.Select(searchExpression);
				if (nodeIterator.MoveNext())
				{
					strXmlElement = nodeIterator.Current.Value;
					// Goes through the setter so that the page's maximum address is recomputed;
					// Int16.Parse fails on text outside the short range.
					this.MemoryPageContext = Int16.Parse(strXmlElement);
				}
			}
			catch (Exception e)
			{
				// The message is captured and discarded, so a failed restore leaves whatever was
				// already applied.
				string strMessage = e.Message; 
			}
		}
        private void serverOwnedGuiProps_OnMemoryAnalysisEnableChangingEvent(object sender, bool setValue, SeltaRia.CcsPropertyValueEventArgs e)
        {
            // Reacts to the page's analysis enable changing by recomputing analyzer visibility and
            // repainting the grid if one is attached.
            UpdateVisibilityOfMemoryAnalyzerProperties();
            if (e.PropertyBag.PropertyGrid != null)
            {
                ((Control)e.PropertyBag.PropertyGrid).Refresh();
            }
        }

    }
}
