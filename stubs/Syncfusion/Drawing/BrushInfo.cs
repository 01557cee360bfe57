// Stand-in for Syncfusion's tools: brush description (solid or two-colour gradient), gradient styles, colour text.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Syncfusion.Drawing
{
    /// <summary>
    /// Syncfusion's GradientStyle also has path gradients such as PathEllipse and PathRectangle.
    /// This stub keeps only None and the four linear directions, so Fill can map each one to a
    /// LinearGradientMode.
    /// </summary>
    public enum GradientStyle { None, Horizontal, Vertical, ForwardDiagonal, BackwardDiagonal }

    /// <summary>
    /// Syncfusion's BrushInfo can also describe hatch pattern brushes. This stub holds only a solid
    /// colour or a two-colour linear gradient.
    /// </summary>
    public class BrushInfo
    {
        public static readonly BrushInfo Empty = new BrushInfo();
        public BrushInfo() { }
        public BrushInfo(Color color) { BackColor = color; }
        public BrushInfo(GradientStyle style, Color from, Color to) { GradientStyle = style; BackColor = from; ForeColor = to; }
        public Color BackColor { get; }
        public Color ForeColor { get; }
        public GradientStyle GradientStyle { get; }
        public bool IsEmpty => BackColor.IsEmpty && ForeColor.IsEmpty;

        public void Fill(Graphics g, Rectangle r)
        {
            if (IsEmpty || r.Width <= 0 || r.Height <= 0) return;
            if (GradientStyle == GradientStyle.None || ForeColor.IsEmpty)
                using (var b = new SolidBrush(BackColor)) g.FillRectangle(b, r);
            else
            {
                var mode = GradientStyle == GradientStyle.Horizontal ? LinearGradientMode.Horizontal : GradientStyle == GradientStyle.Vertical ? LinearGradientMode.Vertical
                    : GradientStyle == GradientStyle.ForwardDiagonal ? LinearGradientMode.ForwardDiagonal : LinearGradientMode.BackwardDiagonal;
                using (var b = new LinearGradientBrush(r, BackColor, ForeColor, mode)) g.FillRectangle(b, r);
            }
        }
    }

    public static class ColorConvert
    {
        // Named colours by name, others as "R, G, B" (alpha first when not opaque), as ColorConverter reads them.
        public static string ColorToString(Color c, bool useNames)
        {
            if (useNames && c.IsNamedColor) return c.Name;
            return (c.A == 255 ? "" : c.A + ", ") + c.R + ", " + c.G + ", " + c.B;
        }
    }
}
