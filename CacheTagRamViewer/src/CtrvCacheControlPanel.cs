/*
 * Builds a one-row strip of controls for a single DSP core: a core-enable checkbox, a
 * target-status label, one checkbox per cache that supports tag RAM decoding, and an address-range
 * label placed after them. Config drives the work. It discards old cache checkboxes, asks the
 * memory server which memory pages support decoding, and lays out controls for each such page
 * through AddCacheControls. It then restyles everything for the target state through
 * ShowTargetState and finally sets IsCoreDisplayEnabled. listOfCachesToDisplay is the shared
 * result: it is rebuilt from the checked and enabled cache checkboxes whenever a checkbox changes,
 * and OnCachesToDisplayChanged tells listeners to reread it. Config must run before
 * IsCoreDisplayEnabled or StrTargetStatus are used, since both read the core handler it stores.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Win32;
using CcsMemoryServer;
using CodeComposer;
using CcsMemoryServer.MemoryAttributeHandlers;


namespace CacheTagRamViewer
{
    public class CtrvCacheControlPanel : Panel
    {
        /// <summary>
        /// Fixed row height in pixels; the panel list also uses it as its default per-panel height,
        /// and child controls are sized two pixels shorter.
        /// </summary>
        public static int PANEL_HEIGHT = 20;

        private CheckBox chkboxCoreEnable;
        private Label labelTargetStatus;
        private Label labelAdrsRange;
        private ToolTip toolTip1;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Holds one CheckBox per displayed cache, each tagged with its CcsMemoryTypeDescriptor;
        /// these are disposed and rebuilt on every Config.
        /// </summary>
        private ArrayList listOfCacheCheckBoxes = null; 
        /// <summary>
        /// Holds the core checkbox and the two labels, which are kept across Config calls and only
        /// restyled; clearing this list does not dispose them.
        /// </summary>
        private ArrayList listOfNonCheckBoxControls = null; 
        /// <summary>
        /// Last state passed to ShowTargetState.
        /// </summary>
        EnumTargetStates targetStateDisplayed = EnumTargetStates.NotInitialized;
        /// <summary>
        /// Default width for the core checkbox, replaced in Init by a measured width when a parent
        /// is already known.
        /// </summary>
        private int WIDTH_CHKBOXCOREENABLE = 225;
        private int WIDTH_NEWCONTROL = 135;
        private int WIDTH_CHKBOX = 25;
        private int WIDTH_SPACING = 3;

        public ArrayList listOfCachesToDisplay = null; //list of CcsMemoryTypeDescriptors, from which we can get caching information
        private bool isCoreDisplayEnabled = false;

        /// <summary>
        /// Text form of the core id, copied from the core handler in Config and shown in the core
        /// checkbox label.
        /// </summary>
        private string coreId = "-1";

        private string strTargetProcessorId = "";
        private CtrvCoreHdlr coreHdlr = null;

        /// <summary>
        /// The lowest address displayed in tag RAM views.  Because we do not not know the address space size
        /// in advance (this value is embedded in the cache address decoder custom code we cannot inspect),
        /// We cannot reduce the good address range to something less 'dont care' than 0x00000000.
        /// </summary>
#pragma warning disable 414
        ulong adrsRangeMin = 0x00000000;
#pragma warning restore 414

        /// <summary>
        /// The highest address displayed in tag RAM views.  Because we do not not know the address space size
        /// in advance (this value is embedded in the cache address decoder custom code we cannot inspect),
        /// We cannot reduce the good address range to something less 'dont care' than 0xffffffff.
        /// </summary>
        ulong adrsRangeMax = 0xffffffff;

        /// <summary>
        /// Constructs a CtrvCacheControlPanel with its parent being the Control passed in, and
        /// with the containing component supplied.
        /// </summary>
        /// <param name="container">
        /// The Component to which this Control will be added,
        ///  the constructor adds this to the container's Controls property.
        /// </param>
        public CtrvCacheControlPanel(IContainer container)
        {
            // With this constructor Parent is still null when Init runs, so the core checkbox
            // keeps its default width.
            container.Add(this);
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Constructs an CtrvCacheControlPanel.
        /// </summary>
        /// <param name="cacheControlPanelParent">The Control to which this panel belongs</param>
        public CtrvCacheControlPanel(Panel cacheControlPanelParent)
        {
            InitializeComponent();

            // Parent is assigned before Init so that Init can measure the label text with the
            // parent's font.
            Parent = cacheControlPanelParent;
            Init();
        }

        /// <summary>
        /// Generic initialization function called from all constructors.
        /// </summary>
        public void Init() 
        {
            // Init creates fresh, empty lists, so calling it again drops any tracked controls
            // without disposing them.
            listOfCacheCheckBoxes = new ArrayList();
            listOfNonCheckBoxControls = new ArrayList();
            listOfCachesToDisplay = new ArrayList();

            //**************** Initial coding of display Panel

            chkboxCoreEnable = new CheckBox();
            labelTargetStatus = new Label();
            labelAdrsRange = new Label();
            // The tooltip is registered in components, so Dispose releases it along with the
            // container.
            this.toolTip1 = new ToolTip(this.components);

            Height = PANEL_HEIGHT;
            Left = 26;

            if (Parent != null)
            {
                // The width is sized for a sample label string; e.g. if it measures 180 pixels,
                // the checkbox gets 25 + 3 + 180 = 208 pixels.
                Graphics g = Parent.CreateGraphics();
                string strWidestCoreLabel = "Core ID [16] :  TMS32C64XX Emu";
                Font font = Parent.Font;
                SizeF sizef = g.MeasureString(strWidestCoreLabel, font);
                g.Dispose();
                WIDTH_CHKBOXCOREENABLE = WIDTH_CHKBOX + WIDTH_SPACING + (int)sizef.Width;
            }
        }

        /// <summary>
        /// The list of CcsMemoryTypeDescriptors that correspond to caches on the core this panel is attached to.
        /// </summary>
        public ArrayList ListOfCachesToDisplay
        {
            get { return listOfCachesToDisplay; }
        }

        /// <summary>
        /// Returns true if this core-instantiated panel is enabling display of its cache tag RAM content.
        /// Set to false when this core does not own any caches.
        /// </summary>
        public bool IsCoreDisplayEnabled
        {
            get { return this.isCoreDisplayEnabled; }
            set
            {
                // The list is rebuilt before visibility changes; when the value is false the list
                // ends up empty regardless of the checkboxes.
                isCoreDisplayEnabled = value; 
                UpdateListOfCachesToDisplay();

                // Visibility follows the core handler's ShowDashboard property, not the assigned
                // value, and CoreHdlr must already be set by Config.
                this.Visible = this.CoreHdlr.Properties.ShowDashboard;
            }
        }

        /// <summary>
        /// Returns the 0-based core index where this core exists starting in core #0 at slot[0]
        /// </summary>
        public string CoreId
        {
            get { return coreId; }
            set { coreId = value; }
        }

        public string StrTargetProcessorId
        {
            get { return strTargetProcessorId; }
            set { strTargetProcessorId = value; }
        }

        public string StrTargetStatus
        {
            get
            {
                // Reads through the core handler, so this throws until Config has stored one.
                return coreHdlr.StrTargetStatus;
            }
        }

        public CtrvDspTaskItem DspTaskItem
        {
            get { return dspTaskItem; }
        }
        private CtrvDspTaskItem dspTaskItem = null;

        public CtrvCoreHdlr CoreHdlr
        {
            get { return coreHdlr; }
        }


        public string StrAdrsRange
        {
            get
            {
                // Both ends are masked to 32 bits and printed as eight hex digits, e.g. 0 and
                // 0xffffffff give Adrs: 0x00000000 to 0xFFFFFFFF.
                string strAdrs = "Adrs: 0x" + this.AdrsRangeMin.ToString("X8") +
                    " to 0x" + this.AdrsRangeMax.ToString("X8");
                return strAdrs;
            }
        }

        public ulong AdrsRangeMin
        {
            // Only the low 32 bits are returned, so a stored value such as 0x100001000 reads back
            // as 0x00001000.
            get { return 0xffffffff & adrsRangeMin; }
            set { adrsRangeMin = value; }
        }

        public ulong AdrsRangeMax
        {
            get { return 0xffffffff & adrsRangeMax; }
            set { adrsRangeMax = value; }
        }

        /// <summary>
        /// Rebinds the panel to a core: stores the handler and its task item, rebuilds cache
        /// checkboxes for every memory page the target reports with tag RAM decoding, then applies
        /// the given address range and the target state.
        /// </summary>
        public void Config(CtrvCoreHdlr core,
            ulong adrsRangeMin, ulong adrsRangeMax)
        {
            dspTaskItem = core.DspTaskItem;
            coreHdlr = core;
            CcsMemoryServerClass memoryServer = dspTaskItem.MemoryServer;
            CcsMemoryHierarchyHandler targetMemoryHierarchy = null;
            this.CoreId = core.StrCoreId;
            this.strTargetProcessorId = dspTaskItem.TaskName;

            ArrayList arrMemHierarchyHandlers = new ArrayList();

            // Old cache checkboxes go before the page scan, since AddCacheControls appends to the
            // lists and lays out every checkbox it finds in them.
            RemoveCacheControls();
            
            short numDspMemoryTypes = memoryServer.Target.Info.NumMemoryPages;

            bool isAtLeastOneCacheFound = false;
            // Pages are numbered from 0 up to the target's page count; a page is skipped when the
            // server reports no tag RAM decoding for it.
            for (short targetMemoryPage = 0; targetMemoryPage < numDspMemoryTypes; targetMemoryPage++)
            {
                if (memoryServer.IsCacheTagRamDecodingSupported(targetMemoryPage))
                {
                    targetMemoryHierarchy = memoryServer.GetMemoryHierarchyHandler(targetMemoryPage);
                    arrMemHierarchyHandlers.Add(targetMemoryHierarchy);
                    AddCacheControls(targetMemoryPage, targetMemoryHierarchy, memoryServer);
                    isAtLeastOneCacheFound = true;
                }
            }

            // if the core's target was in the good state, then AddCacheControls displayed the core-in-good-state address range.
            // here, display the core-in-bad-stat address range.
            ShowTargetState(this.coreHdlr.TargetState, adrsRangeMin, adrsRangeMax);

            //show the view based on the isCoreDisplayEnabled flag only if caches were found
            this.IsCoreDisplayEnabled = isAtLeastOneCacheFound;
        }

        /// <summary>
        /// Removes and disposes every cache checkbox and empties both control lists; the core
        /// checkbox and labels stay as children of the panel for reuse.
        /// </summary>
        private void RemoveCacheControls()
        {
            foreach (Control checkBox in listOfCacheCheckBoxes)
            {
                this.Controls.Remove(checkBox);
                // The tag is dropped so the disposed checkbox no longer references its memory
                // descriptor.
                checkBox.Tag = null;
                checkBox.Dispose();
            }

            listOfCacheCheckBoxes.Clear();
            listOfNonCheckBoxControls.Clear();
        }

        /// <summary>
        /// Restyles the whole strip for a target state and records the address range; it needs a
        /// non-null Parent, whose colour and font style are the starting point.
        /// </summary>
        public void ShowTargetState(EnumTargetStates targetState,
            ulong adrsRangeMin, ulong adrsRangeMax)
        {
            float kb = 0.0F;
            string kbStr = "";
            Color foreColor;
            FontStyle fontStyle;

            // Stored through the properties, so only the low 32 bits show up in the address label.
            this.AdrsRangeMin = adrsRangeMin;
            this.AdrsRangeMax = adrsRangeMax;

            this.labelTargetStatus.Text = this.StrTargetStatus;

            foreColor = this.Parent.ForeColor;
            fontStyle = this.Parent.Font.Style;

            Graphics g = Parent.CreateGraphics();

            this.targetStateDisplayed = targetState;
            // Disconnected gives grey regular text and Running gives grey italic text; every other
            // state keeps the parent's colour and style.
            switch (this.targetStateDisplayed)
            {
                case EnumTargetStates.Disconnected:
                    foreColor = SystemColors.GrayText;
                    fontStyle = FontStyle.Regular;
                    break;

                case EnumTargetStates.Running:
                    foreColor = SystemColors.GrayText;
                    fontStyle = FontStyle.Italic;
                    break;

                default:
                    break;
            }

            this.ForeColor = foreColor;
            // A new font keeps the panel's family and size but takes the chosen style, and is
            // pushed to every child below.
            this.Font = new Font(Font.FontFamily, Font.Size, fontStyle);

            foreach (Control control in this.listOfNonCheckBoxControls)
            {
                control.Font = this.Font;
                control.ForeColor = foreColor;
            }

            foreach (Control control in this.listOfCacheCheckBoxes)
            {
                control.Font = this.Font;
                control.ForeColor = foreColor;  
                CcsMemoryTypeDescriptor cmtd = control.Tag as CcsMemoryTypeDescriptor;
                if (cmtd != null)
                {
                    // Caches with a size decoder show their size in kilobytes, e.g. 32768 units
                    // give 32768 / 1024 = 32 and the text (32.0K); without a decoder no size is
                    // shown.
                    if (cmtd.Decoder_CacheSize != null)
                    {
                        kb = cmtd.CacheSizeInMAUs / 1024f;
                        kbStr = " (" + kb.ToString("n01") + "K)";
                    }
                    else
                    {
                        kbStr = "";
                    }
                    // When the size decoder has an owner, the tooltip also names that owner and
                    // gives its saved value in hex.
                    if(cmtd.Decoder_CacheSize != null && cmtd.Decoder_CacheSize.Owner != null)
                        toolTip1.SetToolTip(control,
                            "When checked, " + cmtd.Name + " Cache contents are displayed.  " + 
                            cmtd.Decoder_CacheSize.Owner.Name + " = 0x" + cmtd.Decoder_CacheSize.Owner.ContextSaveValue.ToString("X"));
                    else
                        toolTip1.SetToolTip(control,
                            "When checked, " + cmtd.Name + " Cache contents are displayed");
                    // Here the label uses LevelName, while AddCacheControls first labels the
                    // checkbox with Name, so the text can change once the state is shown.
                    control.Text = cmtd.LevelName + kbStr;
                    control.Font = this.Font;

                }
            }

            this.labelAdrsRange.Text = this.StrAdrsRange;
            // The label is sized to its text plus one pixel, measured with the parent's font.
            this.labelAdrsRange.Width = Size.Round(g.MeasureString(this.labelAdrsRange.Text, Parent.Font)).Width + 1;
            g.Dispose();

            this.Invalidate();
        }

        /// <summary>
        /// Lays out the core checkbox, the status label and one checkbox per cache of a memory
        /// hierarchy, left to right, and places the address label after the last checkbox. Each
        /// call starts again right after the status label and walks every cache checkbox gathered
        /// so far, so checkboxes from earlier pages keep their place. With no Parent it only writes
        /// an error trace.
        /// </summary>
        private void AddCacheControls(short selectedDspMemoryPage, CcsMemoryHierarchyHandler memHierarchy,
            CcsMemoryServerClass memoryServer)
        {
            if (this.Parent != null)
            {
                Graphics g = Parent.CreateGraphics();
                Font font = Parent.Font;
                SizeF sizef = new SizeF();
                sizef.Width = 0; sizef.Height = 0;

                Control controlNew = null;
                int left = 0;

                //coreEnable checkbox
                chkboxCoreEnable.Text = "Core ID " + this.CoreId + " :  " + memoryServer.Target.Info.StrTargetProcessorId;
                // The suffix marks a simulator target as Sim and any other target type as Emu.
                if (memoryServer.Target.Info.TargetTypeId == EnumTargetType.Simulator)
                    chkboxCoreEnable.Text += " Sim";
                else
                    chkboxCoreEnable.Text += " Emu";

                chkboxCoreEnable.TextAlign = ContentAlignment.MiddleLeft;
                chkboxCoreEnable.Checked = true;
                chkboxCoreEnable.CheckedChanged += new EventHandler(chkboxCoreEnable_CheckedChanged);

                // Layout runs left to right: the core checkbox at 3 pixels, the status label right
                // after it, and the cache checkboxes after that.
                left = WIDTH_SPACING;
                chkboxCoreEnable.Left = left;
                chkboxCoreEnable.Width = WIDTH_CHKBOXCOREENABLE;
                chkboxCoreEnable.Top = 1;
                this.toolTip1.SetToolTip(
                    this.chkboxCoreEnable,
                    "Uncheck to remove all of this core's caches from the cache tag RAM view");
                listOfNonCheckBoxControls.Add(chkboxCoreEnable);

                //targetStatus label
                labelTargetStatus.Text = " ";
                labelTargetStatus.TextAlign = ContentAlignment.MiddleLeft;
                left = chkboxCoreEnable.Left + chkboxCoreEnable.Width;
                labelTargetStatus.Left = left; 
                labelTargetStatus.Width = WIDTH_NEWCONTROL;
                labelTargetStatus.Top = 1;
                listOfNonCheckBoxControls.Add(labelTargetStatus);

                //adrsRange label
                left += labelTargetStatus.Width;
                this.labelAdrsRange.Text = this.StrAdrsRange;
                labelAdrsRange.TextAlign = ContentAlignment.MiddleLeft;
                // The real left position is set only after the cache checkboxes are placed.
                labelAdrsRange.Left = 0;
                labelAdrsRange.Top = 1;
                listOfNonCheckBoxControls.Add(labelAdrsRange);

                foreach (Control control in listOfNonCheckBoxControls)
                {
                    control.Font = font;
                    // Two pixels shorter than the panel with a top of 1 leaves a one-pixel margin
                    // above and below.
                    control.Height = this.Height - 2;
                    control.Parent = this;
                }

                //------------------------------------------------------------------

                CcsMemoryTypeDescriptor cmtd;
                foreach (CcsMemoryTypeDescriptor memType in memHierarchy.ListOfTargetCaches)
                {
                    //outer if filters out processor memory page, central memory block, 
                    if (memType.IsCache && memType.CacheTagRamHandler != null)
                    {
                        // Newly found caches are added as checked; the IsCoreDisplayEnabled
                        // assignment at the end of Config then rebuilds this list from the
                        // checkboxes.
                        listOfCachesToDisplay.Add(memType);

                        CheckBox cb;
                        cb = new CheckBox();
                        cb.Checked = true;
                        controlNew = cb;
                    
                        cb.TextAlign = ContentAlignment.MiddleCenter;
                        cb.CheckedChanged += new EventHandler(CtrvCacheControlPanel_CheckedChanged);
                        toolTip1.SetToolTip(cb,
                            "When checked, " + memType.Name + " Cache contents are displayed");
                        // The tag links the checkbox to its descriptor; the display list, tooltips
                        // and back colours all read it from there.
                        cb.Tag = memType;
                        listOfCacheCheckBoxes.Add(cb);
                    }
                    this.Controls.Add(controlNew);
                }

                //------------------------------------------------------------------

                float lookupValue;
                string sizeInKBs ;
                //iterate through control lists and set attributes, parent and tag
                foreach (Control control in this.listOfCacheCheckBoxes)
                {
                    cmtd = control.Tag as CcsMemoryTypeDescriptor;

                    control.Font = font;
                    control.Height = this.Height - 2;
                    control.Parent = this;
                    control.Top = 1;
                    control.Left = left;
                    control.BackColor = cmtd.BackgroundColor;

                    if (cmtd.Decoder_CacheSize != null)
                    {
                        // Here the size comes from the decoder's largest lookup value, divided by
                        // 1024 and shown with one decimal.
                        lookupValue = cmtd.Decoder_CacheSize.GetMaxLookupValue();

                        sizeInKBs = (lookupValue / 1024).ToString("N01");
                        control.Text = cmtd.Name + " (" + sizeInKBs + "K)";
                    }
                    else
                        control.Text = cmtd.Name;

                    sizef = g.MeasureString(control.Text, font);

                    // Width is the checkbox allowance plus the measured text, e.g. 25 + 60 = 85
                    // pixels, and the next control starts 85 + 3 pixels further right.
                    if(control is CheckBox)
                        control.Width = WIDTH_CHKBOX + (int)sizef.Width;
                    else
                        control.Width = WIDTH_SPACING*2 + (int)sizef.Width;

                    control.Visible = true;
                    left += control.Width + WIDTH_SPACING;
                    control.Invalidate();
                }

                //move the AdrsRange control to the right to make room for newly added cache panels.
                this.labelAdrsRange.Left = left + WIDTH_SPACING;
                g.Dispose();

                return;
            }

            // Reached only when Parent is null, because the branch above returns.
            CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false,
                "Parent of CtrvCacheControlPanel == null",
                "CtrvCacheControlPanel.AddCheckBoxes", null, "");
        }
        
        /// <summary>
        /// Disposes of resources used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the component container and the tooltip registered in
            // it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region methods managed by designer
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }


        #endregion


        /// <summary>
        /// Rebuilds the shared list in checkbox order, keeping a cache only when its checkbox is
        /// both checked and enabled.
        /// </summary>
        private void UpdateListOfCachesToDisplay()
        {
            ListOfCachesToDisplay.Clear();
            if (IsCoreDisplayEnabled)
            {
                foreach (CheckBox checkBox in listOfCacheCheckBoxes)
                {
                    if (checkBox.Checked && checkBox.Enabled)
                    {
                        listOfCachesToDisplay.Add(checkBox.Tag);
                    }
                }
            }
        }

        /// <summary>
        /// Called by client (the main form) when toggling normal/vertical app layout, to reassign 
        /// back colors to cache checkboxes.
        /// </summary>
        public void UpdateBackColors()
        {
            // Colours are read again from each checkbox's descriptor tag, the same source
            // AddCacheControls used.
            CcsMemoryTypeDescriptor cmtd = null;
            foreach (CheckBox checkBox in listOfCacheCheckBoxes)
            {
                cmtd = checkBox.Tag as CcsMemoryTypeDescriptor;
                checkBox.BackColor = cmtd.BackgroundColor;
                checkBox.Invalidate();
            }
        }

        #region events

        /// <summary>
        /// Any cache checkbox toggle rebuilds the list before listeners are raised, so handlers see
        /// the new selection.
        /// </summary>
        private void CtrvCacheControlPanel_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateListOfCachesToDisplay();
            if (OnCachesToDisplayChanged != null)
            {
                OnCachesToDisplayChanged(this, e);
            }
        }

        public event System.EventHandler OnCachesToDisplayChanged;

        #endregion

        /// <summary>
        /// Unchecking the core disables every cache checkbox without clearing its check mark, which
        /// drops them all from the display list; checking it again restores the earlier selection.
        /// </summary>
        private void chkboxCoreEnable_CheckedChanged(object sender, EventArgs e)
        {
            foreach (CheckBox chkbox in listOfCacheCheckBoxes)
                chkbox.Enabled = chkboxCoreEnable.Checked;

            UpdateListOfCachesToDisplay();
            if (OnCachesToDisplayChanged != null)
            {
                OnCachesToDisplayChanged(this, e);
            }
        }

    }
}
