// Stand-in for the Syncfusion grid: cell models, renderers, cell buttons and the drop-down container.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Syncfusion.Styles;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridCellModelCollection
    {
        readonly GridModel m;
        readonly Dictionary<string, GridCellModelBase> map = new Dictionary<string, GridCellModelBase>(StringComparer.OrdinalIgnoreCase);
        internal GridCellModelCollection(GridModel m) { this.m = m; }
        public void Add(string name, GridCellModelBase model) => map[name] = model;
        public GridCellModelBase this[string name]
        {
            get
            {
                if (name != null && map.TryGetValue(name, out var x)) return x;
                switch (name)
                {
                    case "Static": x = new GridStaticCellModel(m); break;
                    case "Header": case "ColumnHeaderCell": x = new GridHeaderCellModel(m); break;
                    case "CheckBox": x = new GridCheckBoxCellModel(m); break;
                    case "ComboBox": x = new GridComboBoxCellModel(m); break;
                    default: return name == "TextBox" || name == null ? map["TextBox"] = new GridTextBoxCellModel(m) : this["TextBox"];
                }
                return map[name] = x;
            }
        }
    }

    [Serializable]
    public class GridCellModelBase
    {
        GridCellRendererBase renderer;
        protected GridCellModelBase(GridModel grid) { Model = grid; }
        protected GridCellModelBase(SerializationInfo info, StreamingContext context) { }
        public GridModel Model { get; }
        public bool AllowFloating { get; set; } = true;
        public Size ButtonBarSize { get; set; }
        public virtual GridCellRendererBase CreateRenderer(GridControlBase control) => new GridStaticCellRenderer(control, this);
        internal GridCellRendererBase GetRenderer(GridControlBase g) => renderer != null && renderer.Grid == g ? renderer : renderer = CreateRenderer(g);
        protected virtual Size OnQueryPrefferedClientSize(Graphics g, int rowIndex, int colIndex, GridStyleInfo style, GridQueryBounds queryBounds)
        {
            var sz = Size.Ceiling(g.MeasureString(style.CellType == "CheckBox" ? style.Description : style.Text, style.Font.GdipFont));
            if (style.ImageList != null && style.ImageIndex >= 0) sz.Width += style.ImageList.ImageSize.Width + 2;
            return sz;
        }
        internal Size QueryPreferredClientSize(Graphics g, int r, int c, GridStyleInfo s) => OnQueryPrefferedClientSize(g, r, c, s, GridQueryBounds.Both);
    }

    [Serializable]
    public class GridStaticCellModel : GridCellModelBase
    {
        public GridStaticCellModel(GridModel grid) : base(grid) { }
        protected GridStaticCellModel(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
    [Serializable]
    public class GridHeaderCellModel : GridStaticCellModel
    {
        public GridHeaderCellModel(GridModel grid) : base(grid) { }
        public override GridCellRendererBase CreateRenderer(GridControlBase control) => new GridHeaderCellRenderer(control, this);
    }
    [Serializable]
    public class GridSortColumnHeaderCellModel : GridHeaderCellModel
    {
        public GridSortColumnHeaderCellModel(GridModel grid) : base(grid) { }
    }
    [Serializable]
    public class GridTextBoxCellModel : GridCellModelBase
    {
        public GridTextBoxCellModel(GridModel grid) : base(grid) { }
        protected GridTextBoxCellModel(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public override GridCellRendererBase CreateRenderer(GridControlBase control) => new GridTextBoxCellRenderer(control, this);
    }
    [Serializable]
    public class GridDropDownCellModel : GridTextBoxCellModel
    {
        public GridDropDownCellModel(GridModel grid) : base(grid) { }
        protected GridDropDownCellModel(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public override GridCellRendererBase CreateRenderer(GridControlBase control) => new GridDropDownCellRenderer(control, this);
    }
    [Serializable]
    public class GridComboBoxCellModel : GridTextBoxCellModel
    {
        public GridComboBoxCellModel(GridModel grid) : base(grid) { }
        public override GridCellRendererBase CreateRenderer(GridControlBase control) => new GridComboBoxCellRenderer(control, this);
    }
    [Serializable]
    public class GridCheckBoxCellModel : GridCellModelBase
    {
        public GridCheckBoxCellModel(GridModel grid) : base(grid) { }
        public override GridCellRendererBase CreateRenderer(GridControlBase control) => new GridCheckBoxCellRenderer(control, this);
        protected override Size OnQueryPrefferedClientSize(Graphics g, int r, int c, GridStyleInfo s, GridQueryBounds q)
        { var sz = base.OnQueryPrefferedClientSize(g, r, c, s, q); return new Size(sz.Width + 17, Math.Max(sz.Height, 13)); }
    }

    public class GridCellRendererBase
    {
        readonly List<GridCellButton> buttons = new List<GridCellButton>();
        string text = "", orig = "";
        bool loading;
        static readonly Color GridLine = Color.FromArgb(208, 208, 208);

        public GridCellRendererBase(GridControlBase grid, GridCellModelBase cellModel) { Grid = grid; Model = cellModel; }
        public GridControlBase Grid { get; }
        public GridCellModelBase Model { get; }
        public GridCurrentCell CurrentCell => Grid.CurrentCell;
        public int RowIndex => CurrentCell.RowIndex;
        public int ColIndex => CurrentCell.ColIndex;
        public Control Control { get; protected set; }
        public virtual string ControlText
        {
            get => Control != null && CurrentCell.EditRenderer == this ? Control.Text : text;
            set { if (Control != null && CurrentCell.EditRenderer == this) Control.Text = value; else text = value; }
        }
        internal List<GridCellButton> Buttons => buttons;
        public void AddButton(GridCellButton button) { button.Index = buttons.Count; buttons.Add(button); }

        public virtual void OnPrepareViewStyleInfo(GridPrepareViewStyleInfoEventArgs e) { }
        protected virtual Rectangle OnLayout(int rowIndex, int colIndex, GridStyleInfo style, Rectangle innerBounds, Rectangle[] buttonsBounds)
        {
            var bs = Model.ButtonBarSize;
            int w = bs.Width > 0 ? bs.Width / buttons.Count : Math.Min(18, innerBounds.Height + 2), h = bs.Height > 0 ? Math.Min(bs.Height, innerBounds.Height) : innerBounds.Height;
            for (int i = buttons.Count - 1, x = innerBounds.Right; i >= 0; i--) { x -= w; buttonsBounds[i] = new Rectangle(x, innerBounds.Top, w, h); }
            innerBounds.Width -= w * buttons.Count;
            return innerBounds;
        }
        bool ButtonsShown(int r, int c, GridStyleInfo s)
        {
            if (buttons.Count == 0) return false;
            switch (s.ShowButtons)
            {
                case GridShowButtons.Show: return true;
                case GridShowButtons.ShowCurrentRow: return r == CurrentCell.RowIndex;
                case GridShowButtons.ShowCurrentCell: return r == CurrentCell.RowIndex && c == CurrentCell.ColIndex;
            }
            return false;
        }
        internal Rectangle Layout(int r, int c, GridStyleInfo s, Rectangle cell, out Rectangle[] bb)
        {
            var inner = Rectangle.FromLTRB(cell.Left + 1, cell.Top + 1, cell.Right - 1, cell.Bottom - 1);
            bb = new Rectangle[buttons.Count];
            return ButtonsShown(r, c, s) ? OnLayout(r, c, s, inner, bb) : inner;
        }
        internal virtual Rectangle TextRect(int r, int c, GridStyleInfo s, Rectangle cell) => Layout(r, c, s, cell, out _);
        internal GridCellButton ButtonAt(int r, int c, GridStyleInfo s, Rectangle cell, Point p, out Rectangle bounds)
        {
            Layout(r, c, s, cell, out var bb);
            for (int i = 0; i < bb.Length; i++) if (bb[i].Contains(p)) { bounds = bb[i]; return buttons[i]; }
            bounds = Rectangle.Empty;
            return null;
        }

        public void Draw(Graphics g, Rectangle cellRect, int rowIndex, int colIndex, GridStyleInfo style)
        {
            style.Interior.Fill(g, cellRect);
            var b = style.Borders;
            Line(g, b.Right, cellRect.Right - 1, cellRect.Top, cellRect.Right - 1, cellRect.Bottom - 1, true);
            Line(g, b.Bottom, cellRect.Left, cellRect.Bottom - 1, cellRect.Right - 1, cellRect.Bottom - 1, true);
            Line(g, b.Left, cellRect.Left, cellRect.Top, cellRect.Left, cellRect.Bottom - 1, false);
            Line(g, b.Top, cellRect.Left, cellRect.Top, cellRect.Right - 1, cellRect.Top, false);
            var tr = Layout(rowIndex, colIndex, style, cellRect, out var bb);
            OnDraw(g, tr, rowIndex, colIndex, style);
            for (int i = 0; i < bb.Length; i++) if (!bb[i].IsEmpty) buttons[i].Draw(g, bb[i], style);
        }
        static void Line(Graphics g, GridBorder b, int x1, int y1, int x2, int y2, bool byDefault)
        {
            if (b != null && b.Style == GridBorderStyle.Standard) b = null;
            if (b == null && !byDefault || b != null && b.Style == GridBorderStyle.None) return;
            using (var p = new Pen(b == null ? GridLine : b.Color, b?.Width ?? 1))
            {
                switch (b?.Style)
                {
                    case GridBorderStyle.Dotted: p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot; break;
                    case GridBorderStyle.Dashed: p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash; break;
                    case GridBorderStyle.DashDot: p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot; break;
                    case GridBorderStyle.DashDotDot: p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot; break;
                }
                g.DrawLine(p, x1, y1, x2, y2);
            }
        }
        protected virtual void OnDraw(Graphics g, Rectangle clientRectangle, int rowIndex, int colIndex, GridStyleInfo style) => DrawText(g, clientRectangle, style, style.Text);
        internal static void DrawText(Graphics g, Rectangle r, GridStyleInfo s, string text)
        {
            var il = s.ImageList; int ii = s.ImageIndex;
            if (il != null && ii >= 0 && ii < il.Images.Count)
            {
                var sz = il.ImageSize;
                if (s.ImageSizeMode == GridImageSizeMode.Center && string.IsNullOrEmpty(text)) { var cr = GridUtil.CenterInRect(r, sz); il.Draw(g, cr.X, cr.Y, ii); return; }
                il.Draw(g, r.Left + 1, r.Top + (r.Height - sz.Height) / 2, ii);
                r = Rectangle.FromLTRB(r.Left + sz.Width + 3, r.Top, r.Right, r.Bottom);
            }
            if (string.IsNullOrEmpty(text) || r.Width <= 0) return;
            using (var sf = new StringFormat())
            using (var br = new SolidBrush(s.TextColor))
            {
                var ta = s.TextAlign;
                var ha = ta == GridTextAlign.Default ? s.HorizontalAlignment : ta == GridTextAlign.Left ? GridHorizontalAlignment.Left : ta == GridTextAlign.Right ? GridHorizontalAlignment.Right : GridHorizontalAlignment.Center;
                sf.Alignment = ha == GridHorizontalAlignment.Left ? StringAlignment.Near : ha == GridHorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Far;
                var va = s.VerticalAlignment;
                sf.LineAlignment = va == GridVerticalAlignment.Top ? StringAlignment.Near : va == GridVerticalAlignment.Middle ? StringAlignment.Center : StringAlignment.Far;
                sf.Trimming = s.Trimming;
                if (!s.WrapText) sf.FormatFlags |= StringFormatFlags.NoWrap;
                g.DrawString(text, s.Font.GdipFont, br, r, sf);
            }
        }

        public bool IsReadOnly() => RowIndex < 0 || Grid.Model.GetStyle(RowIndex, ColIndex, false).ReadOnly;
        public bool NotifyCurrentCellChanging() { var e = new CancelEventArgs(); Grid.OnCurrentCellChanging(e); return !e.Cancel; }
        public void NotifyCurrentCellChanged() => Grid.OnCurrentCellChanged(EventArgs.Empty);

        // Editing: a renderer with an editor control shows it over the current cell while it is edited.
        internal virtual bool CanEdit => false;
        internal virtual Control MakeEditor() => null;
        internal virtual void LoadEditor(GridStyleInfo s) => Control.Text = s.Text;
        internal void InitEditor(int r, int c, GridStyleInfo s)
        {
            text = s.Text;
            if (Control == null && (Control = MakeEditor()) != null)
            {
                Control.Visible = false;
                Grid.Controls.Add(Control);
                Control.KeyDown += (o, e) => { Grid.EditorKeyDown(e); if (e.Handled) e.SuppressKeyPress = true; };
                Control.KeyUp += (o, e) => Grid.EditorKeyUp(e);
                EventHandler changed = (o, e) => { if (!loading) CurrentCell.Modified(); };
                Control.TextChanged += changed;
                if (Control is ComboBox cb) cb.SelectedIndexChanged += changed;
            }
            if (Control == null) return;
            loading = true;
            Control.Font = s.Font.GdipFont; Control.ForeColor = s.TextColor;
            var bc = s.Interior.BackColor; Control.BackColor = bc.IsEmpty || bc.A < 255 ? SystemColors.Window : bc;
            LoadEditor(s);
            orig = Control.Text;
            if (Control is TextBoxBase tb) { if (Grid.ActivateCurrentCellBehavior == GridCellActivateAction.PositionCaret) tb.SelectionStart = tb.TextLength; else tb.SelectAll(); }
            loading = false;
        }
        internal void ShowEditor(bool focus) { if (Control == null) return; Control.Visible = true; Control.BringToFront(); if (focus) Control.Focus(); }
        internal void HideEditor() { if (Control != null) Control.Visible = false; }
        internal virtual void PlaceEditor(Rectangle r) { if (Control == null) return; Control.Visible = !r.IsEmpty && CurrentCell.IsEditing; if (!r.IsEmpty) Control.Bounds = r; }
        internal void RevertEditor() { loading = true; Control.Text = orig; loading = false; }
        internal virtual void TypeChar(char ch) { if (Control is TextBoxBase tb) { tb.Text = ch.ToString(); tb.SelectionStart = 1; } }
        internal virtual bool IsDroppedDown => false;
        internal virtual void CloseDropDown(PopupCloseType t) { }
        internal virtual void OnClick(int r, int c, MouseEventArgs e, GridStyleInfo s, bool wasCurrent)
        {
            if (CurrentCell.RowIndex != r || CurrentCell.ColIndex != c) return;
            var b = Grid.ActivateCurrentCellBehavior;
            if (b == GridCellActivateAction.ClickOnCell || b == GridCellActivateAction.PositionCaret || b == GridCellActivateAction.SelectAll || b == GridCellActivateAction.SetCurrent && wasCurrent)
                CurrentCell.BeginEdit(true);
        }
        internal virtual void OnButtonClicked(int r, int c, GridCellButton b) => Grid.OnCellButtonClicked(new GridCellButtonClickedEventArgs(r, c, b.Index, b));
    }

    public class GridStaticCellRenderer : GridCellRendererBase
    {
        public GridStaticCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }
    }

    public class GridHeaderCellRenderer : GridStaticCellRenderer
    {
        public GridHeaderCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }
        protected override void OnDraw(Graphics g, Rectangle r, int rowIndex, int colIndex, GridStyleInfo style)
        {
            if (style.CellAppearance == GridCellAppearance.Raised) ControlPaint.DrawBorder3D(g, r, Border3DStyle.RaisedInner);
            if (style.Tag is ListSortDirection d && style.CellType == "ColumnHeaderCell" && r.Width > 12)
            {
                int x = r.Right - 10, y = r.Top + r.Height / 2;
                var pts = d == ListSortDirection.Ascending ? new[] { new Point(x, y + 2), new Point(x + 8, y + 2), new Point(x + 4, y - 2) } : new[] { new Point(x, y - 2), new Point(x + 8, y - 2), new Point(x + 4, y + 2) };
                g.FillPolygon(SystemBrushes.ControlDark, pts);
                r.Width -= 12;
            }
            var text = style.Text;
            if (text.Length == 0 && (rowIndex == 0 ? colIndex > 0 && Grid.NumberedColHeaders : colIndex == 0 && Grid.NumberedRowHeaders)) text = (rowIndex == 0 ? colIndex : rowIndex).ToString();
            DrawText(g, r, style, text);
        }
    }

    public class GridTextBoxControl : TextBox
    {
        public GridTextBoxControl() { BorderStyle = BorderStyle.None; AutoSize = false; }
        protected override bool IsInputKey(Keys keyData) => (keyData & Keys.KeyCode) == Keys.Tab || (keyData & Keys.KeyCode) == Keys.Enter || (keyData & Keys.KeyCode) == Keys.Escape || base.IsInputKey(keyData);
    }
    public class GridListBoxControl : ListBox { }

    public class GridTextBoxCellRenderer : GridStaticCellRenderer
    {
        public GridTextBoxCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }
        internal override bool CanEdit => true;
        internal override Control MakeEditor() => new GridTextBoxControl();
    }

    /// <summary>
    /// In Syncfusion, the combo box cell renderer derives from the drop-down cell renderer and
    /// shows its choices as a list in a popup container. Here it derives from the text box renderer
    /// and edits with a WinForms ComboBox, whose own list is the drop-down.
    /// </summary>
    public class GridComboBoxCellRenderer : GridTextBoxCellRenderer
    {
        readonly GridCellButton arrow;
        PopupCloseType? closing; bool committed;
        public GridComboBoxCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { AddButton(arrow = new GridDropDownButton(this)); }
        ComboBox Combo => (ComboBox)Control;
        internal override Control MakeEditor()
        {
            var cb = new ComboBox { FlatStyle = FlatStyle.Flat };
            cb.SelectionChangeCommitted += (s, e) => committed = true;
            cb.DropDown += (s, e) =>
            {
                var a = new GridCurrentCellShowingDropDownEventArgs(cb.Size);
                Grid.RaiseCurrentCellShowingDropDown(a);
                if (a.Cancel) Grid.BeginInvoke((Action)(() => { closing = PopupCloseType.Canceled; cb.DroppedDown = false; }));
            };
            cb.DropDownClosed += (s, e) =>
            {
                var t = closing ?? (committed ? PopupCloseType.Done : PopupCloseType.Canceled);
                closing = null; committed = false;
                Grid.OnCurrentCellCloseDropDown(new PopupClosedEventArgs(t));
            };
            return cb;
        }
        internal override void LoadEditor(GridStyleInfo s)
        {
            var cb = Combo; cb.Items.Clear();
            if (s.ChoiceList != null) foreach (var x in s.ChoiceList) cb.Items.Add(x);
            cb.DropDownStyle = s.ExclusiveChoiceList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            if (s.ExclusiveChoiceList) cb.SelectedIndex = cb.Items.IndexOf(s.Text); else cb.Text = s.Text;
        }
        internal override Rectangle TextRect(int r, int c, GridStyleInfo s, Rectangle cell) => Rectangle.FromLTRB(cell.Left + 1, cell.Top + 1, cell.Right - 1, cell.Bottom - 1);
        internal override void TypeChar(char ch)
        {
            if (Combo.DropDownStyle != ComboBoxStyle.DropDownList) { Combo.Text = ch.ToString(); Combo.SelectionStart = 1; return; }
            foreach (var x in Combo.Items) if (x.ToString().StartsWith(ch.ToString(), StringComparison.CurrentCultureIgnoreCase)) { Combo.SelectedItem = x; break; }
        }
        internal override bool IsDroppedDown => Control != null && Control.Visible && Combo.DroppedDown;
        internal override void CloseDropDown(PopupCloseType t) { if (IsDroppedDown) { closing = t; Combo.DroppedDown = false; } }
        internal override void OnButtonClicked(int r, int c, GridCellButton b)
        {
            if (b != arrow) base.OnButtonClicked(r, c, b);
            else if (CurrentCell.BeginEdit(true)) Combo.DroppedDown = true;
        }
    }

    public class GridDropDownCellRenderer : GridTextBoxCellRenderer
    {
        GridCellButton button;
        bool closingExplicit;
        public GridDropDownCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { AddButton(button = new GridDropDownButton(this)); }
        public GridCellButton DropDownButton
        {
            get => button;
            set { int i = Buttons.IndexOf(button); button = value; if (i >= 0) { value.Index = i; Buttons[i] = value; } else AddButton(value); }
        }
        public GridDropDownContainer DropDownContainer { get; private set; }
        protected virtual void InitializeDropDownContainer()
        {
            var c = DropDownContainer = new GridDropDownContainer { ParentControl = Grid, Size = new Size(200, 200) };
            c.BeforePopup += DropDownContainerShowingDropDown;
            c.Popup += DropDownContainerShowedDropDown;
            c.CloseUp += (s, e) => { if (!closingExplicit) ChildClosing(null, e.PopupCloseType); };
        }
        public virtual void DropDownContainerShowingDropDown(object sender, CancelEventArgs e)
        {
            var a = new GridCurrentCellShowingDropDownEventArgs(DropDownContainer.Size);
            Grid.RaiseCurrentCellShowingDropDown(a);
            if (a.Cancel) e.Cancel = true; else DropDownContainer.Size = a.Size;
        }
        public virtual void DropDownContainerShowedDropDown(object sender, EventArgs e) => NotifyShowedDropDown();
        public virtual void DropDownContainerCloseDropDown(object sender, PopupClosedEventArgs e)
        {
            closingExplicit = true;
            try { DropDownContainer?.HidePopup(e.PopupCloseType); } finally { closingExplicit = false; }
        }
        public virtual void ChildClosing(IPopupChild childUI, PopupCloseType popupCloseType)
        {
            var a = new PopupClosedEventArgs(popupCloseType);
            if (IsDroppedDown) DropDownContainerCloseDropDown(childUI, a);
            Grid.OnCurrentCellCloseDropDown(a);
        }
        public void NotifyShowedDropDown() => Grid.Invalidate();
        internal override bool IsDroppedDown => DropDownContainer?.IsShowing == true;
        internal override void CloseDropDown(PopupCloseType t) { if (IsDroppedDown) ChildClosing(null, t); }
        internal override void OnButtonClicked(int r, int c, GridCellButton b)
        {
            if (b != button) { base.OnButtonClicked(r, c, b); return; }
            CurrentCell.BeginEdit(false);
            if (DropDownContainer == null) InitializeDropDownContainer();
            var rect = Grid.CellRect(r, c);
            DropDownContainer.ShowPopup(Grid.PointToScreen(new Point(rect.Left, rect.Bottom)));
        }
    }

    public class GridDropDownContainer : PopupControlContainer { }

    public class GridCheckBoxCellRenderer : GridCellRendererBase
    {
        public GridCheckBoxCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }
        static Rectangle Box(Rectangle r, GridStyleInfo s)
        {
            var h = s.HorizontalAlignment; var v = s.VerticalAlignment;
            int x = h == GridHorizontalAlignment.Left ? r.Left + 2 : h == GridHorizontalAlignment.Center && string.IsNullOrEmpty(s.Description) ? r.Left + (r.Width - 13) / 2 : h == GridHorizontalAlignment.Right ? r.Right - 15 : r.Left + 2;
            int y = v == GridVerticalAlignment.Top ? r.Top + 2 : v == GridVerticalAlignment.Bottom ? r.Bottom - 15 : r.Top + (r.Height - 13) / 2;
            return new Rectangle(x, y, 13, 13);
        }
        static bool IsChecked(GridStyleInfo s) => s.CellValue is bool b ? b : string.Equals(s.Text, s.CheckBoxOptions.CheckedValue, StringComparison.OrdinalIgnoreCase);
        protected override void OnDraw(Graphics g, Rectangle r, int rowIndex, int colIndex, GridStyleInfo style)
        {
            var box = Box(r, style);
            var st = (IsChecked(style) ? ButtonState.Checked : ButtonState.Normal) | (style.CheckBoxOptions.FlatLook ? ButtonState.Flat : 0) | (style.Enabled ? 0 : ButtonState.Inactive);
            ControlPaint.DrawCheckBox(g, box, st);
            DrawText(g, Rectangle.FromLTRB(box.Right + 3, r.Top, r.Right, r.Bottom), style, style.Description);
        }
        internal override void OnClick(int r, int c, MouseEventArgs e, GridStyleInfo s, bool wasCurrent)
        {
            var box = Box(TextRect(r, c, s, Grid.CellRect(r, c)), s); box.Inflate(2, 2);
            if (box.Contains(e.Location)) Toggle(r, c, s, e);
        }
        internal bool Toggle(int r, int c, GridStyleInfo s, MouseEventArgs e)
        {
            var a = new GridCellClickEventArgs(r, c, e);
            Grid.OnCheckBoxClick(a);
            if (a.Cancel || s.ReadOnly || !s.Enabled || !NotifyCurrentCellChanging()) return true;
            var o = s.CheckBoxOptions;
            Grid.Model.ChangeCell(r, c, new Dictionary<string, object> { ["CellValue"] = IsChecked(s) ? o.UncheckedValue : o.CheckedValue }, StyleModifyType.CurrentCell);
            NotifyCurrentCellChanged();
            return true;
        }
    }

    public class GridCellButton
    {
        bool pushed;
        public GridCellButton(GridCellRendererBase control) { Renderer = control; }
        public GridCellRendererBase Renderer { get; }
        public GridControlBase Grid => Renderer.Grid;
        public string Text { get; set; } = "";
        internal int Index;
        public virtual void MouseDown(MouseEventArgs e, GridCellHitTestInfo ht) { pushed = true; Grid.InvalidateCell(ht.RowIndex, ht.ColIndex); }
        public virtual void MouseMove(MouseEventArgs e, GridCellHitTestInfo ht) { }
        public virtual void MouseUp(MouseEventArgs e, GridCellHitTestInfo ht)
        {
            bool click = pushed && ht.CellButtonBounds.Contains(e.Location);
            pushed = false;
            Grid.InvalidateCell(ht.RowIndex, ht.ColIndex);
            if (click) Renderer.OnButtonClicked(ht.RowIndex, ht.ColIndex, this);
        }
        public virtual void CancelMode(GridCellHitTestInfo ht) { pushed = false; }
        public virtual Cursor GetCursor(GridCellHitTestInfo ht) => null;
        internal virtual void Draw(Graphics g, Rectangle r, GridStyleInfo s)
        {
            ControlPaint.DrawButton(g, r, pushed ? ButtonState.Pushed : ButtonState.Normal);
            if (!string.IsNullOrEmpty(Text))
                using (var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    g.DrawString(Text, Grid.Font, SystemBrushes.ControlText, r, sf);
        }
    }

    internal class GridDropDownButton : GridCellButton
    {
        public GridDropDownButton(GridCellRendererBase r) : base(r) { }
        internal override void Draw(Graphics g, Rectangle r, GridStyleInfo s) => ControlPaint.DrawComboButton(g, r, ButtonState.Normal);
    }
}
