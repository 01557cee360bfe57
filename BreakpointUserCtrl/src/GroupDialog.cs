/*
 * Lets the user edit a list of group names in a one-column grid inside a modal dialog. The
 * constructor copies the caller's names into m_GroupNames and the Load handler shows one row per
 * name. OKBtn_Click rebuilds m_GroupNames from every row, so callers should read GroupNames only
 * after OK. New rows start as a placeholder in edit mode. When an edit ends, the row is dropped if
 * it is still the placeholder, is blank, or matches another row. While a cell is edited, Enter and
 * Escape go to the grid.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Collections.Specialized;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace BreakpointUserCtrl
{
	/// <summary>
	/// Dialog for editing the list of user defined group names.
	/// </summary>
	///

	public class GroupDialog : System.Windows.Forms.Form
	{
		public StringCollection GroupNames { get { return m_GroupNames; } }

		private StringCollection m_GroupNames = new StringCollection();

		//
		// Constants
		//
		private const string NewGroupText    = "Undefined Group";

		private const int EditableCol = 1;
		private System.Windows.Forms.ImageList ToolbarImageList;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;
		private Syncfusion.Windows.Forms.Tools.XPMenus.XPToolBar Toolbar;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem NewEntry;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem RemoveEntry;

		private Syncfusion.Windows.Forms.Grid.GridControl m_GroupList;
		private System.ComponentModel.IContainer components;

		// Set when a Delete key press has already removed rows, so the matching key release does not.
		private bool m_DeletedOnKeyDown = false;

		public GroupDialog(StringCollection GroupNames)
		{
			InitializeComponent();

			// With these off, Enter and Escape reach the form's accept and cancel buttons, which
			// are OKBtn and CancelBtn. The editing handlers turn Escape and Enter on only while a
			// cell is being edited.
			m_GroupList.WantTabKey    = false;
			m_GroupList.WantEscapeKey = false;
			m_GroupList.WantEnterKey  = false;

			for (int i = 0; i < GroupNames.Count; ++i)
				m_GroupNames.Add(GroupNames[i]);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GroupDialog));
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.Toolbar = new Syncfusion.Windows.Forms.Tools.XPMenus.XPToolBar();
            this.NewEntry = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.ToolbarImageList = new System.Windows.Forms.ImageList(this.components);
            this.RemoveEntry = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.m_GroupList = new Syncfusion.Windows.Forms.Grid.GridControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_GroupList)).BeginInit();
            this.SuspendLayout();
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(120, 216);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.TabIndex = 0;
            this.OKBtn.Text = "&OK";
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(200, 216);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.TabIndex = 1;
            this.CancelBtn.Text = "&Cancel";
            // 
            // Toolbar
            // 
            this.Toolbar.Bar = new Syncfusion.Windows.Forms.Tools.XPMenus.Bar(null, "", ((Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle)(81)), null, null);
            this.Toolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.Toolbar.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
                                                                                                  this.NewEntry,
                                                                                                  this.RemoveEntry});
            this.Toolbar.Location = new System.Drawing.Point(0, 0);
            this.Toolbar.Name = "Toolbar";
            this.Toolbar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Toolbar.Size = new System.Drawing.Size(280, 31);
            this.Toolbar.TabIndex = 3;
            this.Toolbar.TabStop = true;
            this.Toolbar.ThemesEnabled = true;
            // 
            // NewEntry
            // 
            this.NewEntry.CategoryIndex = -1;
            this.NewEntry.ID = "";
            this.NewEntry.ImageIndex = 0;
            this.NewEntry.ImageList = this.ToolbarImageList;
            this.NewEntry.LargeImageList = this.ToolbarImageList;
            this.NewEntry.Tooltip = "New";
            this.NewEntry.Click += new System.EventHandler(this.NewEntry_Click);
            // 
            // ToolbarImageList
            // 
            this.ToolbarImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.ToolbarImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.ToolbarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ToolbarImageList.ImageStream")));
            this.ToolbarImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // RemoveEntry
            // 
            this.RemoveEntry.CategoryIndex = -1;
            this.RemoveEntry.ID = "";
            this.RemoveEntry.ImageIndex = 1;
            this.RemoveEntry.ImageList = this.ToolbarImageList;
            this.RemoveEntry.LargeImageList = this.ToolbarImageList;
            this.RemoveEntry.Tooltip = "Remove";
            this.RemoveEntry.Click += new System.EventHandler(this.RemoveEntry_Click);
            // 
            // m_GroupList
            // 
            this.m_GroupList.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.m_GroupList.ColCount = 1;
            this.m_GroupList.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
                                                                                                            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
                                                                                                            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 263)});
            this.m_GroupList.EnterKeyBehavior = Syncfusion.Windows.Forms.Grid.GridDirectionType.None;
            this.m_GroupList.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.m_GroupList.ListBoxSelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_GroupList.Location = new System.Drawing.Point(0, 32);
            this.m_GroupList.Name = "m_GroupList";
            this.m_GroupList.Properties.BackgroundColor = System.Drawing.SystemColors.Window;
            this.m_GroupList.Properties.ColHeaders = false;
            this.m_GroupList.Properties.RowHeaders = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Table();
            gridRangeStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
            this.m_GroupList.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
                                                                                                          gridRangeStyle1});
            this.m_GroupList.RowCount = 2;
            this.m_GroupList.ShowCurrentCellBorderBehavior = ((Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder)(1));
            this.m_GroupList.Size = new System.Drawing.Size(280, 176);
            this.m_GroupList.SmartSizeBox = false;
            this.m_GroupList.TabIndex = 2;
            this.m_GroupList.Text = "gridControl1";
            this.m_GroupList.ThemesEnabled = true;
            this.m_GroupList.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Enabled;
            this.m_GroupList.Click += new System.EventHandler(this.m_GroupList_Click);
            this.m_GroupList.CurrentCellKeyDown += new System.Windows.Forms.KeyEventHandler(this.m_GroupList_CurrentCellKeyDown);
            this.m_GroupList.CurrentCellStartEditing += new System.ComponentModel.CancelEventHandler(this.m_GroupList_CurrentCellStartEditing);
            this.m_GroupList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_GroupList_KeyUp);
            this.m_GroupList.CurrentCellValidateString += new Syncfusion.Windows.Forms.Grid.GridCurrentCellValidateStringEventHandler(this.m_GroupList_CurrentCellValidateString);
            this.m_GroupList.CellDrawn += new Syncfusion.Windows.Forms.Grid.GridDrawCellEventHandler(this.m_GroupList_CellDrawn);
            this.m_GroupList.CurrentCellEditingComplete += new System.EventHandler(this.m_GroupList_CurrentCellEditingComplete);
            // 
            // GroupDialog
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(280, 248);
            this.ControlBox = false;
            this.Controls.Add(this.m_GroupList);
            this.Controls.Add(this.Toolbar);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "GroupDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "User Defined Groups";
            this.Load += new System.EventHandler(this.GroupDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_GroupList)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private void	GroupDialog_Load(object sender, System.EventArgs e)
		{
			// Clears the two rows set at design time, so an empty list shows an empty grid.
			m_GroupList.RowCount = 0;

			// Add groups to grid
			for (int i = 0; i < m_GroupNames.Count; ++i)
			{
				m_GroupList.RowCount++;
				m_GroupList[m_GroupList.RowCount, EditableCol].Text = m_GroupNames[i];
			}
		}

		/// <summary>
		/// Collects every row index from the selected ranges before removing anything. It then
		/// sorts them and removes them from the highest index down, so an earlier removal doesn't
		/// shift indexes still to be removed. For example, a selection of row 4 and then rows 1 to
		/// 2 removes row 4, then 2, then 1.
		/// </summary>
		private void DeleteSelectedEntries()
		{
			m_GroupList.BeginUpdate();

			System.Collections.ArrayList deleteRows = new System.Collections.ArrayList();
			GridRangeInfoList ranges = m_GroupList.Selections.GetSelectedRows(true, false);
			for (int i = 0; i < ranges.Count; i++)
			{
				for (int j = ranges[i].Top; j <= ranges[i].Bottom; j++)
				{
					deleteRows.Add(j);
				}
			}

			// Delete selected rows
			deleteRows.Sort();
			for (int i = deleteRows.Count-1; i >= 0; --i)
			{
				int j = (int)deleteRows[i];
				// RemoveRange takes a first and a last row, so passing j twice removes just that
				// row.
				m_GroupList.Rows.RemoveRange(j, j);
			}

			m_GroupList.EndUpdate();
			((Control)m_GroupList).Refresh();
		}

		private void NewEntry_Click(object sender, System.EventArgs e)
		{
			GridCurrentCell cc = m_GroupList.CurrentCell;

			// Don't add new entry if new entry text message currently being edited
			if (cc.IsEditing)
			{
				GridTextBoxControl ctrl = cc.Renderer.Control as GridTextBoxControl;
				// A second New click while the placeholder is still being edited does nothing, so
				// unedited placeholders don't pile up.
				if (ctrl.Text == NewGroupText)
					return;
			}

			// Disable action buttons while editing
			NewEntry.Enabled = false;
			// Both stay disabled until CurrentCellEditingComplete re-enables them, so an untouched
			// placeholder can't be saved with OK.
			OKBtn.Enabled    = false;

			// Add new entry to end of list.
			// Place entry in edit mode
			m_GroupList.Focus();
			m_GroupList.RowCount++;
			m_GroupList[m_GroupList.RowCount, EditableCol].Text = NewGroupText;
			m_GroupList.CurrentCell.MoveTo(m_GroupList.RowCount, EditableCol, GridSetCurrentCellOptions.ScrollInView);
			m_GroupList.CurrentCell.BeginEdit(true);
		}

		private void RemoveEntry_Click(object sender, System.EventArgs e)
		{
			DeleteSelectedEntries();
		}

		private void m_GroupList_CurrentCellStartEditing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Disable accept/cancel when editing
			m_GroupList.WantEscapeKey = true;
			m_GroupList.WantEnterKey  = true;

			// Get text box child of grid control
			GridCurrentCell cc = m_GroupList.CurrentCell;
			GridTextBoxControl ctrl = cc.Renderer.Control as GridTextBoxControl;

			// Selecting all the text makes typing replace the placeholder or old name instead of
			// adding to it.
			ctrl.SelectAll();
		}

		private void m_GroupList_Click(object sender, System.EventArgs e)
		{
			m_GroupList.EndEdit();
		}

		private void m_GroupList_CurrentCellKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// While a cell is being edited, Enter commits the edit and is marked handled.
			// Otherwise Delete removes the selected rows.
			if (m_GroupList.CurrentCell.IsEditing)
			{
				if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Enter)
				{
					m_GroupList.CurrentCell.EndEdit();
					e.Handled = true;
				}
			}
			else
			{
				if (e.KeyCode == Keys.Delete)
				{
					DeleteSelectedEntries();
					m_DeletedOnKeyDown = true;
					e.Handled = true;
				}
			}
		}

		private void m_GroupList_CurrentCellEditingComplete(object sender, System.EventArgs e)
		{
			// Re-enable accept/cancel when editing
			m_GroupList.WantEscapeKey = false;
			m_GroupList.WantEnterKey  = false;

			// Disallow duplicate names or names left as is.

			bool remove = false;

			OKBtn.Enabled    = true;
			NewEntry.Enabled = true;

			GridCurrentCell cc = m_GroupList.CurrentCell;

			if (m_GroupList[cc.RowIndex, cc.ColIndex].Text == NewGroupText)
			{
				remove = true;
			}
			else if (m_GroupList[cc.RowIndex, cc.ColIndex].Text.Trim().Length == 0)
			{
				remove = true;
			}
			else
			{
				for (int i = 1; i <= m_GroupList.RowCount; i++)
				{
					// The comparison is exact and ignores case only if the texts match exactly.
					// With rows "A" and "B", editing row 3 to "A" matches row 1 and removes row 3,
					// while "a" or "A " would be kept.
					if (i != cc.RowIndex && m_GroupList[cc.RowIndex, cc.ColIndex].Text == m_GroupList[i, EditableCol].Text)
					{
						remove = true;
					}
				}
			}

			if (remove)
			{
				m_GroupList.Rows.RemoveRange(cc.RowIndex, cc.RowIndex);
				cc.MoveTo(m_GroupList.RowCount, EditableCol);
			}

			((Control)m_GroupList).Refresh();

		}

        private void OKBtn_Click(object sender, System.EventArgs e)
        {
			// Clearing first makes the collection hold exactly the grid's rows, in grid order.
			m_GroupNames.Clear();

			// Save group names to string collection.
			for (int i = 1; i <= m_GroupList.RowCount; i++)
				m_GroupNames.Add(m_GroupList[i, EditableCol].Text);

			DialogResult = DialogResult.OK;
        }

		private void m_GroupList_CellDrawn(object sender, Syncfusion.Windows.Forms.Grid.GridDrawCellEventArgs e)
		{
			// Custom paint editable cell to indicate selection
			GridCurrentCell cc = m_GroupList.CurrentCell;

			// Paints over only the current cell, and only when its row lies inside a selected row
			// range. The cell is filled with AlphaBlendSelectionColor.
			if (e.ColIndex == cc.ColIndex && e.RowIndex == cc.RowIndex)
			{
				GridRangeInfoList gridList = m_GroupList.Selections.GetSelectedRows(true, false);
				for (int i = 0; i < gridList.Count; i++)
				{
					for (int j = gridList[i].Top; j <= gridList[i].Bottom; j++)
					{
						if (e.RowIndex == j)
						{
							using (Brush b = new SolidBrush(m_GroupList.AlphaBlendSelectionColor))
								e.Graphics.FillRectangle(b, e.Bounds);

							return;
						}
					}
				}
			}
		}

		private void m_GroupList_CurrentCellValidateString(object sender, Syncfusion.Windows.Forms.Grid.GridCurrentCellValidateStringEventArgs e)
		{
			// Don't allow changes if the default group string is unchanged
			string val = e.Text.Trim(new char[] {' ', '\b'});
			// Spaces and backspace characters are trimmed before the comparison, so the
			// placeholder with stray spaces still counts as unchanged and keeps OK disabled.
			if (val != NewGroupText)
			{
				OKBtn.Enabled = true;
				return;
			}
			OKBtn.Enabled = false;
		}

		private void m_GroupList_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Releasing Delete calls DeleteSelectedEntries only when CurrentCellKeyDown did not
			// already make that call when the key was pressed.
			if (e.KeyCode == Keys.Delete)
			{
				if (!m_DeletedOnKeyDown)
					DeleteSelectedEntries();
				m_DeletedOnKeyDown = false;
			}
		}
	}
}
