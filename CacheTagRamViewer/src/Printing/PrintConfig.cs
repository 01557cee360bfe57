/*
 * Shows a fixed dialog for printing or previewing a Syncfusion grid owned by FormCacheView. Before
 * showing it, the caller sets MemGrid, and normally FormParent and TargetName, through write-only
 * properties. Without MemGrid, both buttons do nothing. On load, the radio buttons are preset from
 * the parent's selection state. Each button click maps the checked radio button to a
 * PRINT_SELECTION, builds a CtrvPrintDocument for either the live grid or a temporary copy of its
 * visible cells, and passes it to a preview or print dialog. Errors while building or printing are
 * shown in a message box and not passed on.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;

namespace CacheTagRamViewer.Printing
{
	//=========================================================
	// Print Configuration Dialog
	//=========================================================
	public class PrintConfig : System.Windows.Forms.Form
	{
		// private controls
		private Syncfusion.Windows.Forms.Grid.GridControl gridControl = null;
		/// <summary>
		/// Used only on load, to ask whether any cells are selected.
		/// </summary>
		private FormCacheView formParent = null;
		/// <summary>
		/// Title passed to every CtrvPrintDocument; it stays empty unless TargetName is set.
		/// </summary>
		private string m_printTitle = "";

		//======================================================
		// Print Modes
		//======================================================
		private enum PRINT_SELECTION{VISIBLE_ITEMS = 0, CURRENT_SELECTION, ALL_ITEMS};

		// controls
		private System.Windows.Forms.Button m_buttonPrintPrev;
		private System.Windows.Forms.Button m_buttonPrint;
		private System.Windows.Forms.Button m_buttonCancel;
		private System.Windows.Forms.GroupBox m_GBSelections;
		private System.Windows.Forms.RadioButton m_RBVisibleCells;
		private System.Windows.Forms.RadioButton m_RBCurrSelect;

		// constructor
		public PrintConfig()
		{
			// controls
			InitializeComponent();
		}

		/// <summary>
		/// Must be set before Preview or Print is clicked; while it is null, both handlers return
		/// without doing anything.
		/// </summary>
		public Syncfusion.Windows.Forms.Grid.GridControl MemGrid
		{
			set{gridControl = value;}
		}

		/// <summary>
		/// When this is left null, the load handler checks no radio button, so CurrentSelection
		/// falls back to its VISIBLE_ITEMS default.
		/// </summary>
		public FormCacheView FormParent
		{
			set	{formParent = value;}
		}
		public string TargetName
		{
			set{m_printTitle = value;}
		}

		//-----------------------------------------------------
		// Dispose()
		//-----------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
		}
		
		//======================================================
		// Initialize all controls for print configuration dialog
		//======================================================
		private void InitializeComponent()
		{
			// 
			this.m_GBSelections = new System.Windows.Forms.GroupBox();
			this.m_RBCurrSelect = new System.Windows.Forms.RadioButton();
			this.m_RBVisibleCells = new System.Windows.Forms.RadioButton();
			this.m_buttonPrintPrev = new System.Windows.Forms.Button();
			this.m_buttonPrint = new System.Windows.Forms.Button();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			this.m_GBSelections.SuspendLayout();
			this.SuspendLayout();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintConfig));
			// 
			// m_GBSelections
			// 
			this.m_GBSelections.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.m_RBCurrSelect,
																						 this.m_RBVisibleCells});
			this.m_GBSelections.Location = new System.Drawing.Point(10, 0);
			this.m_GBSelections.Name = "m_GBSelections";
			this.m_GBSelections.Size = new System.Drawing.Size(270, 138);
			this.m_GBSelections.TabIndex = 0;
			this.m_GBSelections.TabStop = false;
			this.m_GBSelections.Text = "Selection";
			this.m_GBSelections.Enter += new System.EventHandler(this.m_GBSelections_Enter);
			// 
			// m_RBCurrSelect
			// 
			this.m_RBCurrSelect.Location = new System.Drawing.Point(36, 84);
			this.m_RBCurrSelect.Name = "m_RBCurrSelect";
			this.m_RBCurrSelect.Size = new System.Drawing.Size(144, 28);
			this.m_RBCurrSelect.TabIndex = 11;
			this.m_RBCurrSelect.Text = "Current Selection";
			this.m_RBCurrSelect.CheckedChanged += new System.EventHandler(this.m_RBCurrSelect_CheckedChanged);
			// 
			// m_RBVisibleCells
			// 
			this.m_RBVisibleCells.Location = new System.Drawing.Point(36, 40);
			this.m_RBVisibleCells.Name = "m_RBVisibleCells";
			this.m_RBVisibleCells.Size = new System.Drawing.Size(144, 27);
			this.m_RBVisibleCells.TabIndex = 10;
			this.m_RBVisibleCells.Text = "All Visible Cells";
			// 
			// m_buttonPrintPrev
			// 
			this.m_buttonPrintPrev.Location = new System.Drawing.Point(32, 148);
			this.m_buttonPrintPrev.Name = "m_buttonPrintPrev";
			this.m_buttonPrintPrev.Size = new System.Drawing.Size(67, 37);
			this.m_buttonPrintPrev.TabIndex = 4;
			this.m_buttonPrintPrev.Text = "Pr&eview";
			this.m_buttonPrintPrev.Click += new System.EventHandler(this.m_buttonPrintPrev_Click);
			// 
			// m_buttonPrint
			// 
			this.m_buttonPrint.Location = new System.Drawing.Point(112, 148);
			this.m_buttonPrint.Name = "m_buttonPrint";
			this.m_buttonPrint.Size = new System.Drawing.Size(67, 37);
			this.m_buttonPrint.TabIndex = 5;
			this.m_buttonPrint.Text = "&Print";
			this.m_buttonPrint.Click += new System.EventHandler(this.m_buttonPrint_Click);
			// 
			// m_buttonCancel
			// 
			this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_buttonCancel.Location = new System.Drawing.Point(192, 148);
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.Size = new System.Drawing.Size(67, 37);
			this.m_buttonCancel.TabIndex = 6;
			this.m_buttonCancel.Text = "&Cancel";
			this.m_buttonCancel.Click += new System.EventHandler(this.m_buttonCancel_Click);
			// 
			// PrintConfig
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.m_buttonCancel;
			this.ClientSize = new System.Drawing.Size(290, 194);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		   this.m_GBSelections,
																		   this.m_buttonPrintPrev,
																		   this.m_buttonPrint,
																		   this.m_buttonCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximumSize = new System.Drawing.Size(296, 288);
			this.MinimumSize = new System.Drawing.Size(296, 200);
			this.Name = "PrintConfig";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Cache Tag RAM Viewer Print Settings";
			this.Load += new System.EventHandler(this.PrintConfig_Load);
			this.m_GBSelections.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		//======================================================
		// Initialize print dialog on load with current settings
		//====================================================== 
		private void PrintConfig_Load(object sender, System.EventArgs e)
		{
			if(formParent != null)	// null check added just in case
			{
				// When the parent reports no selected cells, the current-selection option is
				// disabled so it cannot be chosen; the visible-cells option is checked in either
				// case.
				if(!formParent.AreCellsSelected())
					m_RBCurrSelect.Enabled = false;
				
				// default
				m_RBVisibleCells.Checked = true;	
			}

		}

		//=======================================================
		// Preview Button Handler 
		// show print preview form 
		//=======================================================
		private void m_buttonPrintPrev_Click(object sender, System.EventArgs e)
		{
			if(gridControl != null)
			{
				try 
				{
					CtrvPrintDocument tocPrintDocument = null;
						
					GridControl tempGrid = null;
						
					// The mode decides which grid the document prints: VISIBLE_ITEMS prints a
					// temporary copy, and the other two print the live grid, differing only in
					// PrintRange.
					switch(CurrentSelection())
					{
						case PRINT_SELECTION.VISIBLE_ITEMS:
							// The copy belongs to this handler and is disposed once the preview
							// dialog closes.
							tempGrid = CreateGridOfVisibleItems();
							if(tempGrid== null)
								return;
							tocPrintDocument = new CtrvPrintDocument(m_printTitle, tempGrid, true);
							break;
						case PRINT_SELECTION.CURRENT_SELECTION:
							tocPrintDocument = new CtrvPrintDocument(m_printTitle, gridControl, true);
							tocPrintDocument.PrinterSettings.PrintRange = PrintRange.Selection;	// for print when applied
							break;
						case PRINT_SELECTION.ALL_ITEMS:

							tocPrintDocument = new CtrvPrintDocument(m_printTitle, gridControl, true);
							tocPrintDocument.PrinterSettings.PrintRange = PrintRange.AllPages;	// for print when applied
							break;
					} 
						
					// The using block disposes the preview dialog when ShowDialog returns.
					using (System.Windows.Forms.PrintPreviewDialog FormPrevDlg = new System.Windows.Forms.PrintPreviewDialog())
					{
						FormPrevDlg.Document = tocPrintDocument;
						FormPrevDlg.ShowDialog();
					}
					if (tempGrid != null)
						tempGrid.Dispose();
				}
				catch(Exception ex)
				{
					MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		//=======================================================
		// Print Button Handler 
		// show print dialog form 
		//=======================================================
		private void m_buttonPrint_Click(object sender, System.EventArgs e)
		{
			if(gridControl != null)
			{
				// print
				try 
				{
					CtrvPrintDocument tocPrintDocument = null;
						
					GridControl tempGrid = null;
						
					switch(CurrentSelection())
					{
						case PRINT_SELECTION.VISIBLE_ITEMS:
							tempGrid = CreateGridOfVisibleItems();
							if(tempGrid== null)
								return;
							tocPrintDocument = new CtrvPrintDocument(m_printTitle, tempGrid, true);
							break;
						case PRINT_SELECTION.CURRENT_SELECTION:
							tocPrintDocument = new CtrvPrintDocument(m_printTitle, gridControl, true);
							tocPrintDocument.PrinterSettings.PrintRange = PrintRange.Selection;	// for print when applied
							break;
						case PRINT_SELECTION.ALL_ITEMS:

							tocPrintDocument = new CtrvPrintDocument(m_printTitle, gridControl, true);
							tocPrintDocument.PrinterSettings.PrintRange = PrintRange.AllPages;	// for print when applied
							break;
					} 
						
					// Unlike the preview dialog, this dialog is disposed explicitly after the
					// print step.
					System.Windows.Forms.PrintDialog FormPrntDlg = new System.Windows.Forms.PrintDialog();
					FormPrntDlg.Document = tocPrintDocument;
					FormPrntDlg.AllowSelection = true;	// Mono's dialog sets All pages unless it may offer the selection
					// Print runs only when the user confirms with OK; cancelling just closes the
					// dialog.
					if (FormPrntDlg.ShowDialog() == DialogResult.OK && tocPrintDocument != null)
						tocPrintDocument.Print();
					FormPrntDlg.Dispose();
				}
				catch(Exception ex)
				{
					MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		
		/// <summary>
		/// Maps the radio buttons to a mode: m_RBVisibleCells checked gives ALL_ITEMS, otherwise
		/// m_RBCurrSelect checked gives CURRENT_SELECTION, and with neither checked the
		/// VISIBLE_ITEMS default is returned.
		/// </summary>
		private PRINT_SELECTION CurrentSelection()
		{
			PRINT_SELECTION select = PRINT_SELECTION.VISIBLE_ITEMS;

			if (m_RBVisibleCells.Checked)
				select = PRINT_SELECTION.ALL_ITEMS;
			else
			{
				if (m_RBCurrSelect.Checked)
					select = PRINT_SELECTION.CURRENT_SELECTION;
			}

			return select;
		}

		//======================================================
		// Create grid with current visisble items selected
		// and print selected items
		//======================================================
		private Syncfusion.Windows.Forms.Grid.GridControl CreateGridOfVisibleItems()
		{
			// Returns null only when no grid has been set; the caller disposes the returned grid.
			GridControl gridTemp = null;
							
			if (gridControl != null)
			{
				gridTemp = new GridControl();
				// Headers are not printed, so the copy shows only cell contents.
				gridTemp.Model.Properties.PrintColHeader = false;
				gridTemp.Model.Properties.PrintRowHeader = false;
				// Counts are inclusive: with TopRowIndex 5 and LastVisibleRow 14, the copy gets 10
				// rows.
				gridTemp.RowCount = gridControl.ViewLayout.LastVisibleRow - gridControl.TopRowIndex + 1;	
				gridTemp.ColCount = gridControl.ViewLayout.LastVisibleCol - gridControl.LeftColIndex + 1;
				for (int i = gridControl.TopRowIndex; i <= gridControl.ViewLayout.LastVisibleRow; i++)
				{
					// Shifts to the copy's 1-based rows, so in that example source row 5 becomes
					// row 1.
					int row = i - gridControl.TopRowIndex + 1;
					// Each row is made a third taller using integer division: a height of 20
					// becomes 20 + 6 = 26.
					gridTemp.RowHeights[row] = gridControl.RowHeights[i] + gridControl.RowHeights[i] / 3;
					for (int j = gridControl.LeftColIndex; j <= gridControl.ViewLayout.LastVisibleCol; j++)
					{
						int col = j - gridControl.LeftColIndex + 1;
						// Column widths are copied unchanged and rewritten with the same values on
						// every row.
						gridTemp.ColWidths[col] = gridControl.ColWidths[j];
						// Assigns the source cell's style info, which carries its value, to the
						// matching cell of the copy.
						gridTemp[row, col] = gridControl[i, j];
					}
				}
			}

			return (gridTemp);
		}


		//=======================================================
		// Cancel Button Handler 
		// close dialog
		//=======================================================
		private void m_buttonCancel_Click(object sender, System.EventArgs e)
		{

		}

		private void m_GBSelections_Enter(object sender, System.EventArgs e)
		{

		}

		private void m_RBCurrSelect_CheckedChanged(object sender, System.EventArgs e)
		{

		}
		
	}
	//=========================================================
	//	End of class Print Configuration Dialog
	//=========================================================


}
//=========================================================
//	End of namespace CacheTagRamViewer.Printing
//=========================================================
