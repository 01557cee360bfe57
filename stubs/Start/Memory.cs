// Start.exe memory: the memory window opened as its plug-in shell and the host do, and the ones the host opens on request.
using System;
using System.Windows.Forms;
using Host;

static partial class Start
{
    static string workspace;

    static MemoryWindow.MemWindow OpenMemory(Form owner, SimTask task)
    {
        MemoryWindow.MemWindow w = new MemoryWindow.MemWindow { Dock = DockStyle.Fill };
        SimMemoryWindowShell shell = new SimMemoryWindowShell { Cpu = task.Cpu };
        shell.TitleChanged += t => owner.Text = t;
        owner.Controls.Add(w);
        w.SetParentActiveXControl(shell);
        w.SetFont("Courier New", 8, 0);
        CCSAdaptor.ITargetAdapter adapter;
        w.GetTargetAdapter(out adapter);
        owner.Shown += (s, e) => adapter.ConnectToCcs(task);   // the host's plug-in frame is visible when it connects
        foreach (int h in shell.KillFocusWindows)
        {
            Control c = Control.FromHandle((IntPtr)h);
            if (c != null) c.LostFocus += (s, e) => w.WndKillFocus(h);
        }
        owner.KeyPreview = true;
        owner.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) w.OnEnterKeyDown(); else e.Handled = w.ProcessKeys((uint)e.KeyCode); };
        owner.FormClosed += (s, e) => adapter.Shutdown();
        owner.Tag = adapter;
        return w;
    }

    static void Memory()
    {
        MemoryWindow.MemWindow w = OpenMemory(form, SimTask.Dsp);
        CCSAdaptor.ITargetAdapter adapter = (CCSAdaptor.ITargetAdapter)form.Tag;
        Menu("Memory", "Copy", w.CopySelectionToClipboard);
        Menu("Memory", "Print", w.Print_Select);
        Menu("Memory", "Freeze", w.Freeze);
        Menu("Memory", "Unfreeze", w.UnFreeze);
        Menu("Memory", "Refresh", () => w.RefreshWindow(true));
        Menu("Memory", "Properties", () => adapter.ViewProperties(true));
        Menu("Memory", "Save workspace", () => workspace = w.GetMemoryWindowProperties());
        Menu("Memory", "Restore workspace", () => { if (workspace != null) w.SetMemoryWindowProperties(workspace); });
        Menu("Memory", "Open gBuffer from a script", () => w.StartReadSequence(0x80000000, "gBuffer", "gBuffer", 0, 32, 0, 0, false, false, false));
    }

    // A memory window the host opens at an address a window asked for; the host sends the read once the window has
    // read at its own default address, which would otherwise move it.
    static void OpenMemoryAt(Cpu cpu, uint address)
    {
        Form f = new Form { Width = 700, Height = 450 };
        MemoryWindow.MemWindow w = OpenMemory(f, Array.Find(SimTask.Tasks, t => t.Cpu == cpu));
        string at = "0x" + address.ToString("X8");
        EventHandler read = null;
        read = (s, e) =>
        {
            if (w.Table == null || w.Table.Rows == 0) return;
            System.Windows.Forms.Application.Idle -= read;
            w.StartReadSequence(address, at, at, 0, 32, 0, 0, false, false, false);
        };
        f.Shown += (s, e) => System.Windows.Forms.Application.Idle += read;
        f.Show();
    }
}
