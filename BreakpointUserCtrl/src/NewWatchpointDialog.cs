/*
 * Creates a watchpoint on a location typed by the user, for the access chosen in AccessType,
 * Memory Read or Memory Write. The OK click builds it at once when
 * BreakpointHelpers.IsSourceLocation accepts the text. Otherwise it sends the text to the GEL
 * requester and finishes in OnGELEvaluated with the returned LValue. AddBreakpoint writes three
 * settings in order: the Watchpoint type, the access type and the program execution condition.
 * Each goes through a fresh read, write-back and release of the COM property collection, and then
 * the watchpoint is added and enabled. m_CanExit records whether that add succeeded and decides
 * whether the dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;

using BREAKPOINTGUILib;
using CodeComposer;
using BreakpointUserCtrl;

namespace BreakpointUserCtrl
{
    /// <summary>
    /// Class for creating New Watchpoints.
    /// </summary>
    public class NewWatchpointDialog : NewBreakpointDialog
    {
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Label DuplicateWarning;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.TextBox ProgramLocationTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox AccessType;

        /// <summary>
        /// Fixed type code for CreateBreakpoint; the watchpoint kind itself comes from writing
        /// Watchpoint into the Type property in AddBreakpoint.
        /// </summary>
        private uint m_BreakpointType = 1;
        /// <summary>
        /// Set true before each attempt, cleared by AddBreakpoint on failure, and read afterwards
        /// to decide whether the dialog may close.
        /// </summary>
        private bool m_CanExit = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public NewWatchpointDialog(ref IBreakpointManager BreakpointManager, NewBreakpointRequestGELEvaluateDelegate GELRequester, BreakpointGUI ActiveXCtrl)
            : base(ref BreakpointManager, GELRequester, ActiveXCtrl)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Default address text, fully selected so that typing replaces it.
            ProgramLocationTextBox.Text = "0x00000000";
            DuplicateWarning.Visible = false;
            ProgramLocationTextBox.SelectAll();
            // The item text is written verbatim as the Access Type property value, so these
            // strings are what the watchpoint receives.
            AccessType.Items.Add("Memory Read");
            AccessType.Items.Add("Memory Write");
            // Preselecting the first item keeps AccessType.Text from being empty on OK.
            AccessType.SelectedIndex = 0;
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NewWatchpointDialog));
            this.OKBtn = new System.Windows.Forms.Button();
            this.DuplicateWarning = new System.Windows.Forms.Label();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.ProgramLocationTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.AccessType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(184, 80);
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
            this.DuplicateWarning.Size = new System.Drawing.Size(184, 23);
            this.DuplicateWarning.TabIndex = 6;
            this.DuplicateWarning.Text = "The breakpoint is already set.";
            this.DuplicateWarning.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.DuplicateWarning.Visible = false;
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(264, 80);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.TabIndex = 8;
            this.CancelBtn.Text = "&Cancel";
            // 
            // ProgramLocationTextBox
            // 
            this.ProgramLocationTextBox.Location = new System.Drawing.Point(64, 16);
            this.ProgramLocationTextBox.Name = "ProgramLocationTextBox";
            this.ProgramLocationTextBox.Size = new System.Drawing.Size(272, 20);
            this.ProgramLocationTextBox.TabIndex = 1;
            this.ProgramLocationTextBox.Text = "";
            this.ProgramLocationTextBox.TextChanged += new System.EventHandler(this.ProgramLocationTextBox_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "&Location:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Access Type:";
            // 
            // AccessType
            // 
            this.AccessType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AccessType.Location = new System.Drawing.Point(88, 48);
            this.AccessType.Name = "AccessType";
            this.AccessType.Size = new System.Drawing.Size(248, 21);
            this.AccessType.TabIndex = 2;
            this.AccessType.SelectedIndexChanged += new System.EventHandler(this.AccessType_SelectedIndexChanged);
            // 
            // NewWatchpointDialog
            // 
            this.AcceptButton = this.OKBtn;
            this.AccessibleDescription = "";
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(346, 112);
            this.ControlBox = false;
            this.Controls.Add(this.AccessType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.DuplicateWarning);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.ProgramLocationTextBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "NewWatchpointDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Watchpoint";
            this.ResumeLayout(false);

        }
        #endregion

        private void ProgramLocationTextBox_TextChanged(object sender, System.EventArgs e)
        {
            DuplicateWarning.Visible = false;		
        }

        private void AccessType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A new access type may no longer match the rejected watchpoint, so the old warning is
            // hidden.
            DuplicateWarning.Visible = false;
        }

        /// <summary>
        /// Sets breakpoint properties and add it to the breakpoint manager
        /// </summary>
        /// <param name="newBreakpoint">Breakpoint being added to the breakpoint manager</param>
        /// <param name="Expression">Program location specified by user</param>
        private void AddBreakpoint(Breakpoint newBreakpoint, string Expression, LValue lValue)
        {
            try
            {

                // Each step below reads the collection, changes one path, assigns it back and
                // releases it, so the next path is looked up after the previous assignment has
                // taken effect.
                BreakpointProperties breakpointProperties = newBreakpoint.Properties;

                // Set breakpoint type to Watchpoint
                    string invalidValueMsg;
                    // Type is written first, before the nested Access Type path under Physical
                    // Properties.Type.
                    BreakpointHelpers.SetBreakpointPropertyValue(ref breakpointProperties, "Physical Properties.Type", "Watchpoint", out invalidValueMsg);
                newBreakpoint.Properties = breakpointProperties;
                        Marshal.ReleaseComObject(breakpointProperties);
                breakpointProperties = newBreakpoint.Properties;

                // Set Access type
                    BreakpointHelpers.SetBreakpointPropertyValue(ref breakpointProperties, "Physical Properties.Type.Access Type", AccessType.Text, out invalidValueMsg);
                newBreakpoint.Properties = breakpointProperties;
                        Marshal.ReleaseComObject(breakpointProperties);
                breakpointProperties = newBreakpoint.Properties;

                // Add program execution type condition
                    BreakpointHelpers.SetProgramExecutionCondition(ref breakpointProperties, Expression, lValue);
                // The last write-back carries the program execution condition built from
                // Expression and, on the GEL path, lValue; lValue is null for a source location.
                newBreakpoint.Properties = breakpointProperties;
                if (breakpointProperties != null)
                {
                    Marshal.ReleaseComObject(breakpointProperties);
                }

                // Add breakpoint to breakpoint manager
                m_BreakpointManager.Add(newBreakpoint);
                 // An enable failure leaves the watchpoint added; the error goes to the output
                 // only when the ActiveX control exists and reports a connected target.
                 try
                {
                    m_BreakpointManager.Enable(newBreakpoint);
                }
                catch
                {
                    if (m_ActiveXCtrl != null)
                    {
                        if (m_ActiveXCtrl.TargetConnected() != 0)
                        {
                            string feedBack = BreakpointHelpers.GetEnableBreakpointErrorMsg(newBreakpoint);
                            m_ActiveXCtrl.OutputMsg(feedBack, ErrorMessages.kErrorPrompt);
                        }
                    }
                }
            }
            catch
            {
                // Any failure before or during Add is shown as a duplicate: the location is
                // reselected for editing and m_CanExit is cleared so the dialog stays open.
                ProgramLocationTextBox.SelectAll();
                DuplicateWarning.Visible = true;
                this.m_CanExit = false;
            }
		}

        /// <summary>
        /// Evaluate Callback
        /// </summary>
        /// <param name="lValue">
        /// If evaluated, LValue Object of the type Data which contains an address
        /// </param>
        /// <param name="Expression">The arbitrary C expression that was evaluated</param>
        /// <param name="RequestAborted">Flag indicating whether evaluate operation was aborted</param>
        public override void OnGELEvaluated(LValue lValue, string Expression, bool RequestAborted)
        {
            if (RequestAborted)
            {
                return;
            }

            // Declared before the try so that finally releases the COM object on every path.
            Breakpoint newBreakpoint = null;
            try
            {
                // Create new breakpoint of specified type
                newBreakpoint = m_BreakpointManager.CreateBreakpoint(m_BreakpointType);
                AddBreakpoint(newBreakpoint, Expression, lValue);
            }
            catch (Exception ex)
            {
                // Because AddBreakpoint catches its own exceptions, failures here come from
                // CreateBreakpoint; they are traced and clear m_CanExit.
                Trace.WriteLine("UBM Exception: " + ex.Message);
                this.m_CanExit = false;
            }
            finally
            {
                if (newBreakpoint != null)
                {
                    Marshal.ReleaseComObject(newBreakpoint);
                }
            }

            // The OK click left the dialog open, so this callback closes it when the add
            // succeeded.
            if (m_CanExit)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void OKBtn_Click(object sender, System.EventArgs e)
        {
            // Empty text keeps the dialog open and attempts nothing.
            if (ProgramLocationTextBox.Text.Length == 0)
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            if (BreakpointHelpers.IsSourceLocation(ProgramLocationTextBox.Text))
            {
                // Assumed true before the attempt; AddBreakpoint clears it on failure.
                m_CanExit = true;

                Breakpoint newBreakpoint = null;
                try
                {
                    // Create new breakpoint of specified type
                    newBreakpoint = m_BreakpointManager.CreateBreakpoint(m_BreakpointType);
                    AddBreakpoint(newBreakpoint, ProgramLocationTextBox.Text, null);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("UBM Exception: " + ex.Message);
                    m_CanExit = false;
                }
                finally
                {
                    if (newBreakpoint != null)
                    {
                        Marshal.ReleaseComObject(newBreakpoint);
                    }
                }

                // On failure, None cancels the close the OK button would otherwise cause, leaving
                // the warning visible for another try.
                if (m_CanExit)
                {
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    this.DialogResult = DialogResult.None;
                }

            }
            else  //Note: Block context is not supported in this release
            {
                // Set before the request because OnGELEvaluated reads it; DialogResult None holds
                // the dialog open until that callback closes it.
                m_CanExit = true;
                this.DialogResult = DialogResult.None;

                m_GELRequester(ProgramLocationTextBox.Text);
            }
        }
    }
}
