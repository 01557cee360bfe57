/*
 * Creates software breakpoints, and through NewHWBreakpointDialog hardware ones, at a location
 * typed by the user. A location that BreakpointHelpers.IsSourceLocation accepts is handled at once
 * in OKBtn_Click. Any other text is sent to the GEL requester, and the breakpoint is made later in
 * OnGELEvaluated with the resulting LValue. Both paths share AddBreakpoint, which sets the program
 * execution condition, adds and enables the breakpoint, and clears m_CanExit on failure. m_CanExit
 * carries the outcome between the OK click, AddBreakpoint and the evaluation callback, and decides
 * whether the dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;

using BREAKPOINTGUILib;
using CodeComposer;
using BreakpointUserCtrl;

namespace BreakpointUserCtrl
{
    /// <summary>
    /// Class for creating New Software Breakpoints.
    /// </summary>
    public class NewSWBreakpointDialog : NewBreakpointDialog
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.TextBox ProgramLocationTextBox;
        private System.Windows.Forms.Label DuplicateWarning;
 
        /// <summary>
        /// Set true before each attempt and cleared by AddBreakpoint when the add fails; read after
        /// the attempt to decide whether the dialog may close.
        /// </summary>
        private bool m_CanExit = false;
        /// <summary>
        /// Supplied by the caller, so the same dialog builds whatever breakpoint type the manager
        /// is asked for.
        /// </summary>
        private uint m_BreakpointType = 0;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Creates a New Software Breakpoint dialog
        /// </summary>
        /// <param name="BreakpointManager">Breakpoint manager to direct the creation of breakpoints</param>
        /// <param name="BreakpointType">Breakpoint type</param>
        /// <param name="GELRequester">GEL delegate to request evaluation of arbitrary C expression</param>
        /// <param name="ActiveXCtrl">Refernce to Breakpoint User Control's ActiveX Control</param>
        public NewSWBreakpointDialog(ref IBreakpointManager BreakpointManager, uint BreakpointType, NewBreakpointRequestGELEvaluateDelegate GELRequester, BreakpointGUI ActiveXCtrl)
            : base(ref BreakpointManager, GELRequester, ActiveXCtrl)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_BreakpointType = BreakpointType;


            // Default address text; selecting all of it lets the user's first keystroke replace
            // it.
            ProgramLocationTextBox.Text = "0x00000000";
            DuplicateWarning.Visible = false;
            ProgramLocationTextBox.SelectAll();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NewSWBreakpointDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.ProgramLocationTextBox = new System.Windows.Forms.TextBox();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OKBtn = new System.Windows.Forms.Button();
            this.DuplicateWarning = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Location:";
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
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(264, 48);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.TabIndex = 3;
            this.CancelBtn.Text = "&Cancel";
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(184, 48);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.TabIndex = 2;
            this.OKBtn.Text = "&OK";
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // DuplicateWarning
            // 
            this.DuplicateWarning.Image = ((System.Drawing.Image)(resources.GetObject("DuplicateWarning.Image")));
            this.DuplicateWarning.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DuplicateWarning.Location = new System.Drawing.Point(8, 48);
            this.DuplicateWarning.Name = "DuplicateWarning";
            this.DuplicateWarning.Size = new System.Drawing.Size(184, 23);
            this.DuplicateWarning.TabIndex = 4;
            this.DuplicateWarning.Text = "The breakpoint is already set.";
            this.DuplicateWarning.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.DuplicateWarning.Visible = false;
            // 
            // NewSWBreakpointDialog
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(346, 80);
            this.ControlBox = false;
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.DuplicateWarning);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.ProgramLocationTextBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "NewSWBreakpointDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Software Breakpoint";
            this.ResumeLayout(false);

        }
        #endregion

        private void ProgramLocationTextBox_TextChanged(object sender, System.EventArgs e)
        {
            // Editing the location hides the duplicate warning left from a failed attempt.
            DuplicateWarning.Visible = false;
        }

        /// <summary>
        /// Sets breakpoint properties and add it to the breakpoint manager
        /// </summary>
        /// <param name="newBreakpoint">Breakpoint being added to the breakpoint manager</param>
        /// <param name="Expression">Program location specified by user</param>
        private void AddBreakpoint(Breakpoint newBreakpoint, string Expression, LValue lValue)
        {
            // Any failure before or during Add lands in the outer catch and is shown as a
            // duplicate: the text is reselected, the warning is shown and m_CanExit is cleared.
            try
            {
                // Get property collection
                BreakpointProperties breakpointProperties = newBreakpoint.Properties;
                    // lValue is null on the source-location path and holds the evaluated result on
                    // the GEL path; the helper builds the condition from Expression and lValue.
                    BreakpointHelpers.SetProgramExecutionCondition(ref breakpointProperties, Expression, lValue);
                newBreakpoint.Properties = breakpointProperties;
                Marshal.ReleaseComObject(breakpointProperties);

                // Add breakpoint to breakpoint manager
                m_BreakpointManager.Add(newBreakpoint);

                // An enable failure does not undo the Add, so the breakpoint stays listed; the
                // error is printed only when the control exists and the target is connected.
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
            // An aborted evaluation leaves the dialog open without attempting anything.
            if (RequestAborted)
            {
                return;
            }

            // Declared outside the try so that finally can release the COM object whether or not
            // creation or AddBreakpoint threw.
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

            // The OK click left the dialog open with DialogResult None, so the callback closes the
            // dialog itself when the add succeeded.
            if (m_CanExit)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void OKBtn_Click(object sender, System.EventArgs e)
        {
            // An empty location keeps the dialog open without attempting anything.
            if (ProgramLocationTextBox.Text.Length == 0)
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            if (BreakpointHelpers.IsSourceLocation(ProgramLocationTextBox.Text))
            {
                // Success is assumed before the attempt; AddBreakpoint clears this if the add
                // fails.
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

                // On failure, None overrides the OK button's DialogResult and keeps the dialog
                // open with the duplicate warning visible.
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
                // Set before the request because OnGELEvaluated reads it after its own add;
                // DialogResult None holds the dialog open until that callback closes it.
                m_CanExit = true;
                this.DialogResult = DialogResult.None;

                // Hands the typed text to the GEL requester for evaluation; the evaluated LValue
                // comes back through OnGELEvaluated.
                m_GELRequester(ProgramLocationTextBox.Text);
            }
        }
    } //Software Breakpoint dialog class

    /// <summary>
    /// Class for creating New Hardware Breakpoints.
    /// Only the dailog title differs from a Software Breakpoint
    /// </summary>
    public class NewHWBreakpointDialog : NewSWBreakpointDialog
    {
        /// <summary>
        /// Passes the caller's type code through unchanged and only retitles the form after the
        /// base constructor has built it with the software title.
        /// </summary>
        public NewHWBreakpointDialog(ref IBreakpointManager BreakpointManager, uint BreakpointType, NewBreakpointRequestGELEvaluateDelegate GELRequest, BreakpointGUI ActiveXCtrl)
            : base(ref BreakpointManager, BreakpointType, GELRequest, ActiveXCtrl)
        {
            this.Text = "New Hardware Breakpoint";
        }
    }

}
