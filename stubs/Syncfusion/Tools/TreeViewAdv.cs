// Stand-in for Syncfusion's tools: tree view with a root node, paths, sorting and multi-select, over the WinForms TreeView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
    public enum TreeSelectionMode { Single, Multiple }
    public class TreeViewAdvCancelableSelectionEventArgs : CancelEventArgs { }
    public delegate void TreeNodeAdvBeforeSelectEventHandler(object sender, TreeViewAdvCancelableSelectionEventArgs args);

    public class TreeNodeAdvStyleInfo
    {
        public BrushInfo Background { get; set; } = BrushInfo.Empty;
        public bool EnsureDefaultOptionedChild { get; set; }
        public bool ShowCheckBox { get; set; }
        public bool ThemesEnabled { get; set; }
    }

    public class StyleNamePair
    {
        public StyleNamePair(string name, TreeNodeAdvStyleInfo style) { Name = name; Style = style; }
        public string Name { get; }
        public TreeNodeAdvStyleInfo Style { get; }
    }
    public class StyleNamePairCollection : List<StyleNamePair> { }

    public class ToolTipAdv : Control
    {
        public BrushInfo BackgroundColor { get; set; } = BrushInfo.Empty;
        public Border3DStyle Border3DStyle { get; set; }
        public ButtonBorderStyle BorderSingle { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public bool IgnoreKeys { get; set; }
        public int RestrictWidth { get; set; }
    }

    public class TreeNodeAdv : TreeNode
    {
        readonly TreeViewAdv rootOf;
        TreeNodeAdvCollection nodes;
        int[] left = new int[0];
        public TreeNodeAdv() { }
        public TreeNodeAdv(string text) : base(text) { }
        internal TreeNodeAdv(TreeViewAdv tree) { rootOf = tree; }

        public new TreeNodeAdvCollection Nodes => nodes ?? (nodes = new TreeNodeAdvCollection(rootOf != null ? rootOf.BaseNodes : base.Nodes));
        public new TreeNodeAdv Parent => (TreeNodeAdv)base.Parent ?? (TreeView as TreeViewAdv)?.Root;
        public new TreeNodeAdv FirstNode => Nodes.Count > 0 ? Nodes[0] : null;
        public bool HasChildren => Nodes.Count > 0;
        public new string FullPath => rootOf != null ? "" : base.FullPath;
        public new bool IsSelected => TreeView is TreeViewAdv t && t.SelectedNodes.Contains(this);
        public int[] LeftImageIndices
        {
            get => left;
            // Only the first index is shown, as the base node's image; Syncfusion's TreeNodeAdv
            // draws each image listed in LeftImageIndices.
            set { left = value ?? new int[0]; ImageIndex = SelectedImageIndex = left.Length > 0 ? left[0] : -1; }
        }
        public TreeNodeAdvStyleInfo ChildStyle { get; } = new TreeNodeAdvStyleInfo();
        public bool EnsureDefaultOptionedChild { get; set; }
        public bool Optioned { get; set; }

        // The selected node hands the selection, with its events, to the next node, else the one before, else its parent.
        public new void Remove()
        {
            if (TreeView is TreeViewAdv tree && tree.SelectedNode == this) tree.SelectedNode = (TreeNodeAdv)(NextNode ?? PrevNode ?? base.Parent);
            base.Remove();
        }
    }

    public class TreeNodeAdvCollection : IEnumerable
    {
        readonly TreeNodeCollection inner;
        internal TreeNodeAdvCollection(TreeNodeCollection inner) { this.inner = inner; }
        public int Count => inner.Count;
        public TreeNodeAdv this[int index] => (TreeNodeAdv)inner[index];
        public int Add(TreeNodeAdv node) => inner.Add(node);
        public void AddRange(TreeNodeAdv[] nodes) => inner.AddRange(nodes);
        // Removes the nodes without selecting each next one on the way; a selection among them is dropped.
        public void Clear()
        {
            var tree = inner.Count > 0 ? inner[0].TreeView as TreeViewAdv : null;
            if (tree == null) { inner.Clear(); return; }
            tree.suppress++;
            try { inner.Clear(); if (tree.SelectedNode?.TreeView != tree) tree.SetBaseSelection(null); }
            finally { tree.suppress--; }
        }
        public void RemoveAt(int index) => inner.RemoveAt(index);
        public IEnumerator GetEnumerator() => inner.GetEnumerator();
        public void Sort() => Sort(SortOrder.Ascending);

        // Sorts this level by text; the tree's selection is kept and no selection events are raised.
        public void Sort(SortOrder order)
        {
            var all = inner.Cast<TreeNodeAdv>().ToArray();
            if (order == SortOrder.None || all.Length < 2) return;
            var sorted = (order == SortOrder.Ascending ? all.OrderBy(n => n.Text, StringComparer.CurrentCulture) : all.OrderByDescending(n => n.Text, StringComparer.CurrentCulture)).ToArray();
            if (sorted.SequenceEqual(all)) return;
            var tree = all[0].TreeView as TreeViewAdv;
            var selected = tree?.SelectedNode;
            if (tree != null) tree.suppress++;
            try
            {
                inner.Clear();
                inner.AddRange(sorted);
                if (tree != null && selected?.TreeView == tree) tree.SetBaseSelection(selected);
            }
            finally { if (tree != null) tree.suppress--; }
        }
    }

    public class SelectedNodesCollection : IEnumerable
    {
        readonly TreeViewAdv tree;
        readonly List<TreeNodeAdv> list = new List<TreeNodeAdv>();
        internal SelectedNodesCollection(TreeViewAdv tree) { this.tree = tree; }
        List<TreeNodeAdv> Live { get { list.RemoveAll(n => n.TreeView != tree); return list; } }
        public int Count => Live.Count;
        public TreeNodeAdv this[int index] => Live[index];
        public bool Contains(TreeNodeAdv node) => Live.Contains(node);
        public IEnumerator GetEnumerator() => Live.GetEnumerator();

        public void Add(TreeNodeAdv node)
        {
            if (Contains(node)) return;
            Toggle(node);
            if (list.Count == 1) tree.SetBaseSelection(node);
        }

        public void Clear() { Set(new TreeNodeAdv[0]); tree.SetBaseSelection(null); }

        internal void Toggle(TreeNodeAdv node)
        {
            bool on = !list.Remove(node);
            if (on) list.Add(node);
            node.BackColor = on ? SystemColors.Highlight : Color.Empty;
            node.ForeColor = on ? SystemColors.HighlightText : Color.Empty;
        }

        internal void Set(IEnumerable<TreeNodeAdv> nodes)
        {
            foreach (var n in list.ToArray()) Toggle(n);
            foreach (var n in nodes) Toggle(n);
        }
    }

    public class TreeViewAdv : TreeView, ISupportInitialize
    {
        internal int suppress;
        TreeNodeAdv anchor;

        public TreeViewAdv() { Root = new TreeNodeAdv(this); SelectedNodes = new SelectedNodesCollection(this); }

        internal TreeNodeCollection BaseNodes => base.Nodes;
        public TreeNodeAdv Root { get; }
        public new TreeNodeAdvCollection Nodes => Root.Nodes;
        public SelectedNodesCollection SelectedNodes { get; }
        public TreeSelectionMode SelectionMode { get; set; }
        public ImageList LeftImageList { get => ImageList; set => ImageList = value; }
        public bool ShowCheckBoxes { get => CheckBoxes; set => CheckBoxes = value; }
        public new event TreeNodeAdvBeforeSelectEventHandler BeforeSelect;
        public new event EventHandler AfterSelect;

        public new TreeNodeAdv SelectedNode
        {
            get => (TreeNodeAdv)base.SelectedNode;
            set { SetHandle(); base.SelectedNode = value; if (value == null) SelectedNodes.Clear(); }
        }

        public TreeNodeAdv PointToNode(Point pt) => GetNodeAt(pt) as TreeNodeAdv;

        public TreeNodeAdv GetNodeFromPath(string path)
        {
            var node = Root;
            foreach (var part in path.Split(new[] { PathSeparator }, StringSplitOptions.None))
                if ((node = node.Nodes.Cast<TreeNodeAdv>().FirstOrDefault(n => n.Text == part)) == null) return null;
            return node;
        }

        // The base tree only records a selection made before its handle exists, and selects it again later;
        // handles are made from the top down, so that each window is made in its parent's.
        void SetHandle() => MakeHandle(this);
        static void MakeHandle(Control c) { if (c != null && !c.IsHandleCreated) { MakeHandle(c.Parent); _ = c.Handle; } }

        internal void SetBaseSelection(TreeNodeAdv node)
        {
            SetHandle();
            suppress++;
            try { base.SelectedNode = node; } finally { suppress--; }
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            if (suppress > 0) return;
            var args = new TreeViewAdvCancelableSelectionEventArgs();
            BeforeSelect?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (suppress > 0) return;
            Pick((TreeNodeAdv)e.Node, e.Action != TreeViewAction.Unknown);
            AfterSelect?.Invoke(this, EventArgs.Empty);
        }

        // A click on the node already selected does not reselect it in the base tree, but still changes a multiple selection.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            var before = base.SelectedNode;
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && before != null && before == base.SelectedNode && GetNodeAt(e.Location) == before && SelectionMode == TreeSelectionMode.Multiple)
                Pick((TreeNodeAdv)before, true);
        }

        void Pick(TreeNodeAdv node, bool byUser)
        {
            bool multi = byUser && node != null && SelectionMode == TreeSelectionMode.Multiple;
            if (multi && (ModifierKeys & Keys.Control) != 0) SelectedNodes.Toggle(node);
            else if (multi && (ModifierKeys & Keys.Shift) != 0 && anchor?.TreeView == this) SelectedNodes.Set(Range(anchor, node));
            else { SelectedNodes.Set(node == null ? new TreeNodeAdv[0] : new[] { node }); anchor = node; }
        }

        static List<TreeNodeAdv> Range(TreeNode a, TreeNode b)
        {
            if (a.Bounds.Y > b.Bounds.Y) { var t = a; a = b; b = t; }
            var r = new List<TreeNodeAdv>();
            for (var n = a; n != null; n = n.NextVisibleNode) { r.Add((TreeNodeAdv)n); if (n == b) break; }
            return r;
        }

        public void BeginInit() { }
        public void EndInit() { }
        public AccelerateScrollingBehavior AccelerateScrolling { get; set; }
        public StyleNamePairCollection BaseStylePairs { get; } = new StyleNamePairCollection();
        public Color BorderColor { get; set; }
        public ToolTipAdv HelpTextControl { get; } = new ToolTipAdv();
        public ToolTipAdv ToolTipControl { get; } = new ToolTipAdv();
        public bool KeepDottedSelection { get; set; }
        public bool KeepDragCapturePoint { get; set; }
        public bool SmartSizeBox { get; set; }
        /// <summary>
        /// Only stored here, so setting it scrolls nothing; in Syncfusion's TreeViewAdv it gets and
        /// sets the vertical scroll position.
        /// </summary>
        public int VScrollPos { get; set; }
        public bool ThemesEnabled { get; set; }
        public bool HorizontalThumbTrack { get; set; }
        public bool VerticalThumbTrack { get; set; }
    }
}
