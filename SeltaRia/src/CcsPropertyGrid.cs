/*
 * Supplies the grid and its custom cells. The grid cancels every cell click while an outside
 * caller has set its saving flag. Each cell model creates its own renderer. The ellipsis renderer
 * takes a 20-pixel strip at the right of the cell for its button. The colour renderer shows a
 * colour picker in the drop-down and writes the chosen colour back into the cell as text when the
 * drop-down closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.Serialization;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace SeltaRia
{
    /// <summary>
    /// Grid control that ignores cell clicks while a cell is being saved.
    /// </summary>
    public class CcsPropertyGrid : Syncfusion.Windows.Forms.Grid.GridControl
    {
        #region Variables

        /// <summary>
        /// Variable and Property for determining when saving is taking place to prevent focus changing on renderers.
        /// </summary>
        private bool m_bCellSavingInProgress = false;
        /// <summary>
        /// Set by outside code around a save; the grid never clears it, so it must be reset or
        /// clicks stay blocked.
        /// </summary>
        public bool CellSavingInProgress
        {
            set { m_bCellSavingInProgress = value; }
            get { return m_bCellSavingInProgress; }
        }

        #endregion Variables

        #region Constructor/Destructor
        /// <summary>
        /// Constructor
        /// </summary>
        public CcsPropertyGrid()
        {
            // Set this property to true to make Visual Style buttons, checkbuttons, radiobuttons draw correctly
            ScrollControl.DiscardPaintMessagesAfterBeginUpdate = true;
        }
        #endregion Constructor/Destructor

        #region Event Implementation

        protected override void OnCellClick(GridCellClickEventArgs e)
        {
            if (m_bCellSavingInProgress == true)
            {
                // Cancelling and returning before base means no click processing or click event
                // takes place while a save is running.
                e.Cancel = true;
                return;
            }

            base.OnCellClick(e);
        }
        #endregion Event Implementation
    }

    [Serializable]
    public class EllipsisCellModel : GridTextBoxCellModel
    {
        protected EllipsisCellModel(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Only the deserialization path sets the button bar size; it matches the 20-pixel
            // button the renderer lays out.
            ButtonBarSize = new Size(20, 20);
        }

        public EllipsisCellModel(GridModel grid)
            : base(grid)
        {
        }

        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new EllipsisCellRenderer(control, this);
        }

        protected override Size OnQueryPrefferedClientSize(Graphics g, int rowIndex, int colIndex, GridStyleInfo style, GridQueryBounds GridQueryBounds)
        {
            Size sizeText = base.OnQueryPrefferedClientSize(g, rowIndex, colIndex, style, GridQueryBounds);
            // Leaves room for the ellipsis button, e.g. text measured at 80 × 16 gives a preferred
            // size of 100 × 16.
            int buttonsWidth = 20;
            return new Size(sizeText.Width + buttonsWidth, sizeText.Height);
        }
    }

    public class EllipsisCellRenderer : GridTextBoxCellRenderer
    {
        public EllipsisCellRenderer(GridControlBase grid, GridTextBoxCellModel cellModel)
            : base(grid, cellModel)
        {
            // The single button added here becomes buttonsBounds[0] in OnLayout.
            AddButton(new EllipsisCellButton(this));
        }

        public override void OnPrepareViewStyleInfo(GridPrepareViewStyleInfoEventArgs e)
        {
            // Base is not called, so these values replace the cell's own style each time a cell is
            // drawn; buttons show only on the current row.
            e.Style.ShowButtons = GridShowButtons.ShowCurrentRow;
            e.Style.Clickable = true;
            e.Style.TextAlign = GridTextAlign.Left;
            e.Style.VerticalAlignment = GridVerticalAlignment.Middle;
            e.Style.WrapText = false;
        }
        
        /// <summary>
        /// Worked example: inner bounds X 0, width 120. The button area spans 100 to 120, the 20 ×
        /// 20 button is centred in it, and 100 pixels are returned for the text.
        /// </summary>
        protected override Rectangle OnLayout(int rowIndex, int colIndex, GridStyleInfo style,
            Rectangle innerBounds, Rectangle[] buttonsBounds)
        {
            // allocate space for button
            Rectangle buttonBarArea = Rectangle.FromLTRB(innerBounds.Right - 20, innerBounds.Top, innerBounds.Right, innerBounds.Bottom);

            // get buttons area
            Size sizeButton = new Size(20, 20);
            buttonsBounds[0] = GridUtil.CenterInRect(buttonBarArea, sizeButton);

            // remove button space from cell
            innerBounds.Width -= 20;

            return innerBounds;
        }
    }

    [Serializable()]
    public class GridDropDownColorUICellModelEx : GridDropDownCellModel
    {
        public GridDropDownColorUICellModelEx(GridModel grid) :
            base(grid)
        {
            // Stops cell text from floating over neighbouring empty cells.
            AllowFloating = false;
        }

        protected GridDropDownColorUICellModelEx(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }

        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new GridDropDownColorUICellRendererEx(control, this);
        }
    }

    /// <summary>
    /// Drop down cell renderer that shows a color picker.
    /// </summary>
    public class GridDropDownColorUICellRendererEx : GridDropDownCellRenderer
    {
        private ColorUIControl colorUI;

        public GridDropDownColorUICellRendererEx(GridControlBase grid, GridCellModelBase cellModel) :
            base(grid, cellModel)
        {
            // Replace dropdown button from Base class with "..." ellipses button for the Color dialog window
            base.DropDownButton = new GridCellButton(this);
            // Replacing DropDownButton here, before the drop-down is used, means the cell shows
            // this button in place of the base arrow.
            this.DropDownButton.Text = "...";
        }

        protected override void InitializeDropDownContainer()
        {
            base.InitializeDropDownContainer();

            // Create, Initialize, and Add the ColorUIControl to the DropDownContainer
            colorUI = new ColorUIControl();
            this.colorUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorUI.Visible = true;
            // Picking a colour closes the drop-down at once with Done, which leads to
            // ChildClosing.
            this.colorUI.ColorSelected += new System.EventHandler(this.ColorUIColorSelected);
            this.DropDownContainer.Controls.Add(colorUI);
        }

        public override void DropDownContainerShowingDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Size dropDownControlSize = new Size(210, 230);

            // Hard code the size of the ColorUI control. Can Override this on the renderer. 
            GridCurrentCellShowingDropDownEventArgs args = new GridCurrentCellShowingDropDownEventArgs(dropDownControlSize);
            // Event handlers may cancel the drop-down or change args.Size; the container takes
            // whatever size is left after they run.
            this.Grid.RaiseCurrentCellShowingDropDown(args);

            if (args.Cancel)
            {
                e.Cancel = true;
                return;
            }

            DropDownContainer.Size = args.Size;
        }

        public override void DropDownContainerShowedDropDown(object sender, EventArgs e)
        {
            DropDownContainer.FocusParent();
            this.NotifyShowedDropDown();
        }

        public override void ChildClosing(IPopupChild childUI, PopupCloseType popupCloseType)
        {
            // Kept when the close is not Done or the cell is read-only, so such a close leaves
            // the cell's existing text in place.
            string text = CurrentCell.Renderer.ControlText;

            if (popupCloseType == PopupCloseType.Done && !IsReadOnly())
            {
                // If the change is refused, this returns before closing the drop-down or calling
                // base, so the popup stays open.
                if (!this.NotifyCurrentCellChanging())
                    return;

                text = Syncfusion.Drawing.ColorConvert.ColorToString(colorUI.SelectedColor, true);

                this.NotifyCurrentCellChanged();
            }

            this.DropDownContainerCloseDropDown(childUI, new PopupClosedEventArgs(popupCloseType));

            // Set after the container is closed; the invalidation below repaints the cell with the
            // new text.
            CurrentCell.Renderer.ControlText = text;

            this.Grid.InvalidateRange(GridRangeInfo.Cell(this.RowIndex, this.ColIndex));
            base.ChildClosing(childUI, popupCloseType);
        }

        private void ColorUIColorSelected(object sender, EventArgs e)
        {
            CurrentCell.CloseDropDown(PopupCloseType.Done);
        }
    }
}
