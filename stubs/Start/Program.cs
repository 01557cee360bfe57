// The host's part for one window: host stand-in, the window a command-line word names, the host's calls on it, a Form and menu.
using System;
using System.IO;
using System.Windows.Forms;
using Host;

static partial class Start
{
    static readonly string[] Words = { "memory", "registers", "breakpoints", "bpproperty", "cache", "mmu", "disassembly" };
    static Form form;
    static MenuStrip menu;

    [STAThread]
    static int Main(string[] args)
    {
        string word = args.Length > 0 ? args[0] : "";
        if (Array.IndexOf(Words, word) < 0)
        {
            Console.Error.WriteLine("usage: Start.exe " + string.Join("|", Words));
            return 1;
        }
        form = new Form { Text = word, Width = 800, Height = 500, KeyPreview = true };
        menu = new MenuStrip();
        Menu("Target", "Halt", Target.Halt);
        Menu("Target", "Run", Target.Run);
        Menu("Target", "Disconnect", () => Target.Connect(false));
        Menu("Target", "Connect", () => Target.Connect(true));
        SimDebugControlWindow.MessageOutput += (text, color) => Console.WriteLine(text);   // the host's output window
        switch (word)
        {
            case "memory": Memory(); break;
            case "registers": Registers(); break;
            case "breakpoints": Breakpoints(); break;
            case "bpproperty": BreakpointProperty(); break;
            case "cache": Cache(); break;
            case "mmu": Mmu(); break;
            case "disassembly": Disassembly(); break;
        }
        Target.Requested += (what, cpu, address) => { if (what == "memory") OpenMemoryAt(cpu, address); };
        form.KeyPreview = true;
        form.Controls.Add(menu);
        form.MainMenuStrip = menu;
        System.Windows.Forms.Application.Run(form);
        return 0;
    }

    static void Menu(string menuName, string item, Action click)
    {
        ToolStripMenuItem top = null;
        foreach (ToolStripMenuItem m in menu.Items) if (m.Text == menuName) top = m;
        if (top == null) menu.Items.Add(top = new ToolStripMenuItem(menuName));
        top.DropDownItems.Add(item, null, (s, e) => click());
    }

    static string ModulePath(Type windowType) { return Path.GetDirectoryName(windowType.Assembly.Location); }
}
