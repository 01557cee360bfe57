// The MMU page table viewer's jobs, driven as Start.exe mmu drives it: host shell, memory server and the ARM's page tables.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Host;
using MMUPageTableViewer;
using MMUPageTableViewer.Properties;
using MMUPageTableViewer.VirtualGrid;
using MptvAdaptor;
using SeltaRia;
using Syncfusion.Windows.Forms.Grid;
using Xunit;
using static Ui;

public class MmuViewerTests : IDisposable
{
    /// <summary>
    /// Every host form that Open creates is kept here so Dispose can dispose each one after the
    /// test.
    /// </summary>
    readonly List<Form> forms = new List<Form>();
    /// <summary>
    /// Open sets this, and the reflection helpers below read the viewer's private fields from it,
    /// so they work only after Open has run.
    /// </summary>
    FormPageTableView w;
    IMptvTargetAdaptor adaptor;

    /// <summary>
    /// Docks a new viewer in a 900 by 450 form and shows it. It then gives the viewer the simulated
    /// host shell and a font, connects its adaptor to the ARM task and waits until the status
    /// reports a finished page table read, so every test starts from tables already loaded.
    /// </summary>
    FormPageTableView Open()
    {
        Form f = new Form { Width = 900, Height = 450 };
        forms.Add(f);
        w = new FormPageTableView { Dock = DockStyle.Fill };
        f.Controls.Add(w);
        f.Show();
        w.SetParentActiveXControl(new SimMmuViewerShell());
        w.SetFont("Courier New", 8, 0);
        w.GetTargetAdaptor(out adaptor);
        Assert.True(adaptor.ConnectToCcs(SimTask.Arm));
        Until(() => Status.StrActionStatus.StartsWith("Page Table Read complete"));
        return w;
    }
    /// <summary>
    /// The null check covers a test that failed before Open fetched the adaptor; the last Pump lets
    /// the disposed forms' pending messages run.
    /// </summary>
    public void Dispose() { if (adaptor != null) adaptor.Shutdown(); foreach (Form f in forms) f.Dispose(); Pump(); }

    /// <summary>
    /// Checks the condition up to 300 times with a Pump between checks, then asserts it once more,
    /// so a condition that never turns true fails the test instead of passing quietly.
    /// </summary>
    static void Until(Func<bool> done) { for (int i = 0; i < 300 && !done(); i++) Pump(); Assert.True(done()); }
    /// <summary>
    /// Looks the method up by name on the runtime type; a wrong name makes GetMethod return null
    /// and the call end in a NullReferenceException.
    /// </summary>
    static void Call(object o, string method, params object[] args) { o.GetType().GetMethod(method, Any).Invoke(o, args); }
    /// <summary>
    /// Each of these reads a private field of the viewer by name on every access, so it always sees
    /// the viewer's current object.
    /// </summary>
    MptvGridController Controller { get { return Get<MptvGridController>(w, "gridController"); } }
    MptvProperties Props { get { return Get<MptvProperties>(w, "properties"); } }
    MptvStatusPanel Status { get { return Get<MptvStatusPanel>(w, "pnlStatus"); } }
    MptvVirtualGrid View { get { return Get<MptvVirtualGrid>(w, "virtualGrid"); } }
    GridControl Grid { get { return View.Grid; } }

    string Cell(int row, int col) { return Controller.GetCellText(row, col, false); }
    List<string> Column(int col) { return Enumerable.Range(0, Controller.DisplayList.Count).Select(r => Cell(r, col)).ToList(); }
    /// <summary>
    /// Matches the exact text Hex produces; List.IndexOf gives -1 when no row shows that address,
    /// which the halt test relies on while it waits.
    /// </summary>
    int RowOf(uint logical) { return Column(Controller.COL_LogicalAdrs).IndexOf(Hex(logical)); }
    /// <summary>
    /// Returns columns 2 to 13, so index 0 is column 2: Row(x)[1] is column 3, Take(3) gives
    /// columns 2 to 4 and Skip(8) gives columns 10 to 13.
    /// </summary>
    string[] Row(uint logical) { int r = RowOf(logical); return Enumerable.Range(2, 12).Select(c => Cell(r, c)).ToArray(); }
    /// <summary>
    /// Eight upper-case hex digits after 0x, e.g. 0x101000 becomes "0x00101000", the form the grid
    /// shows.
    /// </summary>
    static string Hex(uint v) { return "0x" + v.ToString("X8"); }

    /// <summary>
    /// Calls Control's protected mouse handler directly with a left-button event at the point and
    /// click count given, then pumps so the grid acts on it.
    /// </summary>
    static void Mouse(Control c, string handler, Point p, int clicks = 1)
    {
        typeof(Control).GetMethod(handler, Any).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, clicks, p.X, p.Y, 0) });
        Pump();
    }
    // The middle of a virtual row's cell (row -1: the column headers).
    Point At(int row, int col)
    {
        // Grid row 0 holds the headers, so a virtual row maps to grid row row + 1 - TopRowIndex;
        // e.g. row 5 with TopRowIndex 3 lands on grid row 3, and row -1 with TopRowIndex 0 lands
        // on row 0.
        Rectangle r = Grid.RangeInfoToRectangle(GridRangeInfo.Cell(row + 1 - View.TopRowIndex, col));
        return new Point(r.Left + r.Width / 2, r.Top + r.Height / 2);
    }
    void Click(int row, int col) { Mouse(Grid, "OnMouseDown", At(row, col)); Mouse(Grid, "OnMouseUp", At(row, col)); }


    [Fact]
    public void ShowsTheL1AndL2EntriesOfTheTables()
    {
        Open();
        // The first megabyte maps to itself as a 1 MB master entry.
        Assert.Equal(new[] { "0x00000000", "0x00000000", "1 MB" }, Row(0x00000000).Take(3));
        Assert.Equal(new[] { "L1 Master", "Physical Adrs", "0x00004000", "----------" }, Row(0x00000000).Skip(8));
        Assert.Equal(new[] { "0x00100000", "0x0000A000", "4 KB" }, Row(0x00100000).Take(3));
        // Logical 0x00100000 is the second megabyte, so its master entry sits at 0x00004000 + 1 *
        // 4 = 0x00004004 and points to the coarse L2 table at 0x00008000.
        Assert.Equal(new[] { "L2 Coarse", "Physical Adrs", "0x00004004", "0x00008000" }, Row(0x00100000).Skip(8));
        Assert.Equal("0x0000B000", Row(0x00101000)[1]);
        Assert.Equal("0x20000000", Row(0x20000000)[1]);
        // 4096 master entries less one, plus the 256 entries of the single coarse L2 table.
        Assert.Equal(4096 - 1 + 256, Controller.DisplayList.Count);
        Assert.Contains("1 L2 page tables (1 read from target)", Status.StrActionStatus);
    }

    [Fact]
    public void ShowsOnlyTheMasterTable()
    {
        Open();
        // Setting the property through its spec is enough to redisplay; the wait watches the count
        // drop to the 4096 master entries.
        Props.ShowOnlyMasterPageTableObj.Spec.Value = true;
        Until(() => Controller.DisplayList.Count == 4096);
        Assert.All(Column(Controller.COL_TableType), t => Assert.Equal("L1 Master", t));
        // The coarse entry now shows its own table address in place of the L2 entries behind it.
        Assert.Equal(new[] { "L1 Master", "Table Adrs", "0x00004004" }, Row(0x00100000).Skip(8).Take(3));
    }

    [Fact]
    public void GoesToALogicalAddressInsideAPageTypedAsACExpressionAndRefusesABadOne()
    {
        Open();
        ComboBox box = Get<ComboBox>(w, "cmboBoxStartAdrs");
        // The text is a C expression; the start address expected below, 0x00101400, lies in the 4
        // KB page at 0x00101000.
        box.Text = "gTable * 0x400 + 0x1400";
        // Calls the form's private key-up handler with Enter, as pressing Enter in the box would.
        Call(w, "cmboBoxStartAdrs_KeyUp_1", box, new KeyEventArgs(Keys.Enter));
        // The page holding the address becomes the top row, while LogicalStartAdrs keeps the exact
        // address.
        Until(() => View.TopRowIndex == RowOf(0x00101000));
        Assert.Equal(0x00101400UL, Props.LogicalStartAdrs);

        string error = null;
        box.Text = "nosuch + 1";
        // The second lambda gets the message box form, takes its text from the private msgbox_text
        // field and presses its first button to close it.
        Modal(() => { Call(w, "cmboBoxStartAdrs_KeyUp_1", box, new KeyEventArgs(Keys.Enter)); Pump(); },
            m => { error = Get<string>(m, "msgbox_text"); m.Controls.OfType<Button>().First().PerformClick(); });
        Assert.Contains("nosuch", error);
        // A refused expression leaves both the start address and the scroll position as they were.
        Assert.Equal(0x00101400UL, Props.LogicalStartAdrs);
        Assert.Equal(RowOf(0x00101000), View.TopRowIndex);
    }

    [Fact]
    public void EditsAnEntrysDataInTargetMemory()
    {
        Open();
        Click(RowOf(0x00101000), 2);
        MptvProperty_PageTableEntryData data = Props.PageTableEntryDataObj;
        // 0x0000BFFE is the raw L2 descriptor; its upper bits give the page base 0x0000B000 that
        // the grid shows.
        Assert.Equal(0x0000BFFE, data.Value);
        // The finally block writes the original descriptor back so later tests see the same
        // tables.
        try
        {
            // The new descriptor's page base 0x0000C000 must appear once the write is done; the
            // word lands at 0x00008004, entry 1 of the L2 table at 0x00008000.
            data.Spec.Value = "0x0000CFFE";
            Until(() => Row(0x00101000)[1] == "0x0000C000");
            Assert.Equal(0x0000CFFEu, Target.Arm.ReadWord(0x00008004));
        }
        finally { Target.Arm.PokeWord(0x00008004, 0x0000BFFE); }
    }

    [Fact]
    public void FiltersPageFaultsAndPhysicalRangeAndSortsByAColumn()
    {
        Open();
        // Hiding page-fault entries leaves only the four mapped addresses.
        Props.ShowPageFaultEntriesObj.Spec.Value = false;
        Until(() => Controller.DisplayList.Count == 4);
        Assert.Equal(new[] { "0x00000000", "0x00100000", "0x00101000", "0x20000000" }, Column(Controller.COL_LogicalAdrs));

        // Row -1 is the header row, so this clicks the Size heading to sort by it.
        Click(-1, Controller.COL_Size);
        // The sort is done once a 4 KB entry comes first; both 4 KB pages then come before the two
        // 1 MB entries.
        Until(() => Cell(0, Controller.COL_Size) == "4 KB");
        Assert.Equal(new[] { "0x00100000", "0x00101000", "0x00000000", "0x20000000" }, Column(Controller.COL_LogicalAdrs));

        // The maximum filters on physical addresses: 0x00000000 and 0x0000A000 stay, 0x0000B000
        // and 0x20000000 drop out, and the sort order is kept.
        Props.MaxAdrsToDisplayObj.Spec.Value = "0x0000AFFF";
        Until(() => Controller.DisplayList.Count == 2);
        Assert.Equal(new[] { "0x00100000", "0x00000000" }, Column(Controller.COL_LogicalAdrs));
        Assert.Equal("Physical Address Range: 0x00000000 to 0x0000AFFF", Get<Label>(w, "lblAdrsRange").Text);
    }

    [Fact]
    public void RefusesAMaximumAddressBelowTheMinimum()
    {
        Open();
        Props.MinAdrsToDisplayObj.Spec.Value = "0x00001000";
        string error = null;
        Modal(() => { Props.MaxAdrsToDisplayObj.Spec.Value = "0x00000800"; Pump(); },
            m => { error = Get<string>(m, "msgbox_text"); m.Controls.OfType<Button>().First().PerformClick(); });
        SimPropMgr.Instance.Window.Hide();
        Assert.Contains("Maximum Address (0x800) < Minimum Address (0x1000)", error);
        // The refused maximum is not kept: it stays at 0xFFFFFFFF, and the label pairs it with the
        // new minimum.
        Assert.Equal(0xFFFFFFFFUL, Props.MaxAdrsToDisplay);
        Assert.Equal("Physical Address Range: 0x00001000 to 0xFFFFFFFF", Get<Label>(w, "lblAdrsRange").Text);
    }

    [Fact]
    public void UpdatesOnHaltAndFlagsAChangeOfTheTablesMemory()
    {
        Open();
        try
        {
            // Master entry 0x201 at 0x00004000 + 0x201 * 4 = 0x00004804 covers logical 0x20100000;
            // its top twelve bits, 0x201, give the base 0x20100000 the row must show.
            Target.Arm.PokeWord(0x00004000 + 0x201 * 4, 0x20100C12);
            Target.Halt();
            // RowOf is checked first because the row is absent until the read after the halt
            // finishes.
            Until(() => RowOf(0x20100000) >= 0 && Row(0x20100000)[1] == "0x20100000");

            // With the MMU off, a write by another client to the master table is flagged.
            Get<CheckBox>(w, "chkBoxMmuEnable").Checked = false;
            Pump();
            // A second client writes entry 0x202, at 0x00004808, through the memory API rather
            // than through the viewer.
            SimUser other = new SimUser(Target.Arm);
            CodeComposer.DspMemory m = other.CreateDspMemory(new SimValue(CodeComposer.enumDspValueType.enumDSP_UINT, 0x00004000 + 0x202 * 4), 4, 0);
            m.SetDspValue(new SimValue(CodeComposer.enumDspValueType.enumDSP_UINT, 0x20200C12));
            other.BlockingMemoryWrite(m);
            Until(() => Status.StrCurrentProcessorStatus == "Page Table Data modification detected.");
        }
        finally
        {
            // Re-enables the MMU and clears both entries so later tests see the original tables.
            Get<CheckBox>(w, "chkBoxMmuEnable").Checked = true;
            Target.Arm.PokeWord(0x00004000 + 0x201 * 4, 0);
            Target.Arm.PokeWord(0x00004000 + 0x202 * 4, 0);
        }
    }

    [Fact]
    public void FlagsAChangeOfMemoryWithTheMmuOn()
    {
        Open();
        try
        {
            SimUser other = new SimUser(Target.Arm);
            // The same write as in the halt test, here with the MMU left on.
            CodeComposer.DspMemory m = other.CreateDspMemory(new SimValue(CodeComposer.enumDspValueType.enumDSP_UINT, 0x00004000 + 0x202 * 4), 4, 0);
            m.SetDspValue(new SimValue(CodeComposer.enumDspValueType.enumDSP_UINT, 0x20200C12));
            other.BlockingMemoryWrite(m);
            Until(() => Status.StrCurrentProcessorStatus == "Page Table Data modification detected.");
        }
        finally { Target.Arm.PokeWord(0x00004000 + 0x202 * 4, 0); }
    }

    [Fact]
    public void DashboardCheckBoxesWriteTheControlRegister()
    {
        Open();
        CheckBox mmu = Get<CheckBox>(w, "chkBoxMmuEnable"), rom = Get<CheckBox>(w, "chkBoxRomMode"), sys = Get<CheckBox>(w, "chkBoxSystemReadAccess");
        Assert.True(mmu.Checked);
        Assert.False(rom.Checked || sys.Checked);
        try
        {
            mmu.Checked = false;
            rom.Checked = true;
            sys.Checked = true;
            Pump();
            // With the MMU box clear and the other two set, the control register word at
            // 0x00FFF000 reads 0x300.
            Assert.Equal(0x00000300u, Target.Arm.ReadWord(0x00FFF000));
        }
        finally { mmu.Checked = true; rom.Checked = false; sys.Checked = false; Pump(); }
        // Checked after the finally block: with only the MMU box set, the word reads 0x1.
        Assert.Equal(0x00000001u, Target.Arm.ReadWord(0x00FFF000));
    }

    [Fact]
    public void TakesDashboardAndRangeChangesAfterADisconnect()
    {
        Open();
        adaptor.Shutdown();
        Get<CheckBox>(w, "chkBoxSystemReadAccess").Checked = true;
        Props.MaxAdrsToDisplayObj.Spec.Value = "0x0000AFFF";
        // Both changes are still taken without a target: the label follows the new maximum, and
        // the status reports the disconnect.
        Assert.Equal("Physical Address Range: 0x00000000 to 0x0000AFFF", Get<Label>(w, "lblAdrsRange").Text);
        Assert.Equal("Disconnected.", Status.StrActionStatus);
    }

    [Fact]
    public void CancelsALongRead()
    {
        Open();
        // Starts a fresh read, during which the status panel offers its cancel button.
        w.RefreshWindow(true);
        Assert.True(Status.BtnCancel.Visible);
        Status.BtnCancel.PerformClick();
        Until(() => Status.StrCurrentProcessorStatus == "Update Cancelled");
        Assert.Empty(Controller.DisplayList);
    }

    [Fact]
    public void SavesTheEntriesToXml()
    {
        Open();
        string file = Path.Combine(Path.GetTempPath(), "mptv-save.xml");
        // Calls the private handler the save dialog would fire, passing a dialog that already
        // names a file in the temp folder.
        Call(w, "dlg_FileOk", new SaveFileDialog { FileName = file }, new System.ComponentModel.CancelEventArgs());
        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        doc.Load(file);
        // One PageTableEntry element per displayed row.
        Assert.Equal(Controller.DisplayList.Count, doc.SelectNodes("/MMUPageTable/log/PageTableEntry").Count);
        System.Xml.XmlElement e = (System.Xml.XmlElement)doc.SelectSingleNode("//PageTableEntry[@LogicalAdrs='0x00101000']");
        Assert.Equal("0x0000B000", e.GetAttribute("PhysicalAdrs"));
        // L2TableAdrs holds the entry's own address, 0x00008000 + 1 * 4, not the table base.
        Assert.Equal("0x00008004", e.GetAttribute("L2TableAdrs"));
        File.Delete(file);
    }

    [Fact]
    public void PrintsAndPreviews()
    {
        Open();
        int pages = 0;
        Form config = null;
        GridControl printed = null;
        // The first lambda picks visible cells and asks for a preview. The second reads the
        // preview's page rows and the grid the document prints from, then closes the preview and
        // queues the options dialog's close with BeginInvoke.
        Modal(w.Print_Select,
            d => { config = d; Get<RadioButton>(d, "m_RBVisibleCells").Checked = true; Get<Button>(d, "m_buttonPrintPrev").PerformClick(); },
            p => { pages = Get<PrintPreviewControl>(p, "print_preview").Rows; printed = Get<GridControl>(((PrintPreviewDialog)p).Document, "m_grid"); p.Close(); config.BeginInvoke((Action)config.Close); });
        Assert.True(pages > 0);
        // The printed grid has its own header row, so the entry's row there is RowOf + 1.
        Assert.Equal("0x0000A000", printed[RowOf(0x00100000) + 1, Controller.COL_PhysicalAdrs].Text);

        // The current selection prints only the selected row (with the headings).
        Click(RowOf(0x00100000), 0);
        System.Drawing.Printing.PrintDocument doc = null;
        Modal(w.Print_Select,
            d => { config = d; Get<RadioButton>(d, "m_RBCurrSelect").Checked = true; Get<Button>(d, "m_buttonPrintPrev").PerformClick(); },
            p => { doc = ((PrintPreviewDialog)p).Document; p.Close(); config.BeginInvoke((Action)config.Close); });
        List<int> rows = new List<int>();
        // Records each row index the on-screen grid draws while the captured document prints.
        Grid.DrawCell += (s, e) => rows.Add(e.RowIndex);
        // PreviewPrintController renders the pages to images instead of sending them to a printer.
        doc.PrintController = new System.Drawing.Printing.PreviewPrintController();
        doc.Print();
        // Only header row 0 and the selected entry's row are drawn.
        Assert.Equal(new[] { 0, RowOf(0x00100000) + 1 }, rows.Distinct());
    }

    [Fact]
    public void PrintsTheVisibleCellsOfAGridScrolledRight()
    {
        Open();
        Grid.LeftColIndex = 2;
        Form config = null;
        GridControl printed = null;
        Modal(w.Print_Select,
            d => { config = d; Get<RadioButton>(d, "m_RBVisibleCells").Checked = true; Get<Button>(d, "m_buttonPrintPrev").PerformClick(); },
            p => { printed = Get<GridControl>(((PrintPreviewDialog)p).Document, "m_grid"); p.Close(); config.BeginInvoke((Action)config.Close); });
        // With the grid scrolled, the printed copy starts one column later, so the physical
        // address sits at COL_PhysicalAdrs - 1.
        Assert.Equal("0x0000A000", printed[RowOf(0x00100000) + 1, Controller.COL_PhysicalAdrs - 1].Text);
    }

    [Fact]
    public void CopiesARow()
    {
        Open();
        Click(RowOf(0x00100000), 0);
        Assert.True(w.AreCellsSelected());
        w.CopySelectionToClipboard();
        Assert.Contains("Logical = 0x00100000, Physical = 0x0000A000", Clipboard.GetText());
    }

    [Fact]
    public void PropertiesWindowEditsAndTheirSaveAndRestore()
    {
        Open();
        adaptor.ViewProperties(true);
        Pump();
        CcsPropertyBag bag = (CcsPropertyBag)SimPropMgr.Instance.Editor.GetSelectedObject();
        // Edits go through the bag's specs, found by name, as the property window would make them.
        bag.Properties.Cast<CcsPropertySpec>().Single(p => p.Name == Props.ShowOnlyMasterPageTableObj.Name).Value = true;
        bag.Properties.Cast<CcsPropertySpec>().Single(p => p.Name == Props.WindowTitleObj.Name).Value = "My_MMU (ARM)";
        Until(() => Controller.DisplayList.Count == 4096);
        // Snapshot taken while master-only and the title are set.
        string xml = w.GetMptvProperties();
        Props.ShowOnlyMasterPageTableObj.Spec.Value = false;
        Props.WindowTitleObj.Spec.Value = "Other";
        // 4351 = 4096 - 1 + 256, the full list once master-only is off.
        Until(() => Controller.DisplayList.Count == 4351);

        w.SetMptvProperties(xml);
        Until(() => Controller.DisplayList.Count == 4096);
        Assert.True(Props.ShowOnlyMasterPageTable);
        Assert.Equal("My_MMU (ARM)", Props.WindowTitle);
        SimPropMgr.Instance.Window.Hide();
    }

    [Fact]
    public void OpensATableInAMemoryWindowThroughTheHost()
    {
        Open();
        // Clears the host's request log so only the double-click's request remains.
        Target.Requests.Clear();
        Mouse(Grid, "OnMouseDoubleClick", At(RowOf(0x00101000), 2), 2);
        // The host is asked for a memory window at the entry's own address, 0x00008004.
        Assert.Equal(new[] { "memory ARM 0x00008004" }, Target.Requests);
    }
}
