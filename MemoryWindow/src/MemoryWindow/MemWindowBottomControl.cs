/*
 * Runs the bottom strip of a memory window: a status icon with a tooltip, a button that opens a
 * property view, a display-format dropdown, a page dropdown, and a legend with one control per
 * memory-hierarchy layer. DisplayMemoryHierarchies turns each MemoryLayer in MemHierarchy into a
 * checkbox, a view combo box or a label and hands it to the hierarchy control; checkbox toggles
 * then cascade across layers by depth and refresh the window. The m_state field guards against
 * re-entry: the handlers act only in the states they accept, and code that changes a selection
 * itself switches the state so the handler it raises returns early. Page switches store the first
 * visible address and the expression per page in two hashtables and restore them when the user
 * returns to that page. Controller and MemWindow must be assigned before the legend, format or
 * page methods run, and Ready must be set true before UpdateFormatSelector does anything.
 */
namespace MemoryWindow
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for MemWindowBottomControl.
    /// </summary>
    public class MemWindowBottomControl : System.Windows.Forms.UserControl
    {
        // FIELDS ==============================================================

        private System.Windows.Forms.ToolTip    m_tooltip;
        /// <summary>
        /// Owns the tooltip and image list created in InitializeComponent; Dispose releases it
        /// together with them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList  m_imageList;
        private System.Windows.Forms.Label      m_lbMsg;
        private System.Windows.Forms.ComboBox   m_cbFormat;
        private System.Windows.Forms.ComboBox   m_comboBoxPages;
        private MemoryHierarchyControl          m_memoryHierarchy;
        /// <summary>
        /// Keyed by page number; each value is the address string from column 1 of the first
        /// visible grid row at the moment the user left that page. AddPagesToDropDown clears it
        /// whenever the pages are loaded again.
        /// </summary>
        private System.Collections.Hashtable    m_visibleStartAddressMap = new Hashtable();
        /// <summary>
        /// Runs parallel to m_visibleStartAddressMap under the same page-number keys and holds the
        /// top control's expression text. It is read only when the address map has the key.
        /// </summary>
        private System.Collections.Hashtable    m_comboBoxAddressMap = new Hashtable();
        /// <summary>
        /// Stays Idle until the constructor has wired the selection handlers, then becomes Ready.
        /// The handlers compare against this value to tell user actions from changes made in code.
        /// </summary>
        private MemWindowBottomControl.BOTTOMCONTROL_STATES
                                                m_state = BOTTOMCONTROL_STATES.Idle;
        /// <summary>
        /// Elements are cast to MemoryLayer when the legend is built. While this is null,
        /// DisplayMemoryHierarchies returns and leaves the current legend as it is.
        /// </summary>
        private System.Collections.ArrayList    m_memHierarchy = null;
        /// <summary>
        /// Holds only the checkbox entries of the legend, for DisableCacheLayers and
        /// EnableCacheLayers. EraseOldCheckboxes empties it each time the legend is rebuilt.
        /// </summary>
        private System.Collections.ArrayList    m_checkBoxes = null;
        private MemWindow                       m_memWindow = null;
        private MemWinController                m_controller = null;
        private System.Windows.Forms.Panel      m_cbPanel;
        private System.Windows.Forms.Panel      m_panelMain;
        private System.Windows.Forms.Splitter   m_cbSplitter;
        private System.Windows.Forms.Splitter   m_splitterHierarchy;
        private System.Windows.Forms.Button     m_OpenPropertyEditor;
        /// <summary>
        /// The coloring mode the legend was last styled for. RefreshMemoryLegend compares it with
        /// the controller's current mode and rebuilds the whole legend only when the two differ.
        /// </summary>
        private CcsMemoryServer.EnumBackgroundColoringOptions backgroundColoringMode
                                                = CcsMemoryServer.EnumBackgroundColoringOptions.OnlyPerVariableEnabledColors;
        /// <summary>
        /// Exposed through the Ready property and separate from m_state. Only UpdateFormatSelector
        /// checks it.
        /// </summary>
        private bool                            m_initialized = false;
 
        // PROPERTIES ==========================================================

        public enum BOTTOMCONTROL_STATES
        {
            /// <summary>
            /// Hierarchy_Level_Changing is held while a checkbox handler changes other checkboxes.
            /// Updating_Format_Selector is held while the format index is set in code.
            /// </summary>
            Idle = 0,
            Ready,
            Hierarchy_Level_Changing,
            Updating_Format_Selector
        }

        public ArrayList MemHierarchy
        {
	        get { return m_memHierarchy; }
            set { m_memHierarchy = value; }
        }

        public MemWindow MemWindow
        {
            get { return m_memWindow; }
            set { m_memWindow = value; }
        }

        public MemWinController Controller
        {
            get { return m_controller; }
            set { m_controller = value; }
        }

        /// <summary>
        /// Reads and writes the initialization flag, not whether CurrentState equals
        /// BOTTOMCONTROL_STATES.Ready.
        /// </summary>
        public bool Ready
        {
            get { return m_initialized; }
            set { m_initialized = value; }
        }

        public BOTTOMCONTROL_STATES CurrentState
        {
            get { return m_state; }
        }

        // CONSTRUCTORS/DESTRUCTORS ============================================

        public MemWindowBottomControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // These handlers are attached before the state becomes Ready, so the page handler
            // ignores any selection change raised before the last line of the constructor.
            this.m_cbFormat.SelectedIndexChanged += new EventHandler(this.m_cbFormat_SelectedIndexChanged);
            this.m_comboBoxPages.SelectedIndexChanged += new EventHandler(this.m_comboBoxPages_SelectedIndexChanged);

            this.m_checkBoxes = new ArrayList();

            // The checkbox and page handlers do their work only in this state.
            this.m_state = BOTTOMCONTROL_STATES.Ready;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MemWindowBottomControl));
            this.m_tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            this.m_lbMsg = new System.Windows.Forms.Label();
            this.m_cbFormat = new System.Windows.Forms.ComboBox();
            this.m_comboBoxPages = new System.Windows.Forms.ComboBox();
            this.m_memoryHierarchy = new MemoryWindow.MemoryHierarchyControl();
            this.m_cbPanel = new System.Windows.Forms.Panel();
            this.m_cbSplitter = new System.Windows.Forms.Splitter();
            this.m_panelMain = new System.Windows.Forms.Panel();
            this.m_splitterHierarchy = new System.Windows.Forms.Splitter();
            this.m_OpenPropertyEditor = new System.Windows.Forms.Button();
            this.m_cbPanel.SuspendLayout();
            this.m_panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tooltip
            // 
            this.m_tooltip.AutomaticDelay = 200;
            this.m_tooltip.AutoPopDelay = 5000;
            this.m_tooltip.InitialDelay = 200;
            this.m_tooltip.ReshowDelay = 40;
            // 
            // m_imageList
            // 
            this.m_imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.m_imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
            this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_lbMsg
            // 
            this.m_lbMsg.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_lbMsg.ImageIndex = 0;
            this.m_lbMsg.ImageList = this.m_imageList;
            this.m_lbMsg.Location = new System.Drawing.Point(0, 0);
            this.m_lbMsg.Name = "m_lbMsg";
            this.m_lbMsg.Size = new System.Drawing.Size(24, 22);
            this.m_lbMsg.TabIndex = 0;
            // 
            // m_cbFormat
            // 
            this.m_cbFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbFormat.Location = new System.Drawing.Point(0, 0);
            this.m_cbFormat.Name = "m_cbFormat";
            this.m_cbFormat.Size = new System.Drawing.Size(83, 21);
            this.m_cbFormat.TabIndex = 2;
            // 
            // m_comboBoxPages
            // 
            this.m_comboBoxPages.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_comboBoxPages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxPages.Location = new System.Drawing.Point(83, 0);
            this.m_comboBoxPages.Name = "m_comboBoxPages";
            this.m_comboBoxPages.Size = new System.Drawing.Size(62, 21);
            this.m_comboBoxPages.TabIndex = 3;
            // 
            // m_memoryHierarchy
            // 
            this.m_memoryHierarchy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_memoryHierarchy.Location = new System.Drawing.Point(196, 0);
            this.m_memoryHierarchy.Name = "m_memoryHierarchy";
            this.m_memoryHierarchy.ShowLabelPanels = false;
            this.m_memoryHierarchy.Size = new System.Drawing.Size(556, 22);
            this.m_memoryHierarchy.TabIndex = 4;
            // 
            // m_cbPanel
            // 
            this.m_cbPanel.Controls.Add(this.m_cbSplitter);
            this.m_cbPanel.Controls.Add(this.m_cbFormat);
            this.m_cbPanel.Controls.Add(this.m_comboBoxPages);
            this.m_cbPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_cbPanel.Location = new System.Drawing.Point(48, 0);
            this.m_cbPanel.Name = "m_cbPanel";
            this.m_cbPanel.Size = new System.Drawing.Size(145, 22);
            this.m_cbPanel.TabIndex = 4;
            this.m_cbPanel.Resize += new System.EventHandler(this.m_cbPanel_Resize);
            // 
            // m_cbSplitter
            // 
            this.m_cbSplitter.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_cbSplitter.Location = new System.Drawing.Point(80, 0);
            this.m_cbSplitter.Name = "m_cbSplitter";
            this.m_cbSplitter.Size = new System.Drawing.Size(3, 22);
            this.m_cbSplitter.TabIndex = 3;
            this.m_cbSplitter.TabStop = false;
            // 
            // m_panelMain
            // 
            this.m_panelMain.Controls.Add(this.m_memoryHierarchy);
            this.m_panelMain.Controls.Add(this.m_splitterHierarchy);
            this.m_panelMain.Controls.Add(this.m_cbPanel);
            this.m_panelMain.Controls.Add(this.m_OpenPropertyEditor);
            this.m_panelMain.Controls.Add(this.m_lbMsg);
            this.m_panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelMain.Location = new System.Drawing.Point(0, 1);
            this.m_panelMain.Name = "m_panelMain";
            this.m_panelMain.Size = new System.Drawing.Size(752, 22);
            this.m_panelMain.TabIndex = 5;
            // 
            // m_splitterHierarchy
            // 
            this.m_splitterHierarchy.Location = new System.Drawing.Point(193, 0);
            this.m_splitterHierarchy.Name = "m_splitterHierarchy";
            this.m_splitterHierarchy.Size = new System.Drawing.Size(3, 22);
            this.m_splitterHierarchy.TabIndex = 5;
            this.m_splitterHierarchy.TabStop = false;
            this.m_splitterHierarchy.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.m_splitterHierarchy_SplitterMoved);
            // 
            // m_OpenPropertyEditor
            // 
            this.m_OpenPropertyEditor.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_OpenPropertyEditor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.m_OpenPropertyEditor.Image = ((System.Drawing.Image)(resources.GetObject("m_OpenPropertyEditor.Image")));
            this.m_OpenPropertyEditor.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.m_OpenPropertyEditor.Location = new System.Drawing.Point(24, 0);
            this.m_OpenPropertyEditor.Name = "m_OpenPropertyEditor";
            this.m_OpenPropertyEditor.Size = new System.Drawing.Size(24, 22);
            this.m_OpenPropertyEditor.TabIndex = 1;
            this.m_OpenPropertyEditor.Click += new System.EventHandler(this.m_OpenPropertyEditor_Click);
            // 
            // MemWindowBottomControl
            // 
            this.Controls.Add(this.m_panelMain);
            this.DockPadding.Bottom = 1;
            this.DockPadding.Top = 1;
            this.Name = "MemWindowBottomControl";
            this.Size = new System.Drawing.Size(752, 24);
            this.Resize += new System.EventHandler(this.MemWindowBottomControl_Resize);
            this.m_cbPanel.ResumeLayout(false);
            this.m_panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

       
        // OTHER METHODS =======================================================

        public void DisplayMessage(string message, CCSAdaptor.MemoryWindowDisplayIcon icon)
        {
            // The icon enum's integer value is used directly as an index into m_imageList, so the
            // enum order must match the image order in the resource stream.
            m_lbMsg.ImageIndex = (int)icon;
            m_tooltip.SetToolTip(m_lbMsg, message);
            // Only Alert and Error turn the tooltip on. No other icon turns it off here, so once
            // turned on it stays on for later messages.
            if (icon == CCSAdaptor.MemoryWindowDisplayIcon.Alert || icon == CCSAdaptor.MemoryWindowDisplayIcon.Error)
            {
                m_tooltip.Active = true;
            }
            // Refresh repaints the label at once instead of waiting for the next paint cycle.
            m_lbMsg.Refresh();
        }

        public void DisplayMemoryHierarchies()
        {
            if (m_memHierarchy == null)
                return;

            // The old legend controls are disposed first, so repeated calls replace the legend
            // rather than adding to it.
            this.EraseOldCheckboxes();

            CheckboxEx          cb = null;
            LabelEx             la = null;
            System.Windows.Forms.ComboBox cbox = null;

            foreach (MemoryLayer ml in m_memHierarchy)
            {
                // Each layer gets exactly one control. Bypassable layers get a checkbox even if
                // they also support virtual memory, virtual-memory layers get a view combo box,
                // and all others get a plain label.
                if (ml.MemTypeDescriptor.CanBeBypassed)
                {
                    //Display CheckBox
                    cb = new CheckboxEx();
                    cb.CheckAlign = ContentAlignment.MiddleLeft;
                    cb.ToolTipActive = false;

                    // The checkbox text, colour and tooltip depend on the controller's current
                    // coloring mode, read once for each checkbox.
                    switch(m_controller.Properties.ClientOwnedProperties.BackgroundColoringMode)
                    {
                        // In this mode the checkbox uses the control's own background and the
                        // level name. " Cache" is appended to cache levels whose name lacks that
                        // word, so a cache level named "L2" reads "L2 Cache" while "L1 Cache"
                        // stays as it is.
                        case CcsMemoryServer.EnumBackgroundColoringOptions.NoPerVariableEnabledColors:
                            cb.BackColor = this.BackColor;
                            cb.Text = ml.MemTypeDescriptor.LevelName;
                            if (ml.MemTypeDescriptor.IsCache && cb.Text.IndexOf("Cache") < 0)
                            {
                                cb.Text += " Cache";
                            }
                            m_tooltip.SetToolTip(cb, ml.MemTypeDescriptor.CheckBoxToolTipText_NoColor);
                            break;

                        // In this mode the checkbox uses the layer's colour and Name instead of
                        // LevelName, with the same " Cache" suffix rule.
                        case CcsMemoryServer.EnumBackgroundColoringOptions.OnlyPerVariableEnabledColors:
                            cb.BackColor = ml.MemTypeDescriptor.BackgroundColor;
                            cb.Text = ml.MemTypeDescriptor.Name;
                            if (ml.MemTypeDescriptor.IsCache && cb.Text.IndexOf("Cache") < 0)
                            {
                                cb.Text += " Cache";
                            }
                            m_tooltip.SetToolTip(cb, ml.MemTypeDescriptor.CheckBoxToolTipText);
                            break;

                        // In this mode the checkbox shows the level name and colour with no
                        // suffix.
                        case CcsMemoryServer.EnumBackgroundColoringOptions.OnlyPerEntryFixedFunctionColors:
                            cb.BackColor = ml.MemTypeDescriptor.BackgroundColor;
                            cb.Text = ml.MemTypeDescriptor.LevelName;
                            m_tooltip.SetToolTip(cb, ml.MemTypeDescriptor.MemoryLevelToolTipText);
                            break;

                        default:
                            Debug.Assert(false, "WindowsFormsControlLibrary1", "Unknown background coloring mode");
                            break;
                    }

                    cb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    cb.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    // Checked is set before the CheckedChanged handler is attached, so building
                    // the legend never starts the cascade in memCheck_CheckStateChanged. Every
                    // layer therefore starts checked and active.
                    cb.Checked = true;
                    cb.CheckedChanged += new System.EventHandler(this.memCheck_CheckStateChanged);
                    cb.Tag = ml;
                    ml.Active = cb.Checked;

                    this.AddMemLayer(cb);
                    this.m_checkBoxes.Add(cb);
                }
                else if (ml.MemTypeDescriptor.IsVirtualMemorySupported)
                {
                    //Display ComboBox
                    cbox = new System.Windows.Forms.ComboBox();
                    cbox.DropDownStyle = ComboBoxStyle.DropDownList;
                    // The descriptor fills the item list itself, and its return value becomes the
                    // text. memViewComboBox_SelectedIndexChanged casts the selected index to
                    // EnumMemoryViews, so the item order must follow that enum.
                    cbox.Text = ml.MemTypeDescriptor.InitListOfVirtualMemoryViewStrings(cbox.Items);
                    cbox.SelectedIndexChanged += new System.EventHandler(this.memViewComboBox_SelectedIndexChanged);
                    cbox.Tag = ml;
                    m_tooltip.SetToolTip(cbox, ml.MemTypeDescriptor.GetVirtualMemoryViewSelectionTooltip());
                    ml.Active = true;

                    this.AddMemLayer(cbox);
                    // The width is set after the items exist, so every entry is measured.
                    this.SetMemoryViewDropDownWidth(cbox);
                }
                else   //if there is no check box for the given memory type, then it must be fixed
                {
                    //Display Label
                    la = new LabelEx();
                    la.ToolTipActive = false;
                    la.Text = ml.MemTypeDescriptor.LevelName;
                    la.BackColor = ml.MemTypeDescriptor.BackgroundColor;
                    la.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    m_tooltip.SetToolTip(la, ml.MemTypeDescriptor.MemoryLevelToolTipText);
                    la.Tag = ml;
                    ml.Active = true;

                    this.AddMemLayer(la);
                }
            }
            // Label panels are shown only in per-entry coloring mode, the same rule
            // RefreshMemoryLegend applies.
            bool showLabelPanels = false;
            if (this.m_controller.Properties.ClientOwnedProperties.BackgroundColoringMode == CcsMemoryServer.EnumBackgroundColoringOptions.OnlyPerEntryFixedFunctionColors)
                showLabelPanels = true;
            this.m_memoryHierarchy.ShowLabelPanels = showLabelPanels;
            // Widths are recomputed once, after every layer control has been added.
            this.m_memoryHierarchy.CalculateControlWidths(this.m_memoryHierarchy.Width);
            this.Refresh();
        }

        /// <summary>
        /// Disables every checkbox but clears Active only on cache layers. The checkboxes keep
        /// their checked state, which is what EnableCacheLayers uses to restore them.
        /// </summary>
        public void DisableCacheLayers()
        {
            MemoryLayer ml = null;
            foreach(CheckboxEx cb in m_checkBoxes)
            {
                cb.Enabled = false;
                ml = (MemoryLayer)cb.Tag;
                if(ml != null)
                {
                    if(ml.MemTypeDescriptor.IsCache)
                    {
                        ml.Active = false;
                    }
                }
            }
            m_memoryHierarchy.Refresh();
        }

        public void EnableCacheLayers()
        {
            MemoryLayer ml = null;
            foreach(CheckboxEx cb in m_checkBoxes)
            {
                cb.Enabled = true;
                ml = (MemoryLayer)cb.Tag;
                if(ml != null)
                {
                    // A cache layer becomes active again only if its checkbox is still checked.
                    // Non-cache layers are left as they are.
                    if(ml.MemTypeDescriptor.IsCache && cb.Checked)
                    {
                        ml.Active = true;
                    }
                }
            }
            m_memoryHierarchy.Refresh();
        }

        public void RefreshMemoryLegend(bool bMemColoringEnabled)
        {
            // switch from "no colors" to "var colors"?
            if (this.m_controller.Properties.ClientOwnedProperties.BackgroundColoringMode != backgroundColoringMode)
            {
                // The new mode is recorded before the rebuild, so a later call with the same mode
                // only restyles the existing controls.
                backgroundColoringMode = this.m_controller.Properties.ClientOwnedProperties.BackgroundColoringMode;
                // redisplay whole legend if changing to "entry colors" from something else or vice versa
                if (backgroundColoringMode != CcsMemoryServer.EnumBackgroundColoringOptions.OnlyPerEntryFixedFunctionColors)
                {
                    m_memoryHierarchy.ShowLabelPanels = false;
                }
                else
                {
                    m_memoryHierarchy.ShowLabelPanels = true;
                }
                this.DisplayMemoryHierarchies();
            }
                
                
            // check all the controls
            foreach (Control ctrl in m_memoryHierarchy.Controls)
            {
                // Every legend control is enabled here, including checkboxes disabled earlier by
                // TargetRunning or DisableCacheLayers.
                ctrl.Enabled = true;
                switch(backgroundColoringMode)
                {
                    case CcsMemoryServer.EnumBackgroundColoringOptions.NoPerVariableEnabledColors:
                        ctrl.BackColor = this.BackColor;
                        if (ctrl is CheckboxEx)
                            ctrl.Visible = true;
                        else
                            ctrl.Visible = false; // don't display combo boxes or labels
                        break;
                    case CcsMemoryServer.EnumBackgroundColoringOptions.OnlyPerVariableEnabledColors:
                        // The cast relies on every legend control having a MemoryLayer tag, which
                        // DisplayMemoryHierarchies sets for all three kinds.
                        ctrl.BackColor = ((MemoryLayer)ctrl.Tag).MemTypeDescriptor.BackgroundColor;
                        if (ctrl is CheckboxEx)
                            ctrl.Visible = true;
                        else
                            ctrl.Visible = false; // don't display combo boxes or labels
                        break;
                    case CcsMemoryServer.EnumBackgroundColoringOptions.OnlyPerEntryFixedFunctionColors:
                        ctrl.BackColor = ((MemoryLayer)ctrl.Tag).MemTypeDescriptor.BackgroundColor;
                        // Only per-entry mode shows combo boxes and labels as well as checkboxes.
                        ctrl.Visible = true;
                        break;
                    default:
                        Debug.Assert(false, "Unknown background coloring mode.");
                        break;
                }
                ctrl.Refresh();
            }
        }

        public void PopulateFormatSelector()
        {
            if (this.m_memWindow == null)
                return;

            this.m_cbFormat.Items.Clear();
            // Adds one item per enum value from FIRST to LAST inclusive. The code treats the item
            // index and the enum value as the same number, here and in the format handler.
            for (MemWinProperties.MemoryDisplayFormat i = MemWinProperties.MemoryDisplayFormat.MemoryDisplayFormat_FIRST;
                i <= MemWinProperties.MemoryDisplayFormat.MemoryDisplayFormat_LAST;
                i++)
            {
                this.m_cbFormat.Items.Add(MemWinProperties.GetDisplayFormat(i));
            }
            // This assignment raises m_cbFormat_SelectedIndexChanged outside the updating state.
            // The handler therefore writes the same format back to Properties and runs
            // SetPropertyVisibility.
            m_cbFormat.SelectedIndex = (int)m_controller.Properties.DisplayFormatEnum;
            this.SetFormatDropDownWidth();
        }

        public void UpdateFormatSelector()
        {
            if (m_controller == null || !m_initialized)
                return;

            // The previous state is saved and then restored, and the handler sees
            // Updating_Format_Selector and returns without writing Properties.
            BOTTOMCONTROL_STATES oldState = m_state;
            m_state = BOTTOMCONTROL_STATES.Updating_Format_Selector;

            m_cbFormat.SelectedIndex = (int)m_controller.Properties.DisplayFormatEnum;

            m_state = oldState;
            // The handler was skipped, so the property visibility is recomputed here instead.
            SetPropertyVisibility();
        }

        public void TargetHalted()
        {
            // Only the checkbox entries change. View combo boxes and labels keep their enabled
            // state.
            EnableMemHierarchies(true);
        }

        public void TargetRunning()
        {
            EnableMemHierarchies(false);
        }

        public void FreezeControl()
        {
            // The property-editor button is not disabled, so it still works while the control is
            // frozen.
            m_memoryHierarchy.Enabled = false;
            m_cbFormat.Enabled = false;
            m_lbMsg.Enabled = false;
            m_comboBoxPages.Enabled = false;
            this.Refresh();
        }

        public void UnfreezeControl()
        {
            m_memoryHierarchy.Enabled = true;
            m_cbFormat.Enabled = true;
            m_lbMsg.Enabled = true;
            m_comboBoxPages.Enabled = true;
            this.Refresh();
        }

        public void AddPagesToDropDown(ArrayList pages, bool clearPrevious)
        {
            m_tooltip.SetToolTip(m_OpenPropertyEditor, "Open Property Window");
            if (clearPrevious)
                m_comboBoxPages.Items.Clear();

            m_comboBoxPages.BeginUpdate();
            
            String text = "";
            int index;
            // An empty page name is replaced by its index, so pages "Data", "" and "IO" show as
            // "Data", "1" and "IO".
            for (index = 0; index < pages.Count; index++)
            {
                text = (String)pages[index];
                if (text == "")
                    text = index.ToString();

                m_comboBoxPages.Items.Add(text);
            }

            // The dropdown is hidden only when there is exactly one page.
            if (pages.Count == 1)
            {
                m_comboBoxPages.Visible = false;
            }
            else
            {
                m_comboBoxPages.Visible = true;
            } 
            
            m_comboBoxPages.EndUpdate();

            // The memory server names the default page. Its MemoryPageNumber is used as an item
            // index, so the pages list must be in page-number order.
            CcsMemoryServer.MemoryAttributeHandlers.CcsMemoryTypeDescriptor md = m_controller.TargetMemory.CCSMemoryServer.GetMemoryTypeDescriptorForDefaultPage();

            if (md != null)
            {
                // Setting SelectedIndex can raise the page handler, which runs the full page
                // switch and may store entries in the address maps.
                this.m_comboBoxPages.SelectedIndex = md.MemoryPageNumber;
                if(m_controller != null)
                    m_controller.Properties.PageNumber = md.MemoryPageNumber;
            }
            else
            {
                this.m_comboBoxPages.SelectedIndex = 0;
                if(m_controller != null)
                    m_controller.Properties.PageNumber = 0;
            }
            
            m_tooltip.SetToolTip(m_comboBoxPages, (String) m_comboBoxPages.SelectedItem);
            SetPagesToDropDownWidth();

            // The maps are cleared after the selection is made, so entries from the previous page
            // set, and any entry stored by the handler raised above, are dropped.
            m_visibleStartAddressMap.Clear();
            m_comboBoxAddressMap.Clear();
        }

        public void ChangePageSelection()
        {
            // The page handler runs only if this changes the index; assigning the current index
            // raises no event.
            this.m_comboBoxPages.SelectedIndex = m_controller.Properties.PageNumber;
        }

        // PRIVATE METHODS =====================================================

        private void SetPagesToDropDownWidth()
        {
            // Starts from the current DropDownWidth, so the list never gets narrower. It widens to
            // the widest measured item and adds the scroll-bar width when there are more items
            // than MaxDropDownItems. For example, a start of 62, a widest item of 90.4 and 12
            // items with a limit of 8 give 90 plus the scroll-bar width.
            Graphics g = this.CreateGraphics();
            SizeF     size;
            int       maxWidth = m_comboBoxPages.DropDownWidth;
            for(int i = 0; i < m_comboBoxPages.Items.Count; i++)
            {
                String itemString = m_comboBoxPages.Items[i].ToString();
                size = g.MeasureString(itemString, m_comboBoxPages.Font);
                if(size.Width > maxWidth)
                {
                    maxWidth = (int) size.Width;
                }
            }
            g.Dispose();
            m_comboBoxPages.DropDownWidth = maxWidth;
            if(m_comboBoxPages.Items.Count > m_comboBoxPages.MaxDropDownItems)
            {
                m_comboBoxPages.DropDownWidth += SystemInformation.VerticalScrollBarWidth;
            }
        }

        /// <summary>
        /// Applies the same measuring rule as SetPagesToDropDownWidth to the format list.
        /// </summary>
        private void SetFormatDropDownWidth()
        {
            Graphics g = this.CreateGraphics();
            SizeF     size;
            int       maxWidth = m_cbFormat.DropDownWidth;
            for(int i = 0; i < m_cbFormat.Items.Count; i++)
            {
                String itemString = m_cbFormat.Items[i].ToString();
                size = g.MeasureString(itemString, m_cbFormat.Font);
                if(size.Width > maxWidth)
                {
                    maxWidth = (int) size.Width;
                }
            }
            g.Dispose();
            m_cbFormat.DropDownWidth = maxWidth;
            if(m_cbFormat.Items.Count > m_cbFormat.MaxDropDownItems)
            {
                m_cbFormat.DropDownWidth += SystemInformation.VerticalScrollBarWidth;
            }
        }

        /// <summary>
        /// Applies the same measuring rule to one legend view combo box, using that box's own font.
        /// </summary>
        private void SetMemoryViewDropDownWidth(ComboBox memViewComboBox)
        {
            Graphics g = this.CreateGraphics();
            SizeF     size;
            int       maxWidth = memViewComboBox.DropDownWidth;
            for(int i = 0; i < memViewComboBox.Items.Count; i++)
            {
                String itemString = memViewComboBox.Items[i].ToString();
                size = g.MeasureString(itemString, memViewComboBox.Font);
                if(size.Width > maxWidth)
                {
                    maxWidth = (int) size.Width;
                }
            }
            g.Dispose();
            memViewComboBox.DropDownWidth = maxWidth;
            if(memViewComboBox.Items.Count > memViewComboBox.MaxDropDownItems)
            {
                memViewComboBox.DropDownWidth += SystemInformation.VerticalScrollBarWidth;
            }
        }

        private void EnableMemHierarchies(bool enable)
        {
            // Only CheckboxEx entries change. Other legend controls keep their state.
            foreach (Control cntrl in m_memoryHierarchy.Controls)
            {
                if (cntrl is CheckboxEx)
                {
                    cntrl.Enabled = enable;
                }
            }
        }

        // EVENT HANDLERS ======================================================

        private void memCheck_CheckStateChanged(object sender, EventArgs e)
        {
            // The handler works only in Ready and switches to Hierarchy_Level_Changing before
            // changing other checkboxes. The CheckedChanged events those changes raise then return
            // at once, so the whole cascade runs in this single call.
            if(m_state == BOTTOMCONTROL_STATES.Ready)
            {
                m_state = BOTTOMCONTROL_STATES.Hierarchy_Level_Changing;

                CheckboxEx cb = sender as CheckboxEx;
                MemoryLayer ml = cb.Tag as MemoryLayer;

                if (cb.Checked)
                {
                    //make MemoryLayer layer active
                    ml.Active = true;

                    //If a memory layer is lower on the memory hierarchy than the current layer
                    //and is not selected to be displayed make sure the current layer cannot be
                    //shown unless lower level memory hierarchy layers are being shown.  This
                    //ensures only the lowest layers are displayed
                    foreach (Control cntrl in this.m_memoryHierarchy.Controls)
                    {
                        // Checking a layer also checks every unchecked layer with a greater
                        // HierarchyDepth. With layers at depths 1, 2 and 3 where 2 and 3 are
                        // unchecked, checking depth 1 checks both, so the checked layers always
                        // run on to the deepest level.
                        if (cntrl is CheckboxEx)
                        {
                            CheckboxEx tmOn = cntrl as CheckboxEx;
                            if (!tmOn.Checked)
                            {
                                if ((tmOn.Tag as MemoryLayer).MemTypeDescriptor.HierarchyDepth > ml.MemTypeDescriptor.HierarchyDepth)
                                {
                                    tmOn.Checked = true;
                                    (tmOn.Tag as MemoryLayer).Active = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    //make MemoryLayer layer inactive
                    ml.Active = false;

                    //If a memory layer is higher on the memory hierarchy than the current layer
                    //and is selected to be displayed make sure the current layer is not shown.
                    //This ensures only the lowest layers are displayed
                    foreach (Control cntrl in this.m_memoryHierarchy.Controls)
                    {
                        // Unchecking a layer also unchecks every checked layer with a smaller
                        // depth. With depths 1, 2 and 3 all checked, unchecking 2 also unchecks 1
                        // and leaves only 3.
                        if (cntrl is CheckboxEx)
                        {
                            CheckboxEx tmOff = cntrl as CheckboxEx;
                            if (tmOff.Checked)
                            {
                                if ((tmOff.Tag as MemoryLayer).MemTypeDescriptor.HierarchyDepth < ml.MemTypeDescriptor.HierarchyDepth)
                                {
                                    tmOff.Checked = false;
                                    (tmOff.Tag as MemoryLayer).Active = false;
                                }
                            }
                        }
                    }
                }
                // Ready is restored before the window refresh, so later user clicks are handled
                // again.
                m_state = BOTTOMCONTROL_STATES.Ready;

                if (m_memWindow != null)
                { 
                    m_memWindow.RefreshWindow(false);
                }
            }
        }

        private void EraseOldCheckboxes()
        {
            this.m_memoryHierarchy.SuspendLayout();
            // The controls are copied to an array first, so the collection can be cleared before
            // each old control's tooltip is removed and the control is disposed.
            Control[] oldControls = new Control[this.m_memoryHierarchy.Controls.Count];
            this.m_memoryHierarchy.Controls.CopyTo(oldControls, 0);
            this.m_memoryHierarchy.Controls.Clear();
            foreach (Control oldControl in oldControls)
            {
                m_tooltip.SetToolTip(oldControl, null);
                oldControl.Dispose();
            }
            this.m_checkBoxes.Clear();
            this.m_memoryHierarchy.ResumeLayout();
            this.m_memoryHierarchy.Refresh();
        }

	    private void AddMemLayer(Control newCntrl)
	    {
            m_memoryHierarchy.AddMemLayer(newCntrl);
        }

        /// <summary>
        /// Sets the tooltip to the text only when the measured width exceeds the control's width,
        /// and to an empty string otherwise. For example, 120-pixel text on an 83-pixel combo box
        /// gets a tooltip.
        /// </summary>
        private void SetToolTip(SizeF size, Control cntrl, String text)
        {
            if (size.Width > cntrl.Width) 
            {
                m_tooltip.SetToolTip(cntrl, text); 
                return;
            }
            m_tooltip.SetToolTip(cntrl, ""); 
        }

        private void m_cbFormat_MouseEnter(object sender, EventArgs e)
        {
            Graphics g = this.CreateGraphics();
            // Measures the selected format's text with the combo box's font so that SetToolTip can
            // compare it with the box's width.
            SizeF    size = g.MeasureString((String)m_cbFormat.SelectedItem, m_cbFormat.Font);
            SetToolTip(size, m_cbFormat, (String) m_cbFormat.SelectedItem);
        }

        private void m_cbFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns when there is no controller or when UpdateFormatSelector is setting the
            // index.
            if(m_controller == null || m_state == BOTTOMCONTROL_STATES.Updating_Format_Selector)
                return;

            SetPropertyVisibility();

            // The selected index is cast straight to the format enum, following the item order
            // built by PopulateFormatSelector.
            m_controller.Properties.DisplayFormatEnum = (MemWinProperties.MemoryDisplayFormat) m_cbFormat.SelectedIndex;
            m_tooltip.SetToolTip(m_cbFormat, (String) m_cbFormat.SelectedItem);
            return;
        }

        /// <summary>
        /// The 32-bit and 64-bit float formats show the IEEE option and hide the Q value. The 8,
        /// 16, 32 and 40-bit integer formats do the opposite. Every other format hides both.
        /// </summary>
        private void SetPropertyVisibility()
        {
            switch((MemWinProperties.MemoryDisplayFormat)m_cbFormat.SelectedIndex)
            {
                case (MemWinProperties.MemoryDisplayFormat.FloatingPoint_32Bit):
                case (MemWinProperties.MemoryDisplayFormat.ExponentialFloat_32Bit):
                case (MemWinProperties.MemoryDisplayFormat.FloatingPoint_64Bit):
                case (MemWinProperties.MemoryDisplayFormat.ExponentialFloat_64Bit):
                    m_controller.Properties.QValueVisibility             = false;
                    m_controller.Properties.UseIEEEFloatFormatVisibility = true;
                    break;
                case (MemWinProperties.MemoryDisplayFormat.SignedInt_32Bit):
                case (MemWinProperties.MemoryDisplayFormat.UnsignedInt_32Bit):
                case (MemWinProperties.MemoryDisplayFormat.SignedInt_16Bit):
                case (MemWinProperties.MemoryDisplayFormat.UnsignedInt_16Bit):
                case (MemWinProperties.MemoryDisplayFormat.SignedInt_8Bit):
                case (MemWinProperties.MemoryDisplayFormat.UnsignedInt_8Bit):
                case (MemWinProperties.MemoryDisplayFormat.SignedInt_40Bit):
                case (MemWinProperties.MemoryDisplayFormat.UnsignedInt_40Bit):
                    m_controller.Properties.QValueVisibility             = true;
                    m_controller.Properties.UseIEEEFloatFormatVisibility = false;
                    break;
                default:
                    m_controller.Properties.QValueVisibility             = false;
                    m_controller.Properties.UseIEEEFloatFormatVisibility = false;
                    break;
            }
        }

        private void memViewComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The state is forced to Ready whatever it was before. The selected index is cast to
            // EnumMemoryViews, so the item order must match that enum.
            m_state = BOTTOMCONTROL_STATES.Ready;
            if (m_memWindow != null)
            {
                CcsMemoryServerCOMInterface.EnumMemoryViews viewType =
                    (CcsMemoryServerCOMInterface.EnumMemoryViews) ((sender as ComboBox).SelectedIndex);
                this.Controller.Properties.MemoryView = viewType;
                m_memWindow.RefreshWindow(false);
            }
        }

        private void m_comboBoxPages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores index changes made while the state is not Ready.
            if (m_state != BOTTOMCONTROL_STATES.Ready)
                return;

            if (m_controller != null)
            {
                if(m_controller.CurrentState != MemWinController.STATE_MACHINE.TARGET_CHANGING)
                {
                    // Reads the address from column 1 of the first visible row. It is stored only
                    // if it is non-empty and IsAddressValid returns true, and it is keyed by the
                    // page being left, because PageNumber has not changed yet.
                    String exp = this.m_memWindow.TopControl.Expression;
                    String addr = (String) m_memWindow.m_memGrid[m_memWindow.FirstVisibleRow, 1].CellValue;
                    if(addr.Length > 0)
                    {
                        if (this.m_controller.IsAddressValid())
                        {
                            this.m_visibleStartAddressMap[m_controller.Properties.PageNumber] = addr;
                            this.m_comboBoxAddressMap[m_controller.Properties.PageNumber] = exp;
                        }
                    }
                }
                // The page number is updated only after the old page's values have been stored,
                // and the scroll range is recomputed for the new page.
                m_controller.Properties.PageNumber = (short) m_comboBoxPages.SelectedIndex;
                ((MemWindow)m_controller.TargetObserver).UpdateSrollRange();

                if(m_controller.CurrentState != MemWinController.STATE_MACHINE.TARGET_CHANGING)
                {
                    if(this.m_visibleStartAddressMap.ContainsKey(m_controller.Properties.PageNumber))
                    {
                        this.m_controller.ValidateAddress();
                        string addressString = (string)m_visibleStartAddressMap[m_controller.Properties.PageNumber];
                        // Strips "0x" and parses the remainder as hex, so "0x8000" becomes 32768.
                        // Parse throws on text that is not hexadecimal.
                        Int64 address = Int64.Parse(addressString.Replace("0x", ""), System.Globalization.NumberStyles.HexNumber);
                        m_memWindow.StartReadSequence(address, true);
                        m_memWindow.SetDisplayedAddress((String)this.m_comboBoxAddressMap[m_controller.Properties.PageNumber]);
                    }
                    else
                    {
                        if (m_memWindow.Table != null)
                        {
                            // The controller is put in INITIALIZED while the cached data is
                            // cleared and the display is rebuilt, then set to ACTIVE.
                            m_controller.CurrentState = MemWinController.STATE_MACHINE.INITIALIZED;
                            m_memWindow.Table.ClearCachedData();
                            m_memWindow.InitialzeDisplay(m_memWindow.Table);
                            m_controller.CurrentState = MemWinController.STATE_MACHINE.ACTIVE;
                        }
                        // A page with no stored address shows this prompt in place of an
                        // expression.
                        m_memWindow.SetDisplayedAddress("Enter An Address");
                    }
                }

            }
            m_tooltip.SetToolTip(m_comboBoxPages, (String) m_comboBoxPages.SelectedItem);
            // The full window refresh is skipped while the controller is in OPENING_FROM_GEL.
            if(m_controller.CurrentState != MemWinController.STATE_MACHINE.OPENING_FROM_GEL)
            {
                m_memWindow.RefreshWindow(true);
            }
        }

        private void MemWindowBottomControl_Resize(object sender, EventArgs e)
        {
            // Resizing the strip recomputes the legend widths for the hierarchy control's new
            // width.
            m_memoryHierarchy.CalculateControlWidths(m_memoryHierarchy.Width);
        }

        private void m_cbPanel_Resize(object sender, EventArgs e)
        {
            // A visible pages combo box takes half the panel, so a 145-pixel panel gives it 72
            // pixels.
            if(m_comboBoxPages.Visible)
                m_comboBoxPages.Width = m_cbPanel.Width / 2;
        }

        private void m_splitterHierarchy_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Moving the splitter changes the hierarchy control's width, so the layer widths are
            // recomputed.
            m_memoryHierarchy.CalculateControlWidths(m_memoryHierarchy.Width);
        }

        private void m_OpenPropertyEditor_Click(object sender, EventArgs e)
        {
            // Opens the property view through the controller's target memory.
            this.m_controller.TargetMemory.ViewProperties(true);
        }
    }
}
