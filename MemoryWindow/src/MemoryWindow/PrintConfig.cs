/*
 * Lets the user print part of the memory window's grid: only the visible cells, the grid's current
 * selection, or an address range. The caller sets MemGrid, MemWindowParent, MemTable and
 * TargetName before showing the form, because Load reads the parent and table to fill in defaults.
 * Preview and Print each pick a selection. They copy the needed cells into a new GridControl
 * through CreateGridOfVisibleItems or CreateGridOfRange, or hand the live grid over with
 * PrintRange.Selection. Either way the grid is wrapped in a MemGridPrintDocument. A range is first
 * checked by IsValidRange and then parsed by CollectAddress. PropertyChangeArgs tags an event with
 * the kind of property that changed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;

using CCSAdaptor;

using CcsMemoryServerCOMInterface;

namespace MemoryWindow {
    public class PrintConfig : System.Windows.Forms.Form {


        /// <summary>
        /// One value per radio button in the Selection group; CurrentSelection maps the checked
        /// button to one of these.
        /// </summary>
        private enum PRINT_SELECTION {
            VISIBLE_ITEMS,
            CURRENT_SELECTION,
            RANGE
        }


        /// <summary>
        /// Chooses which text box CollectAddress reads and parses.
        /// </summary>
        private enum RANGEID {
            FROM_ADDR,
            TO_ADDR
        }

        private System.Windows.Forms.TextBox m_TBFromAddr;
        private Syncfusion.Windows.Forms.Tools.AutoLabel m_autoLabelFromAddr;
        private System.Windows.Forms.TextBox m_TBToAddr;
        private Syncfusion.Windows.Forms.Tools.AutoLabel m_autoLabelToAddr;
        private System.Windows.Forms.Button m_buttonPrintPrev;
        private System.Windows.Forms.Button m_buttonPrint;
        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.GroupBox m_GBSelections;
        private System.Windows.Forms.RadioButton m_RBVisibleCells;
        private System.Windows.Forms.RadioButton m_RBCurrSelect;
        private System.Windows.Forms.RadioButton m_RBRange;

        /// <summary>
        /// Source grid being printed; while it is null, both the Preview and Print handlers do
        /// nothing.
        /// </summary>
        private GridControl m_memGrid = null;
        private MemWindow m_parent = null;
        private MemoryTable m_table = null;
        /// <summary>
        /// Passed to every MemGridPrintDocument; stays "Unknown" if the caller never sets
        /// TargetName.
        /// </summary>
        private string m_targetName = "Unknown";

        /// <summary>
        /// These properties are write-only and are read only by Load and the button handlers, so
        /// they must be set before the dialog is shown.
        /// </summary>
        public GridControl MemGrid {
			set {
                m_memGrid = value;
			}
        }
        public MemWindow MemWindowParent {
            set {
                m_parent = value;
            }
        }
        public MemoryTable MemTable {
            set {
                m_table = value;
            }
        }
        public string TargetName {
            set {
                m_targetName = value;
            }
        }

        //Constructor
        public PrintConfig() {
            //
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            
		}

        /// <summary>
        /// Only forwards to Form.Dispose; the form keeps no components container of its own.
        /// </summary>
        protected override void Dispose( bool disposing ) {
			base.Dispose( disposing ); //Calls Form Dispose function
		}
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintConfig));
            this.m_GBSelections = new System.Windows.Forms.GroupBox();
            this.m_RBRange = new System.Windows.Forms.RadioButton();
            this.m_RBCurrSelect = new System.Windows.Forms.RadioButton();
            this.m_RBVisibleCells = new System.Windows.Forms.RadioButton();
            this.m_TBFromAddr = new System.Windows.Forms.TextBox();
            this.m_autoLabelFromAddr = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.m_TBToAddr = new System.Windows.Forms.TextBox();
            this.m_autoLabelToAddr = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.m_buttonPrintPrev = new System.Windows.Forms.Button();
            this.m_buttonPrint = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_GBSelections.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_GBSelections
            // 
            this.m_GBSelections.Controls.Add(this.m_RBRange);
            this.m_GBSelections.Controls.Add(this.m_RBCurrSelect);
            this.m_GBSelections.Controls.Add(this.m_RBVisibleCells);
            this.m_GBSelections.Controls.Add(this.m_TBFromAddr);
            this.m_GBSelections.Controls.Add(this.m_autoLabelFromAddr);
            this.m_GBSelections.Controls.Add(this.m_TBToAddr);
            this.m_GBSelections.Controls.Add(this.m_autoLabelToAddr);
            this.m_GBSelections.Location = new System.Drawing.Point(8, 8);
            this.m_GBSelections.Name = "m_GBSelections";
            this.m_GBSelections.Size = new System.Drawing.Size(192, 184);
            this.m_GBSelections.TabIndex = 0;
            this.m_GBSelections.TabStop = false;
            this.m_GBSelections.Text = "Selection";
            // 
            // m_RBRange
            // 
            this.m_RBRange.Location = new System.Drawing.Point(16, 80);
            this.m_RBRange.Name = "m_RBRange";
            this.m_RBRange.Size = new System.Drawing.Size(120, 24);
            this.m_RBRange.TabIndex = 3;
            this.m_RBRange.Text = "Range";
            this.m_RBRange.CheckedChanged += new System.EventHandler(this.m_RBRange_CheckedChanged);
            // 
            // m_RBCurrSelect
            // 
            this.m_RBCurrSelect.Location = new System.Drawing.Point(16, 52);
            this.m_RBCurrSelect.Name = "m_RBCurrSelect";
            this.m_RBCurrSelect.Size = new System.Drawing.Size(120, 24);
            this.m_RBCurrSelect.TabIndex = 2;
            this.m_RBCurrSelect.Text = "Current Selection";
            // 
            // m_RBVisibleCells
            // 
            this.m_RBVisibleCells.Location = new System.Drawing.Point(16, 24);
            this.m_RBVisibleCells.Name = "m_RBVisibleCells";
            this.m_RBVisibleCells.Size = new System.Drawing.Size(120, 24);
            this.m_RBVisibleCells.TabIndex = 1;
            this.m_RBVisibleCells.Text = "Visible Cells";
            // 
            // m_TBFromAddr
            // 
            this.m_TBFromAddr.Enabled = false;
            this.m_TBFromAddr.Location = new System.Drawing.Point(104, 120);
            this.m_TBFromAddr.Name = "m_TBFromAddr";
            this.m_TBFromAddr.Size = new System.Drawing.Size(80, 20);
            this.m_TBFromAddr.TabIndex = 4;
            this.m_TBFromAddr.Text = "0xXXXXXXXX";
            // 
            // m_autoLabelFromAddr
            // 
            this.m_autoLabelFromAddr.DX = -88;
            this.m_autoLabelFromAddr.DY = 0;
            this.m_autoLabelFromAddr.Enabled = false;
            this.m_autoLabelFromAddr.LabeledControl = this.m_TBFromAddr;
            this.m_autoLabelFromAddr.Location = new System.Drawing.Point(16, 120);
            this.m_autoLabelFromAddr.Name = "m_autoLabelFromAddr";
            this.m_autoLabelFromAddr.Size = new System.Drawing.Size(75, 16);
            this.m_autoLabelFromAddr.TabIndex = 8;
            this.m_autoLabelFromAddr.Text = "From Address";
            // 
            // m_TBToAddr
            // 
            this.m_TBToAddr.Enabled = false;
            this.m_TBToAddr.Location = new System.Drawing.Point(104, 152);
            this.m_TBToAddr.Name = "m_TBToAddr";
            this.m_TBToAddr.Size = new System.Drawing.Size(80, 20);
            this.m_TBToAddr.TabIndex = 5;
            this.m_TBToAddr.Text = "0xXXXXXXXX";
            // 
            // m_autoLabelToAddr
            // 
            this.m_autoLabelToAddr.DX = -88;
            this.m_autoLabelToAddr.DY = 0;
            this.m_autoLabelToAddr.Enabled = false;
            this.m_autoLabelToAddr.LabeledControl = this.m_TBToAddr;
            this.m_autoLabelToAddr.Location = new System.Drawing.Point(16, 152);
            this.m_autoLabelToAddr.Name = "m_autoLabelToAddr";
            this.m_autoLabelToAddr.Size = new System.Drawing.Size(62, 16);
            this.m_autoLabelToAddr.TabIndex = 7;
            this.m_autoLabelToAddr.Text = "To Address";
            // 
            // m_buttonPrintPrev
            // 
            this.m_buttonPrintPrev.Location = new System.Drawing.Point(8, 200);
            this.m_buttonPrintPrev.Name = "m_buttonPrintPrev";
            this.m_buttonPrintPrev.Size = new System.Drawing.Size(64, 24);
            this.m_buttonPrintPrev.TabIndex = 6;
            this.m_buttonPrintPrev.Text = "Pr&eview";
            this.m_buttonPrintPrev.Click += new System.EventHandler(this.m_buttonPrintPrev_Click);
            // 
            // m_buttonPrint
            // 
            this.m_buttonPrint.Location = new System.Drawing.Point(72, 200);
            this.m_buttonPrint.Name = "m_buttonPrint";
            this.m_buttonPrint.Size = new System.Drawing.Size(64, 24);
            this.m_buttonPrint.TabIndex = 7;
            this.m_buttonPrint.Text = "&Print";
            this.m_buttonPrint.Click += new System.EventHandler(this.m_buttonPrint_Click);
            // 
            // m_buttonCancel
            // 
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Location = new System.Drawing.Point(136, 200);
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.Size = new System.Drawing.Size(64, 24);
            this.m_buttonCancel.TabIndex = 8;
            this.m_buttonCancel.Text = "&Cancel";
            // 
            // PrintConfig
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_buttonCancel;
            this.ClientSize = new System.Drawing.Size(210, 256);
            this.Controls.Add(this.m_GBSelections);
            this.Controls.Add(this.m_buttonPrintPrev);
            this.Controls.Add(this.m_buttonPrint);
            this.Controls.Add(this.m_buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(216, 288);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(216, 288);
            this.Name = "PrintConfig";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Print Settings";
            this.Load += new System.EventHandler(this.PrintConfig_Load);
            this.m_GBSelections.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #region Event Handlers

        /// <summary>
        /// If the parent or table is missing, no radio button is checked and both address boxes
        /// keep their "0xXXXXXXXX" placeholder, so CurrentSelection falls back to VISIBLE_ITEMS.
        /// </summary>
        private void PrintConfig_Load(object sender, System.EventArgs e) {
            if((m_parent != null) && (m_table != null)) {
                // Printing the current selection is only offered when the window has selected
                // cells.
                if(!m_parent.AreCellsSelected()) {
                    m_RBCurrSelect.Enabled = false;
                }
                // Defaults the range to the table's first and last addresses. Colons are removed
                // because IsValidRange strips only "0x" before its hex parse, so a colon would
                // fail it.
                m_TBFromAddr.Text = MemoryCell.ToAddressFormat(m_table.StartAddress, m_table.MaxAddress);
                m_TBFromAddr.Text = m_TBFromAddr.Text.Replace(":","");
                m_TBToAddr.Text = MemoryCell.ToAddressFormat(m_table.EndAddress, m_table.MaxAddress);
                m_TBToAddr.Text = m_TBToAddr.Text.Replace(":","");
                m_RBVisibleCells.Checked = true;
            }
        }
        /// <summary>
        /// Builds a document for the chosen selection and shows it in a modal preview; nothing is
        /// printed here.
        /// </summary>
        private void m_buttonPrintPrev_Click(object sender, System.EventArgs e) {
            if(m_memGrid != null) {                
                try {
                    MemGridPrintDocument pd = null;
                    GridControl printGrid = null;
                    // For CURRENT_SELECTION the live grid itself is used and PrintRange.Selection
                    // limits output to its selected cells; the other two cases print a copied
                    // grid.
                    switch(CurrentSelection()) {
                        case PRINT_SELECTION.VISIBLE_ITEMS:
                            printGrid = CreateGridOfVisibleItems();
                            if(printGrid == null) {
                                return;
                            }
                            pd = new MemGridPrintDocument(m_targetName, printGrid, true);
                            break;
                        case PRINT_SELECTION.CURRENT_SELECTION:
                            pd = new MemGridPrintDocument(m_targetName, m_memGrid, true);                            
                            pd.PrinterSettings.PrintRange = PrintRange.Selection;
                            break;
                        case PRINT_SELECTION.RANGE:
                            // IsValidRange and CreateGridOfRange show their own warnings, so a
                            // failed check just returns and leaves the dialog open.
                            if(IsValidRange()) {
                                printGrid = CreateGridOfRange();
                                if(printGrid == null) {
                                    return;
                                }
                                pd = new MemGridPrintDocument(m_targetName, printGrid, true);
                            }
                            else {
                                return;
                            }
                            break;
                    }
                   
                    //Show Preview
                    using(PrintPreviewDialog ppd = new PrintPreviewDialog()) {
                        ppd.Document = pd;
                        ppd.ShowDialog();
                    }
                }
                catch(Exception ex) {
                    MessageBox.Show(ex.Message, "Print Preview Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Builds the document as Preview does, then sends it to a printer only if the user
        /// confirms the print dialog.
        /// </summary>
        private void m_buttonPrint_Click(object sender, System.EventArgs e) {
            if(m_memGrid != null) {
                try {
                    MemGridPrintDocument pd = null;
                    GridControl printGrid = null;
                    switch(CurrentSelection()) {
                        case PRINT_SELECTION.VISIBLE_ITEMS:
                            printGrid = CreateGridOfVisibleItems();
                            if(printGrid == null) {
                                return;
                            }
                            pd = new MemGridPrintDocument(m_targetName, printGrid, false);
                            break;
                        case PRINT_SELECTION.CURRENT_SELECTION:
                            pd = new MemGridPrintDocument(m_targetName, m_memGrid, true);                            
                            pd.PrinterSettings.PrintRange = PrintRange.Selection;
                            break;
                        case PRINT_SELECTION.RANGE:
                            if(IsValidRange()) {
                                printGrid = CreateGridOfRange();
                                if(printGrid == null) {
                                    return;
                                }
                                pd = new MemGridPrintDocument(m_targetName, printGrid, true);
                            }
                            else {
                                return;
                            }
                            break;
                    }

                    
                    // The print dialog allows both selection and page-range printing, on top of
                    // whichever selection mode this form chose.
                    PrintDialog pdlg = new PrintDialog();
                    pdlg.Document = pd;
                    pdlg.AllowSelection = true;
                    pdlg.AllowSomePages = true;
                    if(pdlg.ShowDialog() == DialogResult.OK) {
                        pd.Print();
                    }
                    pdlg.Dispose();
                }
                catch(Exception ex) {
                    MessageBox.Show(ex.Message, "Print Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// The address boxes and their labels are only editable while Range is checked; Refresh
        /// repaints the enabled state at once.
        /// </summary>
        private void m_RBRange_CheckedChanged(object sender, System.EventArgs e) {
            m_autoLabelFromAddr.Enabled = m_RBRange.Checked;
            m_autoLabelToAddr.Enabled   = m_RBRange.Checked;
            m_TBFromAddr.Enabled        = m_RBRange.Checked;
            m_TBToAddr.Enabled          = m_RBRange.Checked;
            this.Refresh();
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Returns VISIBLE_ITEMS when no button is checked.
        /// </summary>
        private PRINT_SELECTION CurrentSelection() {
            PRINT_SELECTION selection = PRINT_SELECTION.VISIBLE_ITEMS;
            if(m_RBVisibleCells.Checked) {
                selection = PRINT_SELECTION.VISIBLE_ITEMS;
            }
            else if(m_RBCurrSelect.Checked) {
                selection = PRINT_SELECTION.CURRENT_SELECTION;
            }
            else if(m_RBRange.Checked) {
                selection = PRINT_SELECTION.RANGE;
            }
            return selection;
        }

        /// <summary>
        /// Copies the visible rectangle of the source grid into a new grid renumbered from 1. For
        /// example, TopRowIndex 5 and LastVisibleRow 14 give RowCount 10, and source row 5 becomes
        /// row 1. Column widths are written again on every row with the same values.
        /// </summary>
        private GridControl CreateGridOfVisibleItems() {
            GridControl grid = null;
            if(m_memGrid != null) {
                grid = new GridControl();
                grid.Model.TableStyle.WrapText = false;            
                int nextRow = 1;            
                 
                // Row and column headers are left out of the printed page.
                grid.Model.Properties.PrintColHeader = false;
                grid.Model.Properties.PrintRowHeader = false;

                grid.RowCount = m_memGrid.ViewLayout.LastVisibleRow - m_memGrid.TopRowIndex + 1;
                grid.ColCount = m_memGrid.ViewLayout.LastVisibleCol - m_memGrid.LeftColIndex + 1;
                                 
                for(int i = m_memGrid.TopRowIndex; i <= m_memGrid.ViewLayout.LastVisibleRow; i++ ) {                    
                    grid.RowHeights[nextRow] = m_memGrid.RowHeights[i];
                    for(int k = m_memGrid.LeftColIndex; k <= m_memGrid.ViewLayout.LastVisibleCol; k++) {
                        grid.ColWidths[k - m_memGrid.LeftColIndex + 1] = m_memGrid.ColWidths[k];
                        grid[nextRow, k - m_memGrid.LeftColIndex + 1] = m_memGrid[i,k];
                    }
                    nextRow++;
                }
            } 
            return grid;
        }

        /// <summary>
        /// Returns null after showing a message when either address fails to parse or lies outside
        /// the table; otherwise returns a new grid holding the rows that cover the range.
        /// </summary>
        private GridControl CreateGridOfRange() {
            GridControl grid = null;
            if((m_memGrid != null) && (m_table != null)) {
                uint fromAddr = 0;
                uint toAddr   = 0;
                // Writes the stripped text back into the boxes, so the user sees the normalised
                // addresses after printing.
                m_TBFromAddr.Text = MessageAddr(m_TBFromAddr.Text);
                m_TBToAddr.Text = MessageAddr(m_TBToAddr.Text);

                if(!CollectAddress(RANGEID.FROM_ADDR, ref fromAddr)) {
                    return null;
                }
                if(!CollectAddress(RANGEID.TO_ADDR, ref toAddr)) {
                    return null;
                }
               
                int col_start = -1;
                int row_start = -1;
                int col_end   = -1;
                int row_end   = -1;
                // FindCell leaves -1 in place when the address is not in the table, which the next
                // check relies on.
                m_table.FindCell(fromAddr, ref row_start, ref col_start); 
                m_table.FindCell(toAddr, ref row_end, ref col_end);

                if((col_start >= 0) && (row_start >= 0) && (col_end >= 0) && (row_end >= 0)) {
                    // Adds one to each zero-based table position to get the grid index read below.
                    col_start++;
                    row_start++;
                    col_end++;
                    row_end++;

                    grid = new GridControl();
                    grid.Model.TableStyle.WrapText = false;
                    grid.Model.Properties.PrintColHeader = false;
                    grid.Model.Properties.PrintRowHeader = false;
                    grid.RowCount = row_end - row_start + 1;
                    int nextRow = 1;
                    
                    // A range spanning several rows copies those rows in full, from column 1
                    // across every source column, so the first and last rows are not trimmed. A
                    // single-row range copies only its own columns: row 3 with columns 2 to 5
                    // gives ColCount 4, mapping source columns 2..5 to 1..4.
                    if(grid.RowCount > 1) {
                        grid.ColCount = m_memGrid.ColCount;
                        col_start = 1;
                    }
                    else {
                        grid.ColCount = col_end - col_start + 1;
                    }

                    for (int i = row_start; i <= row_end; i++ ) {                        
                        // Each printed row is a third taller than its source, with integer
                        // division: a height of 18 becomes 24.
                        grid.RowHeights[nextRow] = m_memGrid.RowHeights[i] + (m_memGrid.RowHeights[i]/3);                        
                        for(int k = col_start; k < col_start + grid.ColCount; k++) {
                            grid.ColWidths[k - col_start + 1] = m_memGrid.ColWidths[k];
                            grid[nextRow, k - col_start + 1] = m_memGrid[i,k];
                        }
                        nextRow++;
                    }                 
                }
                else {
                    MessageBox.Show("The addresses specified are not in the memory window", "Invalid Range", 
                                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return null;
                }
            }
            return grid;
        }

        /// <summary>
        /// Removes "0x" and parses the rest as hex into address, returning true on success. On a
        /// format or overflow error it shows a warning and returns false; for example "100000000"
        /// is larger than a uint and raises the overflow message.
        /// </summary>
        private bool CollectAddress(RANGEID identifier, ref uint address) {
            bool successful = false;
            
            try {
                string strVal;
                switch(identifier) {
                    case RANGEID.FROM_ADDR:
                        strVal = m_TBFromAddr.Text;
                        strVal = strVal.Replace("0x","");
                        address = uint.Parse(strVal, System.Globalization.NumberStyles.HexNumber);                        
                        break;
                    case RANGEID.TO_ADDR:
                        strVal = m_TBToAddr.Text;
                        strVal = strVal.Replace("0x","");
                        address = uint.Parse(strVal, System.Globalization.NumberStyles.HexNumber);
                        break;
                }
                successful = true;
            }
            catch(System.FormatException) {
                MessageBox.Show("The entered format is incorrect", "Formatting Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch(System.OverflowException) {
                MessageBox.Show("The entered address is too large", "Formatting Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return successful;
        }
        /// <summary>
        /// Removes every ":" and "0x" from the text, wherever they occur, and leaves the rest as
        /// typed.
        /// </summary>
        private string MessageAddr(string address)
        {
            string strVal = address;
            strVal = strVal.Replace(":","");
            strVal = strVal.Replace("0x","");
            return strVal;
        }
        /// <summary>
        /// Resets both labels to black, then turns red the label of any box that fails to parse, or
        /// both labels if From is greater than To, and warns once. Only FormatException is caught
        /// here, so a value too large for a uint reaches the button handler's catch and is shown as
        /// a print error.
        /// </summary>
        private bool IsValidRange() {
            bool successful = false;
            string strVal;
            uint  v1 = 0;
            uint  v2 = 0;

            m_autoLabelFromAddr.ForeColor = System.Drawing.Color.Black;
            m_autoLabelToAddr.ForeColor = System.Drawing.Color.Black;
            try {
                strVal = m_TBFromAddr.Text;
                strVal = strVal.Replace("0x","");
                v1 = uint.Parse(strVal, System.Globalization.NumberStyles.HexNumber);
            }
            catch(System.FormatException) {
                m_autoLabelFromAddr.ForeColor = System.Drawing.Color.Red;
                MessageBox.Show("The \"From Address\" range is incorrectly formatted","Formatting Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return successful;
            }

            try {
                strVal = m_TBToAddr.Text;
                strVal = strVal.Replace("0x","");
                v2 = uint.Parse(strVal, System.Globalization.NumberStyles.HexNumber);
            }
            catch(System.FormatException) {
                m_autoLabelToAddr.ForeColor = System.Drawing.Color.Red;
                MessageBox.Show("The \"To Address\" range is incorrectly formatted","Formatting Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return successful;
            }

            // Equal addresses are accepted, giving a one-cell range; From "1000" with To "0FFF"
            // fails and turns both labels red.
            if( v1 <= v2 ) {
                successful = true;
            }
            else {
                m_autoLabelFromAddr.ForeColor = System.Drawing.Color.Red;
                m_autoLabelToAddr.ForeColor = System.Drawing.Color.Red;
                MessageBox.Show("The \"To Address\" value must be equal to or larger than the \"From Address\" value", 
                    "Incorrect Addressing", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }          
            
            return successful;
        }



        #endregion
        //End PrintConfig Class
    }

    /// <summary>
    /// This class is the event wrapper for the change for
    /// different things done through the properties dialog.
    /// </summary>
    public class PropertyChangeArgs : EventArgs {

        /// <summary>
        /// Kinds of change a property dialog can report; the listener reads Type to decide what to
        /// update.
        /// </summary>
        public enum EventType {
            QValue,
            MemoryDisplayFormat,
            CPU,
            CacheDisplay,
            CacheCoherencyDisplay,
            SymbolDisplay,
            Font,                    
            MemoryColor,
            LabelColor,
            BackgroundColor,
            ForegroundColor,
            WindowTitle,
            TopControlBarVisibility,
            BottomControlBarVisibility,
            TrackExpression,
        }

        private EventType m_event;

        public EventType Type {
            get {
                return m_event;
            }
            set {
                m_event = value;
            }
        }

        public PropertyChangeArgs() 
		{
		}
    }



}
