/*
 * Builds and maintains the property-grid entries that a memory server owns: background colors for
 * memory levels and types, the cache line marker and inaccessible-memory colors, a shared
 * memory-analysis switch, and a Diagnostics category of trace settings. Config and
 * ConfigDiagnosticOptions look up each property by name and either create it, wiring a change
 * handler, or refresh its value, so repeated calls reuse the same entries instead of adding new
 * ones. Grid edits come back through the handler methods, which update this object's fields or
 * static settings on CcsMemoryServerMgr and raise RefreshRequired, OnClientRefreshRequiredEvent
 * and OnColorChangedEvent. GetContextAsXmlString and SetContextFromXmlString save and reload every
 * non-Diagnostics property as XML, so a restore only reaches properties that Config has already
 * added.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.XPath;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using SeltaRia;

using CcsMemoryServer.MemoryAttributeHandlers;

namespace CcsMemoryServer.GuiConfiguration
{
    /// <summary>
    /// Property bag whose entries are rebuilt per memory hierarchy by Config, while the Diagnostics
    /// entries survive every Config call because only non-Diagnostics entries are hidden there.
    /// </summary>
    public class  CcsServerOwnedGuiProperties : CcsPropertyBag
    {
        /// <summary>
        /// Category index passed with every property Config adds under "Colors".
        /// </summary>
        public const int CATEGORY_INDEX_COLOR = 9;
        /// <summary>
        /// Category index passed with every property ConfigDiagnosticOptions adds under
        /// "Diagnostics".
        /// </summary>
        public const int CATEGORY_INDEX_DIAGNOSTICS = 9;

        /// <summary>
        /// Server this bag belongs to; Config, ConfigDiagnosticOptions and several handlers
        /// dereference it, so they need the two-argument constructor.
        /// </summary>
        CcsMemoryServerClass owner = null;
        /// <summary>
        /// Raised with the property spec and change arguments after a color or memory-analysis
        /// change, for the grid side to redraw.
        /// </summary>
        public event CcsPropertySpec.OnValueChangedHandler RefreshRequired;
        /// <summary>
        /// Raised alongside RefreshRequired for clients that only need to know that a redraw is
        /// due.
        /// </summary>
        public event EventHandler OnClientRefreshRequiredEvent;
        /// <summary>
        /// Raised when the memory-analysis switch changes, either from the IsMemoryAnalysisEnabled
        /// setter or forwarded from the grid handler.
        /// </summary>
        public event CcsPropertySpec.OnValueChangingHandler OnMemoryAnalysisEnableChangingEvent;
        /// <summary>
        /// Raised once after any tagged color property is changed through ColorChangedEventHandler.
        /// </summary>
        public event EventHandler OnColorChangedEvent;
        /// <summary>
        /// Copied from the owner's target at construction and used only to tag error log entries
        /// from ConfigDiagnosticOptions.
        /// </summary>
        private string strTargetProcessorId = "";
        /// <summary>
        /// Backing state for the Memory Analysis checkbox; changed by the property setter and the
        /// grid handler, and forced to false by Config when the page has no analysis support.
        /// </summary>
        private bool isMemoryAnalysisEnabled = false;
        private bool isGreyItalicTextWhenRunning = false;
        Color cacheLineBoundaryMarkerColor = Color.DarkGray;
        Color inaccessibleBackColor = CcsMemoryTypeDescriptor.COLOR_Reserved;
        /// <summary>
        /// Choices for the TraceLevel combobox, built on the first ConfigDiagnosticOptions call
        /// that has to add that property; null until then.
        /// </summary>
        CcsStringList listOfTraceLevels = null;

        /// <summary>
        /// Delegates are built once in the constructor and reused for every property that
        /// subscribes, so all color properties share one handler instance.
        /// </summary>
        private CcsPropertySpec.OnValueChangingHandler OnMemoryAnalysisEnableChangingInPropertyGridHandler = null;
        private CcsPropertySpec.OnValueChangedHandler OnColorChangedInPropertyGridHandler = null;
        private CcsPropertySpec.OnValueChangingHandler OnTraceLevelChangingInPropertyGridHandler = null;
        private CcsPropertySpec.OnValueChangingHandler OnRunNotificationEnableChangingInPropertyGridHandler = null;
        private CcsPropertySpec.OnValueChangingHandler OnVerboseTraceAdrsChangingInPropertyGridHandler = null;
        private CcsPropertySpec.OnValueChangingHandler OnTraceReqEnableChangingInPropertyGridHandler = null;
        private CcsPropertySpec.OnValueChangingHandler OnSendTraceToOutputWindowChangingInPropertyGridHandler = null;

        // ----------------------------------------------------
        // CcsServerOwnedGuiProperties constructor
        // ----------------------------------------------------
        public CcsServerOwnedGuiProperties(string name, CcsMemoryServerClass owner)
            : base(name)
        {
            this.owner = owner;    // Save a reference to the owning object (should be the CCS Server Object that created us)

            base.Name = name;

            // These delegates must exist before Config or ConfigDiagnosticOptions run, because
            // those methods pass the fields when adding properties.
            OnColorChangedInPropertyGridHandler += new CcsPropertySpec.OnValueChangedHandler(ColorChangedEventHandler);
            OnMemoryAnalysisEnableChangingInPropertyGridHandler += new CcsPropertySpec.OnValueChangingHandler(MemoryAnalysisEnableChangingEventHandler);
            OnTraceLevelChangingInPropertyGridHandler += new CcsPropertySpec.OnValueChangingHandler(TraceLevelChangingEventHandler);
            OnRunNotificationEnableChangingInPropertyGridHandler += new CcsPropertySpec.OnValueChangingHandler(RunNotificationEnableChangingEventHandler);
            OnVerboseTraceAdrsChangingInPropertyGridHandler += new CcsPropertySpec.OnValueChangingHandler(VerboseTraceAdrsChangingEventHandler);
            OnTraceReqEnableChangingInPropertyGridHandler += new CcsPropertySpec.OnValueChangingHandler(TraceReqEnableChangingEventHandler);
            OnSendTraceToOutputWindowChangingInPropertyGridHandler += new CcsPropertySpec.OnValueChangingHandler(SendTraceToOutputWindowChangingEventHandler);

            // The processor id is read once here; if the owner or its target is absent it stays
            // empty.
            if (owner != null && owner.Target != null) strTargetProcessorId = owner.Target.Info.StrTargetProcessorId;
        }

        /// <summary>
        /// Leaves owner null and creates none of the handler delegates, while Config and
        /// ConfigDiagnosticOptions both read owner.
        /// </summary>
        public CcsServerOwnedGuiProperties()
        {
            base.Name = "Default";
        }

        /// <summary>
        /// Setting from code, rather than from the grid, also pushes the value into the "Memory
        /// Analysis" property and makes that checkbox read-only.
        /// </summary>
        public bool IsMemoryAnalysisEnabled
        {
            get
            {
                return isMemoryAnalysisEnabled;
            }
            set   
            {
                // Only a real change does anything, so assigning the current value raises no
                // event.
                if (isMemoryAnalysisEnabled != value)
                {
                    // The field is updated before the event fires, so listeners reading
                    // IsMemoryAnalysisEnabled already see the new value; if the property has not
                    // been added yet, only the field changes.
                    isMemoryAnalysisEnabled = value;
                    CcsPropertySpec cpc = base.FindPropertyByName("Memory Analysis");
                    if (cpc != null)
                    {
                        if (OnMemoryAnalysisEnableChangingEvent != null)
                        {
                            CcsPropertyValueEventArgs cpv = new CcsPropertyValueEventArgs(CcsPropertyValueEventType.PropertySpec, cpc, this, value);
                            // Raised with a null sender and setValue true, the same shape the grid
                            // uses for its changing callbacks.
                            OnMemoryAnalysisEnableChangingEvent(null, true, cpv);
                        }
                        cpc.Value = value;
                        // Once set from code the checkbox is locked, so the user cannot flip it
                        // back from the grid afterwards.
                        cpc.IsReadOnly = true;
                        // ReselectObject makes the grid pick up the new value and read-only state.
                        if (this.PropertyGrid != null)
                        this.PropertyGrid.ReselectObject();
                    }
                }
            }
        }

        public bool IsGreyItalicTextWhenRunning
        {
            get
            {
                return isGreyItalicTextWhenRunning;
            }
            set
            {
                isGreyItalicTextWhenRunning = value;
            }
        }

        /// <summary>
        /// The setter keeps the field and the grid property of the same name in step; before Config
        /// has added that property only the field changes.
        /// </summary>
        public Color CacheLineBoundaryMarkerColor
        {
            get
            {
                return cacheLineBoundaryMarkerColor;
            }
            set
            {
                // Unchanged colors are ignored, so ColorChangedEventHandler writing back the color
                // just chosen does not touch the property again.
                if (cacheLineBoundaryMarkerColor != value)
                {
                    cacheLineBoundaryMarkerColor = value;
                    CcsPropertySpec prop = base.FindPropertyByName("CacheLineBoundaryMarkerColor");
                    if (prop != null)
                    {
                        prop.Value = value;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as CacheLineBoundaryMarkerColor, keyed on the "InaccessibleBackColor"
        /// property.
        /// </summary>
        public Color InaccessibleBackColor
        {
            get
            {
                return inaccessibleBackColor;
            }
            set
            {
                if (inaccessibleBackColor != value)
                {
                    inaccessibleBackColor = value;
                    CcsPropertySpec prop = base.FindPropertyByName("InaccessibleBackColor");
                    if (prop != null)
                    {
                        prop.Value = value;
                    }
                }
            }
        }

        /// <summary>
        /// Exposes the trace level choices; stays null until ConfigDiagnosticOptions has had to
        /// create the TraceLevel combobox.
        /// </summary>
        public CcsStringList ListOfTraceLevels
        {
            get
            {
                return this.listOfTraceLevels;
            }
        }
 

    

        // ----------------------------------------------------
        // Configure the GUI memory view category of the property grid
        // ----------------------------------------------------
        public bool Config(CcsMemoryHierarchyHandler memHierarchyHdlr)
        {
            // Shows the color and memory-analysis entries that fit the given hierarchy, after
            // first hiding every non-Diagnostics entry left over from an earlier call.
            CcsPropertySpec prop = null;
            bool res = false;
            // Rank counter for new color properties, starting at 100 and bumped once per property
            // created; entries that already exist keep their rank.
            byte catIndex = 100;


            // Hide all but diagnostics category of properties
            foreach (CcsPropertySpec propEntry in base.Properties)
            {

                // Diagnostics entries stay as they are, since ConfigDiagnosticOptions manages them
                // separately.
                if (!propEntry.Category.Equals("Diagnostics"))
                {
                    propEntry.isHidden = true;
                }
            }

            // Now display entries as needed
            if (memHierarchyHdlr != null)
            {
                bool areCacheDetailsAvailable;

                // Asked per memory page, so the analysis checkbox can appear for one page and be
                // hidden for another.
                areCacheDetailsAvailable = this.owner.IsMemoryAnalysisSupported(memHierarchyHdlr.MemoryPageNum);


                // Add background color choices for each memory from or associated with target hierarchy
                if (memHierarchyHdlr.ListOfMemoryLevels.Count > 1)
                {
                    foreach (CcsMemoryTypeDescriptor memTypeDescriptor in memHierarchyHdlr.ListOfMemoryLevels)
                    {
                        prop = base.FindPropertyByName(memTypeDescriptor.Name + " BackColor");
                        if (prop == null)
                        {
                            // The descriptor is stored as the tag object, which
                            // ColorChangedEventHandler and the XML restore use to write the chosen
                            // color back into it.
                            prop = base.Add(catIndex++, memTypeDescriptor,
                                                memTypeDescriptor.Name + " BackColor",
                                                memTypeDescriptor.MemoryLevelToolTipText,
                                                typeof(System.Drawing.Color),
                                                "Colors", CATEGORY_INDEX_COLOR,
                                                "Each level in the target device's memory hierarchy can be displayed with a unique background color to provide a visual indication in the memory window of where in the memory hierarchy a memory item is being read from.",
                                                memTypeDescriptor.BackgroundColor, false, null);

                            prop.ValueChanged += new CcsPropertySpec.OnValueChangedHandler(OnColorChangedInPropertyGridHandler);
                        }
                        else
                        {
                            // On a repeat call the existing entry is re-pointed at this
                            // hierarchy's descriptor and takes its current color, so later edits
                            // reach the right descriptor.
                            prop.ToolTipText = memTypeDescriptor.MemoryLevelToolTipText;
                            prop.TagObject = memTypeDescriptor;
                            prop.Value = memTypeDescriptor.BackgroundColor;
                        }
                        prop.isHidden = false;
                    }
                }

                // Add background color choice for cache line markers if there's at least one cache level
                if (memHierarchyHdlr.ListOfTargetCaches.Count > 0)
                {
                    prop = base.FindPropertyByName("CacheLineBoundaryMarkerColor");
                    if (prop == null)
                    {
                        // Here the tag object is the current color value instead of a descriptor,
                        // which sends edits down ColorChangedEventHandler's by-name branch.
                        prop = base.Add(catIndex++,
                                            this.CacheLineBoundaryMarkerColor, "CacheLineBoundaryMarkerColor", "",
                                            typeof(System.Drawing.Color),
                                            "Colors", CATEGORY_INDEX_COLOR, 
                                            "If one of the Cache Line Border Markers is enabled, the start of each cache line in the target device's memory is identified by drawing a line to the left and above the first memory item in the cache line.",
                                            this.CacheLineBoundaryMarkerColor, false, null);
                        prop.ValueChanged += new CcsPropertySpec.OnValueChangedHandler(OnColorChangedInPropertyGridHandler);
                    }
                    prop.isHidden = false;
                }

                // Add background color choice for the inaccessible memory type
                prop = base.FindPropertyByName("InaccessibleBackColor");
                if (prop == null)
                {
                    prop = base.Add(catIndex++,
                                        this.InaccessibleBackColor, "InaccessibleBackColor", "Memory maps can be configured using the Options menu",
                                        typeof(System.Drawing.Color),
                                        "Colors", CATEGORY_INDEX_COLOR, "Color displayed as background for memory regions that are both read and write protected.",
                                        this.inaccessibleBackColor, false, null);
                    prop.ValueChanged += new CcsPropertySpec.OnValueChangedHandler(OnColorChangedInPropertyGridHandler);
                }
                prop.isHidden = false;

                // Add any memory type descriptors that are missing due to having identical colors with
                // the memory level descriptors
                // -------------------------------------
                foreach (CcsMemoryTypeDescriptor memTypeDescriptor in memHierarchyHdlr.ListOfMemoryTypes)
                {
                    bool hasSameColor = false;
                    foreach (CcsMemoryTypeDescriptor memLevelDescriptor in memHierarchyHdlr.ListOfMemoryLevels)
                    {
                        if (memLevelDescriptor.BackgroundColor.Equals(memTypeDescriptor.BackgroundColor))
                        {
                            hasSameColor = true;
                            break;
                        }
                    }
                    if (!hasSameColor)
                    {
                        prop = base.FindPropertyByName(memTypeDescriptor.Name + " BackColor");
                        if (prop == null)
                        {
                            prop = base.Add(catIndex++, memTypeDescriptor,
                                                memTypeDescriptor.Name + " BackColor",
                                                memTypeDescriptor.MemoryLevelToolTipText,
                                                typeof(System.Drawing.Color), "Colors", CATEGORY_INDEX_COLOR,
                                                "Each level in the target device's memory hierarchy can be displayed with a unique background color to provide a visual indication in the memory window of where in the memory hierarchy a memory item is being read from.",
                                                memTypeDescriptor.BackgroundColor, false, null);

                            prop.ValueChanged += new CcsPropertySpec.OnValueChangedHandler(OnColorChangedInPropertyGridHandler);
                        }
                        else
                        {
                            prop.ToolTipText = memTypeDescriptor.MemoryLevelToolTipText;
                            prop.TagObject = memTypeDescriptor;
                            prop.Value = memTypeDescriptor.BackgroundColor;
                        }

                        prop.isHidden = false;   // Ensure that property is not hidden
                    }
                }

                // Add a Enable/Disable option for memory analyzer
                catIndex = 80;
                if (areCacheDetailsAvailable)
                {
                    prop = base.FindPropertyByName("Memory Analysis");
                    if (prop == null)
                    {
                        // Bound to this object and to the current field; grid changes come back
                        // through MemoryAnalysisEnableChangingEventHandler.
                        prop = this.AddCheckBox(catIndex++, this, "Memory Analysis",
                                                 "Memory Analysis: Affects all Memory Windows. Disable to reduce memory window update time",
                                                 "Memory Window Configuration", 2,
                                                 "NOTE: The Memory Analysis Property is shared by all memory windows and is set and configured as read-only when the Cache Tag RAM Viewer is opened.\nAuto-disabled when in polite real-time mode or continuous refresh.\nWhen enabled, Cache Tag RAM Details will be displayed as properties of the selected address item in the property editor and memory analyzer options will become visible in the Bold property category.  Disable to reduce the time it takes to update the display.",
                                                this.isMemoryAnalysisEnabled, "Enabled", "Disabled", false,
                                                OnMemoryAnalysisEnableChangingInPropertyGridHandler);
                    }

                    prop.isHidden = false;
                }

                // Make sure that memory analysis support is hidden if it's not supported
                else
                {
                    // When the page cannot be analysed the checkbox is hidden and analysis is
                    // switched off through the field, so no event is raised and the property's
                    // stored value is left as it was.
                    prop = this.FindPropertyByName("Memory Analysis");
                    if (prop != null)
                    {
                        this.HideProperty(prop);
                    }
                    this.isMemoryAnalysisEnabled = false;
                }

                // True means a hierarchy was supplied and its entries were set up; with a null
                // handler everything but Diagnostics stays hidden and false is returned.
                res = true;
            }
            return res;
        }


        // ----------------------------------------------------
        // Configure the GUI diagnostic options category of the property grid
        // ----------------------------------------------------
        public bool ConfigDiagnosticOptions()
        {
            // Adds or refreshes the Diagnostics entries when tracing is active, returning true
            // only if they were set up without error.
            bool res = false;

            // Because of the || short circuit, the target's XML flag is read only when the trace
            // switch is Off; any exception in here, such as from a missing target, is logged below
            // and reported as false.
            try
            {
                // If the debug trace switch level is not zero, then assume that the accompanying trace
                // switch xml entry for the specific target is also  on.  If it's off, then don't
                // include trace support options in the property display.
                if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.Level > TraceLevel.Off ||
                     this.owner.Target.Info.XmlDeviceInfoHandler.IsDiagnosticTraceLevelInXmlFile)
                {

                    // Trace Level as string list
                    CcsPropertySpec prop = base.FindPropertyByName("TraceLevel");
                    // The combobox and its list are built only once; later calls just re-select
                    // the current trace level.
                    if (prop == null)
                    {
                        if (this.listOfTraceLevels == null)
                        {
                            // Entries are added in TraceLevel order so each list index equals the
                            // enum's numeric value, Off = 0 through Verbose = 4.
                            this.listOfTraceLevels = new CcsStringList(false);
                            listOfTraceLevels.Clear();
                            listOfTraceLevels.Add(TraceLevel.Off.ToString());
                            listOfTraceLevels.Add(TraceLevel.Error.ToString());
                            listOfTraceLevels.Add(TraceLevel.Warning.ToString());
                            listOfTraceLevels.Add(TraceLevel.Info.ToString());
                            listOfTraceLevels.Add(TraceLevel.Verbose.ToString());
                        }

                        // Relies on that ordering: a switch at Warning (2) selects the third
                        // entry.
                        this.listOfTraceLevels.SelectedIndex = (int)CcsMemoryServerMgr.TraceSwitchForMemoryServer.Level;

                        // (byte)(sbyte)TraceLevel.Error evaluates to 1 and is passed as the first
                        // argument, the position where Config passes catIndex.
                        prop = base.AddStringList((byte)(sbyte)TraceLevel.Error,
                                                    null, 
                                                    "TraceLevel",
                                                    "TraceLevel: Set to Off to reduce memory window update time",
                                                    "Diagnostics", CATEGORY_INDEX_DIAGNOSTICS,
                                                  "Controls the type of trace information that is logged to the system event log",
                                                  listOfTraceLevels, 
                                                    (ushort)CcsMemoryServerMgr.TraceSwitchForMemoryServer.Level,         // Default TraceLevel 
                                                    false, this.OnTraceLevelChangingInPropertyGridHandler);
                    }
                    else
                    {
                        (prop as CcsPropertyCombobox).SelectedIndex = (int)CcsMemoryServerMgr.TraceSwitchForMemoryServer.Level;
                    }
                    // Un-hides the entry in case it was hidden earlier.
                    if (prop != null) prop.isHidden = false;


                    // Send Diagnostic messages to the CCS Output Window
                    prop = base.FindPropertyByName("OutputWindow");
                    if (prop == null)
                    {
                        // Shows the static SendTraceToOutputWindow flag; edits go to
                        // SendTraceToOutputWindowChangingEventHandler.
                        prop = base.AddCheckBox((byte)3,
                                                 null,
                                                 "OutputWindow",
                                                 "OutputWindow",
                                                 "Diagnostics", CATEGORY_INDEX_DIAGNOSTICS, "Controls whether diagnostic trace messages are displayed in the CCStudio output window or not.",
                                                 CcsMemoryServerMgr.SendTraceToOutputWindow, "Enabled", "Disabled",
                                                 false, this.OnSendTraceToOutputWindowChangingInPropertyGridHandler);
                    }
                    else
                    {
                        (prop as CcsPropertyCheckbox).Checked = CcsMemoryServerMgr.SendTraceToOutputWindow;
                    }
                    if (prop != null) prop.isHidden = false;


                    // Set lower diagnostic trace bounding address
                    //---------------------------------------------
                    prop = base.FindPropertyByName("Min Verbose Trace Adrs");
                    if (prop == null)
                    {
                        // The boolean tag true marks this as the lower bound, which
                        // VerboseTraceAdrsChangingEventHandler reads to choose which static to
                        // set; the value is shown as plain hex without a 0x prefix.
                        prop = base.Add((byte)5, true, "Min Verbose Trace Adrs", "Min Verbose Trace Adrs", typeof(String),
                                            "Diagnostics", CATEGORY_INDEX_DIAGNOSTICS,
                                            "Verbose trace logs only events for addresses between VerboseTraceMinAdrs and VerboseTraceMaxAdrs.",
                                            CcsMemoryServerMgr.VerboseTraceMinAdrs.ToString("X"),
                                           false,
                                           this.OnVerboseTraceAdrsChangingInPropertyGridHandler);
                    }
                    else
                    {
                        // Refreshed from the static so the grid shows the bound currently in
                        // force.
                        prop.Value = CcsMemoryServerMgr.VerboseTraceMinAdrs.ToString("X");
                    }
                    if (prop != null) prop.isHidden = false;


                    // Set upper diagnostic trace bounding address
                    //---------------------------------------------
                    prop = base.FindPropertyByName("Max Verbose Trace Adrs");
                    if (prop == null)
                    {
                        // The tag false marks this entry as the upper bound.
                        prop = base.Add((byte)6, false, "Max Verbose Trace Adrs", "Max Verbose Trace Adrs", typeof(String),
                                            "Diagnostics", CATEGORY_INDEX_DIAGNOSTICS,
                                            "Verbose trace logs only events for addresses between VerboseTraceMinAdrs and VerboseTraceMaxAdrs.",
                                            CcsMemoryServerMgr.VerboseTraceMaxAdrs.ToString("X"),
                                           false,
                                           this.OnVerboseTraceAdrsChangingInPropertyGridHandler);
                    }
                    else
                    {
                        prop.Value = CcsMemoryServerMgr.VerboseTraceMaxAdrs.ToString("X");
                    }
                    if (prop != null) prop.isHidden = false;


                    // Trace RequestDescriptor Create/Dispose events
                    prop = base.FindPropertyByName("Trace RequestDescriptor lifecycle");
                    if (prop == null)
                    {
                        // Shows the static lifecycle tracing flag; edits go to
                        // TraceReqEnableChangingEventHandler.
                        prop = base.AddCheckBox((byte)7,
                                                 null,
                                                 "Trace RequestDescriptor lifecycle",
                                                 "Trace RequestDescriptor lifecycle: Disable to reduce amount of data that is traced.",
                                                 "Diagnostics",CATEGORY_INDEX_DIAGNOSTICS, "Enabling this allows the creation and recycling of request descriptors.",
                                                CcsMemoryServerMgr.TraceRequestDescriptorLifecycle, "Enabled", "Disabled",
                                                 false, this.OnTraceReqEnableChangingInPropertyGridHandler);
                    }
                    else
                    {
                        (prop as CcsPropertyCheckbox).Checked = CcsMemoryServerMgr.TraceRequestDescriptorLifecycle;
                    }
                    if (prop != null) prop.isHidden = false;

                    // Enable/Disable target running italic text in memory window
                    prop = base.FindPropertyByName("Italics On Running");
                    // Created only once; unlike the other diagnostic entries, an existing one is
                    // not refreshed from the static.
                    if (prop == null)
                    {
                        // The checkbox shows the inverse of DisableOnRunningEventNotification, so
                        // checked means running notifications are on.
                        prop = base.AddCheckBox((byte)4,
                                                 CcsMemoryServerMgr.DisableOnRunningEventNotification,
                                                 "Italics On Running",
                                                 "Italics On Running: Disable to improve single step execution speed.",
                                                 "Diagnostics", CATEGORY_INDEX_DIAGNOSTICS,
                                                 "Single stepping is faster with this feature disabled.\nControls whether or not the memory window contents are displayed in grey italics while the target is running.",
                                                !CcsMemoryServerMgr.DisableOnRunningEventNotification, "Enabled", "Disabled",
                                                false, this.OnRunNotificationEnableChangingInPropertyGridHandler);
                    }
                    if (prop != null) prop.isHidden = false;


                    // Show XML file Information.
                    prop = base.FindPropertyByName("XML File");
                    if (prop == null)
                    {
                        // Read-only entry naming the target's device description file, with the
                        // processor id in its description.
                        prop = base.Add((byte)88, null, "XML File", "MemoryServerXML file: " + owner.Target.Info.XmlDeviceDescriptionFileName, typeof(String),
                                            "Diagnostics", CATEGORY_INDEX_DIAGNOSTICS, "XML file in cc\\bin\\MemoryServerXML for target " + owner.Target.Info.StrTargetProcessorId,
                                           owner.Target.Info.XmlDeviceDescriptionFileName,
                                           true, null);
                    }
                    else
                    {
                        prop.Value = owner.Target.Info.XmlDeviceDescriptionFileName;
                    }
                    if (prop != null) prop.isHidden = false;

                    // Reached only when the trace condition held and every entry was set up
                    // without throwing.
                    res = true;
                }
            }

            catch (Exception ex)
            {
                 // Errors are logged with the processor id captured at construction, and the
                 // method then returns false.
                 CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, true,
                                    "Error configuring Diagnostic Properties display",
                                      "CcsServerOwnedGuiProperties.ConfigDiagnosticOptions", ex, strTargetProcessorId);
            }
    
            return res;
        }



        // ----------------------------------------------------
        // Save context as XML
        // ----------------------------------------------------
        public string SaveContextAsXmlString()
        {
            // Same result as GetContextAsXmlString.
            return GetContextAsXmlString();
        }


        /// <summary>
        /// Writes one indented element per non-Diagnostics property inside a
        /// CcsServerOwnedGuiProperties root, in the form SetContextFromXmlString reads back.
        /// </summary>
        public string GetContextAsXmlString()
        {
            string res = "";

            StringWriter sw = new StringWriter();
            XmlTextWriter xwriter = new XmlTextWriter(sw);
            xwriter.Formatting = Formatting.Indented;     // Makes the file readable by human (for debugging our context reading)


            xwriter.WriteStartElement("CcsServerOwnedGuiProperties");
            foreach (CcsPropertySpec prop in this.Properties)
            {
                if (prop.Category.Equals("Diagnostics")) continue;             // Don't save the trace related parameters

                // The element name is the unprefixed property name with spaces turned into
                // underscores, so "Memory Analysis" becomes <Memory_Analysis>;
                // SetContextFromXmlString builds the same name to find it.
                xwriter.WriteStartElement(prop.NameWithRankPrefixRemoved.Replace(" ", "_"));
                if (prop is CcsNestedPropertyBagCheckbox || prop is CcsPropertyCheckbox)
                {
                    // Checkbox values are written via ToString, i.e. "True" or "False", which
                    // Boolean.Parse reads back.
                    xwriter.WriteString(prop.Value.ToString());
                }
                else if (prop is CcsPropertyCombobox || prop is CcsNestedPropertyBagCombobox)
                {
                    // Comboboxes save the selected index, not the text, so a restore depends on
                    // the list keeping its order.
                    CcsPropertyCombobox ccsProp = prop as CcsPropertyCombobox;
                    CcsStringList strlist = ccsProp.Selections;
                    xwriter.WriteString(strlist.SelectedIndex.ToString());
                }
                else if (prop.Value != null)
                {
                    if (prop.Value is System.Drawing.Color)
                    {
                        Color c = (Color)prop.Value;
                        // Named colors are saved by name, others as 0x plus the 32-bit ARGB in
                        // hex: alpha 255, red 16, green 32, blue 48 gives "0xFF102030".
                        if (c.IsNamedColor)
                        {
                            xwriter.WriteString(c.Name);
                        }
                        else
                        {
                            xwriter.WriteString("0x" + ((System.Drawing.Color)prop.Value).ToArgb().ToString("X"));
                        }
                    }
                    else
                    {
                        xwriter.WriteString(prop.Value.ToString());
                    }
                }
                else
                {
                    // A null value is written as the text "null"; on restore, a property whose
                    // current value is still null falls through every branch and keeps it.
                    xwriter.WriteString("null");
                }

                xwriter.WriteEndElement();
            }
            xwriter.WriteEndElement();

            // Closing the writer flushes the document into the StringWriter before it is read.
            xwriter.Close();
            res = sw.ToString();

            return res;
        }

        public void RestoreContextFromXmlString(string xPathSearchPrefix, string strXmlContext)
        {
            // Same effect as SetContextFromXmlString.
            SetContextFromXmlString(xPathSearchPrefix, strXmlContext);
        }


        public void SetContextFromXmlString(string xPathSearchPrefix, string strXmlContext)
        {
            // With prefix "/Session/" the path for "Memory Analysis" becomes
            // "/Session/CcsServerOwnedGuiProperties/Memory_Analysis", so the prefix must lead to
            // the element that encloses the saved block.
            string xPathSearchForMyContext = xPathSearchPrefix + "CcsServerOwnedGuiProperties/";

            // Read the XML string and create an XPath Document from it
            // NOTE:  Wrapping this within a try block
            //        Because the expression Compiling fails for anything, including invalid Xml String given.
            try
            {
                // The string is parsed as an element fragment, and the resolver is cleared so no
                // external entities or DTDs are fetched.
                XmlTextReader reader = new XmlTextReader(strXmlContext, XmlNodeType.Element, null);
                reader.XmlResolver = null;
                XPathDocument document = new XPathDocument(reader);
                XPathNavigator navigator = document.CreateNavigator();

                // For each property, see if it is in the XML file. If it is,
                // restore it to its previous state.
                string strKeyName, strValue;
                XPathNodeIterator iterator;
                strValue = "";
                CcsPropertySpecCollection myProps = base.Properties;
                // Only properties already in the bag are looked up, so saved entries for colors
                // that Config has not added yet are ignored.
                foreach (CcsPropertySpec propSpec in myProps)
                {
                    if (propSpec.Category.Equals("Diagnostics"))
                        continue;        // Don't restore support for trace parameters
                    
                    strKeyName = xPathSearchForMyContext + propSpec.NameWithRankPrefixRemoved.Replace(" ", "_");
                    iterator = navigator.Select(strKeyName);
                    // If several elements match, each is applied in turn and the last one wins.
                    while (iterator.MoveNext())
                    {
                        strValue = iterator.Current.Value;
                        if (propSpec is CcsNestedPropertyBagCheckbox || propSpec is CcsPropertyCheckbox)
                        {
                            // Boolean.Parse accepts only True or False, ignoring case; any parse
                            // exception ends the whole restore, leaving earlier properties
                            // restored and later ones untouched.
                            bool val = Boolean.Parse(strValue);
                            propSpec.Value = val;
                        }
                        else if (propSpec is CcsPropertyCombobox || propSpec is CcsNestedPropertyBagCombobox)
                        {
                            CcsPropertyCombobox ccsProp = propSpec as CcsPropertyCombobox;
                            CcsStringList strlist = ccsProp.Selections;
                            // The saved index is applied to the list's selection without a range
                            // check here.
                            int ival = Int32.Parse(strValue);
                            strlist.SelectedIndex = ival;
                        }
                        else if (propSpec.Value != null && propSpec.Value is System.Drawing.Color)
                        {
                            Color val;
                            if (strValue.StartsWith("0x"))
                            {
                                // The hex text is parsed into a signed int: "FF102030" gives
                                // -15720400, which Color.FromArgb turns back into the same ARGB
                                // color.
                                int ival = int.Parse(strValue.Substring(2, strValue.Length - 2), System.Globalization.NumberStyles.HexNumber);
                                val = Color.FromArgb(ival);
                            }
                            else
                            {
                                // Color.FromName returns a color with all components zero for an
                                // unknown name instead of throwing.
                                val = Color.FromName(strValue);
                            }
                            propSpec.Value = val;

                            // Descriptor-backed colors only update their own descriptor:
                            // associated memory types are not recolored and no events are raised
                            // here. Other colors are passed to ColorChangedEventHandler as if
                            // edited in the grid, which updates the fields and notifies listeners.
                            if (propSpec.TagObject is CcsMemoryTypeDescriptor)
                            {
                                CcsMemoryTypeDescriptor memTypeDescr = propSpec.TagObject as CcsMemoryTypeDescriptor;
                                memTypeDescr.BackgroundColor = (Color)propSpec.Value;
                            }
                            else
                            {
                                ColorChangedEventHandler(propSpec, new CcsPropertyValueChangedEventArgs(propSpec, this));
                            }
                        }
                        else if (propSpec.Value is Boolean)
                        {
                            // Boolean values on properties that are not checkboxes are parsed the
                            // same way as checkbox values.
                            bool val = Boolean.Parse(strValue);
                            propSpec.Value = val;
                        }
                        else if (propSpec is CcsPropertyCombobox)
                        {
                            ((propSpec as CcsPropertyCombobox).Selections).SelectedIndex = Int32.Parse(strValue);
                        }
                        else if (propSpec.Value != null)
                        {
                            // Any other non-null value is replaced by the raw string, whatever its
                            // original type.
                            propSpec.Value = strValue;
                        }
                    }
                }
            }            // End try

            // Calls to this method cannot fail
            catch (Exception ex)
            {
                string err = ex.Message;
            }
        }



        // ----------------------------------------------------
        // OnValueChangedHandler
        //     Called by property spec if the property changes.
        // ----------------------------------------------------
        public void ColorChangedEventHandler(object desc, CcsPropertyValueChangedEventArgs e)
        {

            // The sender must be the property spec itself; the new color is read from
            // e.PropertySpec.
            CcsPropertySpec propSpec = desc as CcsPropertySpec;
            if (propSpec != null)
            {
                // Properties without a tag object are ignored entirely, OnColorChangedEvent
                // included.
                if (propSpec.TagObject != null)
                {
                    // First handle the case where we're dealing with CcsMemoryTypeDescriptor
                    if (propSpec.TagObject is CcsMemoryTypeDescriptor)
                    {
                        CcsMemoryTypeDescriptor memTypeDescr = propSpec.TagObject as CcsMemoryTypeDescriptor;
                        // The cast assumes the edited value is a Color, which holds for every
                        // property subscribed to this handler in Config.
                        memTypeDescr.BackgroundColor = (Color)e.PropertySpec.Value;

                        // Set the background color on each item in the list of associated memtypes found
                        // in the selected level descriptor
                        foreach (CcsMemoryTypeDescriptor o in memTypeDescr.ListOfAssociatedMemTypes)
                        {
                            // Associated memory types share the level's color, so one edit
                            // recolors the level and every type attached to it.
                            o.BackgroundColor = memTypeDescr.BackgroundColor;
                        }

                        // The grid-level refresh is raised before the client refresh, each only if
                        // subscribed.
                        if (RefreshRequired != null)
                        {
                            RefreshRequired(desc, e);
                        }
                        if (OnClientRefreshRequiredEvent != null)
                        {
                            OnClientRefreshRequiredEvent(this, EventArgs.Empty);
                        }
                    }
                    else   // Handle the other color choices
                    {
                        Color c = (Color)e.PropertySpec.Value;
                        // Matched by unprefixed name; the matching property setter does nothing if
                        // the color is unchanged.
                        if (propSpec.NameWithRankPrefixRemoved.Equals("CacheLineBoundaryMarkerColor"))
                        {
                            this.CacheLineBoundaryMarkerColor = c;
                        }
                        else if (propSpec.NameWithRankPrefixRemoved.Equals("InaccessibleBackColor"))
                        {
                            this.InaccessibleBackColor = c;
                        }
                        if (RefreshRequired != null)
                        {
                            RefreshRequired(desc, e);
                        }
                        if (OnClientRefreshRequiredEvent != null)
                        {
                            OnClientRefreshRequiredEvent(this, EventArgs.Empty);
                        }
                    }
                    // Raised once for any tagged color property, after the refresh events.
                    if (OnColorChangedEvent != null)
                    {
                        OnColorChangedEvent(this, EventArgs.Empty);
                    }
                }
            }
        }


        public void MemoryAnalysisEnableChangingEventHandler(object desc, bool setValue, CcsPropertyValueEventArgs e)
        {

            // Runs only on a commit that changes the state; the field is set directly, so the
            // setter's read-only lock and ReselectObject do not run here.
            if (setValue && IsMemoryAnalysisEnabled != (bool)e.Value)
            {
                isMemoryAnalysisEnabled = (bool)e.Value;

                // Set a flag on the event so that the containing property bag will expand
                // the bag properties after this event has completed.
                // ---------------------------------------------------------
                e.ExpandNestedPropertyBagAfterEventComplete = IsMemoryAnalysisEnabled;

                // The containing bag re-reads its properties from this object, and the grid, if
                // any, is redrawn before listeners are told.
                e.PropertyBag.UpdateProperties(this);
                if (e.PropertyBag.PropertyGrid != null)
                {
                    e.PropertyBag.PropertyGrid.Refresh();
                }

                if (OnMemoryAnalysisEnableChangingEvent != null)
                {
                    // Forwarded with the grid's sender and arguments.
                    OnMemoryAnalysisEnableChangingEvent(desc, setValue, e);
                }

                // Flush the cache to display memory contents for all memory windows
                owner.FlushAllHostCachesOfTargetMemory(1);

                if (RefreshRequired != null)
                {
                    // RefreshRequired gets a changed-style argument built from the changing
                    // event's spec and bag.
                    RefreshRequired(desc, new CcsPropertyValueChangedEventArgs(e.PropertySpec, e.PropertyBag) );
                }
                if (OnClientRefreshRequiredEvent != null)
                {
                    OnClientRefreshRequiredEvent(this, EventArgs.Empty);
                }
            }
        }

        public void TraceLevelChangingEventHandler(object desc, bool setValue, CcsPropertyValueEventArgs e)
        {
            // Only committed values are applied.
            if (setValue)
            {
                // Starts at Off; the loop maps the selected text back to a level by comparing it
                // with each level's name, so "Warning" matches at i = 2. "Off" and any text that
                // matches no level both leave Off.
                TraceLevel myTraceLevel = TraceLevel.Off;
                string itemText = "";
                // 4 is TraceLevel.Verbose, the highest level.
                const int maxTraceLevel= 4;
                for (int i=0;i<=maxTraceLevel;i++)
                {
                    itemText = ((TraceLevel)i).ToString();
                    if (e.Value.Equals(itemText))
                    {
                        switch (i)
                        {
                            case (int)TraceLevel.Error:      myTraceLevel = TraceLevel.Error;   break;
                            case (int)TraceLevel.Warning:    myTraceLevel = TraceLevel.Warning; break;
                            case (int)TraceLevel.Info:       myTraceLevel = TraceLevel.Info;    break;
                            case (int)TraceLevel.Verbose:    myTraceLevel = TraceLevel.Verbose; break;
                        }
                        break;
                    }
                }

                // If the trace switch level is changing, set it and change the TraceLevel property
                if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.Level != myTraceLevel)
                {
                    // The change is logged at Error level with the new level name and the target's
                    // processor id.
                    CcsMemoryServerMgr.TraceSwitchForMemoryServer.Level = myTraceLevel;
                    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, true,
                                                    "Trace level set to " + CcsMemoryServerMgr.TraceSwitchForMemoryServer.Level.ToString(),
                                                  "CcsServerOwnedGuiProperties.TraceLevelChangedEventHandler", null, owner.Target.Info.StrTargetProcessorId);
                }
            }
        }


        public void SendTraceToOutputWindowChangingEventHandler(object desc, bool setValue, CcsPropertyValueEventArgs e)
        {
            // Only an actual change is applied, and the owner's output window handler is handed to
            // CcsMemoryServerMgr each time the flag changes.
            if (setValue && CcsMemoryServerMgr.SendTraceToOutputWindow != ((bool)e.Value))
            {
                CcsMemoryServerMgr.SendTraceToOutputWindow = ((bool)e.Value);    
                CcsMemoryServerMgr.TraceOutputWindowHdlr = owner.OuputWindowHdlr;
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false,
                                                "Send Trace to Output Window: Enabled = " + CcsMemoryServerMgr.SendTraceToOutputWindow,
                                              "CcsServerOwnedGuiProperties.SendTraceToOutputWindowChangedEventHandler", null, owner.Target.Info.StrTargetProcessorId);
            }
        }

        public void RunNotificationEnableChangingEventHandler(object desc, bool setValue, CcsPropertyValueEventArgs e)
        {
            // The checkbox means enabled while the static means disabled, so equal values signal a
            // change: checking the box (true) while Disable is true sets Disable to false, and
            // unchecking it (false) while Disable is false sets it to true.
            if (setValue && CcsMemoryServerMgr.DisableOnRunningEventNotification == ((bool)e.Value))
            {
                CcsMemoryServerMgr.DisableOnRunningEventNotification = (((bool)e.Value) != true);
            }
        }

        public void VerboseTraceAdrsChangingEventHandler(object desc, bool setValue, CcsPropertyValueEventArgs e)
        {
            // Only committed values are parsed and stored.
            if (setValue)
            {
                // Remove any leading 0x string before attempting the conversion
                string strVal = ((string)e.Value).ToUpper().Trim();
                // Accepts text with or without a 0x prefix, in any case and with surrounding
                // spaces: " 0x1a2b " becomes "1A2B".
                if (strVal.StartsWith("0X"))
                {
                    strVal = strVal.Substring(2, strVal.Length - 2);
                }

                // Parsed as a 64-bit hex number, 1A2B giving 6699; non-hex text throws
                // FormatException, which this method does not catch.
                Int64 longVal = Int64.Parse(strVal, System.Globalization.NumberStyles.HexNumber);
                // The edited value is rewritten in "0x1A2B" form, while ConfigDiagnosticOptions
                // shows the bound without the prefix.
                e.Value = "0x" + longVal.ToString("X");

                if ((bool)e.PropertySpec.TagObject == true)  // True=minTraceAdrs  False=maxTraceAdrs
                {
                    CcsMemoryServerMgr.VerboseTraceMinAdrs = longVal;
                }
                else
                {
                    CcsMemoryServerMgr.VerboseTraceMaxAdrs = longVal;
                }
            }
        }

        public void TraceReqEnableChangingEventHandler(object desc, bool setValue, CcsPropertyValueEventArgs e)
        {
            // Only a committed change is applied; the grid checkbox value maps straight onto the
            // static.
            if (setValue && CcsMemoryServerMgr.TraceRequestDescriptorLifecycle != ((bool)e.Value))
            {
                CcsMemoryServerMgr.TraceRequestDescriptorLifecycle = ((bool)e.Value);
            }
        }


        /// <summary>
        /// Returns this object typed as its base bag, for callers that want the bag itself.
        /// </summary>
        public CcsPropertyBag PropertyBag
        {
            get
            {
                return this;
            }
        }
    }
}
