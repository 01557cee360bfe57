// The breakpoint window's jobs, driven as Start.exe drives it: its shell, the breakpoint manager and the target from
// stubs/Host, with the host's forwarding of their events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BreakpointUserCtrl;
using Host;
using Syncfusion.Windows.Forms.Grid;
using UIBuilder.Internal;
using Xunit;
using static Ui;
using Ctrl = BreakpointUserCtrl.BreakpointUserCtrl;

/// <summary>
/// Each test gets a new instance: the constructor copies the layout files into a private temp
/// folder, Open builds the window on a new form, and Dispose closes the forms, removes every
/// handler Hook added and puts back the shared manager's breakpoints and groups.
/// </summary>
public class BreakpointWindowTests : IDisposable
{
    /// <summary>
    /// Grid column numbers under the default column file. The tests also use column 0, whose cell
    /// Tag holds the row's BreakpointPropertyItem, column 1 for the enable check box, column 2 for
    /// the hit icon and column 3 for the type icon.
    /// </summary>
    const int Loc = 4, Cond = 5, Count = 6, Skip = 7, Act = 8, Grp = 9;
    /// <summary>
    /// Static, so every test works on the same manager; Dispose restores its list and groups for
    /// the next test.
    /// </summary>
    static readonly SimBreakpointManager M = Target.Breakpoints;
    /// <summary>
    /// Built once, when the class is first used and before any test edits the list. Snapshot keeps
    /// each breakpoint's enabled state, which a plain clone would reset.
    /// </summary>
    static readonly List<SimBreakpoint> Initial = M.List.ConvertAll(Snapshot);
    /// <summary>
    /// A new folder per test, so a test that rewrites ColumnPreferences.xml or deletes
    /// PropertyUpdatePolicy.xml changes only its own copy.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "bpwin" + Guid.NewGuid().ToString("N"));
    readonly List<Form> forms = new List<Form>();
    /// <summary>
    /// Removals recorded by Hook, run in Dispose after the forms are gone.
    /// </summary>
    readonly List<Action> unhook = new List<Action>();
    Ctrl w;
    SimBreakpointShell shell;

    public BreakpointWindowTests()
    {
        string src = AppDomain.CurrentDomain.BaseDirectory;
        Directory.CreateDirectory(Path.Combine(dir, "NewDialogLayout"));
        // Open passes this folder to InitParentObject, so these three files and the
        // NewDialogLayout templates must be in it first; a missing source file makes File.Copy
        // throw and the test fail in setup.
        foreach (string f in new[] { "ColumnPreferences.xml", "PropertyMapping.xml", "PropertyUpdatePolicy.xml" })
            File.Copy(Path.Combine(src, f), Path.Combine(dir, f));
        foreach (string f in Directory.GetFiles(Path.Combine(src, "NewDialogLayout")))
            File.Copy(f, Path.Combine(dir, "NewDialogLayout", Path.GetFileName(f)));
    }

    public void Dispose()
    {
        // Forms are disposed, then Pump, before the handlers come off; only after that is the
        // shared manager restored.
        foreach (Form f in forms) f.Dispose();
        Pump();
        foreach (Action a in unhook) a();
        M.List.Clear();
        // Fresh copies go back each time, so Initial itself is never handed to the manager and
        // stays usable by later tests.
        M.List.AddRange(Initial.ConvertAll(Snapshot));
        // Keeps only the first group, Default Group. With just one group this removes nothing; an
        // empty list would make the count -1 and throw.
        M.Groups.RemoveRange(1, M.Groups.Count - 1);
        // The property window is shared too, and tests that open it with ePropertyWindow would
        // otherwise leave it showing.
        SimPropMgr.Instance.Window.Hide();
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// Builds the window the way the host does: it is shown on a form first, then given the shell,
    /// property manager, breakpoint manager, font and colours, and then wired to the manager's,
    /// shell's and Target's events. A second call in the same test makes a second window while the
    /// first stays hooked.
    /// </summary>
    Ctrl Open()
    {
        Form f = new Form { Width = 900, Height = 400 };
        forms.Add(f);
        w = new Ctrl { Dock = DockStyle.Fill };
        f.Controls.Add(w);
        f.Show();
        shell = new SimBreakpointShell();
        w.InitParentObject(shell, dir);
        w.InitPropertyManager(SimPropMgr.Instance);
        w.InitBreakpointServer(M);
        w.SetFont("Courier New", 9, 0);
        w.SetBackgroundColor(255, 255, 255);
        w.SetForegroundColor(0, 0, 0);
        // The lambdas below capture this local, not the field w. After a second Open, the first
        // window's handlers still reach the first window and do not drive the new one twice.
        Ctrl c = w;
        Hook<Action<CodeComposer.Breakpoint>>(M, "BreakpointAdded", c.OnBreakpointAdded);
        Hook<Action<CodeComposer.Breakpoint>>(M, "BreakpointRemoved", c.OnBreakpointRemoved);
        Hook<Action<CodeComposer.Breakpoint>>(M, "BreakpointEnabled", c.OnBreakpointEnabled);
        Hook<Action<CodeComposer.Breakpoint>>(M, "BreakpointDisabled", c.OnBreakpointDisabled);
        Hook<Action<CodeComposer.Breakpoint, bool>>(M, "BreakpointHit", c.OnBreakpointHit);
        Hook<Action<string>>(M, "GroupCreated", c.OnGroupCreated);
        Hook<Action<string>>(M, "GroupDeleted", c.OnGroupDeleted);
        Hook<Action>(M, "BatchUpdateStarted", c.OnBatchUpdateStarted);
        Hook<Action>(M, "BatchUpdateFinished", c.OnBatchUpdateFinished);
        Hook<Action<bool, string, object, string>>(shell, "ExpressionEvaluated", c.OnExpressionEvaluated);
        // Target's events are static, so Hook is given the type. The handler reads the PC when the
        // halt arrives, not when Open runs.
        Hook<EventHandler>(typeof(Target), "Halted", (s, e) => c.OnTargetHalt(M.Cpu.PC));
        Hook<EventHandler>(typeof(Target), "Running", (s, e) => c.OnTargetRun());
        // One event covers both directions; M.Cpu.Connected at the time of the event picks which
        // handler runs.
        Hook<EventHandler>(typeof(Target), "ConnectionChanged", (s, e) => { if (M.Cpu.Connected) c.OnTargetConnected(); else c.OnTargetDisconnected(); });
        Pump();
        return w;
    }
    /// <summary>
    /// Finds the event by name, treating it as static when source is a Type, and records its
    /// removal for Dispose. The cast through object lets a handler of any delegate type T be added;
    /// a name the type lacks leaves e null and throws.
    /// </summary>
    void Hook<T>(object source, string name, T handler) where T : class
    {
        EventInfo e = (source as Type ?? source.GetType()).GetEvent(name);
        object target = source is Type ? null : source;
        e.AddEventHandler(target, (Delegate)(object)handler);
        unhook.Add(() => e.RemoveEventHandler(target, (Delegate)(object)handler));
    }

    // A clone is a new breakpoint, not enabled: the copy keeps the state.
    static SimBreakpoint Snapshot(SimBreakpoint b) { SimBreakpoint c = (SimBreakpoint)b.Clone(); c.enabled = b.enabled; return c; }
    /// <summary>
    /// Runs a named method through reflection with the Any flags, to reach the click handlers of
    /// the window and its dialogs directly. GetMethod gives null for an unknown name, and the call
    /// then throws.
    /// </summary>
    static object Call(object o, string method, params object[] args) { return o.GetType().GetMethod(method, Any).Invoke(o, args); }
    /// <summary>
    /// Looked up from the current w on every use, so after a second Open it is the new window's
    /// grid.
    /// </summary>
    GridControl Grid { get { return Get<GridControl>(w, "BreakpointList"); } }
    /// <summary>
    /// Counts visible rows only. Row 0 is the header, and a group filter hides rows without
    /// removing them, so RowCount alone would still count them. With two rows and one hidden, this
    /// gives 1.
    /// </summary>
    int Rows { get { return Enumerable.Range(1, Grid.RowCount).Count(r => !Grid.Rows.Hidden[r]); } }
    /// <summary>
    /// Column 0's cell Tag carries the row's BreakpointPropertyItem; a row without one throws here.
    /// </summary>
    SimBreakpoint Bp(int row) { return (SimBreakpoint)((BreakpointPropertyItem)Grid[row, 0].Tag).Breakpoint; }
    /// <summary>
    /// Find gives null for a path the breakpoint lacks, so an unknown path throws rather than
    /// giving a value.
    /// </summary>
    string Prop(int row, string path) { return Bp(row).All().Find(p => p.Path == path).Text; }
    /// <summary>
    /// Selects the whole row and puts the current cell on its column 0, as a user's click would.
    /// </summary>
    void Select(int row)
    {
        Grid.Selections.Clear();
        Grid.Selections.SelectRange(GridRangeInfo.Row(row), true);
        Grid.CurrentCell.MoveTo(row, 0);
        Pump();
    }
    /// <summary>
    /// Clicks x pixels in from the cell's left edge, at half its height, by calling Control's
    /// protected handlers on the grid, so the grid's own overrides run. ClickCell(1, 1, 8) hits row
    /// 1's check box; ClickCell(0, Loc, 20) hits the Location header.
    /// </summary>
    void ClickCell(int row, int col, int x)
    {
        System.Drawing.Rectangle r = Grid.RangeInfoToRectangle(GridRangeInfo.Cell(row, col));
        MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, r.Left + x, r.Top + r.Height / 2, 0);
        foreach (string m in new[] { "OnMouseDown", "OnMouseUp", "OnClick" })
            typeof(Control).GetMethod(m, Any).Invoke(Grid, new object[] { m == "OnClick" ? EventArgs.Empty : e });
        Pump();
    }
    /// <summary>
    /// Calls the window's toolbar handler directly with the named ToolBarButton, as if that button
    /// had been pressed.
    /// </summary>
    void Click(string button) { Call(w, "Toolbar_ButtonClick", w, new ToolBarButtonClickEventArgs(Get<ToolBarButton>(w, button))); Pump(); }
    /// <summary>
    /// The text must match the item exactly, mnemonic ampersand included; First throws when no item
    /// has it.
    /// </summary>
    void Menu(string menu, string text) { Get<ContextMenu>(w, menu).MenuItems.Cast<MenuItem>().First(m => m.Text == text).PerformClick(); Pump(); }
    void Execute(ContextMenuEnum e) { w.ExecuteContextMenu((uint)e); Pump(); }

    [Fact]
    public void ListsTheManagersBreakpointsWithTheirIcons()
    {
        Open();
        // Only user breakpoints are listed. The manager's system breakpoint appears only after
        // Show System Breakpoints, as in ShowsSystemBreakpoints.
        Assert.Equal(2, Grid.RowCount);
        Assert.Equal("main (0x00001000)", Grid[1, Loc].Text);
        // Column 3 shows each breakpoint's kind and state; column 2 shows whether it has been hit.
        Assert.Equal(BreakpointIcon.kSWBreakpoint_ENABLED_HALT, Grid[1, 3].ImageIndex);
        Assert.Equal(BreakpointIcon.kHWCounter_ENABLED_HALT, Grid[2, 3].ImageIndex);
        Assert.Equal(BreakpointIcon.kNot_Hit_Not_Triggered, Grid[2, 2].ImageIndex);
        Assert.Equal(true, Grid[1, 1].CellValue);
    }

    /// <summary>
    /// Chooses a template from the breakpoint menu, types the location into the dialog control
    /// tagged Location, and accepts. The dialog is returned so the caller can see whether accepting
    /// closed it (IsDisposed) or kept it open with an error.
    /// </summary>
    FlexibleDialog NewDialog(string template, string location)
    {
        Menu("BreakpointMenu", template);
        FlexibleDialog d = Get<FlexibleDialog>(Get<NewDialogDataProvider>(w, "m_NewDialogDataProvider"), "m_FlexibleDialog");
        d.Controls.Cast<Control>().First(c => (string)c.Tag == "Location").Text = location;
        d.AcceptButton.PerformClick();
        Pump();
        return d;
    }

    /// <summary>
    /// Each case gives the template, the location typed, and the expected breakpoint type, address
    /// and Physical Properties.Type text, where null skips the text check. Since gBuffer is
    /// 0x80000000, gBuffer+8 gives 0x80000008, and 0x80000008+8 gives 0x80000010; gData+4 giving
    /// 0x2004 puts gData at 0x2000.
    /// </summary>
    [Theory]
    [InlineData("Breakpoint", "gBuffer", 0u, 0x80000000u, null)]
    [InlineData("Hardware Breakpoint", "0x80000008+8", 1u, 0x80000010u, "Breakpoint")]
    [InlineData("Counter", "gData+4", 1u, 0x2004u, "Counter")]
    [InlineData("Watchpoint", "gBuffer+8", 2u, 0x80000008u, null)]
    public void NewBreakpointOfEachTypeThroughTheLayoutDialog(string template, string location, uint type, uint address, string unit)
    {
        Open();
        Assert.True(NewDialog(template, location).IsDisposed);
        // The new breakpoint comes in as row 3, after the two existing ones, and is enabled.
        Assert.Equal(3, Grid.RowCount);
        Assert.Equal(type, Bp(3).Type);
        Assert.Equal(address, Bp(3).Address);
        Assert.True(Bp(3).enabled);
        if (unit != null) Assert.Equal(unit, Prop(3, "Physical Properties.Type"));
    }

    [Fact]
    public void NewDialogStaysOpenWithTheErrorForADuplicate()
    {
        Open();
        // "main" is the location of the existing row 1, so the dialog refuses it, stays open and
        // shows the message.
        FlexibleDialog d = NewDialog("Breakpoint", "main");
        Assert.False(d.IsDisposed);
        Assert.Contains(d.Controls.Cast<Control>(), c => c.Text == "A breakpoint with same properties already exists.");
        Assert.Equal(2, Grid.RowCount);
        // The test closes the dialog itself, since accepting left it open.
        d.Close();
    }

    [Fact]
    public void RemovesTheSelectedBreakpointsAndAll()
    {
        Open();
        Select(1);
        // ProcessKeys returns true for a key the window handled. Delete removes row 1, main, and
        // the Counter moves up to row 1.
        Assert.True(w.ProcessKeys((uint)Keys.Delete));
        Pump();
        Assert.Equal(1, Grid.RowCount);
        Assert.Equal("Counter", Prop(1, "Physical Properties.Type"));
        Select(1);
        Click("TB_Remove");
        Assert.Equal(0, Grid.RowCount);
        NewDialog("Breakpoint", "gBuffer");
        NewDialog("Breakpoint", "main");
        Execute(ContextMenuEnum.eRemoveAll);
        Assert.Equal(0, Grid.RowCount);
        // Remove All empties the grid but leaves one breakpoint in the manager: the system one,
        // which is not listed.
        Assert.Single(M.List);
    }

    [Fact]
    public void EnablesAndDisablesByCheckBoxSpaceSelectedAllAndGroup()
    {
        Open();
        // A row counts as on only when the manager's breakpoint and the grid's check box agree.
        Func<int, bool> on = r => Bp(r).enabled && (bool)Grid[r, 1].CellValue;
        // Clicks 8 pixels into the check box cell, which disables main and switches its type icon
        // to the disabled one.
        ClickCell(1, 1, 8);
        Assert.False(on(1));
        Assert.Equal(BreakpointIcon.kSWBreakpoint_DISABLED, Grid[1, 3].ImageIndex);
        Select(1);
        Assert.True(w.ProcessKeys((uint)Keys.Space));
        Pump();
        Assert.True(on(1));
        Select(2);
        Execute(ContextMenuEnum.eDisableSelected);
        Assert.True(on(1) && !on(2));
        Execute(ContextMenuEnum.eEnableSelected);
        Assert.True(on(2));
        Execute(ContextMenuEnum.eDisableAll);
        Assert.False(on(1) || on(2));
        Click("TB_EnableAll");
        Assert.True(on(1) && on(2));
        // The group menus act on every breakpoint in the chosen group, here both rows.
        Menu("DisableGroupMenu", "Default Group");
        Assert.False(on(1) || on(2));
        Menu("EnableGroupMenu", "Default Group");
        Assert.True(on(1) && on(2));
    }

    /// <summary>
    /// Commits text through the grid's own editing: it moves to the cell, opens it for edit, puts
    /// the text in the renderer's control and ends the edit, so the window's end-of-edit handling
    /// runs as it would for typing.
    /// </summary>
    void Edit(int row, int col, string text)
    {
        GridCurrentCell cc = Grid.CurrentCell;
        cc.MoveTo(row, col);
        cc.BeginEdit();
        cc.Renderer.Control.Text = text;
        cc.EndEdit();
        Pump();
    }

    [Fact]
    public void EditsInTheGridAndThroughTheParameterDialog()
    {
        Open();
        Edit(1, Cond, "gData > 1");
        Assert.Equal("gData > 1", Prop(1, "Condition"));
        // A condition switches the type icon to its condition variant.
        Assert.Equal(BreakpointIcon.kSWBreakpoint_ENABLED_HALT_CONDITION, Grid[1, 3].ImageIndex);
        Edit(1, Loc, "gBuffer");
        Assert.Equal(0x80000000u, Bp(1).Address);
        // Choosing this action opens the parameter dialog modally. The handler fills the parameter
        // in the dialog's property grid at row 1, column 3, then focuses the accept button, with
        // the cell still in edit, and clicks it.
        Modal(() => Edit(1, Act, "Write Value to File"), d =>
        {
            GridCurrentCell cc = Get<SeltaRia.SeltaRialer>(d, "m_PropertyGrid").PropertyGrid.CurrentCell;
            cc.MoveTo(1, 3);
            cc.BeginEdit();
            cc.Renderer.Control.Text = "values.txt";
            ((Button)d.AcceptButton).Focus();
            d.AcceptButton.PerformClick();
        });
        Assert.Equal("Write Value to File", Prop(1, "Action"));
        Assert.Equal("values.txt", Prop(1, "File"));
        Assert.Equal(BreakpointIcon.kSWBreakpoint_ENABLED_HALT_CONDITION_ACTION, Grid[1, 3].ImageIndex);
        Assert.Equal(2, Grid.RowCount);
    }


    [Fact]
    public void TheParameterDialogShowsAnIntegerParametersValue()
    {
        string columns = Path.Combine(dir, "ColumnPreferences.xml");
        // Adds Skip Count after File in this test's copy of the column file, before Open reads it.
        // The parameter dialog's row 2 is then expected to show the Skip Count of 3.
        File.WriteAllText(columns, File.ReadAllText(columns).Replace("<property>File</property>", "<property>File</property><property>Skip Count</property>"));
        Open();
        Edit(1, Skip, "3");
        string shown = null;
        Modal(() => Edit(1, Act, "Write Value to File"), d =>
        {
            shown = Get<SeltaRia.SeltaRialer>(d, "m_PropertyGrid").PropertyGrid[2, 3].Text;
            d.CancelButton.PerformClick();
        });
        Assert.Equal("3", shown);
    }

    [Fact]
    public void AnIntegerColumnWithAllowedValuesOffersThemInItsList()
    {
        string columns = Path.Combine(dir, "ColumnPreferences.xml");
        // Appends a visible Data Value column, which becomes grid column 12, after the columns of
        // the default file.
        File.WriteAllText(columns, File.ReadAllText(columns).Replace("</root>",
            "<column name=\"Data Value\" description=\"\"><primary><property>Data Value</property></primary><hidden>false</hidden><width>80</width></column></root>"));
        Open();
        NewDialog("Watchpoint", "gBuffer");
        Assert.Equal("ComboBox", Grid[3, 12].CellType);
        Assert.Contains("255", Grid[3, 12].ChoiceList.Cast<string>());
        Edit(3, 12, "255");
        // The chosen 255 is stored and shown in hex as 0xFF.
        Assert.Equal("0xFF", Prop(3, "Data Value"));
    }

    BreakpointPropertyItem Item(int row) { return (BreakpointPropertyItem)Grid[row, 0].Tag; }

    [Fact]
    public void EditsInThePropertyWindowWithSubmitAndAdd()
    {
        Open();
        Select(1);
        Execute(ContextMenuEnum.ePropertyWindow);
        // The property window edits the row's own property bag.
        Assert.Same(Item(1).Properties, SimPropMgr.Instance.Editor.GetSelectedObject());
        ToolBarButton add = Get<ToolBarButton>(w, "PropAddButton");
        // The title sits to the right of the Add button, not under it.
        Assert.True(Get<Control>(add.Parent.Parent, "m_title").Left >= add.Rectangle.Right);
        Item(1).Properties.SetPropertyValue("Condition", "gData == 2");
        Pump();
        // Setting a value only marks the row's builder as modified; the breakpoint keeps its empty
        // condition until Replace.
        Assert.True(Item(1).Builder.IsModified);
        Assert.Equal("", Prop(1, "Condition"));
        Press(Get<ToolBarButton>(w, "PropReplaceButton"));
        Assert.Equal("gData == 2", Prop(1, "Condition"));
        // After Replace, the editor still shows the same bag for row 1.
        Assert.Same(Item(1).Properties, SimPropMgr.Instance.Editor.GetSelectedObject());
        Item(1).Properties.SetPropertyValue("Skip Count", "1+2");
        Pump();
        // Add makes a new breakpoint from the pending change: 1+2 is evaluated to 0x3 for row 3,
        // while row 1 keeps 0x0.
        Press(Get<ToolBarButton>(w, "PropAddButton"));
        Assert.Equal(3, Grid.RowCount);
        Assert.Equal("0x3", Prop(3, "Skip Count"));
        Assert.Equal("0x0", Prop(1, "Skip Count"));
    }

    [Fact]
    public void TwoEvaluatedEditsBeforeTheFirstResultEachReachTheirProperty()
    {
        Open();
        Select(1);
        Execute(ContextMenuEnum.ePropertyWindow);
        // Both values need evaluating, and both are set before Pump, so each result must reach its
        // own property when it arrives.
        Item(1).Properties.SetPropertyValue("Location", "gBuffer");
        Item(1).Properties.SetPropertyValue("Skip Count", "1+2");
        Pump();
        Press(Get<ToolBarButton>(w, "PropReplaceButton"));
        Assert.Equal(0x80000000u, Bp(1).Address);
        Assert.Equal("0x3", Prop(1, "Skip Count"));
    }

    [Fact]
    public void GroupDialogCreatesAndDeletesGroupsAndTheFilterShowsOneGroup()
    {
        Open();
        // Each entry is named from the list's row count after NewEntry_Click adds it: 1 on the
        // first call gives Group 1, and 2 on the second gives Group 2.
        Action<Form> add = d =>
        {
            Call(d, "NewEntry_Click", d, EventArgs.Empty);
            GridControl list = Get<GridControl>(d, "m_GroupList");
            list.CurrentCell.Renderer.Control.Text = "Group " + list.RowCount;
            list.CurrentCell.EndEdit();
        };
        Modal(() => Click("TB_FilterGroup"), d => { add(d); add(d); d.AcceptButton.PerformClick(); });
        Assert.Equal(new[] { "Default Group", "Group 1", "Group 2" }, M.Groups);
        Edit(2, Grp, "Group 2");
        Assert.Equal("Group 2", Prop(2, "Group"));
        // Choosing a group in the filter menu hides that group's rows. Only row 1, in Default
        // Group, stays visible, and choosing the group again shows both rows.
        Menu("GroupFilterMenu", "Group 2");
        Assert.Equal(1, Rows);
        Assert.Equal("Default Group", Grid[Enumerable.Range(1, 2).First(r => !Grid.Rows.Hidden[r]), Grp].Text);
        Menu("GroupFilterMenu", "Group 2");
        Assert.Equal(2, Rows);
        Modal(() => Click("TB_FilterGroup"), d =>
        {
            GridControl list = Get<GridControl>(d, "m_GroupList");
            // Row 1 of the dialog's list is Group 1; removing it also takes it out of the filter
            // menu.
            list.Selections.SelectRange(GridRangeInfo.Row(1), true);
            Call(d, "RemoveEntry_Click", d, EventArgs.Empty);
            d.AcceptButton.PerformClick();
        });
        Assert.Equal(new[] { "Default Group", "Group 2" }, M.Groups);
        Assert.DoesNotContain(Get<ContextMenu>(w, "GroupFilterMenu").MenuItems.Cast<MenuItem>(), m => m.Text == "Group 1");
    }

    [Fact]
    public void GroupDialogRemovesAHigherRowSelectedBeforeALowerOne()
    {
        Open();
        Modal(() => Click("TB_FilterGroup"), d =>
        {
            GridControl list = Get<GridControl>(d, "m_GroupList");
            for (int i = 1; i <= 4; i++)
            {
                Call(d, "NewEntry_Click", d, EventArgs.Empty);
                list.CurrentCell.Renderer.Control.Text = "Group " + i;
                list.CurrentCell.EndEdit();
            }
            // Row 3 (Group 3) is selected before row 1 (Group 1). Both go, leaving Group 2 and
            // Group 4, so neither removal shifted the other onto a wrong row.
            list.Selections.SelectRange(GridRangeInfo.Row(3), true);
            list.Selections.SelectRange(GridRangeInfo.Row(1), true);
            Call(d, "RemoveEntry_Click", d, EventArgs.Empty);
            d.AcceptButton.PerformClick();
        });
        Assert.Equal(new[] { "Default Group", "Group 2", "Group 4" }, M.Groups);
    }

    [Fact]
    public void ShowsSystemBreakpoints()
    {
        Open();
        // The item toggles. The system breakpoint shows as row 3 with its check box disabled, and
        // a second click hides it again.
        Menu("GroupFilterMenu", "Show &System Breakpoints");
        Assert.Equal(3, Grid.RowCount);
        Assert.True(Bp(3).System);
        Assert.False(Grid[3, 1].Enabled);
        Menu("GroupFilterMenu", "Show &System Breakpoints");
        Assert.Equal(2, Grid.RowCount);
    }

    [Fact]
    public void ColumnPreferencesAreKeptAcrossARestart()
    {
        Open();
        // A click on the Location header sorts by location: the first click puts the gData
        // breakpoint first, and the second puts main first again.
        ClickCell(0, Loc, 20);
        Assert.StartsWith("gData", Grid[1, Loc].Text);
        ClickCell(0, Loc, 20);
        Assert.StartsWith("main", Grid[1, Loc].Text);
        // Hides the Type column, column 10. Moving Group (column 9) to Cond's place shifts columns
        // 5 to 8 right by one and leaves 4 and 10 where they were.
        Menu("ColumnMenu", "Type");
        Grid.SetColWidth(Loc, Loc, 200);
        Grid.Model.Cols.MoveRange(Grp, 1, Cond);
        Assert.Equal("Group", Grid[0, Cond].Text);
        // Disposing the form writes the preferences to the copied column file, which the second
        // Open reads back.
        forms[0].Dispose();
        Pump();
        Open();
        Assert.Equal("Group", Grid[0, Cond].Text);
        Assert.Equal("Default Group", Grid[1, Cond].Text);
        Assert.Equal(200, Grid.GetColWidth(Loc));
        Assert.True(Grid.Cols.Hidden[10]);
        Assert.False(Get<ContextMenu>(w, "ColumnMenu").MenuItems.Cast<MenuItem>().First(m => m.Text == "Type").Checked);
        // Description, column 11, is hidden by default and shown by its menu item; row 2's
        // description reads Read.
        Menu("ColumnMenu", "Description");
        Assert.False(Grid.Cols.Hidden[11]);
        Assert.Equal("Read", Grid[2, 11].Text);
    }

    [Fact]
    public void AnUnreadableColumnFileIsLeftAsItIsAndAHaltNeedsNoPolicyFile()
    {
        string columns = Path.Combine(dir, "ColumnPreferences.xml");
        // A truncated XML file that the window cannot parse.
        File.WriteAllText(columns, "<root><column>");
        // There is no policy file, so the halt below must run without one.
        File.Delete(Path.Combine(dir, "PropertyUpdatePolicy.xml"));
        Open();
        w.OnTargetHalt(M.Cpu.PC);
        Exception closing = null;
        // Errors raised while the form closes go to Application.ThreadException. The handler
        // records one; the test expects none, and expects the bad file to be left unchanged.
        System.Threading.ThreadExceptionEventHandler h = (s, e) => closing = e.Exception;
        Application.ThreadException += h;
        forms[0].Dispose();
        Pump();
        Application.ThreadException -= h;
        Assert.Null(closing);
        Assert.Equal("<root><column>", File.ReadAllText(columns));
    }

    [Fact]
    public void GoesToSourceDisassemblyOrMemoryThroughTheHost()
    {
        Open();
        // Requests is shared through Target, so it is emptied before this test's three requests
        // are collected.
        Target.Requests.Clear();
        Select(1);
        // A flag of 0 means the menu item is offered; the separator gives 0x800. Row 1, located by
        // address, does not offer Go To Source; row 2 does once it has a file and line.
        Assert.Equal(0x800u, w.GetContextMenuFlag((uint)ContextMenuEnum.eGotoStartupSeparator));
        Assert.NotEqual(0u, w.GetContextMenuFlag((uint)ContextMenuEnum.eGotoSrcWnd));
        Execute(ContextMenuEnum.eGotoDasmWnd);
        Execute(ContextMenuEnum.eGotoMemWnd);
        Edit(2, Loc, "main.c, line 12");
        Select(2);
        Assert.Equal(0u, w.GetContextMenuFlag((uint)ContextMenuEnum.eGotoSrcWnd));
        Click("TB_GotoSource");
        // The host gets one request per go-to, in order: disassembly and memory at row 1's
        // address, then row 2's source location.
        Assert.Equal(new[] { "disassembly C6416 0x00001000", "memory C6416 0x00001000", "source main.c, line 12 C6416 0x00000000" }, Target.Requests);
    }

    [Fact]
    public void CopiesTheSelectedRows()
    {
        Open();
        Select(2);
        // Only the selected row 2 is copied, so row 1's location must not appear in the clipboard
        // text.
        Assert.True(w.CanCopy());
        w.CopyToClipboard();
        Assert.Contains(Grid[2, Loc].Text, Clipboard.GetText());
        Assert.DoesNotContain(Grid[1, Loc].Text, Clipboard.GetText());
    }

    [Fact]
    public void SavesAndLoadsTheConfiguration()
    {
        Open();
        string file = Path.Combine(dir, "config.xml");
        Action<Form> choose = d =>
        {
            // Picks the dialog's file-name box: a plain ComboBox, not a subclass, whose text is
            // not a file-type filter of the form (*.ext).
            d.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && !c.Text.Contains("(*.")).Text = file;
            d.AcceptButton.PerformClick();
        };
        Modal(() => Click("TB_SaveConfiguration"), choose);
        Assert.True(File.Exists(file));
        // The saved file must bring both rows back after Remove All.
        Execute(ContextMenuEnum.eRemoveAll);
        Assert.Equal(0, Grid.RowCount);
        Modal(() => Click("TB_LoadConfiguration"), choose);
        Assert.Equal(2, Grid.RowCount);
        Assert.Equal("main (0x00001000)", Grid[1, Loc].Text);
        Assert.Equal("Counter", Grid[2, 10].Text);
    }

    [Fact]
    public void HitIconTimesOutCountsRefreshOnHaltAndTheCounterResets()
    {
        Open();
        // With the system breakpoint and both user ones disabled, only the new counter at gData+4
        // is live for the halts below.
        M.Disable(M.List.Find(b => b.System));
        Execute(ContextMenuEnum.eDisableAll);
        NewDialog("Counter", "gData+4");
        Edit(3, Skip, "5");
        Target.Halt();
        Pump();
        Assert.Equal(BreakpointIcon.kHit_Not_Triggered, Grid[3, 2].ImageIndex);
        Assert.Equal("0x1", Grid[3, Count].Text);
        // A Skip Count of 5 with one hit so far shows 0x5, and 0x4 in parentheses, the hits still
        // to skip.
        Assert.Equal("0x5 (0x4)", Grid[3, Skip].Text);
        Target.Run();
        Pump();
        Assert.Equal(BreakpointIcon.kNot_Hit_Not_Triggered, Grid[3, 2].ImageIndex);
        Target.Halt();
        Pump();
        Assert.Equal(BreakpointIcon.kHit_Not_Triggered, Grid[3, 2].ImageIndex);
        Assert.Equal("0x2", Grid[3, Count].Text);
        // Waits up to 12 seconds for the hit icon to clear by itself. The check that between 0 and
        // 5 seconds were left means it cleared no sooner than 7 seconds after the wait began, and
        // before the deadline.
        DateTime end = DateTime.Now.AddSeconds(12);
        while (Grid[3, 2].ImageIndex != BreakpointIcon.kNot_Hit_Not_Triggered && DateTime.Now < end) { Pump(); System.Threading.Thread.Sleep(50); }
        Assert.InRange(end - DateTime.Now, TimeSpan.Zero, TimeSpan.FromSeconds(5));
        Select(3);
        // Reset Counter is offered for the selected counter, and it sets Current Count back to 0x0
        // in both the manager and the grid.
        Assert.Equal(0u, w.GetContextMenuFlag((uint)ContextMenuEnum.eResetCounter));
        Execute(ContextMenuEnum.eResetCounter);
        Assert.Equal("0x0", Prop(3, "Physical Properties.Type.Current Count"));
        Assert.Equal("0x0", Grid[3, Count].Text);
    }

    [Fact]
    public void PropertyPageEditsABreakpoint()
    {
        // The page is driven alone, with no window: the property editor is opened first, and the
        // page is hooked to its shell's evaluations and the manager's removals.
        SimPropMgr.Instance.OpenPropertyEditor();
        SimBreakpointShell sh = new SimBreakpointShell();
        CCSBreakpointProperty.CCSBreakpointPropertyImpl page = new CCSBreakpointProperty.CCSBreakpointPropertyImpl();
        page.Initialize(sh, SimPropMgr.Instance, M, 32);
        Hook<Action<bool, string, object, string>>(sh, "ExpressionEvaluated", page.OnExpressionEvaluated);
        Hook<Action<CodeComposer.Breakpoint>>(M, "BreakpointRemoved", page.OnBreakpointRemoved);
        SimBreakpoint main = M.List.Find(b => !b.System);
        page.EditBreakpoint(main, "Edit Breakpoint", true, true);
        Pump();
        ((SeltaRia.CcsPropertyBag)SimPropMgr.Instance.Editor.GetSelectedObject()).SetPropertyValue("Location", "gBuffer");
        Pump();
        // Replacing with a new location removes the old breakpoint and adds an enabled one, at
        // gBuffer's address, at the end of the list; the editor then shows Location gBuffer.
        Press(Get<ToolBarButton>(page, "m_PropReplaceButton"));
        Assert.DoesNotContain(main, M.List);
        SimBreakpoint moved = M.List.Last();
        Assert.Equal(0x80000000u, moved.Address);
        Assert.True(moved.enabled);
        Assert.Equal("gBuffer", ((SeltaRia.CcsPropertyBag)SimPropMgr.Instance.Editor.GetSelectedObject()).FindPropertyByName("Location").Value);
        page.Uninitialize();
    }

    [Fact]
    public void PropertyPageShowingAnotherObjectTakesADisconnectARemovalAndARefresh()
    {
        SeltaRia.CcsPropertyBag other = new SeltaRia.CcsPropertyBag("other");
        // Another object is selected in the shared property manager before the page starts; none
        // of the three calls below may replace it.
        SimPropMgr.Instance.SetSelectedObject(other, "Other");
        CCSBreakpointProperty.CCSBreakpointPropertyImpl page = new CCSBreakpointProperty.CCSBreakpointPropertyImpl();
        page.Initialize(new SimBreakpointShell(), SimPropMgr.Instance, M, 32);
        page.OnTargetDisconnected();
        page.OnBreakpointRemoved(M.List.Find(b => !b.System));
        Call(page, "PropertyGrid_RefreshButtonClicked", (object)null);
        Assert.Same(other, SimPropMgr.Instance.Editor.GetSelectedObject());
        page.Uninitialize();
    }

    [Fact]
    public void HelperRulesForLocationsAndIntegerValues()
    {
        // A source location is a file, a comma and "line" with digits. The word "line" matches in
        // any case, and a line number containing a non-digit fails.
        Assert.True(BreakpointHelpers.IsSourceLocation("Main.c, LINE 12"));
        Assert.False(BreakpointHelpers.IsSourceLocation("main.c, line 1x"));
        Assert.False(BreakpointHelpers.IsSourceLocation("gData"));
        string file;
        uint line;
        // Spaces around the file name are trimmed.
        BreakpointHelpers.GetSourceInfo(" main.c , line 12", out file, out line);
        Assert.Equal("main.c", file);
        Assert.Equal(12u, line);
        // A new type 2 breakpoint, the type the watchpoint case creates.
        CodeComposer.BreakpointProperties props = M.CreateBreakpoint(2).Properties;
        string error;
        Assert.True(BreakpointHelpers.SetBreakpointPropertyValue(ref props, "Data Value", "0xFF", out error));
        Assert.False(BreakpointHelpers.SetBreakpointPropertyValue(ref props, "Data Value", "5", out error));
        Assert.Equal("Invalid value, please enter a value from 0 to 4294967295.", error);
        bool editable, disabled;
        Assert.Equal("0xFF", BreakpointHelpers.GetBreakpointPropertyValue(props, "Data Value", out editable, out disabled, new SimBreakpointShell()));
        // Asking this breakpoint for Current Count gives kUnknownProperty.
        Assert.Equal(BreakpointHelpers.kUnknownProperty, BreakpointHelpers.GetBreakpointPropertyValue(props, "Physical Properties.Type.Current Count", out editable, out disabled, null));
    }

    [Fact]
    public void RemoveAllAndEnableAllAreOfferedWhenEveryUserBreakpointIsDisabled()
    {
        Open();
        Execute(ContextMenuEnum.eDisableAll);
        // After Disable All, both Remove All and Enable All stay offered, with flag 0.
        Assert.Equal(0u, w.GetContextMenuFlag((uint)ContextMenuEnum.eRemoveAll));
        Assert.Equal(0u, w.GetContextMenuFlag((uint)ContextMenuEnum.eEnableAll));
    }

    [Fact]
    public void SubmitKeepsTheStateOfABreakpointDisabledWithOthers()
    {
        Open();
        Select(1);
        Execute(ContextMenuEnum.ePropertyWindow);
        // Row 2 is added to the selection while the property window shows row 1, so Space disables
        // both rows.
        Grid.Selections.SelectRange(GridRangeInfo.Row(2), true);
        Assert.True(w.ProcessKeys((uint)Keys.Space));
        Select(1);
        // Back on row 1, its bag reports Enable as false, so Replace leaves the breakpoint
        // disabled.
        Assert.Equal(false, Item(1).Properties.FindPropertyByName("Enable").Value);
        Press(Get<ToolBarButton>(w, "PropReplaceButton"));
        Assert.False(Bp(1).enabled);
    }

    [Fact]
    public void AnUnknownSymbolAsLocationResolvesToNoAddress()
    {
        Open();
        // An unknown symbol is kept as the location text, with no address, and the breakpoint ends
        // up disabled.
        Edit(1, Loc, "nosuch");
        Assert.Equal("nosuch", Prop(1, "Location"));
        Assert.Null(Bp(1).Address);
        Assert.False(Bp(1).enabled);
    }
}
