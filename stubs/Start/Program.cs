// The host's part for one window: creates the host stand-in and the window a command-line word names, makes the calls
// the host and the window's shell make on it, and shows it in a Form with the host's menu.
using System;
using System.Windows.Forms;
using Host;

static class Start
{
    static readonly string[] Words = { };

    [STAThread]
    static int Main(string[] args)
    {
        string word = args.Length > 0 ? args[0] : "";
        Control window = null;
        Form form = new Form { Text = word, Width = 800, Height = 500, KeyPreview = true };
        MenuStrip menu = new MenuStrip();
        ToolStripMenuItem target = new ToolStripMenuItem("Target");
        target.DropDownItems.Add("Halt", null, (s, e) => Target.Halt());
        target.DropDownItems.Add("Run", null, (s, e) => Target.Run());
        menu.Items.Add(target);
        switch (word)
        {
            default:
                Console.Error.WriteLine("usage: Start.exe " + string.Join("|", Words));
                return 1;
        }
        window.Dock = DockStyle.Fill;
        form.Controls.Add(window);
        form.Controls.Add(menu);
        form.MainMenuStrip = menu;
        System.Windows.Forms.Application.Run(form);
        return 0;
    }
}
