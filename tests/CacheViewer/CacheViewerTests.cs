// The cache tag RAM viewer's jobs, driven as Start.exe drives it: host shell, memory server and simulated DSP cache.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CacheTagRamViewer;
using CacheTagRamViewer.Printing;
using CacheTagRamViewer.Properties;
using CacheTagRamViewer.VirtualGrid;
using CtrvAdaptor;
using Host;
using SeltaRia;
using Syncfusion.Windows.Forms.Grid;
using Xunit;
using static Ui;

/// <summary>
/// Drives the cache tag RAM viewer through its public methods, reflection on private fields and
/// synthetic mouse events, against a simulated DSP target, and checks the rows, status texts, saved
/// files and print output that result. Each test but one starts with Open, which hosts the viewer
/// in a form, connects its adaptor to the DSP task and shows it. The fields w and adaptor then feed
/// the accessor properties and the Cell, Column and RowOf helpers. Most steps change a property or
/// the target and then pump before reading results. Dispose shuts the adaptor down and disposes
/// every form the test registered in forms.
/// </summary>
public class CacheViewerTests : IDisposable
{
    /// <summary>
    /// Every form a test creates is added here so Dispose can dispose it, including forms not made
    /// by Open.
    /// </summary>
    readonly List<Form> forms = new List<Form>();
    /// <summary>
    /// The viewer under test; Open and RefreshBeforeAConnection set it, and every accessor below
    /// reads through it.
    /// </summary>
    FormCacheView w;
    /// <summary>
    /// Filled by GetTargetAdaptor in Open; it stays null in RefreshBeforeAConnection, which is why
    /// Dispose checks it before calling Shutdown.
    /// </summary>
    ICtrvTargetAdaptor adaptor;

    /// <summary>
    /// Builds the viewer in an 800 by 450 form, gives it its shell, font and adaptor, and connects
    /// before the form is shown and pumped.
    /// </summary>
    FormCacheView Open()
    {
        Form f = new Form { Width = 800, Height = 450 };
        forms.Add(f);
        w = new FormCacheView { Dock = DockStyle.Fill };
        f.Controls.Add(w);
        w.SetParentActiveXControl(new SimCacheViewerShell());
        w.SetFont("Courier New", 8, 0);
        w.GetTargetAdaptor(out adaptor);
        // ConnectToCcs reports failure as false; asserting it stops the test before any grid check
        // runs against an unconnected viewer.
        Assert.True(adaptor.ConnectToCcs(SimTask.Dsp));
        f.Show();
        Pump();
        return w;
    }
    /// <summary>
    /// The adaptor is shut down before its forms are disposed, then one more pump runs.
    /// </summary>
    public void Dispose() { if (adaptor != null) adaptor.Shutdown(); foreach (Form f in forms) f.Dispose(); Pump(); }

    /// <summary>
    /// Private fields of FormCacheView are read by name through reflection, so renaming
    /// gridController, properties, listOfCores or pnlStatus breaks these accessors at run time, not
    /// at compile time.
    /// </summary>
    CtrvGridController Controller { get { return Get<CtrvGridController>(w, "gridController"); } }
    CtrvProperties Props { get { return Get<CtrvProperties>(w, "properties"); } }
    /// <summary>
    /// Only the first entry of listOfCores is used; these tests run against a single core.
    /// </summary>
    CtrvCoreHdlr Core { get { return (CtrvCoreHdlr)Get<ArrayList>(w, "listOfCores")[0]; } }
    CtrvStatusPanel Status { get { return Get<CtrvStatusPanel>(w, "pnlStatus"); } }
    GridControl Grid { get { return w.VirtualGrid.Grid; } }

    /// <summary>
    /// Reads a row's text as the controller formats it; the modified flag it also reports is
    /// dropped here.
    /// </summary>
    string Cell(int row, int col) { bool modified; return Controller.GetCellText(row, col, false, out modified); }
    /// <summary>
    /// Rows are 1-based because row 0 holds the column headings, so this covers rows 1 to
    /// DisplayList.Count.
    /// </summary>
    List<string> Column(int col) { return Enumerable.Range(1, Controller.DisplayList.Count).Select(r => Cell(r, col)).ToList(); }
    /// <summary>
    /// Matches the address as the grid prints it, 0x plus eight uppercase hex digits, and turns
    /// IndexOf's 0-based result into a row; a missing line gives -1 + 1 = 0, which the tests read
    /// as not displayed. For 0x2000 the text searched is 0x00002000.
    /// </summary>
    int RowOf(uint adrs) { return Column(CtrvGridController.COL_LineAdrs).IndexOf("0x" + adrs.ToString("X8")) + 1; }

    static void Mouse(Control c, string handler, Point p, int clicks = 1)
    {
        // Calls the protected mouse handler named by handler directly with a left-button event, so
        // no real pointer input is needed; Any is the binding flags that reach the non-public
        // method.
        typeof(Control).GetMethod(handler, Any).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, clicks, p.X, p.Y, 0) });
        Pump();
    }
    void Click(int row, int col)
    {
        // Clicks the centre of the cell's rectangle with a down then up pair; the row is a grid
        // row, so callers subtract TopRowIndex from RowOf when the grid may be scrolled.
        Rectangle r = Grid.RangeInfoToRectangle(GridRangeInfo.Cell(row, col));
        Point p = new Point(r.Left + r.Width / 2, r.Top + r.Height / 2);
        Mouse(Grid, "OnMouseDown", p);
        Mouse(Grid, "OnMouseUp", p);
    }


    [Fact]
    public void DashboardAndTheLinesOfTheSimulatedCache()
    {
        Open();
        // The dashboard is checked as one string of all its control texts joined by |, so the
        // order of its controls does not matter.
        string dashboard = string.Join("|", Core.ControlPanel.Controls.Cast<Control>().Select(c => c.Text));
        Assert.Contains("TMS320C6416", dashboard);
        Assert.Contains("PC = 0x" + Target.Dsp.PC.ToString("X"), dashboard);
        Assert.Contains("Adrs: 0x00000000 to 0xFFFFFFFF", dashboard);
        Assert.Contains("L1D (16.0K)", dashboard);

        int row = RowOf(0x2000);
        Assert.True(row > 0);
        // The line at 0x2000 sits in L1D set 0 way 0, valid and dirty; the next line, 0x2040, is
        // clean and shows - in the Dirty column.
        Assert.Equal(new[] { "L1D", "0", "0", "V", "D" }, new[] { CtrvGridController.COL_Cache, CtrvGridController.COL_Set, CtrvGridController.COL_Way, CtrvGridController.COL_Valid, CtrvGridController.COL_Dirty }.Select(c => Cell(row, c)));
        Assert.Equal("-", Cell(RowOf(0x2040), CtrvGridController.COL_Dirty));
        Assert.Contains(Controller.DisplayList.Count + " displayed", Status.StrActionStatus);

        Props.ShowDashboardObj.Value = false;   // hidden, not gone: no notice that no device is connected
        Pump();
        Assert.False(Get<Control>(w, "pnlNotConnected").Visible);

        // Unchecking L1D, the core's one cache here, leaves no lines to display.
        Core.ControlPanel.Controls.OfType<CheckBox>().Single(c => c.Text.StartsWith("L1D")).Checked = false;
        Pump();
        Assert.Empty(Controller.DisplayList);
    }

    [Fact]
    public void LruColumnMarksTheLeastRecentlyUsedWayOfASet()
    {
        Open();
        foreach (uint a in new uint[] { 0x80001900, 0x80003900, 0x80005900 }) Target.Dsp.Touch(a);   // set 100: the third fill replaces the first
        Target.Halt();
        Pump();
        // After the third fill the set holds 0x80003900 and 0x80005900; the older one is marked L
        // and the newer one shows -.
        Assert.Equal(new[] { "L", "-" }, new uint[] { 0x80003900, 0x80005900 }.Select(a => Cell(RowOf(a), CtrvGridController.COL_LruWay)));
    }

    [Fact]
    public void SymbolsOfEachLineAndOneRowPerSymbol()
    {
        Open();
        Assert.Equal("gData (0x2000)", Cell(RowOf(0x2000), CtrvGridController.COL_Symbols));
        // gData runs on into the line at 0x2040, which names it by a line count from its start
        // instead of by its address.
        Assert.StartsWith("gData (+ 1 Line", Cell(RowOf(0x2040), CtrvGridController.COL_Symbols));

        Props.DisplayModeObj.Value = EnumDisplayModes.RowPerSymbol;
        Pump();
        // In row-per-symbol mode the heading of the symbols column becomes Symbol, and every
        // displayed line carries exactly one symbol.
        Assert.Equal("Symbol", ((CtrvGridColumnFormatInfo)Grid[0, CtrvGridController.COL_Symbols].Tag).ColumnHeadingText);
        Assert.All(Controller.DisplayList.Cast<CtrvCacheLineHdlr>(), l => Assert.Single(l.ListOfSymbols));
        Assert.Contains(Column(CtrvGridController.COL_Symbols), s => s.StartsWith("gData"));

        // With invalid lines shown, only the address range keeps gData's first line out.
        Props.ShowInvalidCacheLinesObj.Value = true;
        // The min bound 0x2040 drops the line at 0x2000, and the max bound together with the other
        // filters leaves 0x2040 as the only row.
        Core.PerCoreProperties.MinAdrsToDisplayObj.Value = 0x2040;
        Core.PerCoreProperties.MaxAdrsToDisplayObj.Value = 0x7FFFFFFF;
        Pump();
        Assert.Equal(new[] { "0x00002040" }, Column(CtrvGridController.COL_LineAdrs));
    }

    [Fact]
    public void FiltersDirtyChangedInvalidAndAddressRange()
    {
        Open();
        Props.ShowOnlyDirtyCacheLinesObj.Value = true;
        Pump();
        Assert.True(RowOf(0x2000) > 0);
        Assert.All(Column(CtrvGridController.COL_Dirty), d => Assert.Equal("D", d));
        Props.ShowOnlyDirtyCacheLinesObj.Value = false;

        Props.ShowInvalidCacheLinesObj.Value = true;
        Pump();
        // With invalid lines included the whole 16K L1D is listed: 16384 bytes in 64-byte lines
        // gives 256 rows.
        Assert.Equal(256, Controller.DisplayList.Count);
        Props.ShowInvalidCacheLinesObj.Value = false;

        // A bound given as a C expression is evaluated by the host.
        CtrvPerCoreProperties core = Core.PerCoreProperties;
        core.MinAdrsToDisplayObj.Spec.Value = "gData + 0x40";
        core.MaxAdrsToDisplayObj.Value = 0x7FFFFFFF;
        Pump();
        // gData is at 0x2000, as its symbol text shows, so the expression evaluates to 0x2000 +
        // 0x40 = 0x2040.
        Assert.Equal(0x2040UL, core.MinAdrsToDisplay);
        Assert.Equal(new[] { "0x00002040" }, Column(CtrvGridController.COL_LineAdrs));
        Assert.Contains("Adrs: 0x00002040 to 0x7FFFFFFF", string.Join("|", Core.ControlPanel.Controls.Cast<Control>().Select(c => c.Text)));
        // The bounds go back to the full range so the changed-lines check below sees every
        // address.
        core.MinAdrsToDisplayObj.Value = 0;
        core.MaxAdrsToDisplayObj.Value = 0xFFFFFFFF;

        Props.ShowOnlyChangedCacheLinesObj.Value = true;
        Target.Halt();
        Pump();
        // The filled address follows the simulated CPU's step count over 32 lines; for example
        // Steps = 37 gives 0x80000000 + 5 * LineSize.
        uint filled = 0x80000000 + (uint)(Target.Dsp.Steps % 32) * Cpu.LineSize;
        Assert.Contains("0x" + filled.ToString("X8"), Column(CtrvGridController.COL_LineAdrs));
        // 0x2040 did not change at the halt, so the changed-only filter hides it.
        Assert.Equal(0, RowOf(0x2040));
    }

    [Fact]
    public void RefusesAMaxAddressBelowTheMinWithOneMessage()
    {
        Open();
        CtrvPerCoreProperties core = Core.PerCoreProperties;
        // A min of 0x2000 makes the 0x1000 typed into the max row fall below it.
        core.MinAdrsToDisplayObj.Value = 0x2000;
        adaptor.ViewProperties(true);
        Pump();
        CcsPropertyBag bag = (CcsPropertyBag)SimPropMgr.Instance.Editor.GetSelectedObject();
        GridCurrentCell cc = SimPropMgr.Instance.Editor.CCSPropertyGridControl.PropertyGrid.CurrentCell;
        // The grid row is one past the bag's row index for the spec; column 2 is where the value
        // is edited.
        int maxRow = bag.GetRowContainingPropertySpec(core.MaxAdrsToDisplayObj.Spec) + 1;
        cc.MoveTo(maxRow, 2);
        cc.BeginEdit();
        cc.Renderer.Control.Text = "0x1000";

        // OK on each message box (from a timer: Mono runs no idle handlers in a message box's loop); a second box
        // means the edit was saved again, and cancelling it ends the repeats.
        List<Form> boxes = new List<Form>();
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            // Each modal form is handled once; boxes remembers those already closed, so a repeat
            // shows up as a second entry.
            Form m = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal && !boxes.Contains(x));
            if (m == null) return;
            boxes.Add(m);
            // On a second box the edit is cancelled first, so closing that box does not save the
            // value yet again.
            if (boxes.Count > 1) cc.CancelEdit();
            m.BeginInvoke((Action)m.Close);
        };
        timer.Start();
        // The timer is disposed even if EndEdit throws, so no tick outlives the test.
        try { cc.EndEdit(); } finally { timer.Dispose(); }
        Assert.Single(boxes);
        Assert.Equal(maxRow, cc.RowIndex);   // the refused property is the one selected
        // The property window comes from a shared instance, so it is hidden before the test ends.
        SimPropMgr.Instance.Window.Hide();
    }

    [Fact]
    public void SortsByEachColumnHeading()
    {
        Open();
        Target.Halt();
        Pump();
        // Each key with the ones that break its ties (all lines valid, one core, one cache).
        Func<int, int, string> c = (r, col) => Cell(r, col).PadLeft(12);
        // Turns a marker into 0 when present and 1 otherwise, so marked rows sort first and the
        // following key breaks ties.
        Func<int, int, string, string> first = (r, col, mark) => Cell(r, col) == mark ? "0" : "1";
        var keys = new Dictionary<int, Func<int, string>>
        {
            { CtrvGridController.COL_Core, r => c(r, CtrvGridController.COL_Core) + c(r, CtrvGridController.COL_LineAdrs) }, { CtrvGridController.COL_Cache, r => c(r, CtrvGridController.COL_Cache) + c(r, CtrvGridController.COL_LineAdrs) },
            { CtrvGridController.COL_Set, r => c(r, CtrvGridController.COL_Set) + c(r, CtrvGridController.COL_Way) }, { CtrvGridController.COL_Way, r => c(r, CtrvGridController.COL_Way) + c(r, CtrvGridController.COL_Set) },
            { CtrvGridController.COL_Valid, r => first(r, CtrvGridController.COL_Valid, "V") + c(r, CtrvGridController.COL_LineAdrs) }, { CtrvGridController.COL_Dirty, r => first(r, CtrvGridController.COL_Dirty, "D") + c(r, CtrvGridController.COL_LineAdrs) },
            { CtrvGridController.COL_LruWay, r => first(r, CtrvGridController.COL_LruWay, "L") + c(r, CtrvGridController.COL_Set) + c(r, CtrvGridController.COL_Way) }, { CtrvGridController.COL_LineAdrs, r => c(r, CtrvGridController.COL_LineAdrs) },
            { CtrvGridController.COL_Symbols, r => Cell(r, CtrvGridController.COL_Symbols).Split(' ')[0] + c(r, CtrvGridController.COL_LineAdrs) },
        };
        foreach (var key in keys)
        {
            Click(0, key.Key);
            List<string> order = Enumerable.Range(1, Controller.DisplayList.Count).Select(key.Value).ToList();
            // The displayed order must equal an ordinal sort of each row's key, so a missing
            // tie-breaker in the viewer shows up as a failure.
            Assert.Equal(order.OrderBy(k => k, StringComparer.Ordinal), order);
            Assert.True(((CtrvGridColumnFormatInfo)Grid[0, key.Key].Tag).IsSortedByThisColumn);
        }
        // The Symbols heading was clicked last, so the stored sort option is the symbol name.
        Assert.Equal(EnumSortOptions.SymbolName, Props.SortBy);
    }

    [Fact]
    public void UpdatesOnHalt()
    {
        Open();
        Target.Halt();
        Pump();
        // The line written by the last simulated step, which the halt leaves dirty and inside
        // gBuffer.
        uint filled = 0x80000000 + (uint)(Target.Dsp.Steps % 32) * Cpu.LineSize;
        int row = RowOf(filled);
        Assert.True(row > 0);
        bool modified;
        Assert.Equal("D", Controller.GetCellText(row, CtrvGridController.COL_Dirty, false, out modified));
        Assert.StartsWith("gBuffer", Cell(row, CtrvGridController.COL_Symbols));
        Assert.Contains("PC = 0x" + Target.Dsp.PC.ToString("X"), string.Join("|", Core.ControlPanel.Controls.Cast<Control>().Select(c => c.Text)));
    }

    [Fact]
    public void AHaltsChangesOutlastAMemoryWindowOnTheSameCore()
    {
        Open();
        Form f = new Form();
        forms.Add(f);
        MemoryWindow.MemWindow m = new MemoryWindow.MemWindow { Dock = DockStyle.Fill };
        f.Controls.Add(m);
        f.Show();
        m.SetParentActiveXControl(new SimMemoryWindowShell());
        CCSAdaptor.ITargetAdapter memory;
        m.GetTargetAdapter(out memory);
        memory.ConnectToCcs(SimTask.Dsp);
        // Waits up to 100 pumps for the memory window's table to get its first rows before the
        // halt.
        for (int i = 0; i < 100 && (m.Table == null || m.Table.Rows == 0); i++) Pump();
        Target.Dsp.Touch(0x80007A40);   // set 105: a line that changes at the halt
        Target.Halt();
        Pump();
        // The memory window is shut down before the read, so the change mark must survive that
        // shutdown.
        memory.Shutdown();
        bool modified;
        Controller.GetCellText(RowOf(0x80007A40), CtrvGridController.COL_LineAdrs, false, out modified);
        Assert.True(modified);
    }

    [Fact]
    public void ShowsTheLinesAgainAfterAReconnect()
    {
        Open();
        // Taken before any reconnect, to check later that the grid has not moved down.
        int gridTop = w.VirtualGrid.Top;
        // The target's own disconnect and connect, as opposed to the viewer's shutdown and
        // reconnect below.
        Target.Connect(false);
        Pump();
        Target.Connect(true);
        Pump();
        Assert.True(RowOf(0x2000) > 0);

        // The viewer's own reconnect: the dashboard in its place, no gap above the lines.
        adaptor.Shutdown();
        Assert.True(adaptor.ConnectToCcs(SimTask.Dsp));
        Pump();
        Assert.True(RowOf(0x2000) > 0);
        Assert.Equal(gridTop, w.VirtualGrid.Top);
    }

    [Fact]
    public void RefreshBeforeAConnection()
    {
        Form f = new Form();
        forms.Add(f);
        w = new FormCacheView { Dock = DockStyle.Fill };
        f.Controls.Add(w);
        w.SetParentActiveXControl(new SimCacheViewerShell());
        f.Show();
        Pump();
        // No ConnectToCcs call was made, so a refresh has no target and the not-connected panel is
        // shown.
        Get<Button>(w, "btnRefresh").PerformClick();
        Assert.True(Get<Control>(w, "pnlNotConnected").Visible);
    }

    [Fact]
    public void ClickingALineShowsItsDataInTheStatusBar()
    {
        Open();
        // The clicked row is relative to the scrolled grid, hence the TopRowIndex subtraction.
        Click(RowOf(0x2000) - w.VirtualGrid.TopRowIndex, CtrvGridController.COL_LineAdrs);
        Assert.Contains("0x00002000:", Status.StrCacheLineDetails);
        // The details must hold the word at 0x2000, read back from the target, as eight hex
        // digits.
        Assert.Contains(Target.Dsp.ReadWord(0x2000).ToString("X8"), Status.StrCacheLineDetails);
    }

    [Fact]
    public void DoubleClickingALineOpensAMemoryWindowThere()
    {
        Open();
        // Earlier requests are cleared so only the double click's request is compared.
        Target.Requests.Clear();
        Rectangle r = Grid.RangeInfoToRectangle(GridRangeInfo.Cell(RowOf(0x2040) - w.VirtualGrid.TopRowIndex, CtrvGridController.COL_Cache));
        // The point is 4 pixels inside the cell's top-left corner; a click count of 2 makes it a
        // double click.
        Mouse(Grid, "OnMouseDoubleClick", new Point(r.Left + 4, r.Top + 4), 2);
        Assert.Equal(new[] { "memory C6416 0x00002040" }, Target.Requests);
    }

    [Fact]
    public void ShowsTheLinesWhoseCachedDataDiffersFromMemory()
    {
        Open();
        Core.PerCoreProperties.MemoryDifferencesObj.Value = true;
        Pump();
        // With memory differences on, only lines whose cached data differs from memory stay:
        // 0x2000 does, 0x2040 does not.
        Assert.True(RowOf(0x2000) > 0);
        Assert.Equal(0, RowOf(0x2040));
        Assert.Contains("memory differences found", Status.StrActionStatus);
    }

    [Fact]
    public void SavesTheDisplayedLinesToXml()
    {
        Open();
        Target.Dsp.Touch(0x80006A00);   // set 40: a line that changes at the halt
        Target.Halt();
        Pump();
        string file = Path.GetTempFileName();
        SaveFileDialog dlg = new SaveFileDialog { FileName = file };
        // Calls the save dialog's FileOk handler directly with a preset file name, so no dialog is
        // shown.
        typeof(FormCacheView).GetMethod("dlg_FileOk", Any).Invoke(w, new object[] { dlg, new System.ComponentModel.CancelEventArgs() });
        System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
        xml.Load(file);
        File.Delete(file);
        System.Xml.XmlElement line = (System.Xml.XmlElement)xml.SelectSingleNode("//Core/CacheLine[@LineAdrs='0x00002000']");
        Assert.Equal("D", line.GetAttribute("Dirty"));
        // One CacheLine element is written for each displayed row.
        Assert.Equal(Controller.DisplayList.Count, xml.SelectNodes("//CacheLine").Count);
        string changes = ((System.Xml.XmlElement)xml.SelectSingleNode("//Core/CacheLine[@LineAdrs='0x80006A00']")).GetAttribute("Changes");
        Assert.Contains("LineAdrs", changes);
        // The line touched before the halt lists LineAdrs among its changes, and not None.
        Assert.DoesNotContain("None", changes);
    }

    [Fact]
    public void CopiesTheSelectedRow()
    {
        Open();
        int row = RowOf(0x2000) - w.VirtualGrid.TopRowIndex;
        Click(row, 0);
        Assert.True(w.AreCellsSelected());
        w.CopySelectionToClipboard();
        // The copied row is name = value pairs in column order, starting with the core index.
        Assert.StartsWith("Core = [0], Cache = L1D, Set = 0, Way = 0, Valid = V, Dirty = D", Clipboard.GetText());
    }

    [Fact]
    public void PrintsAndPreviews()
    {
        Open();
        int pages = 0;
        // The first callback handles the print select dialog and the second the preview window it
        // opens.
        Modal(w.Print_Select,
            d => { Get<Button>(d, "m_buttonPrintPrev").PerformClick(); d.Close(); },
            p =>
            {
                PrintDocument doc = ((PrintPreviewDialog)p).Document;
                // pageNo starts at 1 and rises as pages render; up to 500 pumps are allowed, and
                // the page count is pageNo - 1.
                for (int i = 0; i < 500 && Get<int>(doc, "pageNo") == 1; i++) Pump();
                pages = Get<int>(doc, "pageNo") - 1;
                p.Close();
            });
        Assert.True(pages > 0);

        // What the dialog's Print button sends to the (CUPS PDF) printer.
        CtrvPrintDocument print = new CtrvPrintDocument("Cache Tag RAM View", Grid, false) { PrintController = new StandardPrintController() };
        print.Print();
        // After a full print, pageNo is one past the last page.
        Assert.Equal(print.PrinterSettings.MaximumPage + 1, Get<int>(print, "pageNo"));
        print.Print();   // again, as the preview window's Print button does: numbered from one again
        Assert.Equal(print.PrinterSettings.MaximumPage + 1, Get<int>(print, "pageNo"));
    }

    [Fact]
    public void PrintsTheCurrentSelection()
    {
        Open();
        Click(RowOf(0x2000) - w.VirtualGrid.TopRowIndex, CtrvGridController.COL_Symbols);
        int pages = 0;
        Modal(w.Print_Select,
            d => { Get<RadioButton>(d, "m_RBCurrSelect").Checked = true; Get<Button>(d, "m_buttonPrintPrev").PerformClick(); d.Close(); },
            p =>
            {
                PrintDocument doc = ((PrintPreviewDialog)p).Document;
                for (int i = 0; i < 500 && Get<int>(doc, "pageNo") == 1; i++) Pump();
                pages = Get<int>(doc, "pageNo") - 1;
                p.Close();
            });
        Assert.Equal(1, pages);   // the one cell's row and column; the whole grid takes two pages across

        bool selection = false;   // the print dialog keeps it
        Modal(w.Print_Select,
            d => { Get<RadioButton>(d, "m_RBCurrSelect").Checked = true; Get<Button>(d, "m_buttonPrint").PerformClick(); d.Close(); },
            p => { selection = Radios(p).Single(r => r.Text == "&Selection").Checked; p.Close(); });
        Assert.True(selection);
    }
    /// <summary>
    /// Collects radio buttons at every depth of the control tree, not just direct children.
    /// </summary>
    static IEnumerable<RadioButton> Radios(Control c) { return c.Controls.OfType<RadioButton>().Concat(c.Controls.Cast<Control>().SelectMany(Radios)); }

    [Fact]
    public void PropertiesWindowEditsAndTheirSaveAndRestore()
    {
        Open();
        adaptor.ViewProperties(true);
        Pump();
        CcsPropertyBag bag = (CcsPropertyBag)SimPropMgr.Instance.Editor.GetSelectedObject();
        // Edits through the property spec, as the properties window does, rather than through
        // Props.
        CcsPropertySpec dirtyOnly = bag.Properties.Cast<CcsPropertySpec>().Single(p => p.Name == "Show Only Dirty Cache Lines");
        dirtyOnly.Value = true;
        Pump();
        Assert.Equal(0, RowOf(0x2040));
        // The XML is saved while the filter is on, then the filter is turned off so the restore
        // has something to undo.
        string xml = w.GetCtrvProperties();
        Props.ShowOnlyDirtyCacheLinesObj.Value = false;
        Pump();
        Assert.True(RowOf(0x2040) > 0);

        w.SetCtrvProperties(xml);
        Pump();
        Assert.True(Props.ShowOnlyDirtyCacheLines);
        Assert.Equal(0, RowOf(0x2040));
        SimPropMgr.Instance.Window.Hide();
    }

    [Fact]
    public void ATitleWithUnderscoresAndParenthesesIsRestoredAsSaved()
    {
        Open();
        // Underscores and parentheses must come back unchanged after a save and restore.
        w.PluginTitle = "My_Cache (DSP)";
        string xml = w.GetCtrvProperties();
        w.PluginTitle = "Other";
        w.SetCtrvProperties(xml);
        Assert.Equal("My_Cache (DSP)", w.PluginTitle);
    }

    [Fact]
    public void LogsTheLinesToTheOutputWindowOnHalt()
    {
        Open();
        Props.LogToOutputWindowObj.Value = true;
        // Output is cleared first so only what is logged at this halt is searched.
        SimDebugControlWindow.Output.Clear();
        Target.Halt();
        Pump();
        Assert.Contains(SimDebugControlWindow.Output, s => s.Contains("LineAdrs: 0x00002000"));
    }
}
