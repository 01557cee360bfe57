/*
 * Serves as the top bar of a memory window, with an editable combo box for address expressions and
 * a drop-down list of target tasks. Accepted expressions are kept in most-recent-first order in
 * m_addressList, which is mirrored into the combo box, and each expression's address is stored in
 * the controller's Properties.PreviousAddresses table. Initialize must run before the address
 * methods, because it creates that list and table. The READY state gates freezing, unfreezing and
 * task-change handling. Picking an address calls the parent MemWindow's OnEnterKeyDown, and
 * picking a different task calls the controller's ChangeTarget.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MemoryWindow
{

	/// <summary>
	/// Summary description for MemWindowTopControl.
	/// </summary>
	public class MemWindowTopControl : System.Windows.Forms.UserControl
	{
        #region Constants
        // Command for GetWindow() that retrieves the first child window.
        public const int GW_CHILD = 5;
        #endregion

        #region Windows Declarations
		private System.Windows.Forms.ToolTip m_tooltip;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Task list; its DropDownList style means only listed task names can be selected.
		/// </summary>
		private System.Windows.Forms.ComboBox m_comboBoxTasks;
		private System.Windows.Forms.ComboBox m_comboBoxAddresses;
		private System.Windows.Forms.Panel m_panelMain;
		private System.Windows.Forms.Splitter m_splitter;
        #endregion

        #region Member Variables
        /// <summary>
        /// Starts IDLE and is changed only through ControlState. FreezeControl, UnfreezeControl and
        /// the task and text handlers act only when it is READY.
        /// </summary>
        private INTERNAL_STATE m_state = INTERNAL_STATE.IDLE;
        /// <summary>
        /// Same order as the address combo items, newest first, and capped at MaxDropDownItems. It
        /// stays null until Initialize runs.
        /// </summary>
        private ArrayList m_addressList = null;	// Most recent addresses.
        private MemWinController m_controller = null;
        /// <summary>
        /// "None" marks that no task has been recorded yet, so the first selection is only stored
        /// and does not trigger ChangeTarget.
        /// </summary>
        private string m_currentCPU = "None";
        private MemWindow m_memWindow = null;	// Reference to parent MemWindow.
        /// <summary>
        /// Kept in a field so the same delegate instance can be removed and re-added around
        /// programmatic changes to the address items.
        /// </summary>
        private System.EventHandler m_selectionChangedHandler = null;
        // Maintain last valid expression to handle errors where the 
        // text isn't actually entered into the combo box String.
        // Need to revert back to last known good value under these 
        // conditions.
        private string m_lastExpression = "";
        #endregion

        #region Constructors
        public MemWindowTopControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Set up internal event handlers.
            m_selectionChangedHandler = new EventHandler(
                m_comboBoxAddresses_SelectedValueChanged);
            // Attached here rather than in InitializeComponent, so that the stored instance is the
            // one later detached.
            this.m_comboBoxAddresses.SelectedValueChanged +=
                m_selectionChangedHandler;

		}
        #endregion
        #region Properties
        public INTERNAL_STATE ControlState
        {
            get
            {
                return m_state;
            }
            set
            {
                m_state = value;
            }
        }

        /// <summary>
        /// Raw combo text, which may be typed text that has not yet been accepted into the list.
        /// </summary>
        public string Expression
        {
            get
            {				
                return m_comboBoxAddresses.Text;
            }
            set
            {
                m_comboBoxAddresses.Text = value;
            }
        }	// Expression

        /// <summary>
        /// Looks the current text up in PreviousAddresses. It returns 0 when Properties is null,
        /// when the table is null, or when the text has never been recorded.
        /// </summary>
        public uint ExpressionAddress
        {
            get
            {
                uint expressionAddress = 0;
                Hashtable h = null;
                if(m_controller.Properties == null)
                {
                    return 0;
                }
                h = m_controller.Properties.PreviousAddresses;
                if(h != null)
                {
                    if(h.Contains(m_comboBoxAddresses.Text))
                    {
                        expressionAddress = (uint)h[m_comboBoxAddresses.Text];
                    }
                }

                return expressionAddress;
            }
        }	// ExpressionAddress

        // Accessor to the last Expression that was entered.
        public string LastExpression
        {
            get
            {
                return m_lastExpression;
            }
        }

        public string TargetTask
        {
            get
            {
                return m_comboBoxTasks.Text;
            }
            set
            {
                m_comboBoxTasks.Text = value;
            }
        }

        public bool AddressFocused
        {
            get
            {
                return m_comboBoxAddresses.Focused;
            }
        }	// AddressFocused

        public MemWinController Controller
        {
            set
            {
                m_controller = value;
            }
        }

        public bool AddressBoxHasFocus
        {
            get
            {
                return m_comboBoxAddresses.Focused;
            }
        } // AddressBoxHasFocus

        public MemWindow ParentMemoryWindow
        {
            get
            {
                return m_memWindow;
            }
            set
            {
                m_memWindow = value;
                // A DropDownList combo has no edit child, so the handle is looked up only for
                // editable styles and only when a parent is set.
                if((m_memWindow != null) &&
       (m_comboBoxAddresses.DropDownStyle != ComboBoxStyle.DropDownList))
                {
                    // user32 exists only on Windows; elsewhere the combo box is its own edit window.
                    IntPtr addressComboWin = Environment.OSVersion.Platform != PlatformID.Win32NT ?
                        m_comboBoxAddresses.Handle : GetWindow(m_comboBoxAddresses.Handle, GW_CHILD);
                    // A zero handle means GetWindow found no child, and in that case the parent is
                    // not given a handle.
                    if(addressComboWin != IntPtr.Zero)
                    {
                        // Set the Address Window child window handle.
                        m_memWindow.SetAddressWndHandle(
                            addressComboWin.ToInt32());
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Win32 GetWindow, called with GW_CHILD to reach the edit box inside the address combo.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true,
             CharSet = CharSet.Auto)]
        public static extern IntPtr GetWindow(IntPtr hWnd, int uCmd);
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_tooltip = new System.Windows.Forms.ToolTip(this.components);
			this.m_comboBoxTasks = new System.Windows.Forms.ComboBox();
			this.m_comboBoxAddresses = new System.Windows.Forms.ComboBox();
			this.m_panelMain = new System.Windows.Forms.Panel();
			this.m_splitter = new System.Windows.Forms.Splitter();
			this.m_panelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_comboBoxTasks
			// 
			this.m_comboBoxTasks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_comboBoxTasks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_comboBoxTasks.Location = new System.Drawing.Point(233, 0);
			this.m_comboBoxTasks.Name = "m_comboBoxTasks";
			this.m_comboBoxTasks.Size = new System.Drawing.Size(627, 21);
			this.m_comboBoxTasks.TabIndex = 6;
			this.m_comboBoxTasks.SelectedIndexChanged += new System.EventHandler(this.m_comboBoxTasks_SelectedIndexChanged);
			// 
			// m_comboBoxAddresses
			// 
			this.m_comboBoxAddresses.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_comboBoxAddresses.DropDownWidth = 200;
			this.m_comboBoxAddresses.Location = new System.Drawing.Point(0, 0);
			this.m_comboBoxAddresses.Name = "m_comboBoxAddresses";
			this.m_comboBoxAddresses.Size = new System.Drawing.Size(230, 21);
			this.m_comboBoxAddresses.TabIndex = 5;
			// 
			// m_panelMain
			// 
			this.m_panelMain.Controls.Add(this.m_comboBoxTasks);
			this.m_panelMain.Controls.Add(this.m_splitter);
			this.m_panelMain.Controls.Add(this.m_comboBoxAddresses);
			this.m_panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_panelMain.Location = new System.Drawing.Point(0, 0);
			this.m_panelMain.Name = "m_panelMain";
			this.m_panelMain.Size = new System.Drawing.Size(860, 24);
			this.m_panelMain.TabIndex = 8;
			// 
			// m_splitter
			// 
			this.m_splitter.Location = new System.Drawing.Point(230, 0);
			this.m_splitter.Name = "m_splitter";
			this.m_splitter.Size = new System.Drawing.Size(3, 24);
			this.m_splitter.TabIndex = 7;
			this.m_splitter.TabStop = false;
			// 
			// MemWindowTopControl
			// 
			this.Controls.Add(this.m_panelMain);
			this.Name = "MemWindowTopControl";
			this.Size = new System.Drawing.Size(860, 24);
			this.Resize += new System.EventHandler(this.MemWindowTopControl_Resize);
			this.m_panelMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
        #region Other Public Methods
        /// <summary>
        /// Replaces PreviousAddresses with an empty table. Calling it after properties have been
        /// restored therefore discards the cached addresses.
        /// </summary>
        public void Initialize(MemWinController controller)
		{
			m_controller = controller;

            m_addressList = new ArrayList();
            m_controller.Properties.PreviousAddresses =
                new Hashtable();
		}	// Initialize

        /// <summary>
        /// Updates the the address control with the previously cached addresses
        /// and selects the first one.
        /// </summary>
		public void SyncronizeAfterDeserialization()
		{
			// Rebuilds the list and combo from the table keys. Hashtable enumeration order is not
			// defined, so the recency order is not restored and item 0 is whichever key comes
			// first.
			m_comboBoxAddresses.BeginUpdate();
			m_comboBoxAddresses.Items.Clear();
			m_addressList.Clear();

            IDictionaryEnumerator iDe =
                m_controller.Properties.PreviousAddresses.GetEnumerator();

            while(iDe.MoveNext())
			{
				m_comboBoxAddresses.Items.Add(iDe.Key);
				m_addressList.Add(iDe.Key);
			}

			if(m_comboBoxAddresses.Items.Count > 0)
			{
				// The selection handler stays attached here, so with a parent set this selection
				// can reach OnEnterKeyDown.
				m_comboBoxAddresses.SelectedIndex = 0;
			}
			m_comboBoxAddresses.EndUpdate();
			// SelectedItem is null when the table was empty, which leaves the tooltip blank.
			m_tooltip.SetToolTip(m_comboBoxAddresses,
				(string)m_comboBoxAddresses.SelectedItem);
		}	// SyncronizeAfterDeserialization

        /// <summary>
        /// Moves the expression to the front of the list, records addrLoc in the table, rebuilds
        /// the combo items, selects the first one and saves it as the last expression. For example,
        /// with [A,B,C] and B added, the result is [B,A,C], and B's table entry now holds addrLoc.
        /// </summary>
        public void AddAddressToDropDown(string expression, uint addrLoc)
        {
            // Since updating the items will cause the selection
            // to change, need to turn off the changed handler
            // during these operations.
            this.m_comboBoxAddresses.SelectedValueChanged -=
                m_selectionChangedHandler;

            // update the address list.
            ReorganizeAddressList(expression, addrLoc);

            m_comboBoxAddresses.BeginUpdate();
            m_comboBoxAddresses.Items.Clear();
            foreach(string expressionInCombo in m_addressList)
            {
                m_comboBoxAddresses.Items.Add(expressionInCombo);
            }

            if(m_comboBoxAddresses.Items.Count > 0)
            {
                m_comboBoxAddresses.SelectedIndex = 0;
            }
            m_comboBoxAddresses.EndUpdate();

            //Turn the event handler back on.
            this.m_comboBoxAddresses.SelectedValueChanged +=
                m_selectionChangedHandler;

            // Runs after the handler is re-attached, so it is independent of the selection events.
            PersistCurrentExpression(expression);
        }	// AddAddressToDropDown

        /// <summary>
        /// Item 0 is the most recently accepted expression, so restoring its text undoes typed text
        /// that was never accepted. The handler is detached so that reverting does not trigger
        /// another evaluation.
        /// </summary>
        public void RevertToValidExpression()
        {
            if(m_comboBoxAddresses.Items.Count > 0)
            {
                this.m_comboBoxAddresses.SelectedValueChanged -=
                    m_selectionChangedHandler;

                m_comboBoxAddresses.Text =
                    m_comboBoxAddresses.Items[0].ToString();

                //Turn the event handler back on.
                this.m_comboBoxAddresses.SelectedValueChanged +=
                    m_selectionChangedHandler;
            }
        }

        /// <summary>
        /// exprsLoc is left as the caller passed it when the text has no table entry, so the
        /// caller's initial value acts as the default.
        /// </summary>
        public void GetCurrentValueExpression(ref string expression,
            ref uint exprsLoc)
        {
            expression = m_comboBoxAddresses.Text;

            Hashtable tbl = m_controller.Properties.PreviousAddresses;
            if(tbl.Contains(expression))
            {
                exprsLoc = (uint)tbl[expression];
            }
        }

        /// <summary>
        /// When clearPrevious is false, targets are appended to the existing items. The index is
        /// clamped against targets.Count, so with 3 targets an index of 5 becomes 0.
        /// </summary>
        public void AddTargetsToDropDown(ArrayList targets,
            int currentTaskInd, bool clearPrevious)
        {
            if(targets == null)
            {
                return;
            }

            if(clearPrevious && (m_comboBoxTasks.Items.Count > 0))
            {
                m_comboBoxTasks.Items.Clear();
            }

            if(currentTaskInd >= targets.Count)
            {
                currentTaskInd = 0;
            }

            m_comboBoxTasks.BeginUpdate();

            string targetName = "";

            for(int i = 0; i < targets.Count; i++)
            {
                targetName = (string)targets[i];
                m_comboBoxTasks.Items.Add(targetName);
            }
            m_comboBoxTasks.EndUpdate();

            if(m_comboBoxTasks.Items.Count > 0)
            {
                // This fires m_comboBoxTasks_SelectedIndexChanged. On the first fill m_currentCPU
                // is still "None", so no target change is requested.
                m_comboBoxTasks.SelectedIndex = currentTaskInd;
            }

            // A single task leaves nothing to choose, so the list is hidden and
            // CalculatePanelWidths gives its space to the address box.
            if(m_comboBoxTasks.Items.Count == 1)
            {
                m_comboBoxTasks.Visible = false;
            }
            else
            {
                m_comboBoxTasks.Visible = true;
            }
            m_currentCPU = (string)m_comboBoxTasks.SelectedItem;
            m_tooltip.SetToolTip(m_comboBoxTasks,
                (string)m_comboBoxTasks.SelectedItem);

            // set up editbox width
            SetTaskDropDownWidth(targets);
            // share the bar with the task box now shown or hidden
            CalculatePanelWidths();

        }	// AddTargetsToDropDown

        /// <summary>
        /// Exact, case-sensitive match. Setting SelectedItem runs the task handler, which skips
        /// ChangeTarget while the controller is in TARGET_CHANGING. It returns false and leaves the
        /// selection as it was when the name is not listed.
        /// </summary>
        public bool ChangeTaskSelection(string newTask)
        {
            bool retVal = false;
            foreach(string taskInCombo in m_comboBoxTasks.Items)
            {
                if(taskInCombo == newTask)
                {
                    m_comboBoxTasks.SelectedItem = taskInCombo;
                    retVal = true;
                    break;
                }
            }

            return retVal;
        }	// ChangeTaskSelection

        /// <summary>
        /// Ignored unless the state is READY, so calling it during initialization leaves both boxes
        /// enabled.
        /// </summary>
        public void FreezeControl()
        {
            if(m_state != INTERNAL_STATE.READY)
            {
                return;
            }

            m_comboBoxAddresses.Enabled = false;
            m_comboBoxTasks.Enabled = false;
        }	// FreezeControl

        public void UnfreezeControl()
        {
            if(m_state != INTERNAL_STATE.READY)
            {
                return;
            }

            m_comboBoxAddresses.Enabled = true;
            m_comboBoxTasks.Enabled = true;
        }	// UnfreezeControl

        #endregion

        #region Private Methods

        /// <summary>
        /// Move-to-front list with a cap. With MaxDropDownItems at 8 and 8 entries already held, a
        /// new X drops the last entry and goes in front, keeping the count at 8. Evicted
        /// expressions stay in the table, so their addresses can still be found.
        /// </summary>
        private void ReorganizeAddressList(string selectedValue, uint addrLoc)
        {
            if(m_addressList.Contains(selectedValue))
            {
                m_addressList.Remove(selectedValue);
                m_addressList.Insert(0, selectedValue);
            }
            else
            {
                if(m_addressList.Count ==
                    m_comboBoxAddresses.MaxDropDownItems)
                {
                    m_addressList.RemoveAt(m_addressList.Count - 1);
                }
                m_addressList.Insert(0, selectedValue);
            }

            // Adds the entry or overwrites it, so the table always holds the latest address for
            // the expression.
            Hashtable tbl = m_controller.Properties.PreviousAddresses;
            if(!tbl.Contains(selectedValue))
            {
                tbl.Add(selectedValue, addrLoc);
            }
            else
            {
                tbl[selectedValue] = addrLoc;
            }
        }	// ReorganizeAddressList

        /// <summary>
        /// With the task box shown, each box gets half the width, for example 430 and 430 at 860.
        /// With it hidden, the address box gets the width minus the 3-pixel splitter, for example
        /// 857.
        /// </summary>
        private void CalculatePanelWidths()
        {
            this.SuspendLayout();
            if(m_comboBoxTasks.Visible)
            {
                m_comboBoxAddresses.Width = this.Width / 2;
                m_comboBoxTasks.Width = this.Width / 2;
            }
            else
            {
                m_comboBoxAddresses.Width = this.Width - 3;
            }
            this.ResumeLayout();
            this.Refresh();
        }	// CalculatePanelWidths

        /// <summary>
        /// Does nothing when ClientOwnedProperties is null, and in that case LastExpression also
        /// keeps its earlier value.
        /// </summary>
        private void PersistCurrentExpression(string expression)
        {
            if(m_controller.Properties.ClientOwnedProperties != null)
            {
                m_controller.Properties.ClientOwnedProperties.StartAddressContext = 
                    expression; // For Serialization...If not part of
                                // serialization still important for
                                // the GetProperties Call, and other
                                // alternative was the Member.

                m_lastExpression = expression;	// For Serialization.
            }
        }	// PersistCurrentExpression

        /// <summary>
        /// Widens the drop-down to the widest measured target name. It starts from the current
        /// DropDownWidth, so it never shrinks, and it measures only the passed targets.
        /// </summary>
        private void SetTaskDropDownWidth(ArrayList targets)
        {
            Graphics g = this.CreateGraphics();
            SizeF currentLength;

            int maxLength = m_comboBoxTasks.DropDownWidth;

            foreach(string target in targets)
            {
                currentLength = g.MeasureString(target,
                    m_comboBoxTasks.Font);
                if((int)currentLength.Width > maxLength)
                {
                    maxLength = (int)currentLength.Width;
                }
            }

            g.Dispose();

            m_comboBoxTasks.DropDownWidth = maxLength;
        }	// SetTaskDropDownWidth

        #endregion

        #region Callback Handlers
        /// <summary>
        /// Hides the tooltip while the user edits, but only in READY. MouseHover turns it back on.
        /// </summary>
        private void m_comboBoxAddresses_TextChanged(object sender, System.EventArgs e)
		{
			if(m_state != INTERNAL_STATE.READY)
			{
				return;
			}
			m_tooltip.Active = false;
		}

        private void MemWindowTopControl_Resize(object sender, System.EventArgs e)
        {
            CalculatePanelWidths();
        }	// MemWindowTopControl_Resize

        /// <summary>
        /// Choosing an item from the list is handled like pressing Enter in the parent window.
        /// </summary>
        private void m_comboBoxAddresses_SelectedValueChanged(object sender,
            EventArgs e)
        {
            if(m_memWindow != null)
            {
                m_memWindow.OnEnterKeyDown();
            }
        }

        // Tooltips are super annoying, but it looks like 
        // this is the only way given the framework
        private void m_comboBoxAddresses_MouseHover(object sender,
            System.EventArgs e)
        {
            m_tooltip.Active = true;
        }	// m_comboBoxAddresses_MouseHover


        /// <summary>
        /// Only a real change is acted on. For example, from "CPU1" to "CPU2", while the controller
        /// is not already changing target, the name is stored for serialization, ChangeTarget is
        /// called and the address text is reset to a prompt.
        /// </summary>
        private void m_comboBoxTasks_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(m_state != INTERNAL_STATE.READY)
            {
                return;
            }

            if(m_currentCPU != (string)m_comboBoxTasks.SelectedItem)
            {
                if(m_currentCPU != "None")
                {
                    // Otherwise the dropdown list is the default.
                    if(m_controller != null)
                    {
                        // This is to prevent a complicated deadlock where
                        // calling ChangeTarget to update the selection,
                        // will also call back in here to change the selection
                        // in the drop box.
                        if(m_controller.CurrentState !=
                            MemWinController.STATE_MACHINE.TARGET_CHANGING)
                        {
                            m_controller.Properties.SerializedTaskName =
                                m_comboBoxTasks.SelectedItem as string;
                            m_controller.ChangeTarget(
                                m_comboBoxTasks.SelectedItem as string);
                            Expression = "Enter An Address";
                        }

                        m_tooltip.SetToolTip(m_comboBoxTasks,
                            (string)m_comboBoxTasks.SelectedItem);
                    }
                }
                // Recorded even when ChangeTarget was skipped, so the next comparison is made
                // against the newly shown task.
                m_currentCPU = (string)m_comboBoxTasks.SelectedItem;
            }
        }
        #endregion
        #region Internal Enum
        /// <summary>
        /// This enum represents the internal state of the control.
        /// It prevents things like setting an address to update
        /// before being fully initialized.
        /// </summary>
        public enum INTERNAL_STATE
        {
            IDLE,
            INITIALIZING,
            READY
        }	// INTERNAL_STATE
        #endregion
        #region Event Declarations

        public delegate void RefreshPressed(object sender);
        private RefreshPressed _RefreshPressed;
        /// <summary>
        /// The Synchronized accessors lock the instance, so concurrent subscribe and unsubscribe
        /// calls run one at a time.
        /// </summary>
        public event RefreshPressed MemoryRefreshPressed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _RefreshPressed += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _RefreshPressed -= value;
            }
        }
        #endregion
    }	// MemWindowTopControl
}	// MemoryWindow
