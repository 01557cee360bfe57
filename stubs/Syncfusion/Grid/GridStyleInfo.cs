// Stand-in for the Syncfusion grid: cell styles (sparse values layered over base styles, written through to the grid).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridStyleInfoStore
    {
        internal readonly Dictionary<string, object> v;
        internal GridStyleInfoStore(Dictionary<string, object> src) { v = new Dictionary<string, object>(src); }
    }

    public class GridStyleInfo
    {
        internal Dictionary<string, object> v = new Dictionary<string, object>();
        internal Action<string, object> changed;   // write-through to the cell this style was read from
        internal Font defFont;
        GridFontInfo font; GridBordersInfo borders;

        public GridStyleInfo() { }
        public GridStyleInfo(GridStyleInfo s) { v = new Dictionary<string, object>(s.v); defFont = s.defFont; }

        internal T G<T>(string k, T d) => v.TryGetValue(k, out var o) && o is T t ? t : d;
        internal void S(string k, object o) { v[k] = o; changed?.Invoke(k, o); }
        internal void Merge(Dictionary<string, object> src) { foreach (var p in src) v[p.Key] = p.Value; }

        public object CellValue
        {
            get
            {
                var o = G<object>("CellValue", null); var t = CellValueType;
                if (o is string s && t != null && t != typeof(string) && s.Length > 0)
                    try { return TypeDescriptor.GetConverter(t).ConvertFromString(s); } catch { }
                return o;
            }
            set => S("CellValue", value);
        }
        public Type CellValueType { get => G<Type>("CellValueType", null); set => S("CellValueType", value); }
        public string Text
        {
            get { var o = CellValue; return o == null ? "" : o as string ?? TypeDescriptor.GetConverter(o).ConvertToString(o); }
            set => S("CellValue", value);
        }
        public object Tag { get => G<object>("Tag", null); set => S("Tag", value); }
        public bool HasTag => v.ContainsKey("Tag");
        public string CellTipText { get => G("CellTipText", ""); set => S("CellTipText", value); }
        public string CellType { get => G("CellType", "TextBox"); set => S("CellType", value); }
        public string BaseStyle { get => G<string>("BaseStyle", null); set => S("BaseStyle", value); }
        public string Description { get => G("Description", ""); set => S("Description", value); }
        public Color TextColor { get => G("TextColor", SystemColors.WindowText); set => S("TextColor", value); }
        public BrushInfo Interior { get => G<BrushInfo>("Interior", null) ?? new BrushInfo(SystemColors.Window); set => S("Interior", value); }
        public Color BackColor { get => Interior.BackColor; set => S("Interior", new BrushInfo(value)); }
        public bool ReadOnly { get => G("ReadOnly", false); set => S("ReadOnly", value); }
        public bool Enabled { get => G("Enabled", true); set => S("Enabled", value); }
        public bool Clickable { get => G("Clickable", true); set => S("Clickable", value); }
        public bool WrapText { get => G("WrapText", true); set => S("WrapText", value); }
        public bool FloatCell { get => G("FloatCell", false); set => S("FloatCell", value); }
        public bool FloodCell { get => G("FloodCell", false); set => S("FloodCell", value); }
        public bool TriState { get => G("TriState", false); set => S("TriState", value); }
        public bool ExclusiveChoiceList { get => G("ExclusiveChoiceList", false); set => S("ExclusiveChoiceList", value); }
        public StringCollection ChoiceList { get => G<StringCollection>("ChoiceList", null); set => S("ChoiceList", value); }
        public int ImageIndex { get => G("ImageIndex", -1); set => S("ImageIndex", value); }
        public ImageList ImageList { get => G<ImageList>("ImageList", null); set => S("ImageList", value); }
        public GridImageSizeMode ImageSizeMode { get => G("ImageSizeMode", GridImageSizeMode.Normal); set => S("ImageSizeMode", value); }
        public GridShowButtons ShowButtons { get => G("ShowButtons", GridShowButtons.Show); set => S("ShowButtons", value); }
        public GridTextAlign TextAlign { get => G("TextAlign", GridTextAlign.Default); set => S("TextAlign", value); }
        public GridHorizontalAlignment HorizontalAlignment { get => G("HorizontalAlignment", GridHorizontalAlignment.Left); set => S("HorizontalAlignment", value); }
        public GridVerticalAlignment VerticalAlignment { get => G("VerticalAlignment", GridVerticalAlignment.Top); set => S("VerticalAlignment", value); }
        public StringTrimming Trimming { get => G("Trimming", StringTrimming.None); set => S("Trimming", value); }
        public GridCellAppearance CellAppearance { get => G("CellAppearance", GridCellAppearance.Flat); set => S("CellAppearance", value); }
        public GridCheckBoxCellInfo CheckBoxOptions
        {
            get { var o = G<GridCheckBoxCellInfo>("CheckBoxOptions", null); if (o == null) v["CheckBoxOptions"] = o = new GridCheckBoxCellInfo(); return o; }
            set => S("CheckBoxOptions", value);
        }
        public GridFontInfo Font
        {
            get => font ?? (font = new GridFontInfo(this));
            set { foreach (var p in value.owner.v) if (p.Key.StartsWith("Font.")) S(p.Key, p.Value); }
        }
        public GridBordersInfo Borders => borders ?? (borders = new GridBordersInfo(this));
        public GridStyleInfoStore Store => new GridStyleInfoStore(v);

        public void CopyFrom(GridStyleInfo s) { foreach (var p in new List<KeyValuePair<string, object>>(s.v)) S(p.Key, p.Value); }
        public void EndUpdate() { }
    }

    public class GridFontInfo
    {
        internal readonly GridStyleInfo owner;
        internal GridFontInfo(GridStyleInfo owner) { this.owner = owner; }
        public GridFontInfo(Font f)
        {
            owner = new GridStyleInfo();
            Facename = f.Name; Size = f.Size; Unit = f.Unit;
            Bold = f.Bold; Italic = f.Italic; Underline = f.Underline; Strikeout = f.Strikeout;
        }
        Font Def => owner.defFont ?? Control.DefaultFont;
        public string Facename { get => owner.G("Font.Facename", Def.Name); set => owner.S("Font.Facename", value); }
        public float Size { get => owner.G("Font.Size", Def.Size); set => owner.S("Font.Size", value); }
        public GraphicsUnit Unit { get => owner.G("Font.Unit", Def.Unit); set => owner.S("Font.Unit", value); }
        public bool Bold { get => owner.G("Font.Bold", Def.Bold); set => owner.S("Font.Bold", value); }
        public bool Italic { get => owner.G("Font.Italic", Def.Italic); set => owner.S("Font.Italic", value); }
        public bool Underline { get => owner.G("Font.Underline", Def.Underline); set => owner.S("Font.Underline", value); }
        public bool Strikeout { get => owner.G("Font.Strikeout", Def.Strikeout); set => owner.S("Font.Strikeout", value); }
        public FontStyle FontStyle
        {
            get => (Bold ? FontStyle.Bold : 0) | (Italic ? FontStyle.Italic : 0) | (Underline ? FontStyle.Underline : 0) | (Strikeout ? FontStyle.Strikeout : 0);
            set { Bold = (value & FontStyle.Bold) != 0; Italic = (value & FontStyle.Italic) != 0; Underline = (value & FontStyle.Underline) != 0; Strikeout = (value & FontStyle.Strikeout) != 0; }
        }
        static readonly Dictionary<string, Font> cache = new Dictionary<string, Font>();
        public Font GdipFont
        {
            get
            {
                string key = Facename + "|" + Size + "|" + (int)FontStyle + "|" + Unit;
                lock (cache) { if (!cache.TryGetValue(key, out var f)) cache[key] = f = new Font(Facename, Size, FontStyle, Unit); return f; }
            }
        }
    }

    public class GridBorder
    {
        public GridBorder() : this(GridBorderStyle.Standard) { }
        public GridBorder(GridBorderStyle style) : this(style, SystemColors.ControlDark) { }
        public GridBorder(GridBorderStyle style, Color color) : this(style, color, GridBorderWeight.Thin) { }
        public GridBorder(GridBorderStyle style, Color color, GridBorderWeight weight) { Style = style; Color = color; Weight = weight; }
        public GridBorderStyle Style { get; } public Color Color { get; } public GridBorderWeight Weight { get; }
        internal int Width => Weight <= GridBorderWeight.Thin ? 1 : (int)Weight;
    }

    public class GridBordersInfo
    {
        readonly GridStyleInfo owner;
        internal GridBordersInfo(GridStyleInfo owner) { this.owner = owner; }
        public GridBorder Left { get => owner.G<GridBorder>("Borders.Left", null); set => owner.S("Borders.Left", value); }
        public GridBorder Right { get => owner.G<GridBorder>("Borders.Right", null); set => owner.S("Borders.Right", value); }
        public GridBorder Top { get => owner.G<GridBorder>("Borders.Top", null); set => owner.S("Borders.Top", value); }
        public GridBorder Bottom { get => owner.G<GridBorder>("Borders.Bottom", null); set => owner.S("Borders.Bottom", value); }
        public GridBorder All { get => Left; set { Left = value; Right = value; Top = value; Bottom = value; } }
    }

    public class GridCheckBoxCellInfo
    {
        public GridCheckBoxCellInfo() : this("True", "False", "", false) { }
        public GridCheckBoxCellInfo(string checkedValue, string uncheckedValue, string indetermValue, bool flatLook)
        { CheckedValue = checkedValue; UncheckedValue = uncheckedValue; IndetermValue = indetermValue; FlatLook = flatLook; }
        public string CheckedValue { get; set; } public string UncheckedValue { get; set; } public string IndetermValue { get; set; } public bool FlatLook { get; set; }
    }

    public class GridBaseStyle
    {
        public GridBaseStyle() { }
        internal GridBaseStyle(string name) { Name = name; }
        public string Name { get; set; }
        public GridStyleInfo StyleInfo { get; } = new GridStyleInfo();
    }

    public class GridBaseStylesMap
    {
        internal readonly Dictionary<string, GridBaseStyle> map = new Dictionary<string, GridBaseStyle>();
        public GridBaseStyle this[string name] { get { if (!map.TryGetValue(name, out var s)) map[name] = s = new GridBaseStyle(name); return s; } }
        public void AddRange(GridBaseStyle[] styles) { foreach (var s in styles) map[s.Name] = s; }
    }

    public class GridRangeStyle
    {
        public GridRangeInfo Range { get; set; } = GridRangeInfo.Table();
        public GridStyleInfo StyleInfo { get; set; } = new GridStyleInfo();
    }
    public class GridRangeStyleCollection : List<GridRangeStyle>
    {
        public new void AddRange(IEnumerable<GridRangeStyle> a) => base.AddRange(a);
    }
    public class GridColWidth { public GridColWidth(int index, int width) { Index = index; Width = width; } public int Index { get; } public int Width { get; } }
    public class GridColHidden { public GridColHidden(int index) { Index = index; } public int Index { get; } }
    public class GridRowHidden { public GridRowHidden(int index) { Index = index; } public int Index { get; } }
}
