/*
 * Collects a count condition, Cycles or Event, and for Event one of eight event names. It creates
 * a breakpoint with type code 1 through the manager and makes it a counter by writing up to three
 * property paths in turn. Each write reads the property collection, changes it through
 * BreakpointHelpers, assigns it back and releases the COM object before reading again. The counter
 * is then added and enabled. An enable failure is reported to the output only when the target is
 * connected, while any earlier failure keeps the dialog open with the duplicate warning shown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using BREAKPOINTGUILib;
using CodeComposer;
using BreakpointUserCtrl;

namespace BreakpointUserCtrl
{
    /// <summary>
    /// Summary description for NewCounterDialog.
    /// </summary>
    public class NewCounterDialog : NewBreakpointDialog
    {
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Label DuplicateWarning;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox ConditionToCount;
        private System.Windows.Forms.ComboBox EventToCount;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Type code handed to CreateBreakpoint; the counter kind itself comes from writing Counter
        /// into the Type property in OKBtn_Click.
        /// </summary>
        private const uint m_BreakpointType = 1;

        /// <summary>
        /// The selected string is written verbatim as the Event property value, so changing any of
        /// these strings changes what the breakpoint receives.
        /// </summary>
        private const string cacheMissed           = "Cache Missed";
        private const string instructions          = "Instructions";
        private const string parallelInstructions  = "Parallel Instructions";
        private const string interrupts            = "Interrupts";
        private const string instructionFetchNULL  = "Instruction Fetch NULL";
        private const string pipeProtectionNULL    = "Pipe Protection NULL";
        private const string dataFetchNULL         = "Data Fetch NULL";
        private const string idleClockCycles       = "Idle Clock Cycles";
        
        /// <summary>
        /// Constructor
        /// </summary>
        public NewCounterDialog(ref IBreakpointManager BreakpointManager, NewBreakpointRequestGELEvaluateDelegate GELRequester, BreakpointGUI ActiveXCtrl)
            : base(ref BreakpointManager, GELRequester, ActiveXCtrl)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Add predefined conditions to count to combo box
            ConditionToCount.Items.Add("Cycles");
            // The change handler tests SelectedIndex == 1 for Event, so this item must stay
            // second; OKBtn_Click also compares its text with Event.
            ConditionToCount.Items.Add("Event");
            // Setting the index after InitializeComponent fires
            // ConditionToCount_SelectedIndexChanged, which keeps EventToCount disabled to match
            // Cycles.
            ConditionToCount.SelectedIndex = 0;

            // Add predefined events to combo box
            EventToCount.Items.Add(cacheMissed);
            EventToCount.Items.Add(instructions);
            EventToCount.Items.Add(parallelInstructions);
            EventToCount.Items.Add(interrupts);
            EventToCount.Items.Add(instructionFetchNULL);
            EventToCount.Items.Add(pipeProtectionNULL);
            EventToCount.Items.Add(dataFetchNULL);
            EventToCount.Items.Add(idleClockCycles);
            // Preselecting the first event keeps EventToCount.Text from being empty when Event is
            // chosen.
            EventToCount.SelectedIndex = 0;

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NewCounterDialog));
            this.OKBtn = new System.Windows.Forms.Button();
            this.DuplicateWarning = new System.Windows.Forms.Label();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ConditionToCount = new System.Windows.Forms.ComboBox();
            this.EventToCount = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(152, 80);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.TabIndex = 3;
            this.OKBtn.Text = "&OK";
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // DuplicateWarning
            // 
            this.DuplicateWarning.Image = ((System.Drawing.Image)(resources.GetObject("DuplicateWarning.Image")));
            this.DuplicateWarning.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DuplicateWarning.Location = new System.Drawing.Point(8, 80);
            this.DuplicateWarning.Name = "DuplicateWarning";
            this.DuplicateWarning.Size = new System.Drawing.Size(152, 23);
            this.DuplicateWarning.TabIndex = 7;
            this.DuplicateWarning.Text = "Counter is already set.";
            this.DuplicateWarning.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.DuplicateWarning.Visible = false;
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(232, 80);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "&Cancel";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 23);
            this.label1.TabIndex = 5;
            this.label1.Text = "Count:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 51);
            this.label2.Name = "label2";
            this.label2.TabIndex = 6;
            this.label2.Text = "Event:";
            // 
            // ConditionToCount
            // 
            this.ConditionToCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ConditionToCount.Location = new System.Drawing.Point(56, 16);
            this.ConditionToCount.Name = "ConditionToCount";
            this.ConditionToCount.Size = new System.Drawing.Size(248, 21);
            this.ConditionToCount.TabIndex = 1;
            this.ConditionToCount.SelectedIndexChanged += new System.EventHandler(this.ConditionToCount_SelectedIndexChanged);
            // 
            // EventToCount
            // 
            this.EventToCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EventToCount.Enabled = false;
            this.EventToCount.Location = new System.Drawing.Point(56, 48);
            this.EventToCount.Name = "EventToCount";
            this.EventToCount.Size = new System.Drawing.Size(248, 21);
            this.EventToCount.TabIndex = 2;
            // 
            // NewCounterDialog
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(314, 110);
            this.ControlBox = false;
            this.Controls.Add(this.EventToCount);
            this.Controls.Add(this.ConditionToCount);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.DuplicateWarning);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "NewCounterDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Counter";
            this.ResumeLayout(false);

        }
        #endregion

        private void ConditionToCount_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A new choice may differ from the counter that was rejected, so the earlier warning
            // is hidden.
            DuplicateWarning.Visible = false;
            // Index 1 is the Event item added second in the constructor; for Cycles the event list
            // is disabled and its text is ignored on OK.
            if (ConditionToCount.SelectedIndex == 1)             //Event
            {
                EventToCount.Enabled = true;
            }
            else //Cycles
            {
                EventToCount.Enabled = false;
            }
        }
        

        private void OKBtn_Click(object sender, System.EventArgs e)
        {
            // Any failure while creating, configuring or adding the counter lands in the outer
            // catch, which keeps the dialog open.
            Breakpoint newBreakpoint = null;
            BreakpointProperties breakpointProperties = null;
            try
            {
                // Create New Counter Breakpoint
                newBreakpoint = m_BreakpointManager.CreateBreakpoint(m_BreakpointType);

                // Set counter type to Counter
                breakpointProperties = newBreakpoint.Properties;
                    string invalidValueMsg;
                    // Counter is written into Type before the nested Condition to Count and Event
                    // paths under Physical Properties.Type are set.
                    bool bReturn = BreakpointHelpers.SetBreakpointPropertyValue(ref breakpointProperties, "Physical Properties.Type", "Counter",
                        out invalidValueMsg);
                newBreakpoint.Properties = breakpointProperties;
                // The collection is released after each write-back and read fresh, so the next
                // path is looked up in the properties as they stand after the previous assignment.
                Marshal.ReleaseComObject(breakpointProperties);
                breakpointProperties = null;
                breakpointProperties = newBreakpoint.Properties;

                // Set Condition to Count
                    bReturn = BreakpointHelpers.SetBreakpointPropertyValue(ref breakpointProperties, "Physical Properties.Type.Condition to Count", ConditionToCount.Text,
                        out invalidValueMsg);
                newBreakpoint.Properties = breakpointProperties;
                Marshal.ReleaseComObject(breakpointProperties);
                breakpointProperties = null;
                breakpointProperties = newBreakpoint.Properties;

                // Set Event if condtion is event
                        if (bReturn)
                        {
                            // Only the Event condition gets an event value, and only if writing
                            // the condition returned true; for example, Event with Interrupts
                            // writes three properties, while Cycles writes two.
                            if (ConditionToCount.Text.Equals("Event")) 
                            {
                                bReturn = BreakpointHelpers.SetBreakpointPropertyValue(ref breakpointProperties, "Physical Properties.Type.Condition to Count.Event", EventToCount.Text,
                                       out invalidValueMsg);
                                newBreakpoint.Properties = breakpointProperties;
                                Marshal.ReleaseComObject(breakpointProperties);
                                breakpointProperties = null;
                                breakpointProperties = newBreakpoint.Properties;
                            }
                        }
                // Final write-back before Add; the null check guards the release of the last
                // collection read.
                newBreakpoint.Properties = breakpointProperties;
                if (breakpointProperties != null)
                {
                    Marshal.ReleaseComObject(breakpointProperties);
                    breakpointProperties = null;
                }

                // Add breakpoint to breakpoint manager
                m_BreakpointManager.Add(newBreakpoint);
                // An enable failure is caught separately, so the counter stays in the manager; a
                // message is written only when the ActiveX control exists and reports a connected
                // target.
                try
                {
                    m_BreakpointManager.Enable(newBreakpoint);
                }
                catch
                {
                    if ((m_ActiveXCtrl != null) && (m_ActiveXCtrl.TargetConnected() != 0))
                    {
                        string feedBack = BreakpointHelpers.GetEnableBreakpointErrorMsg(newBreakpoint);
                        m_ActiveXCtrl.OutputMsg(feedBack, ErrorMessages.kErrorPrompt);
                    }
                }
                // Releases the local COM reference once the manager holds the breakpoint.
                Marshal.ReleaseComObject(newBreakpoint);
                newBreakpoint = null;

            }
            catch
            {
                if (breakpointProperties != null)
                {
                    Marshal.ReleaseComObject(breakpointProperties);
                }
                if (newBreakpoint != null)
                {
                    Marshal.ReleaseComObject(newBreakpoint);
                }
                // DialogResult None cancels the close that the OK button's own DialogResult would
                // otherwise cause, so the user can change the selection and retry.
                DuplicateWarning.Visible = true;
                this.DialogResult = DialogResult.None;
            }
        }
    }
}
