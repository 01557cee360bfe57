// Start.exe mmu: the MMU page table viewer opened as its plug-in shell and the host do, on the ARM core.
using System.Windows.Forms;
using Host;

static partial class Start
{
    static string mmuWorkspace;

    static void Mmu()
    {
        MMUPageTableViewer.FormPageTableView w = new MMUPageTableViewer.FormPageTableView { Dock = DockStyle.Fill };
        SimMmuViewerShell shell = new SimMmuViewerShell { Cpu = Target.Arm };
        shell.TitleChanged += t => form.Text = t;
        form.Controls.Add(w);
        w.SetParentActiveXControl(shell);
        w.SetFont("Courier New", 8, 0);
        MptvAdaptor.IMptvTargetAdaptor adapter;
        w.GetTargetAdaptor(out adapter);
        form.Shown += (s, e) => adapter.ConnectToCcs(SimTask.Arm);   // the host's plug-in frame is visible when it connects
        form.KeyDown += (s, e) => e.Handled = w.ProcessKeys((uint)e.KeyCode);
        form.FormClosed += (s, e) => adapter.Shutdown();
        Menu("MMU", "Copy", () => { if (w.AreCellsSelected()) w.CopySelectionToClipboard(); });
        Menu("MMU", "Print", () => { if (w.CanPrint()) w.Print_Select(); });
        Menu("MMU", "Refresh", () => w.RefreshWindow(true));
        Menu("MMU", "Properties", () => adapter.ViewProperties(true));
        Menu("MMU", "Save workspace", () => mmuWorkspace = w.GetMptvProperties());
        Menu("MMU", "Restore workspace", () => { if (mmuWorkspace != null) w.SetMptvProperties(mmuWorkspace); });
    }
}
