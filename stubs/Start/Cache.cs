// Start.exe cache: the cache tag RAM viewer as its plug-in shell and the host open it, on the DSP.
using System.Windows.Forms;
using Host;

static partial class Start
{
    static string cacheWorkspace;

    static void Cache()
    {
        CacheTagRamViewer.FormCacheView w = new CacheTagRamViewer.FormCacheView { Dock = DockStyle.Fill };
        SimCacheViewerShell shell = new SimCacheViewerShell();
        shell.TitleChanged += t => form.Text = t;
        form.Controls.Add(w);
        w.SetParentActiveXControl(shell);
        w.SetFont("Courier New", 8, 0);
        CtrvAdaptor.ICtrvTargetAdaptor adapter;
        w.GetTargetAdaptor(out adapter);
        adapter.ConnectToCcs(SimTask.Dsp);
        form.KeyDown += (s, e) => e.Handled = w.ProcessKeys((uint)e.KeyCode);
        form.FormClosed += (s, e) => adapter.Shutdown();
        Menu("Cache", "Copy", () => { if (w.AreCellsSelected()) w.CopySelectionToClipboard(); });
        Menu("Cache", "Print", () => { if (w.CanPrint()) w.Print_Select(); });
        Menu("Cache", "Refresh", () => w.RefreshWindow(true));
        Menu("Cache", "Properties", () => adapter.ViewProperties(true));
        Menu("Cache", "Save workspace", () => cacheWorkspace = w.GetCtrvProperties());
        Menu("Cache", "Restore workspace", () => { if (cacheWorkspace != null) w.SetCtrvProperties(cacheWorkspace); });
    }
}
