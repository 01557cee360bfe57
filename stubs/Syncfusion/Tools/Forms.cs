// Stand-in for Syncfusion's tools: base popup types, colour palette and small shared enums.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
    public enum PopupCloseType { Done, Canceled, Deactivated }
    public enum AccelerateScrollingBehavior { None, Slow, Medium, Fast }
    public interface IPopupChild { }

    public class PopupClosedEventArgs : EventArgs
    {
        public PopupClosedEventArgs(PopupCloseType popupCloseType) { PopupCloseType = popupCloseType; }
        public PopupCloseType PopupCloseType { get; }
    }
    public delegate void PopupClosedEventHandler(object sender, PopupClosedEventArgs e);

    // A panel shown in a drop-down window; raises BeforePopup (cancelable, may resize), Popup, and CloseUp once per close.
    public class PopupControlContainer : Panel, IPopupChild
    {
        ToolStripDropDown host;
        ToolStripControlHost item;
        PopupCloseType? closing;
        public Control ParentControl { get; set; }
        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup;
        public event PopupClosedEventHandler CloseUp;
        public bool IsShowing => host != null && host.Visible;

        public void ShowPopup(Point screenLocation)
        {
            var e = new CancelEventArgs();
            BeforePopup?.Invoke(this, e);
            if (e.Cancel) return;
            if (host == null)
            {
                host = new ToolStripDropDown { AutoSize = false, Padding = Padding.Empty, DropShadowEnabled = false };
                item = new ToolStripControlHost(this) { AutoSize = false, Margin = Padding.Empty, Padding = Padding.Empty };
                host.Items.Add(item);
                host.Closed += (s, a) =>
                {
                    var t = closing ?? (a.CloseReason == ToolStripDropDownCloseReason.Keyboard ? PopupCloseType.Canceled : PopupCloseType.Deactivated);
                    closing = null;
                    CloseUp?.Invoke(this, new PopupClosedEventArgs(t));
                };
            }
            item.Size = Size;
            host.Size = Size;
            host.Show(screenLocation);
            Popup?.Invoke(this, EventArgs.Empty);
        }

        public void HidePopup(PopupCloseType popupCloseType)
        {
            if (!IsShowing) return;
            closing = popupCloseType;
            host.Close(ToolStripDropDownCloseReason.CloseCalled);
        }

        public void FocusParent() => ParentControl?.Focus();

        protected override void Dispose(bool disposing)
        {
            if (disposing && host != null) { item.Control.Parent = null; host.Dispose(); host = null; }
            base.Dispose(disposing);
        }
    }

    // A palette of the named colours; a click picks one and raises ColorSelected.
    public class ColorUIControl : Control
    {
        const int PerRow = 12;
        /// <summary>
        /// Only named, opaque, non-system colours are offered, in one grid of 12 per row;
        /// Syncfusion's ColorUIControl also has tabs of system and custom colours.
        /// </summary>
        static readonly Color[] colors = Enum.GetValues(typeof(KnownColor)).Cast<KnownColor>().Select(Color.FromKnownColor)
            .Where(c => !c.IsSystemColor && c.A == 255).ToArray();
        Color selected = Color.Empty;

        public ColorUIControl() { SetStyle(ControlStyles.ResizeRedraw, true); }
        public event EventHandler ColorSelected;
        public Color SelectedColor { get => selected; set { selected = value; Invalidate(); } }

        Rectangle Cell(int i)
        {
            int rows = (colors.Length + PerRow - 1) / PerRow, w = Math.Max(2, (Width - 2) / PerRow), h = Math.Max(2, (Height - 2) / rows);
            return new Rectangle(1 + i % PerRow * w, 1 + i / PerRow * h, w, h);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(SystemColors.Control);
            for (int i = 0; i < colors.Length; i++)
            {
                var r = Cell(i);
                r.Inflate(-2, -2);
                using (var b = new SolidBrush(colors[i])) e.Graphics.FillRectangle(b, r);
                e.Graphics.DrawRectangle(colors[i].ToArgb() == selected.ToArgb() ? Pens.Black : SystemPens.ControlDark, r);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            for (int i = 0; i < colors.Length; i++)
                if (Cell(i).Contains(e.Location)) { SelectedColor = colors[i]; ColorSelected?.Invoke(this, EventArgs.Empty); return; }
        }
    }
}

namespace Syncfusion.GridHelperClasses
{
    internal class Unused { }
}
