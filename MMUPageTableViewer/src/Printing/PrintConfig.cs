/*
 * Dialog that prints or previews the page-table grid. The owner sets MemGrid, FormParent and
 * TargetName before showing it. On load, the radio buttons are set from the parent's selection
 * state. Preview and Print both turn the checked radio button into a print range. They build an
 * MptvPrintDocument over either the live grid or a temporary copy of its visible cells, then pass
 * it to the matching standard dialog. Any exception raised while building or printing is shown in
 * a message box instead of propagating.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace  MMUPageTableViewer.Printing
{
	/// <summary>
	/// Summary description for PrintConfig.
	/// </summary>
	public class PrintConfig : System.Windows.Forms.Form
	{
		#region Variables
		//Print selection options
		enum PRINT_SELECTION {VISIBLE_ITEMS, CURRENT_SELECTION, ALL_ITEMS};

		private System.Windows.Forms.Button m_buttonPrintPrev;
		private System.Windows.Forms.Button m_buttonPrint;
		private System.Windows.Forms.Button m_buttonCancel;


		/// <summary>
		/// Source grid; neither button does anything while it is null.
		/// </summary>
		private GridControl gridControl = null;
		private FormPageTableView formParent = null;
		/// <summary>
		/// Title passed to every MptvPrintDocument; set through TargetName.
		/// </summary>
		private string m_printTitle = "";
		private System.Windows.Forms.GroupBox m_GBSelections;
		private System.Windows.Forms.RadioButton m_RBVisibleCells;
		private System.Windows.Forms.RadioButton m_RBCurrSelect;
		private System.Windows.Forms.RadioButton m_RBAllCells;

		#endregion


		
		#region Constructor/Destructor
		public PrintConfig()
		{
			InitializeComponent();
		}
		
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
			
		      }
		#endregion
		
	    	#region WinFormDesigner Code
		
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintConfig));
			this.m_GBSelections = new System.Windows.Forms.GroupBox();
			this.m_RBAllCells = new System.Windows.Forms.RadioButton();
			this.m_RBCurrSelect = new System.Windows.Forms.RadioButton();
			this.m_RBVisibleCells = new System.Windows.Forms.RadioButton();
			this.m_buttonPrintPrev = new System.Windows.Forms.Button();
			this.m_buttonPrint = new System.Windows.Forms.Button();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			this.m_GBSelections.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_GBSelections
			// 
			this.m_GBSelections.Controls.Add(this.m_RBAllCells);
			this.m_GBSelections.Controls.Add(this.m_RBCurrSelect);
			this.m_GBSelections.Controls.Add(this.m_RBVisibleCells);
			this.m_GBSelections.Location = new System.Drawing.Point(8, 0);
			this.m_GBSelections.Name = "m_GBSelections";
			this.m_GBSelections.Size = new System.Drawing.Size(272, 120);
			this.m_GBSelections.TabIndex = 0;
			this.m_GBSelections.TabStop = false;
			this.m_GBSelections.Text = "Selection";
			this.m_GBSelections.Enter += new System.EventHandler(this.m_GBSelections_Enter);
			// 
			// m_RBAllCells
			// 
			this.m_RBAllCells.Location = new System.Drawing.Point(16, 80);
			this.m_RBAllCells.Name = "m_RBAllCells";
			this.m_RBAllCells.Size = new System.Drawing.Size(120, 24);
			this.m_RBAllCells.TabIndex = 12;
			this.m_RBAllCells.Text = "All Cells";
			// 
			// m_RBCurrSelect
			// 
			this.m_RBCurrSelect.Location = new System.Drawing.Point(16, 52);
			this.m_RBCurrSelect.Name = "m_RBCurrSelect";
			this.m_RBCurrSelect.Size = new System.Drawing.Size(120, 24);
			this.m_RBCurrSelect.TabIndex = 11;
			this.m_RBCurrSelect.Text = "Current Selection";
			this.m_RBCurrSelect.CheckedChanged += new System.EventHandler(this.m_RBCurrSelect_CheckedChanged);
			// 
			// m_RBVisibleCells
			// 
			this.m_RBVisibleCells.Location = new System.Drawing.Point(16, 24);
			this.m_RBVisibleCells.Name = "m_RBVisibleCells";
			this.m_RBVisibleCells.Size = new System.Drawing.Size(120, 24);
			this.m_RBVisibleCells.TabIndex = 10;
			this.m_RBVisibleCells.Text = "Visible Cells";
			// 
			// m_buttonPrintPrev
			// 
			this.m_buttonPrintPrev.Location = new System.Drawing.Point(40, 128);
			this.m_buttonPrintPrev.Name = "m_buttonPrintPrev";
			this.m_buttonPrintPrev.Size = new System.Drawing.Size(56, 32);
			this.m_buttonPrintPrev.TabIndex = 4;
			this.m_buttonPrintPrev.Text = "Pr&eview";
			this.m_buttonPrintPrev.Click += new System.EventHandler(this.m_buttonPrintPrev_Click);
			// 
			// m_buttonPrint
			// 
			this.m_buttonPrint.Location = new System.Drawing.Point(108, 128);
			this.m_buttonPrint.Name = "m_buttonPrint";
			this.m_buttonPrint.Size = new System.Drawing.Size(56, 32);
			this.m_buttonPrint.TabIndex = 5;
			this.m_buttonPrint.Text = "&Print";
			this.m_buttonPrint.Click += new System.EventHandler(this.m_buttonPrint_Click);
			// 
			// m_buttonCancel
			// 
			this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_buttonCancel.Location = new System.Drawing.Point(176, 128);
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.Size = new System.Drawing.Size(56, 32);
			this.m_buttonCancel.TabIndex = 6;
			this.m_buttonCancel.Text = "&Cancel";
			this.m_buttonCancel.Click += new System.EventHandler(this.m_buttonCancel_Click);
			// 
			// PrintConfig
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_buttonCancel;
			this.ClientSize = new System.Drawing.Size(290, 175);
			this.Controls.Add(this.m_GBSelections);
			this.Controls.Add(this.m_buttonPrintPrev);
			this.Controls.Add(this.m_buttonPrint);
			this.Controls.Add(this.m_buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximumSize = new System.Drawing.Size(296, 288);
			this.MinimumSize = new System.Drawing.Size(296, 200);
			this.Name = "PrintConfig";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MMU Page Table Viewer Print Settings";
			this.Load += new System.EventHandler(this.PrintConfig_Load);
			this.m_GBSelections.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		#region Properties
		
		public GridControl MemGrid 
		{
			set 
			{
				gridControl = value;
			}
		}


		public FormPageTableView FormParent 
		{
			set 
			{
				formParent = value;
			}
		}


		public string TargetName 
		{
			set 
			{
				m_printTitle = value;
			}
		}

		#endregion
		#region Methods

		/// <summary>
		/// The selection radio button is disabled when the parent reports no selected cells.
		/// Nothing here runs if FormParent was not set.
		/// </summary>
		private void PrintConfig_Load(object sender, System.EventArgs e)
		{
			if (formParent != null)
			{
				if (formParent.AreCellsSelected() == false)
				{
					m_RBCurrSelect.Enabled = false;
				} //end if

				//For default selection, always use all items
				m_RBVisibleCells.Checked = true;
				// The three radio buttons share one group box, so checking this one unchecks
				// Visible Cells and All Cells is what the dialog opens with.
				m_RBAllCells.Checked = true;
			} //end if

		}
		#endregion

		#region Button Click Event Handler

		/// <summary>
		/// Preview uses the same selection-to-document mapping as Print. The preview dialog is
		/// disposed by the using block.
		/// </summary>
		private void m_buttonPrintPrev_Click(object sender, System.EventArgs e)
		{
			if (gridControl != null)
			{
				try 
				{
					
					MptvPrintDocument PrintDocument = null;
					GridControl tempGridControl = null;
					// Visible items print a standalone copy with full range. The other two cases
					// print the live grid and differ only in PrintRange, Selection versus
					// AllPages.
					switch(CurrentSelection())
					{
						//Print visible items
						case PRINT_SELECTION.VISIBLE_ITEMS: 
							
							//Create temporary grid with only visible cells
							tempGridControl = CreateGridOfVisibleItems();
							if (tempGridControl == null)
							{
								return;
							}

							//Create printdocument
							PrintDocument = new MptvPrintDocument(m_printTitle, tempGridControl,true);
							break;

						//Print current selection
						case PRINT_SELECTION.CURRENT_SELECTION: 
							
							//Create printdocument
							PrintDocument = new MptvPrintDocument(m_printTitle, gridControl,true);

							//Change settings to print the current selection
							PrintDocument.PrinterSettings.PrintRange = PrintRange.Selection;
							break;

						//Print all blocks of selected items.
						case PRINT_SELECTION.ALL_ITEMS :
							//Create printdocument
							PrintDocument = new MptvPrintDocument(m_printTitle, gridControl,true);

							//Change settings to print all items
							PrintDocument.PrinterSettings.PrintRange = PrintRange.AllPages;
							break;
					} //end switch

					
					using (PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog( ))
					{
						printPreviewDialog.Document = PrintDocument;
						printPreviewDialog.ShowDialog( );
					}
					
				} //end try
			
			
				catch (Exception ex) 
				{ 
					MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			
				} // end catch
			
			}
		}

		/// <summary>
		/// Printing happens only when the user confirms the print dialog with OK. Cancel leaves
		/// this form open.
		/// </summary>
		private void m_buttonPrint_Click(object sender, System.EventArgs e)
		{

			if (gridControl != null)
			{
				try 
				{
					
					MptvPrintDocument PrintDocument = null;
					GridControl tempGridControl = null;
					switch(CurrentSelection())
					{
						//Print visible items
						case PRINT_SELECTION.VISIBLE_ITEMS: 
							
							//Create temporary grid with only visible cells
							tempGridControl = CreateGridOfVisibleItems();
							if (tempGridControl == null)
							{
								return;
							}

							//Create printdocument
							PrintDocument = new MptvPrintDocument(m_printTitle, tempGridControl,true);
							break;

						//Print current selection
						case PRINT_SELECTION.CURRENT_SELECTION: 
							
							//Create printdocument
							PrintDocument = new MptvPrintDocument(m_printTitle, gridControl,true);

							//Change settings to print the current selection
							PrintDocument.PrinterSettings.PrintRange = PrintRange.Selection;
							break;

						//Print all blocks of selected items.
						case PRINT_SELECTION.ALL_ITEMS :
							//Create printdocument
							PrintDocument = new MptvPrintDocument(m_printTitle, gridControl,true);

							//Change settings to print all items
							PrintDocument.PrinterSettings.PrintRange = PrintRange.AllPages;
							break;
					} //end switch

					
					PrintDialog printDialog = new PrintDialog();
					printDialog.Document = PrintDocument;
					if(printDialog.ShowDialog() == DialogResult.OK)
						PrintDocument.Print();
					printDialog.Dispose();
					
				} //end try
			
				catch (Exception ex) 
				{ 
					MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			
				} // end catch
			
			}

		}

		#endregion
		#region Helper functions
		/// <summary>
		/// Falls back to VISIBLE_ITEMS when no radio button is checked.
		/// </summary>
		private PRINT_SELECTION CurrentSelection()
		{
			PRINT_SELECTION returnValue = PRINT_SELECTION.VISIBLE_ITEMS;

			if (m_RBVisibleCells.Checked == true)
			{
				returnValue = PRINT_SELECTION.VISIBLE_ITEMS;
			} //end if
			else if (m_RBCurrSelect.Checked == true)
			{
				returnValue = PRINT_SELECTION.CURRENT_SELECTION;
			} //end if
			else if (m_RBAllCells.Checked == true)
			{
				returnValue = PRINT_SELECTION.ALL_ITEMS;
			} //end if

			return returnValue;
		}

		/// <summary>
		/// Copies the scrolled-into-view block of the source grid into a new 1-based grid without
		/// printed headers. Example: TopRowIndex 5 and LastVisibleRow 14 give RowCount 10, and
		/// source row 5 becomes row 1. Each row is made a third taller using integer division, so a
		/// height of 18 becomes 24. Column widths are copied as they are. Returns null only when no
		/// source grid is set.
		/// </summary>
		private GridControl CreateGridOfVisibleItems()
		{
			GridControl ReturnValue = null;
			if (gridControl != null)
			{
				ReturnValue = new GridControl();
				ReturnValue.Model.Properties.PrintColHeader = false;
				ReturnValue.Model.Properties.PrintRowHeader = false;
				
				ReturnValue.RowCount = gridControl.ViewLayout.LastVisibleRow - gridControl.TopRowIndex + 1;
				ReturnValue.ColCount = gridControl.ViewLayout.LastVisibleCol - gridControl.LeftColIndex + 1;

				for (int r = gridControl.TopRowIndex; r <= gridControl.ViewLayout.LastVisibleRow; r++)
				{
					int newRow = r - gridControl.TopRowIndex + 1;
					ReturnValue.RowHeights[newRow] = gridControl.RowHeights[r] + (gridControl.RowHeights[r]/3);
					
					for (int c = gridControl.LeftColIndex; c <= gridControl.ViewLayout.LastVisibleCol; c++)
					{
						int newCol = c - gridControl.LeftColIndex + 1;
						ReturnValue.ColWidths[newCol] = gridControl.ColWidths[c];
						// Copying the cell style first and then assigning Text keeps formatting.
						// The text comes from the parent's grid controller for row r - 1, not from
						// the source cell.
						ReturnValue[newRow, newCol] = gridControl[r, c];
						ReturnValue[newRow, newCol].Text = formParent.gridController.GetCellText(formParent.gridController.GetVirtualRowNumber(r - 1), c, false);
					}
				}
			}
			return ReturnValue;
		}
		#endregion

		private void m_GBSelections_Enter(object sender, System.EventArgs e)
		{
			
		}

		private void m_RBCurrSelect_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void m_buttonCancel_Click(object sender, System.EventArgs e)
		{
			
		}
	}
}
