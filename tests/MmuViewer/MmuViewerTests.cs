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

public class MmuViewerTests : IDisposable
{
    const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance;
    readonly List<Form> forms = new List<Form>();
    FormPageTableView w;
    IMptvTargetAdaptor adaptor;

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
    public void Dispose() { if (adaptor != null) adaptor.Shutdown(); foreach (Form f in forms) f.Dispose(); Pump(); }

    static void Pump() { for (int i = 0; i < 30; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(2); } }
    static void Until(Func<bool> done) { for (int i = 0; i < 300 && !done(); i++) Pump(); Assert.True(done()); }
    static T Get<T>(object o, string field) { return (T)o.GetType().GetField(field, Any).GetValue(o); }
    static void Call(object o, string method, params object[] args) { o.GetType().GetMethod(method, Any).Invoke(o, args); }
    MptvGridController Controller { get { return Get<MptvGridController>(w, "gridController"); } }
    MptvProperties Props { get { return Get<MptvProperties>(w, "properties"); } }
    MptvStatusPanel Status { get { return Get<MptvStatusPanel>(w, "pnlStatus"); } }
    MptvVirtualGrid View { get { return Get<MptvVirtualGrid>(w, "virtualGrid"); } }
    GridControl Grid { get { return View.Grid; } }

    string Cell(int row, int col) { return Controller.GetCellText(row, col, false); }
    List<string> Column(int col) { return Enumerable.Range(0, Controller.DisplayList.Count).Select(r => Cell(r, col)).ToList(); }
    int RowOf(uint logical) { return Column(Controller.COL_LogicalAdrs).IndexOf(Hex(logical)); }
    string[] Row(uint logical) { int r = RowOf(logical); return Enumerable.Range(2, 12).Select(c => Cell(r, c)).ToArray(); }
    static string Hex(uint v) { return "0x" + v.ToString("X8"); }

    static void Mouse(Control c, string handler, Point p, int clicks = 1)
    {
        typeof(Control).GetMethod(handler, Any).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, clicks, p.X, p.Y, 0) });
        Pump();
    }
    // A click on a virtual row (or on the column headers with row -1).
    void Click(int row, int col, int clicks = 1)
    {
        Rectangle r = Grid.RangeInfoToRectangle(GridRangeInfo.Cell(row + 1 - View.TopRowIndex, col));
        Point p = new Point(r.Left + r.Width / 2, r.Top + r.Height / 2);
        Mouse(Grid, "OnMouseDown", p, clicks);
        Mouse(Grid, "OnMouseUp", p, clicks);
    }

    // Runs open(); each modal dialog it shows (also nested ones) gets the next step.
    static void Modal(Action open, params Action<Form>[] steps)
    {
        Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
        HashSet<Form> seen = new HashSet<Form>();
        EventHandler idle = (s, e) =>
        {
            Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal && !seen.Contains(x));
            if (f != null && queue.Count > 0) { seen.Add(f); queue.Dequeue()(f); }
        };
        Application.Idle += idle;
        try { open(); } finally { Application.Idle -= idle; }
        Assert.Empty(queue);
    }

    [Fact]
    public void ShowsTheL1AndL2EntriesOfTheTables()
    {
        Open();
        Assert.Equal(new[] { "0x00000000", "0x00000000", "1 MB" }, Row(0x00000000).Take(3));
        Assert.Equal(new[] { "L1 Master", "Physical Adrs", "0x00004000", "----------" }, Row(0x00000000).Skip(8));
        Assert.Equal(new[] { "0x00100000", "0x0000A000", "4 KB" }, Row(0x00100000).Take(3));
        Assert.Equal(new[] { "L2 Coarse", "Physical Adrs", "0x00004004", "0x00008000" }, Row(0x00100000).Skip(8));
        Assert.Equal("0x0000B000", Row(0x00101000)[1]);
        Assert.Equal("0x20000000", Row(0x20000000)[1]);
        Assert.Equal(4096 - 1 + 256, Controller.DisplayList.Count);
        Assert.Contains("1 L2 page tables (1 read from target)", Status.StrActionStatus);
    }

    [Fact]
    public void ShowsOnlyTheMasterTable()
    {
        Open();
        Props.ShowOnlyMasterPageTableObj.Spec.Value = true;
        Until(() => Controller.DisplayList.Count == 4096);
        Assert.All(Column(Controller.COL_TableType), t => Assert.Equal("L1 Master", t));
        Assert.Equal(new[] { "0x00100000", "0x00008000", "1 MB" }, Row(0x00100000).Take(3));
        Assert.Equal("Page Table", Row(0x00100000)[9]);
    }

    [Fact]
    public void GoesToALogicalAddressTypedAsACExpressionAndRefusesABadOne()
    {
        Open();
        ComboBox box = Get<ComboBox>(w, "cmboBoxStartAdrs");
        box.Text = "gTable * 0x400 + 0x1000";
        Call(w, "cmboBoxStartAdrs_KeyUp_1", box, new KeyEventArgs(Keys.Enter));
        Until(() => View.TopRowIndex == RowOf(0x00101000));
        Assert.Equal(0x00101000UL, Props.LogicalStartAdrs);

        string error = null;
        box.Text = "nosuch + 1";
        Modal(() => { Call(w, "cmboBoxStartAdrs_KeyUp_1", box, new KeyEventArgs(Keys.Enter)); Pump(); },
            m => { error = string.Join(" ", m.Controls.Cast<Control>().Select(c => c.Text)); m.Close(); });
        Assert.Contains("nosuch", error);
        Assert.Equal(0x00101000UL, Props.LogicalStartAdrs);
        Assert.Equal(RowOf(0x00101000), View.TopRowIndex);
    }

    [Fact]
    public void EditsAnEntrysDataInTargetMemory()
    {
        Open();
        Click(RowOf(0x00101000), 2);
        MptvProperty_PageTableEntryData data = Props.PageTableEntryDataObj;
        Assert.Equal(0x0000BFFE, data.Value);
        try
        {
            data.Spec.Value = "0x0000CFFE";
            Until(() => Row(0x00101000)[1] == "0x0000C000");
            Assert.Equal(0x0000CFFEu, Target.Arm.ReadWord(0x00008004));
        }
        finally { Target.Arm.PokeWord(0x00008004, 0x0000BFFE); }
    }
}
