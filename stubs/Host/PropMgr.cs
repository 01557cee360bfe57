// Stand-in for the host's property page manager: a window hosting the property page editor with the selected bag.
using System;
using System.Windows.Forms;
using PROPERTYPAGEMANAGERLib;
using PropertyPageEditor;

namespace Host
{
    public partial class SimDebugControlWindow
    {
        public object GetCommandObject(string guid) { return guid.ToUpperInvariant() == "{F8FDAF88-7DE8-47D6-B9A2-CC9065C33B12}" ? SimPropMgr.Instance : null; }
    }

    public partial class SimPropMgr : IPropMgr
    {
        public static readonly SimPropMgr Instance = new SimPropMgr();
        PropertyEditor editor;
        Form window;

        public PropertyEditor Editor { get { _ = Window; return editor; } }
        public Form Window
        {
            get
            {
                if (window != null) return window;
                window = new Form { Text = "Properties", Width = 380, Height = 480 };
                window.Controls.Add(editor = new PropertyEditor { Dock = DockStyle.Fill });
                window.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; window.Hide(); } };
                window.Show(); window.Hide();   // the host's property window is loaded before any client selects into it
                return window;
            }
        }

        public void OpenPropertyEditor() { Window.Show(); }
        public void GetPropertyEditor(ref object ppPropertyEditor) { ppPropertyEditor = Editor; }
        public void SetSelectedObject(object obj, string title) { Editor.SetSelectedObject(obj, title); }
        public void SetSelectedObjectAndButtons(object obj, object buttonConfig) { Editor.SetSelectedObject(obj, buttonConfig); }
        public void GetSelectedObject(ref object ppSelectedObj) { ppSelectedObj = Editor.IsSelectedObjectNull() ? null : Editor.GetSelectedObject(); }
        public void SetHelpIconVisibility(HELPMODE visibility) { Editor.SetHelpIconVisibility(visibility != 0); }
        public void AddDynamicButton(object newButtonConfig) { Editor.AddDynamicButton(newButtonConfig); }
        public void RemoveDynamicButton(object deadButton) { Editor.RemoveDynamicButton(deadButton); }

        public void SetSelectedObjectandVisibility(object obj, int Visible, string title) { throw new NotImplementedException(); }
        public void Register(IPropertyPageManagerEventCallbacks pClient) { throw new NotImplementedException(); }
        public void UnRegister(IPropertyPageManagerEventCallbacks pClient) { throw new NotImplementedException(); }
        public void GetVisible(out int pIsVisible) { throw new NotImplementedException(); }
        public void SetVisible(int visibility) { throw new NotImplementedException(); }
        public void GetSubmitButtonVisibility(out int pIsVisible) { throw new NotImplementedException(); }
        public void SetSubmitButtonVisibility(int visibility) { throw new NotImplementedException(); }
        public void GetHelpIconVisibility(out int pIsVisible) { throw new NotImplementedException(); }
        public void SelectPropertySpecInGrid(object spec) { throw new NotImplementedException(); }
        public void IsSelectedObjectNull(out int pbIsNull) { throw new NotImplementedException(); }
    }
}
