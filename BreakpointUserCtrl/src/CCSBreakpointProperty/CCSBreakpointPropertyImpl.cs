/*
 * Drives the breakpoint property page inside a host property editor. Initialize caches the COM
 * command, property-manager and breakpoint-manager objects, hooks the grid's refresh button and
 * registers a Replace toolbar button. EditBreakpoint rebuilds a builder and property item for the
 * given breakpoint through UpdatePropertyItem and pushes its property bag to the editor; a null
 * breakpoint clears the editor instead. When the builder asks for a GEL location, the request goes
 * to the command object and the answer comes back through OnExpressionEvaluated. A Replace click
 * made while that evaluation is pending is held back and replayed afterwards. Uninitialize
 * releases the COM references that were cached.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using BREAKPOINTGUILib;
using PROPERTYPAGEMANAGERLib;
using SeltaRia;
using PropertyPageEditor;
using SharedHelper;


namespace CCSBreakpointProperty
{
    /// <summary>
    /// Contains all necesary information to render a breakpoint property page build message.
    /// </summary>
    public class CCSBreakpointPropertyImpl : CCSBreakpointPropertyInterface
    {
        #region Member Variables
        /// <summary>
        /// Kept so Uninitialize can remove this exact delegate from the grid's event.
        /// </summary>
        private SeltaRialer.OnRefreshButtonClicked m_RefreshButtonHandler = null;
        private ImageList m_PropertyEditorIcons = null;
        private SeltaRialer m_PropertyGrid = null;
        private PropertyEditor m_PropertyEditor = null;
        private IPropMgr m_PropertyManager = null;
        private IBreakpointUI m_CommandObj = null;
        private CodeComposer.IBreakpointManager m_BreakpointManager = null;
        private short m_AddressSizeInBits = 0;
        /// <summary>
        /// Replaced on each UpdatePropertyItem call; the previous item's resources are cleaned up
        /// first.
        /// </summary>
        private BreakpointUserCtrl.BreakpointPropertyItem m_PropertyItem = null;
        private BreakpointUserCtrl.BreakpointPropertyBuilder m_CurrentPropBuilder = null;
        private ToolBarButton m_PropReplaceButton = null;
        private ToolBarButtonClickEventHandler m_ReplaceButtonHandler = null;
        private CcsPropertyGridConfig m_PropertyGridConfig = null;
        /// <summary>
        /// The breakpoint being edited. It is COM-released when the Replace handler swaps it for
        /// the replacement and again in Uninitialize.
        /// </summary>
        private CodeComposer.Breakpoint m_Breakpoint = null;
        
        bool m_TargetConnected = false;
        /// <summary>
        /// True from the moment a GEL evaluation is requested until OnExpressionEvaluated runs;
        /// while set, Replace clicks are deferred.
        /// </summary>
        bool m_HasGelRequest = false;
        /// <summary>
        /// Records a Replace click that arrived during a pending GEL evaluation, so
        /// OnExpressionEvaluated can replay it.
        /// </summary>
        bool m_ReplaceBreakpointReq = false;
        #endregion

        #region Constructors
        /// <summary>
        /// Contains all necesary information to render a breakpoint property page.
        /// </summary>
        public CCSBreakpointPropertyImpl()
        {
        }
        #endregion

        #region CCSBreakpointProperty.CCSBreakpointPropertyInterface Members

        /// <summary>
        /// Implmentation of IBreakpointPropMgr::Initialize.
        /// </summary>
        public void Initialize(object CommandObj, object PropertyManager, object BreakpointManager, short AddressSizeInBits)
        {
             // Direct casts: an argument of the wrong type throws InvalidCastException here,
             // before any state is hooked up.
             m_CommandObj = (IBreakpointUI) CommandObj;
             m_PropertyManager =  (IPropMgr) PropertyManager;
             m_BreakpointManager = (CodeComposer.IBreakpointManager) BreakpointManager;
             m_AddressSizeInBits = AddressSizeInBits;


            // PropertyGrid_RefreshButtonClicked
             PropertyEditor editor = null;
             object propertyEditor = null;

             m_PropertyManager.GetPropertyEditor(ref propertyEditor);
             // The `as` cast yields null for any other editor type, and then the refresh hook and
             // grid expansion registration are skipped.
             editor = propertyEditor as PropertyEditor;

             if (editor != null) 
             {
                 m_PropertyGrid = editor.CCSPropertyGridControl;
                 m_RefreshButtonHandler = new SeltaRialer.OnRefreshButtonClicked(PropertyGrid_RefreshButtonClicked);
                 m_PropertyGrid.RefreshButtonClicked += m_RefreshButtonHandler;

                 // add data grid to expansion list
                 PropertyExpansion.AddGridControl(m_PropertyGrid);
             }


            // Add the Property Editor icon and specify the TransparentColor
            m_PropertyEditorIcons = new ImageList();
            // The icon is read from an embedded manifest resource and becomes image 0, which is
            // the bitmap of the Replace button.
            m_PropertyEditorIcons.TransparentColor = System.Drawing.Color.Transparent;
            m_PropertyEditorIcons.ImageSize = new System.Drawing.Size(16, 16);
            System.Reflection.Assembly imgAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Drawing.Icon imgIcon = new System.Drawing.Icon(
                imgAssembly.GetManifestResourceStream("CCSBreakpointPropertyImpl.replace-breakpoint-property2.ico"));
            m_PropertyEditorIcons.Images.Add(imgIcon);

            // A single config object is reused for every edit. Help and submit buttons stay
            // hidden, and only Title and the toolbar list change between edits.
            m_PropertyGridConfig = new CcsPropertyGridConfig();
            m_PropertyGridConfig.HelpIconVisible = false;
            m_PropertyGridConfig.SubmitButtonVisible = false;

            // Add the Replace button in the property editor (toolbar button)
            m_ReplaceButtonHandler = new ToolBarButtonClickEventHandler(OnReplaceButtonClickedEvent);
            m_PropReplaceButton = new ToolBarButton();
            m_PropReplaceButton.ToolTipText = "Replace Breakpoint Properties";

            // The dynamic button is registered with the property manager only once, here. Later
            // edits only add the toolbar button to the config list and toggle Enabled.
            CcsDynamicToolbarButton dynamicButton = new CcsDynamicToolbarButton(m_PropReplaceButton, ToolBarButtonStyle.PushButton,
                new System.Drawing.Bitmap(m_PropertyEditorIcons.Images[0]), System.Drawing.Color.Transparent, m_ReplaceButtonHandler);
            m_PropertyManager.AddDynamicButton(dynamicButton);

            object propertyEditorObj = null;
            m_PropertyManager.GetPropertyEditor(ref propertyEditorObj);
            m_PropertyEditor = (PropertyEditor) propertyEditorObj;
        }

        public void Uninitialize()
        {
            // Runs even if the refresh hook was never installed, so m_PropertyGrid may still be
            // null at this point.
            PropertyExpansion.RemoveGirdControl(m_PropertyGrid);

            if (m_PropertyGrid != null)
            {
                m_PropertyGrid.RefreshButtonClicked -= m_RefreshButtonHandler;
            }

            if (m_CommandObj != null)
            {
                // Only runtime-callable COM wrappers are released; managed implementations of
                // these interfaces are left alone.
                if (Marshal.IsComObject(m_CommandObj)) Marshal.ReleaseComObject(m_CommandObj);
            }

            if (m_PropertyItem != null)
            {
                // The property item is cleaned up before the managers are released.
                m_PropertyItem.CleanupResource();
            }

            if (m_PropertyManager != null)
            {
                if (Marshal.IsComObject(m_PropertyManager)) Marshal.ReleaseComObject(m_PropertyManager);
            }

            if (m_BreakpointManager != null)
            {
                if (Marshal.IsComObject(m_BreakpointManager)) Marshal.ReleaseComObject(m_BreakpointManager);
            }

            if (m_Breakpoint != null)
            {
                if (Marshal.IsComObject(m_Breakpoint)) Marshal.ReleaseComObject(m_Breakpoint);
            }
        }

        /// <summary>
        /// Breakpoint may be null: with a manager present, that selects nothing and removes the
        /// Replace button. The expansion update at the end runs on every path.
        /// </summary>
        public void EditBreakpoint(object Breakpoint, String Title, bool TargetConnected, bool SetVisible)
        {
            m_TargetConnected = TargetConnected;

            CodeComposer.Breakpoint breakpoint = (CodeComposer.Breakpoint) Breakpoint;
            m_Breakpoint = breakpoint;

            // UpdatePropertyItem gets the target-connected flag as its Writeable argument, so a
            // disconnected target yields a read-only reset.
            if ((breakpoint != null) && (m_PropertyManager != null))
            {
                // we need to update the property item first
                UpdatePropertyItem(m_Breakpoint, m_TargetConnected);
                
                // recreate button since editor always removes them
                m_PropertyGridConfig.Title = Title;

                // The Replace button is offered only for non-system breakpoints, and it can be
                // clicked only while a target is connected.
                if (m_PropertyItem != null && !m_PropertyItem.Breakpoint.System)
                    m_PropertyGridConfig.AddToolbarButton(m_PropReplaceButton);
                m_PropReplaceButton.Enabled = m_TargetConnected;

                // don't call the add dynamic button to enable/disable the button
                // it can/will screw up the internal tool button <->dynamic button map
                m_PropertyManager.SetSelectedObjectAndButtons(m_PropertyItem.Properties, m_PropertyGridConfig);

                // make the property editor visible
                if (SetVisible)
                {
                    m_PropertyManager.OpenPropertyEditor();
                }
            }
            else if (m_PropertyManager != null)
            {
                // recreate button since editor always removes them
                m_PropertyGridConfig.Title = Title;
                // Removing the button keeps an empty editor from showing a Replace action with
                // nothing to replace.
                m_PropertyGridConfig.ToolbarButtons.Remove(m_PropReplaceButton);

                m_PropertyManager.SetSelectedObjectAndButtons(null, m_PropertyGridConfig);

                // make the property editor visible
                if (SetVisible)
                {
                    m_PropertyManager.OpenPropertyEditor();
                }
            }

            PropertyExpansion.UpdatePropertyExpansion(m_PropertyGrid);
        }

        /// <summary>
        /// Counterpart of builder_LocationEvent. The pending flag is cleared first, so the replayed
        /// Replace click below is not deferred again. The result goes to the current builder,
        /// properties are rebuilt and the refreshed bag is pushed back to the editor.
        /// </summary>
        public void OnExpressionEvaluated(bool Error, string Expression, object lValue, string ErrorMsg)
        {
            Trace.WriteLine("OnExpressionEvaluated");
            m_HasGelRequest = false;
            m_CurrentPropBuilder.GELExprEvaluated((CodeComposer.LValue) lValue, Expression, Error, ErrorMsg);
            m_CurrentPropBuilder.BuildProperties();
            m_PropertyManager.SetSelectedObjectAndButtons(m_PropertyItem.Properties, m_PropertyGridConfig);
            PropertyExpansion.UpdatePropertyExpansion(m_PropertyGrid);

            // need to replace breakpoint if the replace button was clicked while the
            // gel evaluation is still in progress
            if (m_ReplaceBreakpointReq)
            {
                // The handler never reads its event args, so passing null is enough to replay the
                // click.
                OnReplaceButtonClickedEvent(this, null);
            }
        }

        /// <summary>
        /// Notifies the breakpoint property page did that a target has just been connected.
        /// </summary>
        public void OnTargetConnected()
        {
            // Only records the state; the Replace button's Enabled flag picks it up the next time
            // an edit, refresh or replace runs.
            m_TargetConnected = true;
        }

        /// <summary>
        /// Notifies the breakpoint property page did that a target has been disconnected.
        /// </summary>
        public void OnTargetDisconnected()
        {
            m_TargetConnected = false;

            if (m_PropertyManager != null)
            {
                // does the 'active' breakpoint still exist?
                object propertyObj = null;

                m_PropertyManager.GetSelectedObject(ref propertyObj);

                // The editor is cleared only when it is showing this item's property bag.
                // SetVisible false clears it without opening the editor.
                if ((propertyObj != null) && (m_PropertyItem != null) && (propertyObj.Equals(m_PropertyItem.Properties)))
                {
                    EditBreakpoint(null, m_PropertyGridConfig.Title, m_TargetConnected, false);
                }
            }
        }

        /// <summary>
        /// Notifies the breakpoint property page did that a breakpoint has just been removed
        /// </summary>
        public void OnBreakpointRemoved(object RemovedBreakpoint)
        {
            CodeComposer.Breakpoint removedBreakpoint = (CodeComposer.Breakpoint)RemovedBreakpoint;

            if (m_PropertyManager != null)
            {
                // is the removed breakpoint the 'active' breakpoint?
                object propertyObj = null;

                m_PropertyManager.GetSelectedObject(ref propertyObj);

                // Besides the bag matching, the removed breakpoint must also be IsEqual to the one
                // being edited, so removing some other breakpoint leaves the editor untouched.
                if ((propertyObj != null) && (m_PropertyItem != null) && (propertyObj.Equals(m_PropertyItem.Properties)) &&
                    (m_Breakpoint.IsEqual(removedBreakpoint)))
                {
                    EditBreakpoint(null, m_PropertyGridConfig.Title, m_TargetConnected, false);
                }
            }

            // The removed breakpoint is released on every path, even when no property manager is
            // set.
            if (Marshal.IsComObject(removedBreakpoint)) Marshal.ReleaseComObject(removedBreakpoint);
        }
      
        private void m_CurrentPropBuilder_PropertyChangedEvent(BreakpointUserCtrl.BreakpointPropertyBuilder.PropertyChangedEventArgs e)
        {
             PropertyExpansion.UpdatePropertyExpansion(m_PropertyGrid);
        }

        private void builder_AddressSizeEvent(BreakpointUserCtrl.BreakpointPropertyBuilder.AddressSizeArgs e)
        {
            int pageSizeInBits = 0;

            // Answers the builder's address-size query by writing the page's size, cast to uint,
            // into the event args.
            m_CommandObj.GetAddressSize(e.Page, out pageSizeInBits);
            e.Size = (uint)pageSizeInBits;
        }

        private void builder_LocationEvent(BreakpointUserCtrl.BreakpointPropertyBuilder.GELEventArgs e)
        {
            Trace.WriteLine("builder_LocationEvent");
            // The flag is set before the request goes out, so a Replace click in between is
            // deferred until OnExpressionEvaluated.
            m_HasGelRequest = true;
            m_CommandObj.EvaluateLocationHelper(e.Expression);
        }

        private void builder_ErrorEvent(BreakpointUserCtrl.BreakpointPropertyBuilder.ErrorEventArgs e)
        {
            // The dialog title reuses the current editor title, e.g. "Breakpoint" becomes
            // "Breakpoint Error".
            MessageBox.Show(e.ErrorMsg, m_PropertyGridConfig.Title + " Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void PropertyGrid_RefreshButtonClicked(object sender)
        {
            if (m_PropertyManager != null)
            {
                object oPropertyObj = null;
                m_PropertyManager.GetSelectedObject(ref oPropertyObj);
                // A selected object whose type is plain System.Object is skipped, as is any object
                // other than this item's bag.
                if (oPropertyObj != null && oPropertyObj.GetType().FullName != typeof(System.Object).FullName
                    && m_PropertyItem != null && oPropertyObj.Equals(m_PropertyItem.Properties))
                {
                    // Passing true asks the builder to release its cloned breakpoint during the
                    // reset.
                    m_PropertyItem.ResetBreakpointProperty(m_TargetConnected, true);
                    m_PropReplaceButton.Enabled = m_TargetConnected;

                    // always sets the selected object and updates the target connected/disconnected status
                    // everytime a breakpoint is accessed via the Breakpoint View Manager's "Edit Breakpoint"
                    // no need to re-add dnymaic button as it is already in the set of dynamic toolbar buttons
                    m_PropertyManager.SetSelectedObjectAndButtons(m_PropertyItem.Properties, m_PropertyGridConfig);
                }
            }

            PropertyExpansion.UpdatePropertyExpansion(m_PropertyGrid);
        }

        private void OnReplaceButtonClickedEvent(object sender, ToolBarButtonClickEventArgs e)
        {
            Trace.WriteLine("OnReplaceButtonClickedEvent");
            // Returns before the final lines, so m_ReplaceBreakpointReq stays set until the
            // evaluation result arrives.
            if (m_HasGelRequest)
            {
                m_ReplaceBreakpointReq = true;
                return;
            }

            object oPropertyObj = null;

            m_PropertyManager.GetSelectedObject(ref oPropertyObj);

            // The selected object is dereferenced without a null check; reaching this point
            // assumes something is selected and an item exists.
            if (oPropertyObj.Equals(m_PropertyItem.Properties))
            {
                // get the current state of the breakpoint in the view manager            
                bool enable = m_PropertyItem.Enabled;
                // Clone of the builder's edited clone is used as the replacement breakpoint.
                CodeComposer.Breakpoint modifiedBreakpoint = m_PropertyItem.ClonedBreakpoint.Clone();
                bool same = m_PropertyItem.Breakpoint.IsEqual(modifiedBreakpoint);
                bool enabled = m_PropertyItem.Breakpoint.enabled;

                // replace breakpoint returns false if replacement was not successfull.
                String msg = "";
                // The manager is passed by ref. On failure the message is shown, yet the editor is
                // still rebuilt from modifiedBreakpoint below.
                if (!BreakpointUserCtrl.BreakpointHelpers.ReplaceBreakpoint(ref m_BreakpointManager, m_PropertyItem.Breakpoint, modifiedBreakpoint, enable, out msg))
                {
                    MessageBox.Show(msg, m_PropertyGridConfig.Title + " Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Writeable is true here regardless of the current target state.
                UpdatePropertyItem(modifiedBreakpoint, true);

                // recreate button since editor always removes them
                // and always sets the selected object and updates the target connected/disconnected status
                // everytime a breakpoint is accessed via the Breakpoint View Manager's "Edit Breakpoint"
                // no need to re-add dnymaic button as it is already in the set of dynamic toolbar buttons
                if (m_PropertyItem != null && !m_PropertyItem.Breakpoint.System)
                    m_PropertyGridConfig.AddToolbarButton(m_PropReplaceButton);
                m_PropReplaceButton.Enabled = m_TargetConnected;

                m_PropertyManager.SetSelectedObjectAndButtons(m_PropertyItem.Properties, m_PropertyGridConfig);
                m_PropertyManager.OpenPropertyEditor();

                // The old breakpoint is released and replaced by modifiedBreakpoint, so later
                // removal checks compare against the replacement.
                if (m_Breakpoint != null)
                {
                    if (Marshal.IsComObject(m_Breakpoint)) Marshal.ReleaseComObject(m_Breakpoint);
                    m_Breakpoint = null;
                }
                m_Breakpoint = modifiedBreakpoint;
            }

            PropertyExpansion.UpdatePropertyExpansion(m_PropertyGrid);
            m_ReplaceBreakpointReq = false;
        }

        /// <summary>
        /// Builds a fresh builder for each breakpoint and wires all four builder events before the
        /// item is constructed. That way, any event raised while the item builds its properties
        /// reaches this page. The previous item is cleaned up before the new one takes its place.
        /// Writeable is then passed as the target-connected argument of the reset, with the clone
        /// released.
        /// </summary>
        private void UpdatePropertyItem(CodeComposer.Breakpoint breakpoint, bool Writeable)
        {
            // Trace.Assert reports a null breakpoint but does not stop execution; the builder
            // still receives it.
            System.Diagnostics.Trace.Assert(breakpoint != null);
            m_CurrentPropBuilder = new BreakpointUserCtrl.BreakpointPropertyBuilder(ref m_BreakpointManager, breakpoint);
            m_CurrentPropBuilder.AddressSizeEvent += new BreakpointUserCtrl.BreakpointPropertyBuilder.AddressSizeEventHandler(builder_AddressSizeEvent);
            m_CurrentPropBuilder.GELEvent += new BreakpointUserCtrl.BreakpointPropertyBuilder.GELEventHandler(builder_LocationEvent);
            m_CurrentPropBuilder.ErrorEvent += new BreakpointUserCtrl.BreakpointPropertyBuilder.ErrorEventHandler(builder_ErrorEvent);
            m_CurrentPropBuilder.PropertyChangedEvent += new BreakpointUserCtrl.BreakpointPropertyBuilder.PropertyChangedEventHandler(m_CurrentPropBuilder_PropertyChangedEvent);

            if (m_PropertyItem != null)
            {
                m_PropertyItem.CleanupResource();
            }

            m_PropertyItem = new BreakpointUserCtrl.BreakpointPropertyItem(m_CurrentPropBuilder);
            m_PropertyItem.ResetBreakpointProperty(Writeable, true);
        }

        #endregion
    }
}
