/*
 * Tests the MemWindow control hosted in a real Form and driven through its target adapter against
 * the simulated tasks. The constructor installs a WinForms synchronization context and Dispose
 * restores the earlier one, so host events are delivered through Pump's message loop. Open keeps
 * the current form, adapter and shell in fields, and it closes the previous window first, so one
 * connected window is tracked per test. Private members are reached by reflection through Field,
 * cell text is read through Shown or At, and GoTo types an expression and reports the kill-focus
 * that makes the window go there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CCSAdaptor;
using Host;
using MemoryWindow;
using Syncfusion.Windows.Forms.Grid;
using Xunit;

// Host events arrive through the message loop here (as in Start.exe), so the tests run with a WinForms context.
public class MemoryWindowTests : IDisposable
{
    /// <summary>
    /// Field initializers run before the constructor body, so this captures the context from before
    /// the WinForms one is installed.
    /// </summary>
    readonly SynchronizationContext saved = SynchronizationContext.Current;
    Form form;
    ITargetAdapter open;
    SimMemoryWindowShell shell;

    public MemoryWindowTests() { SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext()); }

    public void Dispose()
    {
        Close();
        SynchronizationContext.SetSynchronizationContext(saved);
    }

    /// <summary>
    /// Only Open sets open. The adapter is shut down before its form is disposed, and clearing open
    /// makes a second Close do nothing.
    /// </summary>
    void Close() { if (open != null) { open.Shutdown(); form.Dispose(); open = null; } }

    // The host's part (as Start.exe memory does it): the window in a form, its shell, connected to a CPU's task; the
    // window before it is closed first.
    MemWindow Open()
    {
        // Waits until the address is valid and the table has rows, so a test can read cells as
        // soon as Open returns.
        Close();
        form = new Form { Width = 700, Height = 450 };
        MemWindow w = new MemWindow { Dock = DockStyle.Fill };
        form.Controls.Add(w);
        form.Show();
        // The shell is kept in a field because GoTo needs the window it recorded for kill focus.
        w.SetParentActiveXControl(shell = new SimMemoryWindowShell());
        w.GetTargetAdapter(out open);
        open.ConnectToCcs(SimTask.Dsp);
        Pump(() => Controller(w).IsAddressValid() && w.Table.Rows > 0);
        return w;
    }

    // A further window in its own form, with its shell and not yet connected.
    static ITargetAdapter Place(Form f, MemWindow w)
    {
        // The fields are not set and the adapter is not connected, so the caller must shut this
        // adapter down itself.
        f.Controls.Add(w);
        f.Show();
        w.SetParentActiveXControl(new SimMemoryWindowShell());
        ITargetAdapter adapter;
        w.GetTargetAdapter(out adapter);
        return adapter;
    }

    static void Pump(Func<bool> done)
    {
        // Up to 400 rounds of DoEvents with 5 ms sleeps, then a final assert, as in the server
        // tests.
        for (int i = 0; i < 400 && !done(); i++) { Application.DoEvents(); Thread.Sleep(5); }
        Assert.True(done());
    }

    /// <summary>
    /// Reads a non-public instance field by name from the object's runtime type. A private field
    /// declared on a base class is not found this way.
    /// </summary>
    static object Field(object o, string name) { return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o); }
    static MemWinController Controller(MemWindow w) { return (MemWinController)Field(w, "m_controller"); }
    /// <summary>
    /// The status message is read as the tooltip of the message label.
    /// </summary>
    static string Message(MemWindow w) { return ((ToolTip)Field(w.BottomControl, "m_tooltip")).GetToolTip((Control)Field(w.BottomControl, "m_lbMsg")); }
    /// <summary>
    /// Grid row 0 and column 1 are not data: row 1, column 1 shows the start address, and row 1,
    /// column 2 shows the first data word.
    /// </summary>
    static string Shown(MemWindow w, int row, int col) { return (string)w.m_memGrid[row, col].CellValue; }
    /// <summary>
    /// Eight upper-case digits, so 0x1000 becomes "0x00001000".
    /// </summary>
    static string Hex(uint v) { return "0x" + v.ToString("X8"); }
    static string At(MemWindow w, uint address) { return w.Table.GetCellContainingAddress(address).Value; }

    // Types an expression into the address box and leaves it, as the shell reports the kill focus.
    void GoTo(MemWindow w, string expr, long address)
    {
        w.TopControl.Expression = expr;
        w.WndKillFocus(shell.KillFocusWindows[0]);
        // Both the table's start address and its first cell must have moved before the wait ends.
        Pump(() => w.Table.StartAddress == address && w.Table.GetCellAddress(0, 0) == address);
    }

    [Fact]
    public void OpensOnTheCpuAndShowsMemoryFromItsStartAddress()
    {
        MemWindow w = Open();
        Assert.Equal(MemWinController.STATE_MACHINE.ACTIVE, Controller(w).CurrentState);
        uint start = (uint)w.Table.StartAddress;
        // Row 1, column 1 holds the start address in the same eight-digit hex form.
        Assert.Equal(Hex(start), Shown(w, 1, 1));
        Assert.Equal(Hex(Target.Dsp.ReadWord(start + 4)), At(w, start + 4));
    }

    [Fact]
    public void GoesToAnExpressionTypedInTheAddressBoxAndReportsAnInvalidOne()
    {
        MemWindow w = Open();
        // "main + 8" gives 0x1008, with main at 0x1000.
        GoTo(w, "main + 8", 0x1008);
        Assert.Equal(Hex(Target.Dsp.ReadWord(0x1008)), Shown(w, 1, 2));
        // An expression that does not evaluate is reported in the message by name. The box returns
        // to the last good expression and the address stays where it was.
        w.TopControl.Expression = "nosuch";
        w.WndKillFocus(shell.KillFocusWindows[0]);
        Pump(() => Message(w).Contains("nosuch"));
        Assert.Equal("main + 8", w.TopControl.Expression);
        Assert.Equal(0x1008, w.Table.StartAddress);
    }

    [Fact]
    public void ChangesDisplayFormatViewAndCpu()
    {
        MemWindow w = Open();
        // At 0x1000 the word is 0x01000000. With the low byte first, 8-bit cells show 0x00 at
        // 0x1000 and 0x01 at 0x1003.
        GoTo(w, "main", 0x1000);
        ((ComboBox)Field(w.BottomControl, "m_cbFormat")).SelectedIndex = (int)MemWinProperties.MemoryDisplayFormat.Hex_8Bit_C_Style;
        Pump(() => At(w, 0x1003) == "0x01");
        Assert.Equal("0x00", At(w, 0x1000));
        w.StartReadSequence(0x3000, "0x3000", "0x3000", 0, 32, 0, 0, false, false, false);   // the host's address is left behind with its CPU
        Pump(() => w.Table.StartAddress == 0x3000);
        ((ComboBox)Field(w.TopControl, "m_comboBoxTasks")).SelectedItem = "Board0/ARM";
        // Switching to the ARM task leaves the DSP's 0x3000 behind, and the window starts at 0x400
        // on the ARM.
        Pump(() => Controller(w).CurrentState == MemWinController.STATE_MACHINE.ACTIVE && Controller(w).IsAddressValid() && w.Table.StartAddress == 0x400);
        GoTo(w, "0x4000", 0x4000);
        Assert.Equal(Hex(0xC12), At(w, 0x4000));
        ComboBox view = null;
        // The view selector is the last ComboBox among the hierarchy control's children.
        foreach (Control c in ((Control)Field(w.BottomControl, "m_memoryHierarchy")).Controls) if (c is ComboBox) view = (ComboBox)c;
        // Index 1 selects the physical view. The property changes at once, and the window then
        // rereads and returns to ACTIVE with the same word shown.
        view.SelectedIndex = 1;
        Assert.Equal(CcsMemoryServerCOMInterface.EnumMemoryViews.MemoryViewPhysical, Controller(w).Properties.MemoryView);
        Pump(() => Controller(w).CurrentState == MemWinController.STATE_MACHINE.ACTIVE);
        Assert.Equal(Hex(0xC12), At(w, 0x4000));
    }

    [Fact]
    public void EditingACellOrPastingWritesTargetMemory()
    {
        MemWindow w = Open();
        GoTo(w, "0x3000", 0x3000);
        // Cell (1, 2) is the first data cell, at 0x3000, and EndEdit starts the write.
        w.m_memGrid.CurrentCell.MoveTo(1, 2);
        w.m_memGrid.CurrentCell.BeginEdit(true);
        w.m_memGrid.CurrentCell.Renderer.Control.Text = "0x12345678";
        w.m_memGrid.CurrentCell.EndEdit();
        Pump(() => Shown(w, 1, 2) == "0x12345678");
        Assert.Equal(0x12345678u, Target.Dsp.ReadWord(0x3000));
        Clipboard.SetDataObject("0x00ABCDEF", true);
        w.m_memGrid.CurrentCell.MoveTo(1, 3);
        // OnKeyDown is protected, so Ctrl+V is delivered by reflection. Cell (1, 3) is at 0x3004.
        typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(w.m_memGrid, new object[] { new KeyEventArgs(Keys.Control | Keys.V) });
        Pump(() => Shown(w, 1, 3) == "0x00ABCDEF");
        Assert.Equal(0xABCDEFu, Target.Dsp.ReadWord(0x3004));
    }

    [Fact]
    public void ReconnectShowsTheTargetsDataAtTheAddressAgain()
    {
        MemWindow w = Open();
        // The window must reach DISCONNECTED before it reconnects, so both state changes are seen.
        Action reconnect = () =>
        {
            Target.Connect(false);
            Pump(() => Controller(w).CurrentState == MemWinController.STATE_MACHINE.DISCONNECTED);
            Target.Connect(true);
        };
        GoTo(w, "gData", 0x2000);
        reconnect();
        // After reconnecting, the window goes back to the expression's address and keeps the text
        // "gData".
        Pump(() => Controller(w).CurrentState == MemWinController.STATE_MACHINE.ACTIVE && w.Table.Rows > 0 && w.Table.StartAddress == 0x2000 && At(w, 0x2004) == Hex(Target.Dsp.ReadWord(0x2004)));
        Assert.Equal("gData", w.TopControl.Expression);
        // Once sent an address by the host (or a script), at the address typed after it
        w.StartReadSequence(0x3000, "0x00003000", "0x00003000", 0, 32, 0, 0, false, false, false);
        Pump(() => w.Table.StartAddress == 0x3000);
        // After a script address, the expression typed later decides where a reconnect lands:
        // 0x1000 and not 0x3000.
        GoTo(w, "main", 0x1000);
        reconnect();
        Pump(() => Controller(w).CurrentState == MemWinController.STATE_MACHINE.ACTIVE && w.Table.Rows > 0 && w.Table.StartAddress == 0x1000 && At(w, 0x1004) == Hex(Target.Dsp.ReadWord(0x1004)));
    }

    [Fact]
    public void ChangingTheFormatShowsTheValuesInTheNewFormat()
    {
        MemWindow w = Open();
        GoTo(w, "gData", 0x2000);
        ComboBox format = (ComboBox)Field(w.BottomControl, "m_cbFormat");
        format.SelectedIndex = (int)MemWinProperties.MemoryDisplayFormat.Hex_16Bit_C_Style;
        // The halfword at 0x2002 is 0xCAFE. Its high byte is stored at 0x2003, so 8-bit cells show
        // 0xCA there.
        Pump(() => At(w, 0x2002) == "0xCAFE");
        format.SelectedIndex = (int)MemWinProperties.MemoryDisplayFormat.Hex_8Bit_C_Style;
        Pump(() => At(w, 0x2003) == "0xCA");
    }

    [Fact]
    public void CopiesTheSelection()
    {
        MemWindow w = Open();
        GoTo(w, "main", 0x1000);
        // Grid rows 1..2 and columns 1..3 are selected.
        w.m_memGrid.Selections.SelectRange(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 3), true);
        Assert.True(w.AreCellsSelected());
        w.CopySelectionToClipboard();
        // Cells are joined with tabs and rows with CR LF. An empty cell keeps its tab.
        Assert.Equal("0x00001000\tmain\t\r\n0x00001000\t0x01000000\t0x01000004", Clipboard.GetText());
    }

    [Fact]
    public void FreezeHoldsTheDisplayUntilUnfrozen()
    {
        MemWindow w = Open();
        GoTo(w, "gData", 0x2000);
        string before = At(w, 0x2000);
        // A frozen window makes its cells read-only and ignores halts, so the fixed loop of about
        // 200 ms must leave the text unchanged.
        w.Freeze();
        Assert.True(w.m_memGrid[1, 2].ReadOnly);
        Target.Run(); Target.Halt();
        for (int i = 0; i < 40; i++) { Application.DoEvents(); Thread.Sleep(5); }
        Assert.Equal(before, At(w, 0x2000));
        // Unfreezing allows edits again, and the next halt refreshes the cells.
        w.UnFreeze();
        Assert.False(w.m_memGrid[1, 2].ReadOnly);
        Target.Run(); Target.Halt();
        Pump(() => At(w, 0x2000) == Hex(Target.Dsp.ReadWord(0x2000)));
    }

    [Fact]
    public void RefreshesOnHaltRunAndMemoryChange()
    {
        MemWindow w = Open();
        GoTo(w, "gData", 0x2000);
        Target.Run();
        Pump(() => Controller(w).CurrentState == MemWinController.STATE_MACHINE.RUNNING);
        Target.Halt();
        // The halt must bring back ACTIVE and a cell that matches the target.
        Pump(() => Controller(w).CurrentState == MemWinController.STATE_MACHINE.ACTIVE && At(w, 0x2000) == Hex(Target.Dsp.ReadWord(0x2000)));
        // Another user writes 0x5A5A5A5A at 0x2008 through the task, and the window must redraw
        // from the host's memory-update event.
        SimUser other = (SimUser)SimTask.Dsp.CreateDspUser();
        Host.SimMemory m = (Host.SimMemory)other.CreateDspMemory(other.CreateDspValue(CodeComposer.enumDspValueType.enumDSP_UINT, 0x2008), 4);
        m.SetDspValue(other.CreateDspValue(CodeComposer.enumDspValueType.enumDSP_UINT, 0x5A5A5A5A));
        other.RequestMemoryWrite(m);
        Pump(() => At(w, 0x2008) == "0x5A5A5A5A");
    }

    [Fact]
    public void TracksAnExpressionAcrossHalts()
    {
        MemWindow w = Open();
        GoTo(w, "PC", Target.Dsp.PC);
        // With tracking on, the window re-evaluates PC after each halt and moves to its new value.
        Controller(w).Properties.TrackExpression = true;
        Target.Run();
        Target.Halt();
        Pump(() => w.Table.StartAddress == Target.Dsp.PC && w.TopControl.ExpressionAddress == Target.Dsp.PC);
    }

    [Fact]
    public void MemoryHierarchyLevelsAndLegend()
    {
        MemWindow w = Open();
        GoTo(w, "gData", 0x2000);
        Control legend = (Control)Field(w.BottomControl, "m_memoryHierarchy");
        CheckboxEx l1d = null;
        // The last CheckboxEx in the legend is taken as the L1D layer.
        foreach (Control c in legend.Controls) if (c is CheckboxEx) l1d = (CheckboxEx)c;
        Assert.Equal("L1D Cache", (string)Field(l1d, "m_actualText"));
        Assert.Equal(((MemoryLayer)l1d.Tag).MemTypeDescriptor.BackgroundColor, l1d.BackColor);
        Assert.Equal(Hex(Target.Dsp.ReadWord(0x2000)), At(w, 0x2000));
        l1d.Checked = false;
        // Unchecking the layer changes which level the cell's value comes from. The wait uses the
        // word ReadWord gives with 2 as its second argument.
        Pump(() => At(w, 0x2000) == Hex(Target.Dsp.ReadWord(0x2000, 2)));
        // In memory-level colouring mode, the refreshed legend shows three entries and all of them
        // are visible.
        Controller(w).Properties.ClientOwnedProperties.BackgroundColoringMode = CcsMemoryServer.EnumBackgroundColoringOptions.MemoryLevel;
        w.RefreshMemoryLegend(true);
        Assert.Equal(3, legend.Controls.Count);
        foreach (Control c in legend.Controls) Assert.True(c.Visible);
    }

    [Fact]
    public void CacheLineBoundaryMarkersChosenInThePropertiesOutlineEachLinesFirstCell()
    {
        MemWindow w = Open();
        GoTo(w, "gData", 0x2000);
        GridStyleInfo choice = new GridStyleInfo { CellValue = "L1D boundary markers" };
        ((SeltaRia.CcsPropertyCombobox)Controller(w).Properties.ClientOwnedProperties.FindPropertyByName("Cache Line Boundary Markers")).SaveCellInfo(ref choice);
        // Lines are 0x40 bytes, so 0x2040 starts a line and gets a top border, while 0x2044 lies
        // inside the line and gets none.
        Pump(() => w.Table.GetCellContainingAddress(0x2040).TopEdgeHasBorder);
        Assert.False(w.Table.GetCellContainingAddress(0x2044).TopEdgeHasBorder);
    }

    [Fact]
    public void OverviewBarShowsTheMemoryMapAndPagesTheView()
    {
        MemWindow w = Open();
        GoTo(w, "0x4000", 0x4000);
        // The overview bar must hold at least one region of the memory map.
        Assert.True(w.ScrollControl.RegionsCount > 0);
        // Table rows are grid rows minus one, so this is the address of the first cell in the last
        // visible row.
        long bottom = w.Table.GetCellAddress(w.m_memGrid.ViewLayout.LastVisibleRow - 1, 0);
        ((Button)Field(w.ScrollControl, "m_btnPageDown")).PerformClick();
        // Page Down makes that row the top, and the scroll indicator moves to the same address.
        Pump(() => w.Table.StartAddress == bottom && w.ScrollControl.IndicatorPosition == bottom);
    }

    [Fact]
    public void PropertyPageEditsASettingAndTheWindowFollows()
    {
        MemWindow w = Open();
        // Showing the properties selects the window's own property bag in the property manager.
        open.ViewProperties(true);
        object bag = null;
        SimPropMgr.Instance.GetSelectedObject(ref bag);
        Assert.Same(Controller(w).Properties.GetPropertyBag(), bag);
        // A smaller font fits more rows and columns: the window reads what now fits.
        int rows = w.Table.Rows;
        Assert.True(((SeltaRia.CcsPropertyBag)bag).SetPropertyValue("Font Size", "6"));
        // The font size change makes the table grow after a pump, but the visibility change below
        // hides the bar at once.
        Pump(() => w.Table.Rows > rows);
        Assert.True(((SeltaRia.CcsPropertyBag)bag).SetPropertyValue("Top Control Bar Visibility", false));
        Assert.False(w.TopControl.Visible);
        SimPropMgr.Instance.Window.Hide();
    }

    [Fact]
    public void WorkspaceSaveAndRestore()
    {
        MemWindow w = Open();
        GoTo(w, "gData", 0x2000);
        string xml = w.GetMemoryWindowProperties();
        GoTo(w, "main", 0x1000);
        ((ComboBox)Field(w.BottomControl, "m_cbFormat")).SelectedIndex = (int)MemWinProperties.MemoryDisplayFormat.UnsignedInt_16Bit;
        // The halfword at 0x1002 is 0x0100, which is 256 as a 16-bit unsigned value.
        Pump(() => At(w, 0x1002) == "256");
        // Restoring brings back the address and the 32-bit hex format saved at gData.
        w.SetMemoryWindowProperties(xml);
        Pump(() => w.Table.StartAddress == 0x2000 && At(w, 0x2004) == Hex(Target.Dsp.ReadWord(0x2004)));
        Assert.Equal(MemWinProperties.MemoryDisplayFormat.Hex_32Bit_C_Style, Controller(w).Properties.DisplayFormatEnum);
    }

    [Fact]
    public void PrintsAndPreviewsTheVisibleCellsAndTheSelection()
    {
        MemWindow w = Open();
        GoTo(w, "0x4000", 0x4000);
        Assert.True(w.CanPrint());
        PrintConfig dlg = new PrintConfig { MemGrid = w.m_memGrid, MemTable = w.Table, MemWindowParent = w, TargetName = "C6416" };
        // The builder is private, so it is called by reflection. Its row 2, column 3 matches the
        // window's row just below TopRowIndex in column 3.
        GridControl grid = (GridControl)typeof(PrintConfig).GetMethod("CreateGridOfVisibleItems", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, null);
        Assert.Equal(Shown(w, w.m_memGrid.TopRowIndex + 1, 3), grid[2, 3].Text);
        MemGridPrintDocument doc = new MemGridPrintDocument("C6416", grid, true);
        // A preview controller renders pages in memory, so the test needs no printer and only
        // checks that a page was made.
        PreviewPrintController preview = new PreviewPrintController();
        doc.PrintController = preview;
        doc.Print();
        Assert.NotEmpty(preview.GetPreviewPageInfo());
        // Current Selection prints the window's grid with PrintRange.Selection: the selected cells only.
        w.m_memGrid.Selections.SelectRange(GridRangeInfo.Cells(2, 3, 3, 4), true);
        doc = new MemGridPrintDocument("C6416", w.m_memGrid, true) { PrintController = new PreviewPrintController() };
        doc.PrinterSettings.PrintRange = PrintRange.Selection;
        var drawn = new List<Point>();
        // Every cell the print asks for is recorded. Cell (4, 3) must be among them, and no cell
        // may fall outside columns 3..4 and rows 2..3.
        GridQueryCellInfoEventHandler seen = (s, e) => drawn.Add(new Point(e.ColIndex, e.RowIndex));
        w.m_memGrid.QueryCellInfo += seen;
        doc.Print();
        w.m_memGrid.QueryCellInfo -= seen;
        Assert.Contains(new Point(4, 3), drawn);
        Assert.DoesNotContain(drawn, p => p.X < 3 || p.X > 4 || p.Y < 2 || p.Y > 3);
    }

    [Fact]
    public void OpensFromAScript()
    {
        MemWindow w = Open();
        // A script-style start: expression gData, title "Script view", unsigned format and 32
        // bits, so cells show decimal text.
        w.StartReadSequence(0x2000, "gData", "Script view", 0, 32, (int)CodeComposer.DSP_VALUE_FMT.FMT_UNSIGNEDINT, 0, false, false, false);
        Pump(() => w.Table.StartAddress == 0x2000 && At(w, 0x2004) == Target.Dsp.ReadWord(0x2004).ToString());
        Assert.Equal("Script view", shell.Title);
        Assert.Equal("gData", w.TopControl.Expression);
    }

    [Fact]
    public void OpensAtZeroWhenTheDefaultDisplayAddressDoesNotEvaluate()
    {
        // Creates the manager first, so the server lookup below finds the DSP server.
        CcsMemoryServer.CcsMemoryServerMgr.GetInstance();
        // This default address cannot be evaluated, so the window must fall back to 0 and show it
        // in the box.
        CcsMemoryServer.CcsMemoryServerMgr.GetMemoryServer(SimTask.Dsp).GetMemoryTypeDescriptorForDefaultPage().DefaultDisplayAddressString = "nosuch";
        MemWindow w = Open();
        Assert.Equal(0, w.Table.StartAddress);
        Assert.Equal("0x00000000", w.TopControl.Expression);
    }

    [Fact]
    public void PasteTakesOneValueOntoAMemoryCellOnly()
    {
        MemWindow w = Open();
        // gData - 4 is 0x1FFC, and at this start grid cell (1, 3) is blank, which the
        // second-window test also checks.
        GoTo(w, "gData - 4", 0x1FFC);
        uint before = Target.Dsp.ReadWord(0x1FFC);
        MethodInfo key = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
        w.m_memGrid.CurrentCell.MoveTo(1, 3);
        // Two values are refused with a request to copy a single cell. One value on a blank cell
        // is refused too, and the word at 0x1FFC must not change.
        foreach (string[] paste in new[] { new[] { "1\t2", "Copy only one cell first" }, new[] { "7", "Cannot paste into a blank cell" } })
        {
            Clipboard.SetDataObject(paste[0], true);
            key.Invoke(w.m_memGrid, new object[] { new KeyEventArgs(Keys.Control | Keys.V) });
            Assert.Equal(paste[1], Message(w));
        }
        Assert.Equal(before, Target.Dsp.ReadWord(0x1FFC));
    }

    [Fact]
    public void ArrowKeysReportTheAddressOfTheCellTheyMoveTo()
    {
        MemWindow w = Open();
        GoTo(w, "0x3000", 0x3000);
        w.m_memGrid.CurrentCell.MoveTo(2, 2);
        foreach (Keys key in new[] { Keys.Right, Keys.Down, Keys.Left, Keys.Up })
        {
            // Each arrow key is handled, and the selected-address property follows the cell it
            // moves to. Grid indices minus one give table indices.
            Assert.True(w.ProcessKeys((uint)key));
            Assert.Equal(w.Table.GetCellAddress(w.m_memGrid.CurrentCell.RowIndex - 1, w.m_memGrid.CurrentCell.ColIndex - 1),
                Controller(w).Properties.PropertyFactory.CCSSelectedAdrsProps.Adrs);
        }
    }

    [Fact]
    public void ASecondWindowLeavesTheFirstWindowsBlankCellsBlank()
    {
        MemWindow w = Open();
        GoTo(w, "gData - 4", 0x1FFC);
        using (Form other = new Form())
        {
            MemWindow w2 = new MemWindow();
            ITargetAdapter adapter = Place(other, w2);
            // A second window on the same task must not fill in the first window's blank cell. Its
            // adapter is shut down before the form is disposed.
            adapter.ConnectToCcs(SimTask.Dsp);
            Pump(() => w2.Table != null && w2.Table.Rows > 0);
            Assert.True(w.Table.IsBlankCell(0, 2));
            adapter.Shutdown();
        }
    }

    [Fact]
    public void ClosesAWindowThatNeverConnected()
    {
        using (Form f = new Form())
        {
            // Shutting down an adapter that never connected must not throw.
            Place(f, new MemWindow()).Shutdown();
        }
    }

    [Fact]
    public void RestoringAnEmptyWorkspaceLeavesTheWindowActive()
    {
        // Restoring an empty workspace leaves the window in the ACTIVE state.
        MemWindow w = Open();
        w.SetMemoryWindowProperties("");
        Assert.Equal(MemWinController.STATE_MACHINE.ACTIVE, Controller(w).CurrentState);
    }

    [Fact]
    public void PrintsARangeWithinOneRow()
    {
        MemWindow w = Open();
        GoTo(w, "0x3000", 0x3000);
        PrintConfig dlg = new PrintConfig { MemGrid = w.m_memGrid, MemTable = w.Table, MemWindowParent = w, TargetName = "C6416" };
        ((TextBox)Field(dlg, "m_TBFromAddr")).Text = "0x3004";
        ((TextBox)Field(dlg, "m_TBToAddr")).Text = "0x3008";
        // The range is inclusive, so 0x3004 to 0x3008 holds two 32-bit words and makes two
        // columns. These match the window's row 1, columns 3 and 4.
        GridControl grid = (GridControl)typeof(PrintConfig).GetMethod("CreateGridOfRange", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, null);
        Assert.Equal(2, grid.ColCount);
        Assert.Equal(Shown(w, 1, 3), grid[1, 1].Text);
        Assert.Equal(Shown(w, 1, 4), grid[1, 2].Text);
    }

    /// <summary>
    /// Each case maps a host format and bit width to one display format, for example FMT_REAL with
    /// 64 bits to FloatingPoint_64Bit.
    /// </summary>
    [Theory]
    [InlineData(CodeComposer.DSP_VALUE_FMT.FMT_SIGNEDINT, 8, MemWinProperties.MemoryDisplayFormat.SignedInt_8Bit)]
    [InlineData(CodeComposer.DSP_VALUE_FMT.FMT_SIGNEDINT, 40, MemWinProperties.MemoryDisplayFormat.SignedInt_40Bit)]
    [InlineData(CodeComposer.DSP_VALUE_FMT.FMT_CSTYLEHEX, 16, MemWinProperties.MemoryDisplayFormat.Hex_16Bit_C_Style)]
    [InlineData(CodeComposer.DSP_VALUE_FMT.FMT_TISTYLEHEX, 64, MemWinProperties.MemoryDisplayFormat.Hex_64Bit_TI_Style)]
    [InlineData(CodeComposer.DSP_VALUE_FMT.FMT_REAL, 64, MemWinProperties.MemoryDisplayFormat.FloatingPoint_64Bit)]
    [InlineData(CodeComposer.DSP_VALUE_FMT.FMT_BINARY, 16, MemWinProperties.MemoryDisplayFormat.Binary_16Bit)]
    public void ScriptFormatAndBitSizeChooseTheDisplayFormat(CodeComposer.DSP_VALUE_FMT fmt, int bits, MemWinProperties.MemoryDisplayFormat expected)
    {
        Assert.Equal(expected, MemWinProperties.GetDispFormatEnum(fmt, bits));
    }
}
