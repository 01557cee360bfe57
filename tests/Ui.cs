// What the window tests share: the message loop, a field by name, a toolbar button's click, and the steps for the modal dialogs a call shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

static class Ui
{
    public const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance;

    public static void Pump() { for (int i = 0; i < 30; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(2); } }
    public static T Get<T>(object o, string field) { return (T)o.GetType().GetField(field, Any).GetValue(o); }
    public static void Press(ToolBarButton b) { typeof(ToolBar).GetMethod("OnButtonClick", Any).Invoke(b.Parent, new object[] { new ToolBarButtonClickEventArgs(b) }); Pump(); }

    // Runs open(); each modal dialog it shows (also nested ones, and message boxes) gets the next step, posted
    // from a timer (Mono runs no idle handlers in a message box's loop, and no timer tick inside another).
    public static void Modal(Action open, params Action<Form>[] steps)
    {
        Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
        HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal && !seen.Contains(x));
            if (f != null && queue.Count > 0) { seen.Add(f); Action<Form> step = queue.Dequeue(); f.BeginInvoke((Action)(() => step(f))); }
        };
        timer.Start();
        try { open(); } finally { timer.Dispose(); }
        Assert.Empty(queue);
    }
}
