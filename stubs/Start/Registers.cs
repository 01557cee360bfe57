// Start.exe registers: the register window as its shell and the host open it, with the host's commands for it.
using System.Windows.Forms;
using CCSAdaptor;
using Host;

static partial class Start
{
    static string registerWorkspace;

    static void Registers()
    {
        RegisterWindow.RegisterWindowUserCtrl w = new RegisterWindow.RegisterWindowUserCtrl { Dock = DockStyle.Fill };
        form.Controls.Add(w);
        SimRegisterShell shell = new SimRegisterShell { Window = w };
        shell.TitleChanged += t => form.Text = t;
        w.InitParentObject(shell, ModulePath(typeof(RegisterWindow.RegisterWindowUserCtrl)));
        w.SetFont("Courier New", 10, 0);
        w.SetBackgroundColor(255, 255, 255);
        w.SetForegroundColor(0, 0, 0);
        w.InitRegisterServer(SimTask.Dsp.GetRegisterServer());
        Target.Halted += (s, e) => w.OnHalt();
        Target.ConnectionChanged += (s, e) => { if (Target.Dsp.Connected) w.OnTargetConnected(); else w.OnTargetDisconnected(); };
        form.KeyDown += (s, e) => e.Handled = w.ProcessKeys((uint)e.KeyCode);
        Menu("Registers", "Copy", () => { if (w.CanCopy()) w.CopyToClipboard(); });
        Menu("Registers", "Print", () => { if (w.CanPrint()) w.Print(); });
        Menu("Registers", "Refresh", () => { if (w.CanRefreshDisplay()) w.RefreshDisplay(); });
        Menu("Registers", "Freeze / unfreeze", () => w.FreezeDisplay(!w.IsDisplayFreezed()));
        Menu("Registers", "Grid / tree view", () => w.SetDisplayMode(w.GetDisplayMode() == RegisterWindowEnum.DisplayViewMode.eGrid ? RegisterWindowEnum.DisplayViewMode.eTree : RegisterWindowEnum.DisplayViewMode.eGrid));
        string[] radixLabels = { "Hex", "TI Hex", "Decimal", "Octal", "Binary", "Float" };   // by DisplayRadix value
        foreach (RegisterWindowEnum.DisplayRadix r in new[] { RegisterWindowEnum.DisplayRadix.eHexRadix, RegisterWindowEnum.DisplayRadix.eTIHexRadix,
            RegisterWindowEnum.DisplayRadix.eDecRadix, RegisterWindowEnum.DisplayRadix.eOctRadix, RegisterWindowEnum.DisplayRadix.eBinRadix, RegisterWindowEnum.DisplayRadix.eFloatRadix })
            Menu("Radix", radixLabels[(int)r], () => w.SetDisplayRadix(r));
        Menu("Registers", "Show / hide groups", () => w.ShowRegisterGroupView(!w.IsRegisterGroupViewVisible()));
        Menu("Registers", "Customize group", w.CustomizeRegisterGroup);
        Menu("Registers", "Remove user group", () => { if (w.CanRemoveSelectedUserDefinedRegisterGroup()) w.RemoveSelectedUserDefinedRegisterGroup(); });
        Menu("Registers", "Open memory window", () => { if (w.CanOpenMemoryWindow()) w.OpenMemoryWindow(); });
        Menu("Registers", "Open memory window at value", () => { if (w.CanOpenMemoryWindowByValue()) w.OpenMemoryWindowByValue(0); });
        Menu("Registers", "Save workspace", () => registerWorkspace = w.GetWorkspaceString());
        Menu("Registers", "Restore workspace", () => { if (registerWorkspace != null) w.SetWorkspaceString(registerWorkspace); });
    }
}
