// Start.exe breakpoints / bpproperty: the breakpoint window and property page opened as their shell and the host do.
using System.Windows.Forms;
using Host;

static partial class Start
{
    static void Breakpoints()
    {
        BreakpointUserCtrl.BreakpointUserCtrl w = new BreakpointUserCtrl.BreakpointUserCtrl { Dock = DockStyle.Fill };
        SimBreakpointShell shell = new SimBreakpointShell();
        SimBreakpointManager mgr = Target.Breakpoints;
        form.Controls.Add(w);
        form.Show();
        w.InitParentObject(shell, ModulePath(typeof(BreakpointUserCtrl.BreakpointUserCtrl)));
        w.InitPropertyManager(SimPropMgr.Instance);
        w.InitBreakpointServer(mgr);
        w.SetFont("Courier New", 9, 0);
        w.SetBackgroundColor(255, 255, 255);
        w.SetForegroundColor(0, 0, 0);
        mgr.BreakpointAdded += w.OnBreakpointAdded;
        mgr.BreakpointRemoved += w.OnBreakpointRemoved;
        mgr.BreakpointEnabled += w.OnBreakpointEnabled;
        mgr.BreakpointDisabled += w.OnBreakpointDisabled;
        mgr.BreakpointHit += w.OnBreakpointHit;
        mgr.GroupCreated += w.OnGroupCreated;
        mgr.GroupDeleted += w.OnGroupDeleted;
        mgr.BatchUpdateStarted += w.OnBatchUpdateStarted;
        mgr.BatchUpdateFinished += w.OnBatchUpdateFinished;
        shell.ExpressionEvaluated += w.OnExpressionEvaluated;
        Target.Halted += (s, e) => w.OnTargetHalt(mgr.Cpu.PC);
        Target.Running += (s, e) => w.OnTargetRun();
        Target.ConnectionChanged += (s, e) => { if (mgr.Cpu.Connected) w.OnTargetConnected(); else w.OnTargetDisconnected(); };
        form.Activated += (s, e) => w.OnWindowActivated();
        form.KeyDown += (s, e) => { if (w.ProcessKeys((uint)e.KeyCode)) e.Handled = e.SuppressKeyPress = true; };
        // The host's context menu, built from the window's entries each time it opens.
        ToolStripMenuItem commands = new ToolStripMenuItem("Breakpoint");
        menu.Items.Add(commands);
        commands.DropDownItems.Add("");
        commands.DropDownOpening += (s, e) =>
        {
            commands.DropDownItems.Clear();
            commands.DropDownItems.Add("Copy", null, (o, a) => { if (w.CanCopy()) w.CopyToClipboard(); });
            for (uint i = 0; i < w.GetContextMenuCount(); i++)
            {
                uint n = i, flag = w.GetContextMenuFlag(i);
                if (flag == 0x800) commands.DropDownItems.Add(new ToolStripSeparator());
                else commands.DropDownItems.Add(new ToolStripMenuItem(w.GetContextMenuName(i), null, (o, a) => w.ExecuteContextMenu(n)) { Enabled = flag == 0 });
            }
        };
    }

    static CCSBreakpointProperty.CCSBreakpointPropertyImpl page;

    static void BreakpointProperty()
    {
        SimBreakpointShell shell = new SimBreakpointShell();
        SimBreakpointManager mgr = Target.Breakpoints;
        page = new CCSBreakpointProperty.CCSBreakpointPropertyImpl();
        form = SimPropMgr.Instance.Window;
        SimPropMgr.Instance.OpenPropertyEditor();
        page.Initialize(shell, SimPropMgr.Instance, mgr, 32);
        shell.ExpressionEvaluated += page.OnExpressionEvaluated;
        mgr.BreakpointRemoved += page.OnBreakpointRemoved;
        Target.ConnectionChanged += (s, e) => { if (mgr.Cpu.Connected) page.OnTargetConnected(); else page.OnTargetDisconnected(); };
        form.VisibleChanged += (s, e) => { if (!form.Visible) System.Windows.Forms.Application.Exit(); };
        form.FormClosed += (s, e) => page.Uninitialize();
        page.EditBreakpoint(mgr.List.Find(b => !b.System), "Edit Breakpoint", mgr.Cpu.Connected, true);
    }
}
