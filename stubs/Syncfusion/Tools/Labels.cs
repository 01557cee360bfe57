// Stand-in for Syncfusion's tools: labels and panel with brush backgrounds and 3D borders, and a label that follows its control.
using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
    // Paints BackgroundColor behind the text; setting BackColor makes it a plain brush of that colour.
    public class GradientLabel : Label
    {
        BrushInfo background = BrushInfo.Empty;
        Border3DStyle border = Border3DStyle.Flat;
        Border3DSide sides;
        public GradientLabel() { SetStyle(ControlStyles.ResizeRedraw, true); }
        public BrushInfo BackgroundColor { get => background; set { background = value ?? BrushInfo.Empty; Invalidate(); } }
        public Border3DSide BorderSides { get => sides; set { sides = value; Invalidate(); } }
        public new Border3DStyle BorderStyle { get => border; set { border = value; Invalidate(); } }

        public override Color BackColor { get => base.BackColor; set { base.BackColor = value; BackgroundColor = new BrushInfo(value); } }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (background.IsEmpty) base.OnPaintBackground(e); else background.Fill(e.Graphics, ClientRectangle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (background.IsEmpty) base.OnPaint(e);
            else
            {
                int a = (int)TextAlign;
                var flags = TextFormatFlags.WordBreak | ((a & 0x222) != 0 ? TextFormatFlags.HorizontalCenter : (a & 0x444) != 0 ? TextFormatFlags.Right : TextFormatFlags.Left)
                    | ((a & 0x70) != 0 ? TextFormatFlags.VerticalCenter : (a & 0x700) != 0 ? TextFormatFlags.Bottom : TextFormatFlags.Top);
                background.Fill(e.Graphics, ClientRectangle);
                if (Image != null) DrawImage(e.Graphics, Image, ClientRectangle, ImageAlign);
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, flags);
            }
            if (sides != 0) ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, border, sides);
        }
    }

    // Draws its single border in BorderColor.
    public class GradientPanel : Panel
    {
        BorderStyle style;
        public GradientPanel() { SetStyle(ControlStyles.ResizeRedraw, true); }
        public Color BorderColor { get; set; } = Color.Black;
        public new BorderStyle BorderStyle
        {
            get => style;
            set { style = value; base.BorderStyle = value == BorderStyle.FixedSingle ? BorderStyle.None : value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (style == BorderStyle.FixedSingle) ControlPaint.DrawBorder(e.Graphics, ClientRectangle, BorderColor, ButtonBorderStyle.Solid);
        }
    }

    // Keeps itself at (DX, DY) from the top-left of LabeledControl.
    public class AutoLabel : Label
    {
        Control labeled;
        int dx, dy;
        public int DX { get => dx; set { dx = value; Follow(); } }
        public int DY { get => dy; set { dy = value; Follow(); } }
        public Control LabeledControl
        {
            get => labeled;
            set
            {
                if (labeled != null) labeled.LocationChanged -= OnLabeledMoved;
                labeled = value;
                if (labeled != null) labeled.LocationChanged += OnLabeledMoved;
                Follow();
            }
        }

        void OnLabeledMoved(object sender, EventArgs e) => Follow();
        void Follow() { if (labeled != null) Location = new Point(labeled.Left + dx, labeled.Top + dy); }
    }
}
