// Stand-in for Syncfusion's tools: docking manager that docks its controls to the left of the host, with labels and auto-hide.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public class DockStateChangeEventArgs : EventArgs
    {
        public DockStateChangeEventArgs(Control[] controls) { Controls = controls; }
        public Control[] Controls { get; }
    }
    public delegate void DockStateChangeEventHandler(object sender, DockStateChangeEventArgs arg);
    public class DragAllowEventArgs : CancelEventArgs { }
    public delegate void DragAllowEventHandler(object sender, DragAllowEventArgs arg);

    public class DockingManager : Component, ISupportInitialize
    {
        readonly List<Control> docked = new List<Control>();
        readonly Dictionary<Control, string> labels = new Dictionary<Control, string>();
        readonly Dictionary<Control, int> icons = new Dictionary<Control, int>();
        readonly HashSet<Control> autoHidden = new HashSet<Control>();
        Control host;

        public DockingManager() { }
        public DockingManager(IContainer container) { container?.Add(this); }

        public event DockStateChangeEventHandler DockStateChanged;
        public event DragAllowEventHandler DragAllow;
        public IEnumerator Controls => docked.ToArray().GetEnumerator();

        public Control HostControl
        {
            get => host;
            set { host = value; docked.ForEach(Dock); }
        }

        public void SetEnableDocking(Control control, bool enable)
        {
            if (enable && !docked.Contains(control)) { docked.Add(control); Dock(control); }
            else if (!enable && docked.Remove(control)) control.Parent?.Controls.Remove(control);
        }

        void Dock(Control c)
        {
            if (host == null) return;
            c.Dock = DockStyle.Left;
            if (c.Parent != host) host.Controls.Add(c);
            c.Visible = !autoHidden.Contains(c);
        }

        // Auto-hidden controls give their room back to the client area.
        public void SetAutoHideMode(Control control, bool autoHide)
        {
            if (autoHide == autoHidden.Contains(control)) return;
            if (autoHide) autoHidden.Add(control); else autoHidden.Remove(control);
            control.Visible = !autoHide;
            DockStateChanged?.Invoke(this, new DockStateChangeEventArgs(new[] { control }));
        }

        public bool GetAutoHideMode(Control control) => autoHidden.Contains(control);
        public void SetDockLabel(Control control, string label) => labels[control] = label;
        public void SetDockIcon(Control control, int index) => icons[control] = index;

        public void BeginInit() { }
        public void EndInit() { }
        public bool CloseEnabled { get; set; }
        public bool DisallowFloating { get; set; }
        public MemoryStream DockLayoutStream { get; set; }
        public int DockTabHeight { get; set; }
        public bool EnableContextMenu { get; set; }
        public ImageList ImageList { get; set; }
        public bool ShowCaption { get; set; }
        public bool ShowToolTips { get; set; }
        public bool ThemesEnabled { get; set; }
    }

    // The client area beside docked controls; fills what they leave when SizeToFit.
    public class DockingClientPanel : Panel
    {
        public bool SizeToFit
        {
            get => Dock == DockStyle.Fill;
            set => Dock = value ? DockStyle.Fill : DockStyle.None;
        }
    }

    public class SplashControl : Component { }
}
