// The register window's jobs, driven as Start.exe drives it: host shell, register server and target from stubs/Host.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CCSAdaptor;
using Host;
using RegisterWindow;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Xunit;
using static Ui;
using Radix = CCSAdaptor.RegisterWindowEnum.DisplayRadix;
using Mode = CCSAdaptor.RegisterWindowEnum.DisplayViewMode;

/// <summary>
/// Exercises the register window the way its host does: each test builds a fresh control on a form,
/// wires it to a simulated shell and register server, and then drives it through public calls,
/// through reflection into private grids and trees, and through synthetic mouse events. Control and
/// shell are created anew on every Open, so tests that Close and Open again check what the window
/// saved under the per-test settings directory. Assertions compare the grids against the simulated
/// target's registers and the request log, so the target's state is shared across both ends.
/// </summary>
public class RegisterWindowTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own settings directory,
    /// and a close-and-reopen only sees what that test saved.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "regwin" + Guid.NewGuid().ToString("N"));
    readonly List<Form> forms = new List<Form>();
    RegisterWindowUserCtrl w;
    SimRegisterShell shell;

    /// <summary>
    /// The shell and the directory are handed over before the font, colours and register server are
    /// set. Each call replaces w and shell, but earlier forms stay in the list until Dispose.
    /// </summary>
    RegisterWindowUserCtrl Open()
    {
        Form f = new Form { Width = 800, Height = 500 };
        forms.Add(f);
        w = new RegisterWindowUserCtrl { Dock = DockStyle.Fill };
        f.Controls.Add(w);
        w.InitParentObject(shell = new SimRegisterShell { Window = w }, dir);
        w.SetFont("Courier New", 10, 0);
        w.SetBackgroundColor(255, 255, 255);
        w.SetForegroundColor(0, 0, 0);
        w.InitRegisterServer(SimTask.Dsp.GetRegisterServer());
        f.Show();
        Pump();
        return w;
    }
    /// <summary>
    /// Only the newest form is disposed. The pump lets the window finish closing, which includes
    /// saving its settings, before the next Open reads them.
    /// </summary>
    void Close() { forms.Last().Dispose(); Pump(); }
    /// <summary>
    /// Forms go first so they finish writing to the directory before it is deleted recursively.
    /// </summary>
    public void Dispose() { foreach (Form f in forms) f.Dispose(); Directory.Delete(dir, true); }

    GridControl Grid { get { return Get<GridControl>(w, "RegWndGridCtrl"); } }
    GridControl Bits { get { return Get<GridControl>(w, "BitFieldGridCtrl"); } }
    TreeViewAdv Tree { get { return Get<TreeViewAdv>(w, "myCfgTreeView"); } }
    /// <summary>
    /// Calls the protected handler by reflection on Control, and virtual dispatch reaches any
    /// override. The event carries one click at p in c's client coordinates, with no real input.
    /// </summary>
    static void Mouse(Control c, string handler, Point p, MouseButtons b)
    { typeof(Control).GetMethod(handler, Any).Invoke(c, new object[] { new MouseEventArgs(b, 1, p.X, p.Y, 0) }); }
    /// <summary>
    /// GridRangeInfo.Cell takes row then column, so the point's Y is the row.
    /// </summary>
    static Rectangle Rect(GridControl g, Point cell) { return g.RangeInfoToRectangle(GridRangeInfo.Cell(cell.Y, cell.X)); }

    // (col, row) of the cell showing text
    static Point Find(GridControl g, string text)
    {
        // Scans 1-based rows, then columns, and returns the first match in row order. It fails the
        // test if the text appears nowhere.
        for (int r = 1; r <= g.RowCount; r++)
            for (int c = 1; c <= g.ColCount; c++)
                if (g[r, c].Text == text) return new Point(c, r);
        throw new Exception(text + " not shown");
    }
    /// <summary>
    /// A name's value sits in the cell to its right.
    /// </summary>
    static string ValueOf(GridControl g, string reg) { Point p = Find(g, reg); return g[p.Y, p.X + 1].Text; }
    static void Edit(GridControl g, Point cell, string text)
    {
        GridCurrentCell cc = g.CurrentCell;
        cc.MoveTo(cell.Y, cell.X);
        // The text goes into the cell renderer's editing control, and EndEdit commits it to the
        // window as a typed entry would.
        cc.BeginEdit();
        cc.Renderer.Control.Text = text;
        cc.EndEdit();
        Pump();
        cc.MoveTo(1, 1);
    }

    static void Click(Form f, string button) { Get<Button>(f, button).PerformClick(); }
    /// <summary>
    /// A null name keeps whatever default the dialog offers. The accept button is cast to Button to
    /// be clicked.
    /// </summary>
    static void NameOK(Form f, string name) { if (name != null) Get<TextBox>(f, "NameBox").Text = name; ((Button)f.AcceptButton).PerformClick(); }
    /// <summary>
    /// Looks only at direct children and returns null when none match.
    /// </summary>
    static TreeNodeAdv Node(TreeNodeAdv parent, string text) { for (int i = 0; i < parent.Nodes.Count; i++) if (parent.Nodes[i].Text == text) return parent.Nodes[i]; return null; }

    [Fact]
    public void GroupTreeAndRegistersOfTheSelectedGroupWithValues()
    {
        Open();
        // Top-level groups come in this order, and the core group starts selected.
        Assert.Equal(new[] { "Control Registers", "Core Registers", "Memory Mapped Registers" }, Tree.Nodes.Cast<TreeNodeAdv>().Select(n => n.Text));
        Assert.Equal("Core Registers", Tree.SelectedNode.Text);
        Assert.Equal(Target.Dsp.PC.ToString("X8"), ValueOf(Grid, "PC"));
        w.ShowRegisterGroup("Memory Mapped Registers");
        Pump();
        Assert.Equal("00006416", ValueOf(Grid, "DEVICE_ID"));
    }

    [Fact]
    public void EditingARegisterValueWritesTheTargetRegister()
    {
        Open();
        Point b5 = Find(Grid, "B5");
        Edit(Grid, new Point(b5.X + 1, b5.Y), "1234");
        // The typed "1234" is read in the default hex radix, giving 0x1234.
        Assert.Equal(0x1234u, Target.Dsp.Regs["B5"]);
        Assert.Equal("00001234", ValueOf(Grid, "B5"));
        Assert.Equal(Color.Red, Grid[b5.Y, b5.X + 1].TextColor);
    }

    [Fact]
    public void NoEditWhileTheTargetIsDisconnected()
    {
        Open();
        w.OnTargetDisconnected();
        Point p = Find(Grid, "B8");
        Grid.CurrentCell.MoveTo(p.Y, p.X + 1);
        Assert.False(Grid.CurrentCell.BeginEdit());
        // A disconnected target refuses the edit and greys the values.
        Assert.Equal(Color.Gray, Grid[p.Y, p.X + 1].TextColor);
    }

    [Fact]
    public void EditingABitFieldRebuildsTheRegisterValue()
    {
        // Set before Open, so the window loads a CSR with bit 8 already set.
        Target.Dsp.Regs["CSR"] = 0x100;
        Open();
        w.SetDisplayMode(Mode.DisplayBitField);
        Pump();
        Point csr = Find(Bits, "CSR");
        // The cell is scrolled into view before its rectangle is taken, because the click uses
        // on-screen coordinates.
        Bits.ScrollCellInView(csr.Y, 1);
        Pump();
        // Clicks near the top-left of the CSR cell, after which its field rows such as EN can be
        // found.
        ActiveXSnapshot.FakeLeftMouseClick(Bits, new Point(Rect(Bits, csr).Left + 6, Rect(Bits, csr).Top + 4));
        Pump();
        Assert.Equal("LITTLE", ValueOf(Bits, "EN"));
        Point gie = Find(Bits, "GIE");
        // GIE = 1 turns 0x100 into 0x101.
        Edit(Bits, new Point(2, gie.Y), "1");
        Assert.Equal(0x101u, Target.Dsp.Regs["CSR"]);
        Assert.Equal("00000101", ValueOf(Bits, "CSR"));
        w.SetDisplayRadix(Radix.HexRadix);
        // In hex radix "0X1" for SAT adds 0x200, so 0x101 becomes 0x301.
        Edit(Bits, new Point(2, Find(Bits, "SAT").Y), "0X1");
        Assert.Equal(0x301u, Target.Dsp.Regs["CSR"]);
        w.SetDisplayRadix(Radix.DecRadix);
        // In decimal radix "1.5" is rejected, and CSR stays 0x301.
        Edit(Bits, new Point(2, gie.Y), "1.5");
        Assert.Equal(0x301u, Target.Dsp.Regs["CSR"]);
    }

    [Fact]
    public void RadixAndViewModeChangeTheDisplay()
    {
        Open();
        w.SetDisplayRadix(Radix.DecRadix);
        Assert.Equal(Target.Dsp.PC.ToString(), ValueOf(Grid, "PC"));
        w.SetDisplayRadix(Radix.BinRadix);
        Assert.Equal(Convert.ToString(Target.Dsp.PC, 2), ValueOf(Grid, "PC"));
        w.SetDisplayMode(Mode.DisplayBitField);
        // After asking for bit-field mode, the test expects the getter to read eTree.
        Assert.Equal(Mode.eTree, w.GetDisplayMode());
        Assert.True(Bits.Visible && !Grid.Visible);
        Bits.CurrentCell.MoveTo(Find(Bits, "CSR").Y, 1);
        Tree.SelectedNode = Node(Tree.Root, "Control Registers");
        Pump();
        // A size change is raised directly so the bit grid lays itself out for the newly selected
        // group.
        typeof(Control).GetMethod("OnSizeChanged", Any).Invoke(Bits, new object[] { EventArgs.Empty });
        Assert.Equal(4, Bits.RowCount);
    }

    [Fact]
    public void ValuesChangedByAHaltAreShownInRed()
    {
        Open();
        // The halt moves PC but leaves B9 alone, so only PC's value is drawn red.
        Target.Halt();
        w.OnHalt();
        Pump();
        Point pc = Find(Grid, "PC"), b9 = Find(Grid, "B9");
        Assert.Equal(Target.Dsp.PC.ToString("X8"), Grid[pc.Y, pc.X + 1].Text);
        Assert.Equal(Color.Red, Grid[pc.Y, pc.X + 1].TextColor);
        Assert.NotEqual(Color.Red, Grid[b9.Y, b9.X + 1].TextColor);
    }

    [Fact]
    public void CustomizeDialogMakesRenamesAndFillsUserGroupsThatAreSavedAndLoadedAgain()
    {
        Open();
        // Steps go to modal forms in the order they appear: first the customize dialog, then the
        // name prompt that opens while it is up. Null accepts the default name UserDefinedGroup_1.
        Modal(w.CustomizeRegisterGroup, d =>
        {
            Click(d, "NewRegGroupBtn");
            TreeViewAdv sys = Get<TreeViewAdv>(d, "SysRegisterTree");
            sys.SelectedNodes.Clear();
            foreach (string r in new[] { "B5", "B6" }) sys.SelectedNodes.Add(Node(Node(sys.Root, "Core Registers"), r));
            Click(d, "AddRegBtn");
            Click(d, "OKBtn");
        }, f => NameOK(f, null));
        Assert.Equal("Core Registers", shell.Title);
        Assert.True(w.ShowRegisterGroup("UserDefinedGroup_1"));
        Pump();
        // B5 and B6 were added in that order, so B6 is the second row.
        Assert.Equal("B6", Grid[2, 1].Text);

        // Renaming opens a name prompt, which the second step answers with "Mine". Removing B6
        // leaves only B5.
        Modal(w.CustomizeRegisterGroup, d =>
        {
            TreeViewAdv user = Get<TreeViewAdv>(d, "UserDefinedGroupTree");
            user.SelectedNode = user.Nodes[0];
            Get<MenuItem>(d, "RenameGroupContextMenuItem").PerformClick();
            user.SelectedNodes.Clear();
            user.SelectedNodes.Add(Node(user.Nodes[0], "B6"));
            Click(d, "RemoveRegBtn");
            Click(d, "OKBtn");
        }, f => NameOK(f, "Mine"));
        Close();
        Open();
        // After reopening, only the renamed group exists, which shows that the rename and removal
        // were saved.
        Assert.Null(Node(Tree.Root, "UserDefinedGroup_1"));
        Assert.True(w.ShowRegisterGroup("Mine"));
        Pump();
        Assert.Equal(1, Grid.RowCount);
        Assert.Equal(Target.Dsp.Regs["B5"].ToString("X8"), ValueOf(Grid, "B5"));

        // The removal check is made with the group tree focused. Afterwards the window falls back
        // to the memory-mapped group.
        Tree.Focus();
        Assert.True(w.CanRemoveSelectedUserDefinedRegisterGroup());
        w.RemoveSelectedUserDefinedRegisterGroup();
        Pump();
        Assert.Equal("Memory Mapped Registers", shell.Title);
        Assert.Equal("00006416", ValueOf(Grid, "DEVICE_ID"));
        Close();
        Open();
        Assert.Null(Node(Tree.Root, "Mine"));
    }

    [Fact]
    public void AGroupClickAfterConnectShowsThatGroup()
    {
        Open();
        w.OnTargetConnected();
        Tree.Focus();
        Pump();
        Rectangle control = Node(Tree.Root, "Control Registers").Bounds;
        // Presses the mouse inside the node's bounds, a few pixels in from its corner.
        Mouse(Tree, "OnMouseDown", new Point(control.X + 5, control.Y + 4), MouseButtons.Left);
        Pump();
        Assert.Equal("Control Registers", shell.Title);
        Assert.Equal("Control Registers", Tree.SelectedNode.Text);
    }

    [Fact]
    public void GroupViewHiddenAtCloseStaysHiddenWithTheDefaultGroupShown()
    {
        Open();
        w.ShowRegisterGroupView(false);
        Assert.False(Tree.Visible || w.IsRegisterGroupViewVisible());
        Close();
        Open();
        // The hidden state survives reopening, and the default core group is still shown.
        Assert.False(w.IsRegisterGroupViewVisible());
        Assert.Equal("Core Registers", shell.Title);
        Assert.Equal(Target.Dsp.PC.ToString("X8"), ValueOf(Grid, "PC"));
        w.ShowRegisterGroupView(true);
        Assert.True(Tree.Visible);
    }

    [Fact]
    public void DraggingARegisterReordersTheGroupAndTheOrderIsKept()
    {
        Open();
        Rectangle from = Rect(Grid, new Point(1, 1)), to = Rect(Grid, new Point(1, 3));
        // Presses in row 1 near its right edge and drops in row 3, moving PC from first to third.
        // The reopen then checks that the order was kept.
        Mouse(Grid, "OnMouseDown", new Point(from.Right - 3, from.Top + 4), MouseButtons.Left);
        Mouse(Grid, "OnMouseMove", new Point(to.Left + 10, to.Top + 4), MouseButtons.Left);
        Mouse(Grid, "OnMouseUp", new Point(to.Left + 10, to.Top + 4), MouseButtons.Left);
        Pump();
        Assert.Equal(new[] { "A0", "A1", "PC" }, new[] { Grid[1, 1].Text, Grid[2, 1].Text, Grid[3, 1].Text });
        Close();
        Open();
        Assert.Equal("PC", Grid[3, 1].Text);

        // A partly filled last column keeps the narrower width it is dragged to.
        Grid.FindForm().Height = 250;
        Pump();
        Rectangle last = Rect(Grid, new Point(Grid.ColCount - 1, 1));
        // Drags the right border of the next-to-last column 40 pixels to the left.
        Mouse(Grid, "OnMouseDown", new Point(last.Right, 5), MouseButtons.Left);
        Mouse(Grid, "OnMouseMove", new Point(last.Right - 40, 5), MouseButtons.Left);
        Mouse(Grid, "OnMouseUp", new Point(last.Right - 40, 5), MouseButtons.Left);
        Pump();
        Assert.Equal(last.Width - 40, Grid.ColWidths[Grid.ColCount - 1]);
    }

    [Fact]
    public void CopyAndPrint()
    {
        Open();
        Point b5 = Find(Grid, "B5");
        Grid.Focus();
        Grid.CurrentCell.MoveTo(b5.Y, b5.X + 1);
        Assert.True(w.CanCopy());
        w.CopyToClipboard();
        Assert.Equal(ValueOf(Grid, "B5"), Clipboard.GetText().Trim());

        Assert.True(w.CanPrint());
        PrintDocument doc = new SyncfusionEx.GridPrintToFitDocument(Grid, false);
        using (Bitmap page = new Bitmap(850, 1100))
        using (Graphics g = Graphics.FromImage(page))
        {
            g.Clear(Color.White);
            // Page of 850×1100 with a 50-pixel margin. Pixel (51,51) lies just inside the margin,
            // so non-white there means the grid was drawn from the margin corner, and the whole
            // grid fits on one page.
            PrintPageEventArgs e = new PrintPageEventArgs(g, new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), null);
            typeof(SyncfusionEx.GridPrintToFitDocument).GetMethod("OnPrintPage", Any).Invoke(doc, new object[] { e });
            Assert.False(e.HasMorePages);
            Assert.NotEqual(Color.White.ToArgb(), page.GetPixel(51, 51).ToArgb());
        }
    }

    [Fact]
    public void OpensAMemoryWindowAtARegistersAddressOrValue()
    {
        Open();
        Target.Requests.Clear();
        Rectangle b5 = Rect(Grid, Find(Grid, "B5"));
        Mouse(Grid, "OnMouseDown", new Point(b5.Left + 5, b5.Top + 4), MouseButtons.Right);
        // No memory window is offered for the core register B5, but opening by value still sends a
        // request with B5's value.
        Assert.False(w.CanOpenMemoryWindow());
        w.OpenMemoryWindowByValue(0);
        w.ShowRegisterGroup("Memory Mapped Registers");
        Pump();
        Rectangle l1d = Rect(Grid, Find(Grid, "L1DCFG"));
        Mouse(Grid, "OnMouseDown", new Point(l1d.Left + 5, l1d.Top + 4), MouseButtons.Right);
        w.OpenMemoryWindow();
        // The L1DCFG request carries a fixed address, not a register value.
        Assert.Equal(new[] { "memory C6416 0x" + Target.Dsp.Regs["B5"].ToString("X8"), "memory C6416 0x01840040" }, Target.Requests);
    }

    [Fact]
    public void SettingsAreSavedAndRestored()
    {
        Open();
        w.SetDisplayRadix(Radix.OctRadix);
        w.SetDisplayMode(Mode.DisplayBitField);
        w.ShowRegisterGroup("Control Registers");
        // Radix and mode are restored on reopen without help, while the selected group comes back
        // only through the workspace string.
        string workspace = w.GetWorkspaceString();
        Close();
        Open();
        Assert.Equal(Radix.OctRadix, w.GetDisplayRadix());
        Assert.Equal(Mode.DisplayBitField, w.GetDisplayMode());
        w.SetWorkspaceString(workspace);
        Assert.Equal("Control Registers", Tree.SelectedNode.Text);
    }

    [Fact]
    public void FrozenDisplayKeepsItsValuesUntilRefreshed()
    {
        Open();
        w.FreezeDisplay(true);
        Target.Dsp.Regs["B7"] += 1;
        w.OnHalt();
        Pump();
        // While frozen, the halt does not update the grid and no refresh is offered. Unfreezing
        // shows the new B7.
        Assert.True(w.IsDisplayFreezed() && !w.CanRefreshDisplay());
        Assert.NotEqual(Target.Dsp.Regs["B7"].ToString("X8"), ValueOf(Grid, "B7"));
        w.FreezeDisplay(false);
        Pump();
        Assert.Equal(Target.Dsp.Regs["B7"].ToString("X8"), ValueOf(Grid, "B7"));
    }
}
