/*
 * Builds the viewer's property data, sorts it into separate property bags and hands a merged bag
 * to the host debugger's property editor. The constructor creates the CtrvProperties set,
 * subscribes to its refresh requests, creates the bags and fills them through InitPropertyBag.
 * SetPropertyManager then merges the bags with CombinePropertyBags, opens or rebinds the editor
 * and keeps its grid control. DisplayErrorMessage reopens that editor to show a message and
 * highlight the bad entry. Colour changes raised by the memory server's page-0 properties are
 * passed on through ColorChangedEvent.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

using SeltaRia;
using CcsMemoryServer;
using CcsMemoryServer.GuiConfiguration;
using CcsMemoryServer.MemoryAttributeHandlers;

namespace CacheTagRamViewer.Properties
{
    /// <summary>
    /// Owns the bags and subscribes handlers to objects it does not own, so Dispose must be called
    /// to detach those handlers.
    /// </summary>
    public class CtrvPropertyMgr : IDisposable
    {
        #region Private Data

        #region Data Owned

        /// <summary>
        /// Holds the viewer-wide and per-core entries, rebuilt by InitPropertyBag.
        /// </summary>
        private CcsPropertyBag propertyBag = null;          // Prop Bag 
        /// <summary>
        /// Filled only once, from the server-owned page-0 properties whose tag is a cache memory
        /// type that supports tag RAM decoding and has a handler.
        /// </summary>
        private CcsPropertyBag memColorProperties = null;   // Bag for memory colors for cache tag RAM viewable memory types
        /// <summary>
        /// This is the bag the editor shows, so it must be rebuilt through CombinePropertyBags
        /// after any of its three sources changes.
        /// </summary>
        private CcsPropertyBag combinedSetOfProperties = null;

        private CtrvProperties properties;
        private CtrvDspTaskItem hostDspTaskItem = null;

        /// <summary>
        /// Stays null until SetPropertyManager gets an editor from the host, which is why every use
        /// checks it first.
        /// </summary>
        private SeltaRialer propertyGrid = null;

        /// <summary>
        /// Heading for the viewer-wide entries; InitPropertyBag gives per-core entries each
        /// core's own heading.
        /// </summary>
        private string categoryName = "Cache Tag RAM View Configuration";
        
        private CcsSelectedAdrsGuiProperties selectedAdrsProperties = null;
        /// <summary>
        /// Replaced by CombinePropertyBags each time the bags are merged.
        /// </summary>
        private CcsServerOwnedGuiProperties serverOwnedProperties = null;

        private bool disposed = false;

        #endregion

        #region Data Referenced (not owned/created)

        #endregion

        #endregion

        #region Public Functions

        /// <summary>
        /// The out parameter gives the caller the same CtrvProperties instance that this manager
        /// keeps.
        /// </summary>
        public CtrvPropertyMgr(CtrvDspTaskItem hostDspTaskItem, ArrayList listOfDspTaskItems, out CtrvProperties properties)
        {
            this.hostDspTaskItem = hostDspTaskItem;

            // Must be assigned before InitPropertyBag runs, because that method reads this
            // object's bag to find the memory colour entries.
            this.serverOwnedProperties = hostDspTaskItem.MemoryServer.GetServerOwnedGuiPropertiesForPage(0);
            this.properties = new CtrvProperties(hostDspTaskItem, this, listOfDspTaskItems);
            properties = this.properties;
            // install event handlers
            foreach (IUserConfigurableProperty userConfigurableProperty in this.properties.ListOfProperties)
            {
                userConfigurableProperty.OnPropertyGridRefreshRequired += new EventHandler(property_OnPropertyGridRefreshRequired);
            }
            foreach (CtrvPerCoreProperties perCoreProperties in this.properties.ListOfPerCoreProperties)
            {
                foreach (IUserConfigurableProperty userConfigurableProperty in perCoreProperties.ListOfProperties)
                {
                    userConfigurableProperty.OnPropertyGridRefreshRequired += new EventHandler(property_OnPropertyGridRefreshRequired);
                }
            }
            // All three bags must exist before InitPropertyBag, which reads the colour bag's
            // count.
            this.selectedAdrsProperties = new CcsSelectedAdrsGuiProperties("Properties for the selected address");
            this.combinedSetOfProperties = new CcsPropertyBag(this.properties.WindowTitle);
            this.memColorProperties = new CcsPropertyBag(this.properties.WindowTitle);

            InitPropertyBag();
        }
        #endregion

        #region Public Properties

        public CtrvProperties Properties { get { return properties; } }
        public CtrvDspTaskItem HostDspTaskItem
        {
            get { return hostDspTaskItem; }
            set { hostDspTaskItem = value; }
        }
        public SeltaRialer PropertyGrid { get { return propertyGrid; } }
        public CcsPropertyBag PropertyBag { get { return propertyBag; } }

        public CcsSelectedAdrsGuiProperties SelectedAdrsProperties { get { return selectedAdrsProperties; } }
        public CcsServerOwnedGuiProperties ServerOwnedProperties { get { return serverOwnedProperties; } }

        public string CategoryName { get { return categoryName; } }

        public void SetPropertyManager(CtrvDspTaskItem dspTaskItem, bool isCreateWindow)
        {
            object debugCommandControl = null;

            try
            {
                // Switches the host first, so later calls such as DisplayErrorMessage and
                // CombinePropertyBags use this task's memory server.
                hostDspTaskItem = dspTaskItem;

                CodeComposer.IDebugControlWindow debugControlWindow = dspTaskItem.CcsDspTask.DebugControlWindow;

                // The window returns the property page manager for this identifier; if it returns
                // null, nothing is shown and propertyGrid keeps its old value.
                debugCommandControl = debugControlWindow.GetCommandObject("{F8FDAF88-7DE8-47d6-B9A2-CC9065C33B12}");

                if (debugCommandControl != null)
                {
                    PROPERTYPAGEMANAGERLib.IPropMgr propMgr = (PROPERTYPAGEMANAGERLib.IPropMgr)debugCommandControl;

                    // Merges the bags before handing them over, so the editor receives the current
                    // contents.
                    CombinePropertyBags();
                    // With false, the bag is only rebound to an editor the host already has open.
                    if (isCreateWindow)
                    {
                        propMgr.OpenPropertyEditor();
                    }

                    propMgr.SetHelpIconVisibility(PROPERTYPAGEMANAGERLib.HELPMODE.IPM_HELP_ALL);

                    propMgr.SetSelectedObject(combinedSetOfProperties, this.properties.WindowTitle);
                    object propertyEditorObject = null;
                    // The host fills the ref argument; if it leaves it null, propertyGrid keeps
                    // its previous value.
                    propMgr.GetPropertyEditor(ref propertyEditorObject);

                    if (propertyEditorObject != null)
                    {
                        this.propertyGrid = (propertyEditorObject as PropertyPageEditor.PropertyEditor).CCSPropertyGridControl;
                    }
                }
            }
            catch (Exception e)
            {
                // The error is logged and not rethrown, so callers carry on with whatever grid was
                // found before.
                CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "Exception while trying to find and open property editor",
                                            "CtrvPropertyMgr.SetPropertyManager", e, "");
            }
        }

        public void InitPropertyBag()
        {
            // A bag that already exists is cleared, not replaced, so this manager keeps using the
            // same bag instance.
            if (this.propertyBag == null)
            {
                this.propertyBag = new CcsPropertyBag(properties.WindowTitle);
            }
            else
            {
                propertyBag.Clear();
            }

            // Fills the colour bag only on the first call; later calls leave its entries as they
            // are.
            if (memColorProperties.Properties.Count == 0)
            {
                CcsMemoryTypeDescriptor memType = null;
                foreach (CcsPropertySpec prop in serverOwnedProperties.PropertyBag.Properties)
                {
                    if (prop.TagObject is CcsMemoryTypeDescriptor)
                    {
                        memType = prop.TagObject as CcsMemoryTypeDescriptor;
                        if (memType.IsCache && memType.IsCacheTagRamDecodingSupported && (memType.CacheTagRamHandler != null))
                        {
                            memColorProperties.AddProperty(prop);
                            serverOwnedProperties.OnColorChangedEvent += new EventHandler(serverOwnedProperties_OnColorChangedEvent);
                        }
                    }
                }
            }

            // One running index across viewer-wide and per-core entries sets their order; with
            // three viewer-wide entries, these get 0 to 2 and the first core's first entry gets 3.
            byte propertyIdx = 0;
            foreach (IUserConfigurableProperty property in properties.ListOfProperties)
            {
                property.AddToPropertyBag(propertyBag, propertyIdx++, categoryName, false);
            }
            foreach (CtrvPerCoreProperties cp in properties.ListOfPerCoreProperties)
            {
                foreach (IUserConfigurableProperty property in cp.ListOfProperties)
                {
                    // Gives each core its own grid category, for example "Core " + core id + " : "
                    // + processor name.
                    string coreCategoryName = "Core " + cp.StrCoreId +" : "+ cp.StrProcessorName;
                    property.AddToPropertyBag(propertyBag, propertyIdx++,coreCategoryName, false);
                }
            }
        }

        /// <summary>
        /// Called when entries change after setup; it merges the bags again and repaints the grid
        /// only if an editor is already attached.
        /// </summary>
        public void RebuildPropertyBagsAndRefreshPropertyGrid()
        {
            CombinePropertyBags();

            if (propertyGrid != null)
            {
                this.PropertyGrid.Refresh();
            }
        }
        private ulong GetMaxAdrsInDevice(CtrvDspTaskItem dspTaskItem)
        {
            ulong maxAdrs = 0x00FFFFFF;

            if (dspTaskItem != null)
            {
                maxAdrs = 0;
                ulong maxAdrsInPage = 0;

                CcsTargetDeviceInfo deviceInfo;
                deviceInfo = dspTaskItem.MemoryServer.Target.Info;

                for (short pageNum = 0; pageNum < deviceInfo.NumMemoryPages; pageNum++)
                {
                    maxAdrsInPage = deviceInfo.GetMaxAdrsInMemoryPage(pageNum);
                    if (maxAdrsInPage > maxAdrs)
                    {
                        maxAdrs = maxAdrsInPage;
                    }
                }
            }

            return maxAdrs;
        }

        public void CombinePropertyBags()
        {
            // Fetches page 0's server-owned properties again on every merge, from the current
            // host's memory server.
            this.serverOwnedProperties = hostDspTaskItem.MemoryServer.GetServerOwnedGuiPropertiesForPage(0);

            if (combinedSetOfProperties != null)
            {
                try
                {
                    // Clears and refills on each call, adding viewer, memory colour and then
                    // selected-address entries, in that order.
                    combinedSetOfProperties.Clear();
                    combinedSetOfProperties.AddProperties(propertyBag);
                    combinedSetOfProperties.AddProperties(memColorProperties);
                    combinedSetOfProperties.AddProperties(selectedAdrsProperties);
                }
                catch (Exception e)
                {
                    // The error is logged without rethrowing, so the combined bag may hold only
                    // the entries added before the failure.
                    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false, "Exception collecting properties for Cache Tag RAM Viewer",
                                                "CacheTagRamViewerForm.CtrvPropertyMgr.CombinePropertyBags", e, "");
                }
            }
        }

        public void UpdateProperties()
        {
            // Returns without doing anything if any source is missing.
            if ((propertyBag == null) || (selectedAdrsProperties == null) || (serverOwnedProperties == null))
            {
                return;
            }

            propertyBag.UpdateProperties(serverOwnedProperties.PropertyBag);
            combinedSetOfProperties.UpdateProperties(propertyBag);
            propertyBag.UpdateProperties(selectedAdrsProperties);
        }

        public void DisplayErrorMessage(CcsPropertySpec specToHighlight, string errorHeading, string errorText, bool isFromWithinPropertyValueChangingEvent)
        {
            // Opens or rebinds the editor first, so the message has a grid to belong to and the
            // entry can be selected.
            SetPropertyManager(hostDspTaskItem, true);

            if (propertyGrid != null)
            {
                // Passing the grid as owner shows the message box modal to the grid.
                System.Windows.Forms.MessageBox.Show(propertyGrid, specToHighlight.Name + ":\n" + errorText, this.Properties.WindowTitle + ": " + errorHeading, MessageBoxButtons.OK, MessageBoxIcon.Information);

                propertyGrid.Focus();
                propertyGrid.SelectPropertySpecInGrid(specToHighlight);
                // Changes the description panel only when not called from inside a value-changing
                // event.
                if (!isFromWithinPropertyValueChangingEvent)
                {
                    // The bold heading uses the grid's own font family and size.
                    Font boldFont = new Font(propertyGrid.Font.Name, propertyGrid.Font.Size, FontStyle.Bold);
                    propertyGrid.SetDescriptionPanelText(specToHighlight.Name + " " + errorHeading, SystemColors.HighlightText, boldFont, errorText, SystemColors.HighlightText, propertyGrid.DescriptionPanel.Font, SystemColors.Highlight, true, true);
                }
            }
        }

        #endregion // Public Functions

        /// <summary> 
        /// Release our resources that implement the IDisposable interface
        /// </summary> 
        public void Dispose()
        {
            Dispose(true);
            // The finalizer is suppressed because all cleanup is done here.
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated calls do nothing after the first.
            if (!disposed)
            {
                if (disposing)
                {
                    // Clean up data items that are owned (static vars are referenced, not owned)
                    CcsMemoryTypeDescriptor memType = null;
                    foreach (CcsPropertySpec prop in serverOwnedProperties.PropertyBag.Properties)
                    {
                        if (prop.TagObject is CcsMemoryTypeDescriptor)
                        {
                            memType = prop.TagObject as CcsMemoryTypeDescriptor;
                            if (memType.IsCache && memType.IsCacheTagRamDecodingSupported && (memType.CacheTagRamHandler != null))
                            {
                                // Unsubscribing with a new delegate works because C# delegates
                                // with the same target and method compare equal.
                                serverOwnedProperties.OnColorChangedEvent -= new EventHandler(serverOwnedProperties_OnColorChangedEvent);
                            }
                        }
                    }

                    // Detaches the same refresh handlers the constructor attached, at both
                    // viewer-wide and per-core level.
                    foreach (IUserConfigurableProperty userConfigurableProperty in this.properties.ListOfProperties)
                    {
                        userConfigurableProperty.OnPropertyGridRefreshRequired -= new EventHandler(property_OnPropertyGridRefreshRequired);
                    }
                    foreach (CtrvPerCoreProperties perCoreProperties in this.properties.ListOfPerCoreProperties)
                    {
                        foreach (IUserConfigurableProperty userConfigurableProperty in perCoreProperties.ListOfProperties)
                        {
                            userConfigurableProperty.OnPropertyGridRefreshRequired -= new EventHandler(property_OnPropertyGridRefreshRequired);
                        }
                    }
                }
            }
            disposed = true;
        }

        #region Event Handlers

        /// <summary>
        /// A property asked for a repaint; nothing happens until SetPropertyManager has found a
        /// grid.
        /// </summary>
        private void property_OnPropertyGridRefreshRequired(object sender, EventArgs e)
        {
            if (propertyGrid != null)
            {
                propertyGrid.Refresh();
            }
        }

        /// <summary>
        /// Raised with this manager as sender and the server's original event arguments.
        /// </summary>
        public event EventHandler ColorChangedEvent;

        private void serverOwnedProperties_OnColorChangedEvent(object sender, EventArgs e)
        {
            // The null check covers the case where nothing is subscribed.
            if (ColorChangedEvent != null)
            {
                ColorChangedEvent(this, e);
            }
        }
        #endregion

        #region Private Functions
        #endregion
    }
}
