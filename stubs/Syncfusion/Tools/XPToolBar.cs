// Stand-in for Syncfusion's tools: toolbar of clickable bar items, over the WinForms ToolStrip.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
    [Flags] public enum BarStyle { None = 0 }

    public class Bar
    {
        /// <summary>
        /// Every argument is dropped here; Syncfusion's Bar keeps them, its name as BarName.
        /// </summary>
        public Bar(object manager, string barName, BarStyle style, object parent, object tag) { }
    }

    public class BarItem : Component
    {
        internal readonly ToolStripButton Button = new ToolStripButton { DisplayStyle = ToolStripItemDisplayStyle.Image };
        ImageList images;
        int imageIndex = -1;
        public BarItem() { Button.Click += (s, e) => Click?.Invoke(this, e); }
        public event EventHandler Click;
        public bool Enabled { get => Button.Enabled; set => Button.Enabled = value; }
        public string Tooltip { get => Button.ToolTipText; set => Button.ToolTipText = value; }
        public ImageList ImageList { get => images; set { images = value; ShowImage(); } }
        public int ImageIndex { get => imageIndex; set { imageIndex = value; ShowImage(); } }
        public ImageList LargeImageList { get; set; }
        public int CategoryIndex { get; set; }
        public string ID { get; set; }

        void ShowImage() => Button.Image = images != null && imageIndex >= 0 && imageIndex < images.Images.Count ? images.Images[imageIndex] : null;
    }

    public class BarItems : Collection<BarItem>
    {
        readonly ToolStrip strip;
        internal BarItems(ToolStrip strip) { this.strip = strip; }
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, BarItem item) { base.InsertItem(index, item); strip.Items.Insert(index, item.Button); }
    }

    public class XPToolBar : ToolStrip
    {
        public XPToolBar() { Items = new BarItems(this); GripStyle = ToolStripGripStyle.Hidden; }
        public Bar Bar { get; set; }
        public new BarItems Items { get; }
        public bool ThemesEnabled { get; set; }
    }
}
