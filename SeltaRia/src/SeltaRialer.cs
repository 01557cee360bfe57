/*
 * Hosts a property grid between a title toolbar and a description panel, and drives the grid in
 * virtual mode from the selected CcsPropertyBag. The grid asks for row counts, column counts and
 * cell styles through query events, and this control answers from the bag's spec list. Grid row r
 * maps to bag index r - 1 because row 0 and column 0 are hidden. Selecting, refreshing or
 * expanding a node rebuilds the bag's spec list when a bag is set, then recomputes column widths
 * and resets the grid's cached data so the next queries see the new rows. Edits in the value
 * column (column 3) flow back into the spec through SaveCellInfo; column 1 shows expand icons and
 * column 2 the name.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using System.Resources;

namespace SeltaRia
{
  /// <summary>
  /// Summary description for SeltaRialer.
  /// </summary>
	public class SeltaRialer : System.Windows.Forms.UserControl
	{
    /// <summary>
    /// Public event handler attached to when the users clicks the refresh button in the toolbar
		/// </summary>
		public event OnRefreshButtonClicked RefreshButtonClicked;

    /// <summary>
    /// Signature for RefreshButtonClicked; the handler receives the toolbar that raised the click
    /// as sender, not this control.
    /// </summary>
    public delegate void OnRefreshButtonClicked(Object sender);
	
		/// <summary>
		/// Public event handler attached to when the user clicks a collapsed expandable node and it expands
		/// </summary>
		public event OnNodeExpansion NodeExpanded;

		/// <summary>
		/// Shared by NodeExpanded and NodeCollapsed; the spec passed is the category or nested bag
		/// whose column 1 cell was clicked, and CellNodeExpanded picks the event from that node's
		/// Expanded state after the toggle.
		/// </summary>
		public delegate void OnNodeExpansion(Object sender, CcsPropertySpec propertySpec);
		
		/// <summary>
		/// Public event handler attached to when the user clicks an expanded expandable node and it collapses
		/// </summary>
		public event OnNodeExpansion NodeCollapsed;

    #region Private Members
    /// <summary>
    /// Bag currently shown; when null the grid reports zero rows and most handlers return early.
    /// </summary>
    private CcsPropertyBag	             m_selectedBag = null;
    /// <summary>
    /// Grid runs in virtual mode through the query handlers attached in SeltaRialer_Load; column 1
    /// holds expand icons, column 2 the name and column 3 the value.
    /// </summary>
    private CcsPropertyGrid              m_propGrid;
    private System.Windows.Forms.ToolTip m_tooltip;

    /// <summary>
    /// Required designer variable.
    /// </summary>
		private System.ComponentModel.Container components = null;

    /// <summary>
    /// Image list used to display plus and minus icons
    /// </summary>
    private ImageList                    m_imgLst;
    /// <summary>
    /// Description pane docked at the bottom; its text follows the current row's spec, and its
    /// height may be set once by AdjustDescPanelHeight.
    /// </summary>
    private SeltaRiaDesc      m_ccsDesc;
    private SeltaRiaToolbar   m_ccsToolbar; 
    private System.Windows.Forms.Panel m_mainPanel;
    private System.Windows.Forms.Splitter m_splitter;

    /// <summary>
    /// One borderless border object shared by column 1 and by category name cells so they draw
    /// without grid lines.
    /// </summary>
    private GridBorder                   m_gridBorder = null;
    /// <summary>
    /// Last cell under the mouse; starting at -1 means the first move over any cell counts as a
    /// change and sets a tooltip.
    /// </summary>
    private int                          m_hooverRow = -1;
    private int                          m_hooverCol = -1;

    #region Columns
    /// <summary>
    /// Share of the free width given to the name and value columns; m_propGrid_ColWidthsChanged
    /// keeps the pair summing to 100 by adding rounding slack to the value column.
    /// </summary>
    private int                          m_nameColPercentage = 50;
    private int                          m_valueColPercentage = 50;
    /// <summary>
    /// True only while CalculateColumnWidths writes widths, so m_propGrid_ColWidthsChanged can
    /// ignore those writes and recompute percentages only from user resizes.
    /// </summary>
    private bool                         m_bCalcWidths = false;
    #endregion
    /// <summary>
    /// Gate checked by m_propGrid_DrawCell; it starts true and is not changed in this class.
    /// </summary>
    private bool                         m_enableDrawCell = true;
    /// <summary>
    /// Set once AdjustDescPanelHeight has sized the description pane, so later bag selections keep
    /// the current height.
    /// </summary>
    private bool						   m_AdjustedDescPaneAlready = false;
    #endregion

    #region PublicMembers
    /// <summary>
    /// Write-only switch: assigning true clears m_AdjustedDescPaneAlready so the next
    /// SelectCcsPropertyBag resizes the description pane again; assigning false suppresses that
    /// resize.
    /// </summary>
    public bool AdjustDescriptionHeight
		{
			set
			{
				m_AdjustedDescPaneAlready = !value;
			}
		}
		public int DescriptionPanelHeight
		{
			get{return m_ccsDesc.Height;}
			set{m_ccsDesc.Height = value;}
		}
		public CcsPropertyBag SelectedCcsPropertyBag
		{
			get{return m_selectedBag;}
		}

		public Boolean DescriptionIconVisibility
		{
			get
			{
				return m_ccsDesc.DescriptionIconVisibility;
			}
			set
			{
				m_ccsDesc.DescriptionIconVisibility = value;
			}
		}
		public SeltaRiaToolbar SeltaRialerToolbar
			{
			get
			{
				if(m_ccsToolbar != null)
					return m_ccsToolbar;
				else
					return null;    
			}
		}
		public Boolean TitleVisibility
		{
			get
			{
				return m_ccsToolbar.Visible;
			}
			set
			{
				m_ccsToolbar.Visible = value;
			}
		}
		public Control DescriptionPanel
		{
			get{return m_ccsDesc.DescriptionPanel;}
		}
		public String DescriptionPanelText
		{
			get{return m_ccsDesc.DescriptionPanel.Text;}
		}
		/// <summary>
		/// Write-only; applies one font to the grid, the description pane and the toolbar together.
		/// </summary>
		public Font ControllerFont
    {
      set
      {
        m_propGrid.Font = value;
        m_ccsDesc.DescriptionPanelFont = value;
        m_ccsToolbar.ToolbarFont = value;
      }
    }
		public CcsPropertyGrid PropertyGrid
		{
			get { return m_propGrid;}
		}
    #endregion

    #region Constructor

    /// <summary>
    /// Runs after InitializeComponent so the grid exists. It hides header row 0 and column 0, which
    /// is why every data row index is offset by one, and styles column 1 as the gray, borderless
    /// icon gutter.
    /// </summary>
    public SeltaRialer()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      m_propGrid.Rows.Hidden[0] = true;
      m_propGrid.Cols.Hidden[0] = true;
      m_propGrid.ColStyles[1].BackColor = Color.LightGray;
      m_gridBorder = new GridBorder(GridBorderStyle.None);
      m_propGrid.ColStyles[1].Borders.All = m_gridBorder;
      // Checkbox cells use true.ToString() and false.ToString(), that is "True" and "False", as
      // their checked and unchecked values.
      m_propGrid.TableStyle.CheckBoxOptions = new GridCheckBoxCellInfo(true.ToString(),
        false.ToString(), "", false);
      // Toolbar clicks go to CcsPropertyContollerToolbar_ButtonClick, which ends any edit and
      // raises RefreshButtonClicked for the refresh button.
      this.m_ccsToolbar.CcsPropertyContollerToolbar.ButtonClick +=
        new ToolBarButtonClickEventHandler(this.CcsPropertyContollerToolbar_ButtonClick);
			
      // The grid does not consume Tab, Escape or Enter; Escape and Enter are instead acted on in
      // InjectKeys.
      this.m_propGrid.WantTabKey = false;
			this.m_propGrid.WantEscapeKey = false;
      this.m_propGrid.WantEnterKey = false;
      // Registers cell models under the names "EllipseText" and "ColorDropDown"; a cell style
      // whose CellType is one of these names is rendered by the matching model.
      this.m_propGrid.CellModels.Add("EllipseText", new EllipsisCellModel(this.m_propGrid.Model));
      this.m_propGrid.CellModels.Add("ColorDropDown", new GridDropDownColorUICellModelEx(this.m_propGrid.Model));
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region PublicMethods


		/// <summary>
		/// Shows a new bag, or empties the grid when newBag is null. SetController and
		/// BuildSpecList run before the grid reset so QueryRowCount and QueryCellInfo read the
		/// rebuilt spec list. The description then follows the current cell, and the description
		/// pane is sized only on the first selection unless AdjustDescriptionHeight re-arms it.
		/// </summary>
		public void SelectCcsPropertyBag(CcsPropertyBag newBag)
		{
			if(newBag == null)
			{
				m_selectedBag = null;
			}
			else
			{
				m_selectedBag = newBag;
				m_selectedBag.SetController(this);
				m_selectedBag.BuildSpecList();
			}
			CalculateColumnWidths();
			// ResetVolatileData drops the grid's cached cell styles, so every visible cell is
			// queried again through QueryCellInfo.
			m_propGrid.ResetVolatileData();
			m_propGrid.Refresh();
			m_propGrid.Invalidate();
			SetInitialHelpDescription();
		m_ccsToolbar.ResizeTitleBar();
		if(!m_AdjustedDescPaneAlready)
			AdjustDescPanelHeight ();
		}
		/// <summary>
		/// Sizes the description pane to the height left after the grid rows. With Height 512, row
		/// height 20 and 10 visible rows, the pane gets 512 - 20 * (10 + 2) = 272, raised to
		/// MinimumPanelHeight if smaller. Without a bag nothing happens and the flag stays unset,
		/// so the next selection tries again.
		/// </summary>
		private void AdjustDescPanelHeight()
		{
			int newHeight = 0;
			if(m_selectedBag != null)
			{
				newHeight = Height - (m_propGrid.RowHeights[1]) * ((m_propGrid.ViewLayout.VisibleRows)+2);
				
				if(newHeight < m_ccsDesc.MinimumPanelHeight)
				{
					m_ccsDesc.Height = m_ccsDesc.MinimumPanelHeight;
				}
				else
				{
					m_ccsDesc.Height = newHeight;
				}
				m_ccsDesc.Visible = true;
				m_ccsDesc.Refresh();
				m_AdjustedDescPaneAlready = true;
			}
			
		}
    /// <summary>
    /// Rebuilds from the current bag and repaints like SelectCcsPropertyBag, but leaves the
    /// description text and the description pane height as they are.
    /// </summary>
    public void ReselectObject()
    {
      if (m_selectedBag != null)
      {
        m_selectedBag.SetController(this);
        m_selectedBag.BuildSpecList();
      }
      CalculateColumnWidths();
      m_propGrid.ResetVolatileData();
      m_propGrid.Refresh();
      m_propGrid.Invalidate();
      m_ccsToolbar.ResizeTitleBar();
    }
		/// <summary>
		/// Same rebuild as ReselectObject, wrapped in BeginUpdate and EndUpdate so the grid defers
		/// painting until all steps are done. The Space key and the dialog button call it so the
		/// grid shows the new values.
		/// </summary>
		public void RefreshProperties()
    {
      m_propGrid.BeginUpdate();
      if( m_selectedBag != null)
      {
        m_selectedBag.SetController(this);
        m_selectedBag.BuildSpecList();
      }
      CalculateColumnWidths();
      m_propGrid.ResetVolatileData();
      m_propGrid.Refresh();
      m_propGrid.Invalidate();
      m_propGrid.EndUpdate();
      m_ccsToolbar.ResizeTitleBar();
    }

		/// <summary>
		/// ShowProperty is called on the bag before the row lookup. A negative row leaves the
		/// current cell where it is; otherwise the cell moves to that row's name column.
		/// </summary>
		public void SelectPropertySpecInGrid(CcsPropertySpec specToHighLight)
    {      
			if(m_selectedBag == null)
				return;
			m_selectedBag.ShowProperty(specToHighLight);
			int row = m_selectedBag.GetRowContainingPropertySpec(specToHighLight);
			if(row >= 0)
				m_propGrid.CurrentCell.MoveTo(row + 1,2);   // the grid's property rows start at 1      
    }
		
		/// <summary>
		/// Overload that passes Color.LightGray as the panel color, the same gray as the gutter
		/// column.
		/// </summary>
		public void SetDescriptionPanelText(String Heading, Color HeadingColor, Font HeadingFont, String Info, 
      Color InfoColor, Font InfoFont, bool revertOnNextItemSelection, bool isDelayRequired)
    {
      m_ccsDesc.SetDescriptionPanelText( Heading, HeadingColor, HeadingFont,Info, InfoColor, InfoFont, 
        Color.LightGray, revertOnNextItemSelection, isDelayRequired);
    }

    public void SetDescriptionPanelText(String Heading, Color HeadingColor, Font HeadingFont, String Info, 
      Color InfoColor, Font InfoFont, Color PanelColor, bool revertOnNextItemSelection, bool isDelayRequired)
    {
      m_ccsDesc.SetDescriptionPanelText( Heading, HeadingColor, HeadingFont,Info, InfoColor, InfoFont, 
        PanelColor, revertOnNextItemSelection, isDelayRequired);
    }

    #region Added Functions for Injected Keystrokes

    /// <summary>
    /// Handles keys forwarded by the host as Keys values cast to uint. Arrow keys, Insert and F2
    /// return true only after acting on a cell that is not being edited. Escape always returns
    /// true, and End and Home return true only when no edit is active. Space returns true only when
    /// it toggles a checkbox. Enter, Delete, PageUp, PageDown and unlisted keys return false.
    /// </summary>
    public bool InjectKeys(uint key)
    {

      // Key values defined in WinUser.h for reference

      switch (key)
      {
        case (uint)Keys.End:
          // If we're currently editing, don't treat the End key as commiting the change - 
          // let the grid control handle the End key
          if (m_propGrid.CurrentCell.IsEditing)
            return false;
          else
            return true;

        case (uint)Keys.Escape:
          // Escape pressed while editing, cancel the edit
          if (m_propGrid.CurrentCell.IsEditing)
          {
            m_propGrid.CurrentCell.CancelEdit ();
            m_propGrid.ResetVolatileData();
            m_propGrid.Refresh();
            m_propGrid.Invalidate();
          }
          return true;

        // Enter commits an active edit the same way ConfirmChanges does, but still returns false.
        case (uint)Keys.Enter:
          if (m_propGrid.CurrentCell.IsEditing)
          {
            m_propGrid.ConfirmChanges();
            m_propGrid.EndEdit();
          }
          return false;

        case (uint)Keys.Home:
          if (m_propGrid.CurrentCell.IsEditing)
            return false;
          else
            return true;

        case (uint)Keys.Delete:
          return false;

        // Toggles a checkbox property in place. The current row minus one indexes the bag, the
        // bool value is flipped, the grid is rebuilt through RefreshProperties, and the current
        // cell is moved back onto the same row at column 2.
        case (uint)Keys.Space:
          int boolRow = m_propGrid.CurrentCell.RowIndex-1 ;
          if( boolRow >=0)
          {
            CcsPropertySpec temp = m_selectedBag[boolRow];
            if(temp is CcsPropertyCheckbox)
            {
              temp.Value = !((bool)temp.Value);
              RefreshProperties();
              m_propGrid.CurrentCell.MoveTo(m_propGrid.CurrentCell.RowIndex, 2);
             return true;
            }
          }
          return false;


        case (uint)Keys.Insert:
          // Focus() must succeed before BeginEdit; if the grid cannot take focus, the key returns
          // false and no edit starts.
          if ( !m_propGrid.CurrentCell.IsEditing && m_propGrid.Focus())
          {
            m_propGrid.CurrentCell.BeginEdit ();
            return true;
          }
          else
            return false;

        case (uint)Keys.Right:
          if ( !m_propGrid.CurrentCell.IsEditing )
          {
            // The second argument is true while Control is held, read from the control's
            // ModifierKeys.
            m_propGrid.CurrentCell.MoveRight(1, (ModifierKeys & Keys.Control)== Keys.Control);
            return true;
          }
          else
            return false;

        case (uint)Keys.Left:
          if ( !m_propGrid.CurrentCell.IsEditing )
          {
            m_propGrid.CurrentCell.MoveLeft(1, (ModifierKeys & Keys.Control)== Keys.Control);
            return true;
          }
          else
            return false;

        case (uint)Keys.Up:
          if ( !m_propGrid.CurrentCell.IsEditing )
          {
            m_propGrid.CurrentCell.MoveUp(1, (ModifierKeys & Keys.Control)== Keys.Control);
            return true;
          }
          else
            return false;

        case (uint)Keys.Down:
          if ( !m_propGrid.CurrentCell.IsEditing )
          {
            m_propGrid.CurrentCell.MoveDown(1, (ModifierKeys & Keys.Control)== Keys.Control);
            return true;
          }
          else
            return false;

        case (uint)Keys.PageUp:
          return false;

        case (uint)Keys.PageDown:
          return false;

        case (uint)Keys.F2: // Edit Cell
          if ( !m_propGrid.CurrentCell.IsEditing && m_propGrid.Focus())
          {
            m_propGrid.CurrentCell.BeginEdit (true);
            return true;
          }
          else
            return false;

        default:
          return false;
      }
    }
    #endregion
    /// <summary>
    /// Commits and ends an edit in progress. Returns true only when a current cell existed and was
    /// editing, so callers can tell whether anything was saved.
    /// </summary>
    public bool ConfirmChanges()
    {
      bool bConfirmed = false;
      if (m_propGrid.CurrentCell != null && m_propGrid.CurrentCell.IsEditing)
      {
        m_propGrid.ConfirmChanges();
        m_propGrid.EndEdit();
        bConfirmed = true;
      }
      return bConfirmed;
    }
    #endregion

    #region Form Event Handlers

    /// <summary>
    /// Calls all the event handleres needed of this control
    /// </summary>
    private void SeltaRialer_Load(object sender, System.EventArgs e)
    {
      // load the image list, and expanded and contracted images to use for expanding nodes
      m_imgLst = new ImageList();
      // Images are 12 by 9 pixels. Index 0 is the expanded icon and index 1 the unexpanded one;
      // these are the indices QueryCellInfo assigns in column 1.
      m_imgLst.ImageSize = new Size(12,9);
      // create the handle now so that added images are copied into the list
      IntPtr imgLstHandle = m_imgLst.Handle;
      using (System.IO.Stream stream = this.GetType().Module.Assembly.GetManifestResourceStream("SeltaRia.Images.Expanded.bmp"))
      using (Bitmap bmp = new Bitmap(stream))
      {
        // White pixels of each bitmap are treated as transparent.
        m_imgLst.Images.Add(bmp, Color.White);
      }
      using (System.IO.Stream stream = this.GetType().Module.Assembly.GetManifestResourceStream("SeltaRia.Images.Unexpanded.bmp"))
      using (Bitmap bmp = new Bitmap(stream))
      {
        m_imgLst.Images.Add(bmp, Color.White);
      }
      // Giving the Standard base style the image list lets any cell pick a centered icon by
      // ImageIndex alone.
      GridStyleInfo myStyle = m_propGrid.BaseStylesMap[ "Standard" ].StyleInfo;
      myStyle.ImageList = m_imgLst;
      myStyle.ImageSizeMode = GridImageSizeMode.Center;

      // attach event handlers for the grid control
      m_propGrid.QueryCellInfo += new GridQueryCellInfoEventHandler(this.m_propGrid_QueryCellInfo);
      // Row and column counts come from these handlers rather than from stored data, so the grid
      // shows nothing from the bag until Load has attached them.
      m_propGrid.QueryRowCount += new GridRowColCountEventHandler(this.m_propGrid_QueryRowCount);
      m_propGrid.QueryColCount += new GridRowColCountEventHandler(this.m_propGrid_QueryColCount);
      // SaveCellInfo writes edited values back to the spec, and CurrentCellChanging blocks changes
      // to read-only value cells.
      m_propGrid.SaveCellInfo += new GridSaveCellInfoEventHandler(this.m_propGrid_SaveCellInfo);
      m_propGrid.CurrentCellCloseDropDown += new Syncfusion.Windows.Forms.PopupClosedEventHandler(this.m_propGrid_CurrentCellCloseDropDown);
      m_propGrid.CurrentCellChanging += new CancelEventHandler(this.m_propGrid_CurrentCellChanging);
      // Tooltips appear after 500 ms and are shown again with no delay when moving between cells.
      m_tooltip.InitialDelay = 500;
      m_tooltip.ReshowDelay = 0;
      m_propGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_propGrid_MouseMove);
      m_propGrid.ColWidthsChanged += new GridRowColSizeChangedEventHandler(this.m_propGrid_ColWidthsChanged);
      m_propGrid.ResizingColumns += new GridResizingColumnsEventHandler(this.m_propGrid_ResizingColumns);

      // Set Scroll Bars
      m_propGrid.HScroll = false;
      // Horizontal scrolling is off because CalculateColumnWidths fits both columns into the
      // client width; LeftColChanging also cancels any horizontal shift.
      m_propGrid.HScrollBehavior = GridScrollbarMode.Disabled;
      m_propGrid.VScroll = true;

      // Gives the toolbar a back reference to this control; the designer left it null.
      m_ccsToolbar.Controller = this;

      // Set Editing Behavior
      m_propGrid.FloatCellsMode = GridFloatCellsMode.OnCursorMove;
      // Enter does not move the current cell; InjectKeys decides what Enter does.
      m_propGrid.EnterKeyBehavior = GridDirectionType.None;

      // set the control focus to the property grid once clicked
      m_propGrid.Click +=new EventHandler(this.m_propGrid_Click);
      // A resize of the grid, not of this control, triggers SeltaRialer_Resize.
      m_propGrid.Resize +=new EventHandler(this.SeltaRialer_Resize);

      // Replaces the designer's selection flags with GridSelectionFlags.Any.
      m_propGrid.AllowSelection = GridSelectionFlags.Any;
    }

    /// <summary>
    /// Changes name and value column widths based on a percentage
    /// </summary>
    private void CalculateColumnWidths()
    {
      // Splits the free width between the name and value columns. Free width is the client width,
      // less the inner scroll bar's width when it exists and VScroll is set, less gutter column 1.
      // With client width 398, a 17 pixel bar and a 15 pixel gutter, 366 remains, and 50 percent
      // each gives 183 and 183. Integer division can leave a pixel unused.
      int width;
      int verticalScrollBarWidth = 0;

      // Query the width of the inner scrollbar.
			if ( m_propGrid.VScrollBar.InnerScrollBar != null && m_propGrid.VScroll) 
			{
				verticalScrollBarWidth = m_propGrid.ClientSize.Width - m_propGrid.VScrollBar.InnerScrollBar.Width;
			}
			else
			{
				verticalScrollBarWidth = m_propGrid.ClientSize.Width ;
			}

      width = verticalScrollBarWidth - m_propGrid.ColWidths[1];

      int nameWidth = width * m_nameColPercentage/100;
      int valueWidth = width * m_valueColPercentage/100;
      // The flag brackets the two width writes so the ColWidthsChanged events they raise are not
      // taken as user resizes.
      m_bCalcWidths = true;
      m_propGrid.ColWidths[2] = nameWidth;
      m_propGrid.ColWidths[3] = valueWidth;
      m_bCalcWidths = false;
    }

    /// <summary>
    /// Handles resizing of the property grid
    /// </summary>
    private void SeltaRialer_Resize(object sender, System.EventArgs e)
    {
      // Skipped when the grid has no width, so no column sizes are computed from an empty client
      // area.
      if (m_propGrid.Width > 0)
      {
        // An open editor is cancelled, discarding uncommitted text, before the columns change
        // width.
        if (m_propGrid.CurrentCell.IsEditing)
        {
          m_propGrid.CurrentCell.CancelEdit();
        }
        CalculateColumnWidths();
      }
    }

    #endregion

    #region Grid Event Handlers

    /// <summary>
    /// Calculate percentages for column widths
    /// </summary>
    private void m_propGrid_ColWidthsChanged(object sender, GridRowColSizeChangedEventArgs e)
    {
      //Only calculate percentage change when the user resizes not when the property bag is changed or the form is resized
      if (!m_bCalcWidths)
      {
        // Only a user resize starting at column 2 is turned into new percentages. Example: free
        // width 366, name 150 and value 216 give 150*100/366 = 40 and 216*100/366 = 59. The
        // missing 1 goes to the value column, making 60, and CalculateColumnWidths then reapplies
        // 40 and 60 percent.
        if (e.From == 2)
        {
          int verticalScrollBarWidth = 0;

          // This test uses the inner scroll bar's Visible flag, while CalculateColumnWidths uses
          // the grid's VScroll setting.
          if ( m_propGrid.VScrollBar.InnerScrollBar != null && m_propGrid.VScrollBar.InnerScrollBar.Visible)   
          {
            verticalScrollBarWidth = m_propGrid.ClientSize.Width - m_propGrid.VScrollBar.InnerScrollBar.Width;
          }
          else
          {
            verticalScrollBarWidth = m_propGrid.ClientSize.Width ;
          }

          int width = verticalScrollBarWidth - m_propGrid.ColWidths[1];

          m_nameColPercentage = (m_propGrid.ColWidths[2] *100)/(width);
          m_valueColPercentage = (m_propGrid.ColWidths[3] *100)/(width);
          int difference = 100 - (m_nameColPercentage + m_valueColPercentage);
          m_valueColPercentage = m_valueColPercentage + difference;

          CalculateColumnWidths();
        }
      }
    }

    /// <summary>
    /// Event handler for grid, called by the grid to get cell information.
    /// </summary>
    private void m_propGrid_QueryCellInfo(object sender, GridQueryCellInfoEventArgs e)
    {
      // With no bag the event is left unhandled, so the grid shows its own empty data.
      if (m_selectedBag == null)
      {
        e.Handled = false;
      }
      else if ((e.RowIndex > 0) && (e.ColIndex > 0))
      {  
        // Row r shows spec r - 1. A null spec returns without marking the event handled.
        CcsPropertySpec spec = m_selectedBag[e.RowIndex - 1];
        
        if (spec == null)
        {
          return;
        }

        switch(e.ColIndex)
        {
					//Blank column
				  case 1:
            e.Style.BackColor = Color.LightGray;
					  // Categories and nested bags both get an icon, image 0 when expanded and
					  // image 1 when collapsed; other specs get none.
					  if (spec is CcsPropertyCategory)
					  {
						  if ((spec as CcsPropertyCategory).Expanded)
						  {
							  e.Style.ImageIndex = 0;
						  }
						  else
						  {
							  e.Style.ImageIndex = 1;
						  }
					  } 
					  else if (spec is CcsNestedPropertyBag)
					  {
						  if ((spec as CcsNestedPropertyBag).Expanded)
						  {
							  e.Style.ImageIndex = 0;
						  }
						  else
						  {
							  e.Style.ImageIndex = 1;
						  }
					  }
            break;

				  // Name
				  case 2:
            // The bag's Prefix entry for this row is put in front of the name.
            string prefix=m_selectedBag.Prefix[e.RowIndex - 1];	
					  e.Style.Text= prefix;						
					  e.Style.Text+=spec.Name;
					  // A category's name cell is gray and borderless and floats into the value
					  // cell, which case 3 floods, so the category name spans both columns.
					  if (spec is CcsPropertyCategory)
					  {
						  e.Style.BackColor = Color.LightGray;
						  e.Style.Borders.All =m_gridBorder;
						  e.Style.FloatCell = true;
					  } 
            break;

				  // Value
				  case 3:
					  if (spec is CcsPropertyCategory)
					  {
						  e.Style.FloodCell = true;
					  }
					  else
					  {
						  e.Style.FloodCell = false;
					  }
            // e.Style is a property and cannot be passed by ref, so the style is copied into a
            // local, configured by the spec, and copied back.
            GridStyleInfo gStyleInfo = new GridStyleInfo();
            gStyleInfo.CopyFrom(e.Style);
					  spec.ConfigureGridCell(ref gStyleInfo);
            e.Style.CopyFrom(gStyleInfo);
            break;
        }
        // Marked handled only for data cells that have a spec, so the style built here replaces
        // the grid's stored style.
        e.Handled = true;
      }
    }

    /// <summary>
    /// Event handler for grid, called by the grid to get the number of rows. We simply get the rows from
    /// the property bag.
    /// </summary>
    private void m_propGrid_QueryRowCount(object sender, GridRowColCountEventArgs e)
    {
      if (m_selectedBag == null)
      {
        e.Count = 0;
      }
      else
      {
        // The row count is the bag's Rows after the last BuildSpecList, which is why callers
        // rebuild before resetting the grid.
        e.Count = m_selectedBag.Rows;
      }
      e.Handled = true;
    }

    /// <summary>
    /// Event handler for grid, called by the grid to get the number of columns. 3 columns, the blank, name
    /// and value columns.
    /// </summary>
    private void m_propGrid_QueryColCount(object sender, GridRowColCountEventArgs e)
    {
      // Three columns after the hidden column 0: gutter, name and value.
      e.Count = 3;
      e.Handled = true;
    }

    /// <summary>
    /// Save the cell information after the user is done interacting with the grid
    /// </summary>
    private void m_propGrid_SaveCellInfo(object sender, GridSaveCellInfoEventArgs e)
    {
      // Only edits of the current cell in the value column are written back; header cells and the
      // no-bag case are ignored.
      if( (e.ColIndex == 0 || e.RowIndex == 0) || (m_selectedBag == null) )
      {
        return;
      }
      else if ((e.ColIndex == 3) && (e.ModifyType == Syncfusion.Styles.StyleModifyType.CurrentCell))
      {
        // CellSavingInProgress on the grid is set just before the spec's SaveCellInfo runs and
        // cleared after it returns.
        m_propGrid.CellSavingInProgress = true;
        CcsPropertySpec spec = m_selectedBag[(e.RowIndex)-1];
        GridStyleInfo style = new GridStyleInfo();
        style.CopyFrom(e.Style);
        spec.SaveCellInfo(ref style);
        e.Style.CopyFrom(style);
        e.Handled = true;
        m_propGrid.CellSavingInProgress = false;
      }
    }

    /// <summary>
    /// Event used to handle clicking on the nodes or categories in order to collapse or expand them
    /// </summary>
    private void m_propGrid_CellClick(object sender, GridCellClickEventArgs e)
    {
      // Clicks in column 1 toggle categories or nested bags; other columns and header cells do
      // nothing here.
      if (((e.ColIndex == 0 || e.RowIndex == 0)) 
        || (m_selectedBag == null) )
      {
        return;
      }
      else if (e.ColIndex == 1)
      {
        CcsPropertySpec spec = m_selectedBag[(e.RowIndex)-1];
				if (spec is CcsPropertyCategory)
				{
					//The same Category may appear more than once in the grid at different levels. Therefore find all categories 
					//with similar names (but possibly in different property bags, and operate the expand operation on all of them
					//simultaneously
					CcsPropertyCategory ccsPropertySpec = spec as CcsPropertyCategory;
					// Each matching category flips its own Expanded value rather than taking the
					// clicked one's new value.
					ArrayList categories = m_selectedBag.FindCategoryWithSimilarName (ccsPropertySpec.Name);
					foreach (CcsPropertyCategory category in categories)
					{
						category.Expanded = !category.Expanded; 
					}
					// The spec list is rebuilt before ResetVolatileData so the row count and row
					// mapping match the new expansion before the grid queries again.
					m_selectedBag.BuildSpecList();
					m_propGrid.ResetVolatileData();
					m_propGrid.Refresh();
					m_propGrid.Invalidate();
					CalculateColumnWidths();
					
					// The event reports the clicked category's new state.
					CellNodeExpanded (ccsPropertySpec.Expanded, spec);
				} 
				else if (spec is CcsNestedPropertyBag)
				{
					CcsNestedPropertyBag bag = spec as CcsNestedPropertyBag;
					bag.Expanded = !bag.Expanded; 
					m_selectedBag.BuildSpecList();
					m_propGrid.ResetVolatileData();
					m_propGrid.Refresh();
					m_propGrid.Invalidate();
					CalculateColumnWidths();
					
					CellNodeExpanded(bag.Expanded, spec);
				}
      }
    }
		
		/// <summary>
		/// Calls the public event handler for when a node is expanded or collpased
		/// </summary>
		private void CellNodeExpanded(bool expanded, CcsPropertySpec propertySpec)
		{
			// True raises NodeExpanded and false raises NodeCollapsed; either is skipped when
			// nobody has subscribed.
			if (expanded)
			{
				if (NodeExpanded != null)
					NodeExpanded(this, propertySpec);
			} 
			else
			{
				if (NodeCollapsed != null)
					NodeCollapsed(this, propertySpec);
			}
		}

    /// <summary>
    /// Set the initial description for the description spec
    /// </summary>
    private void SetInitialHelpDescription()
    {
      // Shows the current row's spec description, or an empty description when there is no bag, no
      // data cell or no spec.
      if (( m_propGrid.CurrentCell.RowIndex > 0 ) && ( m_propGrid.CurrentCell.ColIndex > 0 )
        && m_selectedBag != null)
      {
        CcsPropertySpec spec = m_selectedBag[( m_propGrid.CurrentCell.RowIndex ) - 1];
        if (spec == null)
        {
          m_ccsDesc.Description = "";
          return;
        }
        m_ccsDesc.Description = spec.Description;
      }
      else
      {
        m_ccsDesc.Description = "";
      }
    }

    /// <summary>
    /// Event happens when moving from cell to cell. Used to activate the cells in the
    /// value column to be activated when there is a single click. Also switches to the
    /// value column when clicking on the name column
    /// </summary>
    private void m_propGrid_CurrentCellMoving(object sender, GridCurrentCellMovingEventArgs e)
    {
      // The target column is forced to 3, so any move lands on the value column, even a click on
      // the name.
      e.ColIndex = 3;
      if ( (e.RowIndex > 0) && (e.ColIndex > 0) )
      {
        CcsPropertySpec spec = m_selectedBag[(e.RowIndex - 1)];
        if (spec == null)
        {
          return;
        }
        m_ccsDesc.Description = spec.Description;

        if (e.ColIndex == 3)
        {
          // Read-only, category and disabled rows get no activation, so a click does not start an
          // edit; other rows start editing on a single click.
          if (  (spec.IsReadOnly) || (spec is CcsPropertyCategory) || (!spec.isEnabled)  )
          {
            m_propGrid.ActivateCurrentCellBehavior = GridCellActivateAction.None;
          }
          else
          {
            m_propGrid.ActivateCurrentCellBehavior = GridCellActivateAction.SingleClick;
          }
        }
      }
    }

		/// <summary>
		/// When there is a pop up box (in the color property) and it closes, confirm changes
		/// </summary>
		private void m_propGrid_CurrentCellCloseDropDown(object sender, Syncfusion.Windows.Forms.PopupClosedEventArgs e)
		{
			// Commits the value picked in a drop-down, such as the color drop-down, as soon as its
			// popup closes.
			m_propGrid.ConfirmChanges();
		}

		/// <summary>
		/// Event attached that fires when the current cell is changing so that we can determine wether the
		/// cell is of read only property type.
		/// </summary>
    private void m_propGrid_CurrentCellChanging(object sender, CancelEventArgs e)
    {
      // Cancels the change when the current cell is in the value column and its spec is read-only;
      // other columns, the header row and the no-bag case pass.
      int rowIndex = m_propGrid.CurrentCell.RowIndex;
      int colIndex = m_propGrid.CurrentCell.ColIndex;
      if ( (colIndex != 3) || (rowIndex == 0) || (m_selectedBag == null) )
      {
        return;
      }

      CcsPropertySpec spec = m_selectedBag[rowIndex -1];
      if (spec != null && spec.IsReadOnly == true)
      {
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Event used to provide tooltip information when hooving over the value column of the property grid
    /// </summary>
    private void m_propGrid_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      int row;
      int col;
      // The work runs only when the pointer enters a different cell, not on every pixel of
      // movement.
      if (m_propGrid.PointToRowCol( new Point( e.X , e.Y ) ,out row, out col ))
      {
        if (col != m_hooverCol || row != m_hooverRow)
        {
          m_hooverCol = col;
          m_hooverRow = row;
          // The tooltip is switched off before any new text is set, so leaving a cell hides the
          // old text.
          if (m_tooltip != null)
            if (m_tooltip.Active)
              m_tooltip.Active = false;
          if (m_selectedBag != null)
          {
            // Name and value cells of data rows show the spec's ToolTipText; the gutter and the
            // header row leave the tooltip inactive.
            if ( m_hooverRow != 0 && m_hooverCol >1)
            {
              CcsPropertySpec propertySpec = m_selectedBag[m_hooverRow - 1];
              m_tooltip.SetToolTip(m_propGrid, propertySpec.ToolTipText);
              m_tooltip.Active = true;
            }
          }
        }
      }
    }

		/// <summary>
		/// Event handler that disables the user from being able to resize the value column
		/// only the name column can be resized
		/// </summary>
		private void m_propGrid_ResizingColumns(object sender, GridResizingColumnsEventArgs e)
		{
			// Only drags whose left column is 2 are allowed, so the edge between name and value is
			// the one that moves.
			if (e.Columns.Left != 2)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Calls the function to adjust column widths if the visibility of the 
		/// scroll bar changes.
		/// </summary>
		private void InnerScrollBar_VisibleChanged(object sender, System.EventArgs e)
		{
			this.CalculateColumnWidths();		
		}

		/// <summary>
		/// Event handler for the toolbar button that checks if the refresh button was
		/// clicked and calls the public event handler if attached
		/// </summary>
		private void CcsPropertyContollerToolbar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Ending the edit first means the refresh handler runs without an open editor.
			if (m_propGrid.CurrentCell.IsEditing)
			{
				m_propGrid.CurrentCell.EndEdit();
			}
			
			if (e.Button == m_ccsToolbar.RefreshButton)
			{
			  if (RefreshButtonClicked != null)
				 RefreshButtonClicked(sender);
			}
		}

    /// <summary>
    /// Called when the user clicks on the grid. If the click lies below the last row
    /// while a cell is being edited, the edit is ended and the grid is redrawn.
    /// </summary>
    private void m_propGrid_Click(object sender, System.EventArgs e)
    {
      // The cursor position is converted to grid coordinates, and a row index above RowCount means
      // the click fell below the last row.
      System.Drawing.Point coord = m_propGrid.PointToClient(System.Windows.Forms.Cursor.Position);
      int rowIndex = -1, colIndex = -1;

      m_propGrid.ViewLayout.PointToClientRowCol(coord, out rowIndex, out colIndex, true);

      if ((m_propGrid.CurrentCell.IsEditing) && (rowIndex > m_propGrid.RowCount))
      {
        m_propGrid.CurrentCell.EndEdit();
        m_propGrid.ResetVolatileData();
        m_propGrid.Refresh();
        m_propGrid.Invalidate();
      }
    }

    /// <summary>
    /// Call the draw color routine in the color property spec.
    /// </summary>
    private void m_propGrid_DrawCell(object sender, Syncfusion.Windows.Forms.Grid.GridDrawCellEventArgs e)
    {
      int colIndex = e.ColIndex;
      int rowIndex = e.RowIndex;
      if (m_enableDrawCell)
      {
        // Only value-column cells of color specs are drawn by the spec; ColCount is used as the
        // value column index, which is 3.
        if ( (m_selectedBag != null)
        && (colIndex == m_propGrid.ColCount)
        && (rowIndex >= 1))
        {
          CcsPropertySpec spec = m_selectedBag[rowIndex - 1];
          if (spec != null && spec is CcsPropertyColor)
          {
            spec.DrawCell(sender, e, m_propGrid);
          }
        }
      }
    }

    /// <summary>
    /// Called when the dialog button (...) is pressed on the grid.
    /// </summary>
    private void m_propGrid_CellButtonClicked(object sender, Syncfusion.Windows.Forms.Grid.GridCellButtonClickedEventArgs e)
    {
      int colIndex = e.ColIndex;
      int rowIndex = e.RowIndex;
      // After a dialog spec handles its button press, the grid is rebuilt through
      // RefreshProperties so the new value shows.
      if ( (m_selectedBag != null)
        && (colIndex == m_propGrid.ColCount)
        && (rowIndex >= 1))
      {
        CcsPropertySpec spec = m_selectedBag[rowIndex - 1];
        if (spec != null && spec is CcsPropertyOpenDialog)
        {
          ((CcsPropertyOpenDialog)spec).DialogButtonPressed(sender, e);
          this.RefreshProperties();
          m_propGrid.ResetVolatileData();
          m_propGrid.Refresh();
          m_propGrid.Invalidate();
        }
      }
    }

    /// <summary>
    /// Stop propaging events
    /// </summary>
    private void m_propGrid_LeftColChanging(object sender, GridRowColIndexChangingEventArgs e)
    {
      // Cancelling every left-column change keeps the grid scrolled to its first column.
      e.Cancel = true;
    }

    /// <summary>
    /// Fix the current cell if it is negative. This is a bug in the grid object.
    /// </summary>
    private void m_propGrid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      try
      {
        // A negative current row is moved to cell 0,0 on key down, and any exception from this is
        // swallowed so key handling continues.
        if (m_propGrid.CurrentCell.RowIndex < 0)
        {
          m_propGrid.CurrentCell.MoveTo(0,0);
        }
      }
      catch
      {
        //Do nothing if there was a error.
      }
    }
    #endregion

    #region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle1 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
      Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle2 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
      Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle3 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
      Syncfusion.Windows.Forms.Grid.GridBaseStyle gridBaseStyle4 = new Syncfusion.Windows.Forms.Grid.GridBaseStyle();
			this.m_propGrid = new SeltaRia.CcsPropertyGrid();
			this.m_tooltip = new System.Windows.Forms.ToolTip(this.components);
      this.m_ccsDesc = new SeltaRia.SeltaRiaDesc();
      this.m_ccsToolbar = new SeltaRia.SeltaRiaToolbar();
      this.m_mainPanel = new System.Windows.Forms.Panel();
      this.m_splitter = new System.Windows.Forms.Splitter();
			((System.ComponentModel.ISupportInitialize)(this.m_propGrid)).BeginInit();
      this.m_mainPanel.SuspendLayout();
      this.SuspendLayout();
			// 
			// m_propGrid
			// 
			this.m_propGrid.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
			this.m_propGrid.AllowSelection = ((((Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Table | Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Cell) 
				| Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Multiple) 
				| Syncfusion.Windows.Forms.Grid.GridSelectionFlags.Shift) 
				| Syncfusion.Windows.Forms.Grid.GridSelectionFlags.AlphaBlend);
			gridBaseStyle1.Name = "Header";
			gridBaseStyle1.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
			gridBaseStyle1.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
			gridBaseStyle1.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
			gridBaseStyle1.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.None);
			gridBaseStyle1.StyleInfo.CellType = "Header";
			gridBaseStyle1.StyleInfo.Enabled = true;
			gridBaseStyle1.StyleInfo.Font.Bold = true;
			gridBaseStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(234)), ((System.Byte)(216))), System.Drawing.Color.FromArgb(((System.Byte)(203)), ((System.Byte)(199)), ((System.Byte)(184))));
			gridBaseStyle1.StyleInfo.VerticalAlignment = Syncfusion.Windows.Forms.Grid.GridVerticalAlignment.Middle;
			gridBaseStyle2.Name = "Column Header";
			gridBaseStyle2.StyleInfo.BaseStyle = "Header";
			gridBaseStyle2.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
			gridBaseStyle3.Name = "Row Header";
			gridBaseStyle3.StyleInfo.BaseStyle = "Header";
			gridBaseStyle3.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
			gridBaseStyle3.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.White);
			gridBaseStyle4.Name = "Standard";
			gridBaseStyle4.StyleInfo.Borders.Bottom = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Standard, System.Drawing.SystemColors.WindowFrame);
			gridBaseStyle4.StyleInfo.Borders.Left = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Standard, System.Drawing.SystemColors.WindowFrame);
			gridBaseStyle4.StyleInfo.Borders.Right = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Standard, System.Drawing.SystemColors.WindowFrame);
			gridBaseStyle4.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Standard, System.Drawing.SystemColors.WindowFrame);
			gridBaseStyle4.StyleInfo.Font.Facename = "Tahoma";
			gridBaseStyle4.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
			this.m_propGrid.BaseStylesMap.AddRange(new Syncfusion.Windows.Forms.Grid.GridBaseStyle[] {
																																																							gridBaseStyle1,
																																																							gridBaseStyle2,
																																																							gridBaseStyle3,
																																																							gridBaseStyle4});
			this.m_propGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_propGrid.CellSavingInProgress = false;
			this.m_propGrid.ColCount = 3;
			this.m_propGrid.ColHiddenEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColHidden[] {
																																																			 new Syncfusion.Windows.Forms.Grid.GridColHidden(0)});
			this.m_propGrid.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
																																																	 new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
																																																	 new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 15)});
			this.m_propGrid.ControllerOptions = ((Syncfusion.Windows.Forms.Grid.GridControllerOptions)((((Syncfusion.Windows.Forms.Grid.GridControllerOptions.DragDrop | Syncfusion.Windows.Forms.Grid.GridControllerOptions.MouseDown) 
				| Syncfusion.Windows.Forms.Grid.GridControllerOptions.MouseMove) 
				| Syncfusion.Windows.Forms.Grid.GridControllerOptions.SelectCols)));
			this.m_propGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_propGrid.DragSelectedCellsMouseButtonsMask = ((System.Windows.Forms.MouseButtons)(0));
			this.m_propGrid.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.m_propGrid.ListBoxSelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.m_propGrid.Location = new System.Drawing.Point(2, 32);
			this.m_propGrid.MinResizeColSize = 81;
			this.m_propGrid.Name = "m_propGrid";
			this.m_propGrid.Properties.BackgroundColor = System.Drawing.Color.Transparent;
			this.m_propGrid.Properties.ResizingCellsLinesColor = System.Drawing.SystemColors.Control;
			this.m_propGrid.RefreshCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridRefreshCurrentCellBehavior.Hide;
			this.m_propGrid.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSiblingsAndInner | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll));
			this.m_propGrid.RowCount = 0;
			this.m_propGrid.RowHiddenEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHidden[] {
																																																			 new Syncfusion.Windows.Forms.Grid.GridRowHidden(0)});
			this.m_propGrid.SelectCellsMouseButtonsMask = ((System.Windows.Forms.MouseButtons)(1048576));
			this.m_propGrid.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.GotFocus;
			this.m_propGrid.Size = new System.Drawing.Size(398, 403);
			this.m_propGrid.SmartSizeBox = false;
			this.m_propGrid.TabIndex = 0;
			this.m_propGrid.Text = "gridControl1";
			this.m_propGrid.VerticalThumbTrack = true;
			this.m_propGrid.CellButtonClicked += new Syncfusion.Windows.Forms.Grid.GridCellButtonClickedEventHandler(this.m_propGrid_CellButtonClicked);
			this.m_propGrid.DrawCell += new Syncfusion.Windows.Forms.Grid.GridDrawCellEventHandler(this.m_propGrid_DrawCell);
			this.m_propGrid.CellClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.m_propGrid_CellClick);
			this.m_propGrid.CurrentCellMoving += new Syncfusion.Windows.Forms.Grid.GridCurrentCellMovingEventHandler(this.m_propGrid_CurrentCellMoving);
			this.m_propGrid.LeftColChanging += new Syncfusion.Windows.Forms.Grid.GridRowColIndexChangingEventHandler(this.m_propGrid_LeftColChanging);
			this.m_propGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_propGrid_KeyDown);
			// 
			// m_ccsDesc
			// 
			this.m_ccsDesc.BackColor = System.Drawing.SystemColors.Control;
			this.m_ccsDesc.Description = "";
			this.m_ccsDesc.DescriptionIconVisibility = false;
			this.m_ccsDesc.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_ccsDesc.DockPadding.Bottom = 1;
			this.m_ccsDesc.DockPadding.Top = 1;
      this.m_ccsDesc.Location = new System.Drawing.Point(2, 438);
			this.m_ccsDesc.Name = "m_ccsDesc";
			this.m_ccsDesc.Size = new System.Drawing.Size(398, 72);
			this.m_ccsDesc.TabIndex = 2;
			this.m_ccsDesc.TabStop = false;
			// 
      // m_ccsToolbar
			// 
			this.m_ccsToolbar.Controller = null;
			this.m_ccsToolbar.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_ccsToolbar.DockPadding.Bottom = 3;
			this.m_ccsToolbar.DockPadding.Top = 3;
			this.m_ccsToolbar.Location = new System.Drawing.Point(2, 0);
			this.m_ccsToolbar.Name = "m_ccsToolbar";
			this.m_ccsToolbar.RefreshButtonVisibility = true;
			this.m_ccsToolbar.Size = new System.Drawing.Size(398, 32);
			this.m_ccsToolbar.TabIndex = 4;
			this.m_ccsToolbar.TabStop = false;
			this.m_ccsToolbar.Title = "Title";
			this.m_ccsToolbar.TitleItalic = false;
      // 
      // m_mainPanel
      // 
      this.m_mainPanel.Controls.Add(this.m_propGrid);
      this.m_mainPanel.Controls.Add(this.m_splitter);
      this.m_mainPanel.Controls.Add(this.m_ccsToolbar);
      this.m_mainPanel.Controls.Add(this.m_ccsDesc);
      this.m_mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_mainPanel.DockPadding.Bottom = 2;
      this.m_mainPanel.DockPadding.Left = 2;
      this.m_mainPanel.DockPadding.Right = 2;
      this.m_mainPanel.Location = new System.Drawing.Point(0, 0);
      this.m_mainPanel.Name = "m_mainPanel";
      this.m_mainPanel.Size = new System.Drawing.Size(402, 512);
      this.m_mainPanel.TabIndex = 5;
      // 
      // m_splitter
      // 
      this.m_splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.m_splitter.Location = new System.Drawing.Point(2, 435);
      this.m_splitter.Name = "m_splitter";
      this.m_splitter.Size = new System.Drawing.Size(398, 3);
      this.m_splitter.TabIndex = 5;
      this.m_splitter.TabStop = false;
      // 
			// SeltaRialer
			// 
      this.Controls.Add(this.m_mainPanel);
			this.Name = "SeltaRialer";
			this.Size = new System.Drawing.Size(402, 512);
			this.Load += new System.EventHandler(this.SeltaRialer_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_propGrid)).EndInit();
      this.m_mainPanel.ResumeLayout(false);
      this.ResumeLayout(false);

		}
		#endregion
	}
}
