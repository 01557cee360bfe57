using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CCSAdaptor;
using Host;
using MemoryWindow;
using Xunit;

public class MemoryWindowTests
{
    // The host's part (as Start.exe memory does it): the window in a form, its shell, connected to a CPU's task.
    static MemWindow Open(out ITargetAdapter adapter, SimMemoryWindowShell shell = null, SimTask task = null)
    {
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        Form f = new Form { Width = 700, Height = 450 };
        MemWindow w = new MemWindow { Dock = DockStyle.Fill };
        f.Controls.Add(w);
        f.Show();
        w.SetParentActiveXControl(shell ?? new SimMemoryWindowShell());
        w.GetTargetAdapter(out adapter);
        adapter.ConnectToCcs(task ?? SimTask.Dsp);
        Pump(() => Controller(w).IsAddressValid() && w.Table.Rows > 0);
        return w;
    }

    static void Pump(Func<bool> done)
    {
        for (int i = 0; i < 400 && !done(); i++) { Application.DoEvents(); Thread.Sleep(5); }
        Assert.True(done());
    }

    static object Field(object o, string name) { return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o); }
    static MemWinController Controller(MemWindow w) { return (MemWinController)Field(w, "m_controller"); }
    static string Message(MemWindow w) { return ((ToolTip)Field(w.BottomControl, "m_tooltip")).GetToolTip((Control)Field(w.BottomControl, "m_lbMsg")); }
    static string Shown(MemWindow w, int row, int col) { return (string)w.m_memGrid[row, col].CellValue; }
    static string Hex(uint v) { return "0x" + v.ToString("X8"); }

    // Types an expression into the address box and leaves it, as the shell reports the kill focus.
    static void GoTo(MemWindow w, SimMemoryWindowShell shell, string expr, long address)
    {
        w.TopControl.Expression = expr;
        w.WndKillFocus(shell.KillFocusWindows[shell.KillFocusWindows.Count - 1]);
        Pump(() => w.Table.StartAddress == address && w.Table.GetCellAddress(0, 0) == address);
    }

    [Fact]
    public void OpensOnTheCpuAndShowsMemoryFromItsStartAddress()
    {
        ITargetAdapter a;
        MemWindow w = Open(out a);
        Assert.Equal(MemWinController.STATE_MACHINE.ACTIVE, Controller(w).CurrentState);
        Assert.Equal("0x00000000", w.TopControl.Expression);
        Assert.Equal(Hex(0), Shown(w, 1, 1));
        Assert.Equal(Hex(Target.Dsp.ReadWord(4)), Shown(w, 1, 3));
        Assert.Equal(Hex((uint)(w.Table.Cols - 1) * 4), Shown(w, 2, 1));
    }

    [Fact]
    public void GoesToAnExpressionTypedInTheAddressBoxAndReportsAnInvalidOne()
    {
        ITargetAdapter a;
        SimMemoryWindowShell shell = new SimMemoryWindowShell();
        MemWindow w = Open(out a, shell);
        GoTo(w, shell, "main + 8", 0x1008);
        Assert.Equal(Hex(Target.Dsp.ReadWord(0x1008)), Shown(w, 1, 2));
        w.TopControl.Expression = "nosuch";
        w.WndKillFocus(shell.KillFocusWindows[0]);
        Pump(() => Message(w).Contains("nosuch"));
        Assert.Equal("main + 8", w.TopControl.Expression);
        Assert.Equal(0x1008, w.Table.StartAddress);
    }
}
