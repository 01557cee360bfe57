/*
 * Builds the property bags that the MMU page table viewer shows in the host property editor and
 * keeps them in step with the grid. The constructor gets the server-owned GUI properties for
 * memory page 0, creates the shared MptvProperties and subscribes to each property's refresh
 * request. It then fills propertyBag from both property lists. CombinePropertyBags copies
 * propertyBag into combinedSetOfProperties. SetPropertyManager hands that copy to the editor
 * reached through the task's debug control window and caches the editor's grid for refreshes and
 * error display. Dispose removes the refresh subscriptions.
 */
using System;
using System.Collections;
using System.Drawing;
using Microsoft.Win32;
using System.Drawing.Design;
using CodeComposer;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using MMUPageTableViewer;
using SeltaRia;
using PropertyPageEditor;
using PROPERTYPAGEMANAGERLib;
using MMUPageTableViewer.Properties;
using CcsMemoryServer;
using CcsMemoryServer.TargetAbstractionClasses;
using CcsMemoryServer.MemoryRegionClassesAndInterfaces;
using CcsMemoryServer.XmlHandlers;
using CcsMemoryServer.GuiConfiguration;
namespace MMUPageTableViewer.Properties
{
	/// <summary>
	/// Summary description for MptvPropertyMgr.
	/// </summary>
	public class MptvPropertyMgr : IDisposable
	{
	    /// <summary>
	    /// Holds the entries of both property lists; CombinePropertyBags copies from it and
	    /// UpdateProperties refreshes it from the server-owned values.
	    /// </summary>
	    CcsPropertyBag    propertyBag = null;
		/// <summary>
		/// The bag given to the external editor; it is cleared and refilled from propertyBag on
		/// each CombinePropertyBags call.
		/// </summary>
		CcsPropertyBag    combinedSetOfProperties = null;
		MptvProperties    properties = null;
        MptvDspTaskItem   hostDspTaskItem = null;
        /// <summary>
        /// Stays null until SetPropertyManager obtains the editor's grid, so every use of it is
        /// guarded by a null check.
        /// </summary>
        SeltaRialer propertyGrid = null;
        CcsServerOwnedGuiProperties serverOwnedProperties = null;

		/// <summary>
		/// Read by InitPropertyBag when entries are added, so a later change to these names affects
		/// only entries added after it.
		/// </summary>
		string	categoryName = "Page Table View Configuration";
		string	categoryName_Pte = "Page Table Entry Editing";

		/// <summary>
		/// ColorChanged handler and method to raise it when the color has changed
		/// </summary>
		public event System.EventHandler ColorChangedEvent = null;

		/// <summary>
		/// The out parameter returns the same MptvProperties instance this manager keeps, so the
		/// caller and the manager share one object.
		/// </summary>
		public MptvPropertyMgr(MptvDspTaskItem hostDspTaskItem,
			                   ArrayList listOfDspTaskItems,
			                   out MptvProperties properties)
		{
            this.hostDspTaskItem = hostDspTaskItem;
            serverOwnedProperties = hostDspTaskItem.MemoryServer.GetServerOwnedGuiPropertiesForPage(CcsMemoryServer.CcsMemoryServerClass.MemoryPage.MEMORY_PAGE_0);
            serverOwnedProperties.Config(hostDspTaskItem.MemoryServer.GetMemoryHierarchyHandler(CcsMemoryServer.CcsMemoryServerClass.MemoryPage.MEMORY_PAGE_0));
			this.properties = new MptvProperties(hostDspTaskItem, this,
				                                 listOfDspTaskItems);
			properties = this.properties;
			// Any property can ask for a grid refresh through this handler; Dispose removes the
			// same subscriptions.
			foreach (IUserConfigurableProperty configurableProperty in this.properties.ListOfProperties)
			    configurableProperty.OnPropertyGridRefreshRequired += new System.EventHandler(property_OnPropertyGridRefreshRequired);
			foreach (IUserConfigurableProperty configurableProperty in this.properties.ListOfPteProperties)
				configurableProperty.OnPropertyGridRefreshRequired += new System.EventHandler(property_OnPropertyGridRefreshRequired);

			// Must exist before InitPropertyBag and any CombinePropertyBags call, which clears it
			// and refills it.
			combinedSetOfProperties = new CcsPropertyBag(this.properties.WindowTitle);
			InitPropertyBag();
		}

		public MptvProperties Properties
		{
			get { return properties; }
		}
        public MptvDspTaskItem HostDspTaskItem
		{
            get { return hostDspTaskItem; } set { hostDspTaskItem = value; }
		}
		public SeltaRialer PropertyGrid
		{
			get { return propertyGrid; }
		}
		public CcsPropertyBag PropertyBag
		{
			get { return propertyBag; }
		}
        public CcsServerOwnedGuiProperties ServerOwnedProperties
        {
            get { return serverOwnedProperties; }
        }

		public string CategoryName
		{ get { return categoryName; } }

		public string CategoryName_Pte
		{ get { return categoryName_Pte; } set { categoryName_Pte = value; } }

        /// <summary>
        /// Nothing happens when the task has no CcsDspTask or the command object is null; any
        /// exception is logged, and propertyGrid keeps its previous value.
        /// </summary>
        public void SetPropertyManager(MptvDspTaskItem dspTaskItem, bool isCreateWindow)
        {
            object propMgr = null;

            try
            {
                hostDspTaskItem = dspTaskItem;
                if (dspTaskItem.CcsDspTask != null)
                {
                    IDebugControlWindow debugControl = dspTaskItem.CcsDspTask.DebugControlWindow;
                    propMgr = debugControl.GetCommandObject("{F8FDAF88-7DE8-47d6-B9A2-CC9065C33B12}");
                    if (propMgr != null)
                    {
                        IPropMgr propertyManager = (IPropMgr)propMgr;
                        // Combining first makes the editor receive the current entries through
                        // SetSelectedObject.
                        CombinePropertyBags();
                        // The following call doesn't hurt if the viewer is already open, but is necessary if this
                        // panel has been launched manually as a standalone property sheet, without Code Composer.
                        if (isCreateWindow)
                            propertyManager.OpenPropertyEditor();
                        propertyManager.SetHelpIconVisibility(0);
                        propertyManager.SetSelectedObject(combinedSetOfProperties, properties.WindowTitle);

                        object objPropMgrPropGrid = null;
                        // The editor's grid control is cached so that refreshes and
                        // DisplayErrorMessage can reach it.
                        propertyManager.GetPropertyEditor(ref objPropMgrPropGrid);
                        if (objPropMgrPropGrid != null)
                            propertyGrid = (objPropMgrPropGrid as PropertyEditor).CCSPropertyGridControl;
                    }
                }
            }
            catch (Exception ex)
            {
                CcsMemoryServerMgr.TraceLog(true, System.Diagnostics.TraceLevel.Error, false,
                    "Exception while trying to find and open property editor", "MptvPropertyMgr.SetPropertyManager", ex);
            }
        }

		/// <summary>
		/// One running index numbers the entries across both lists, so PTE entries follow the
		/// general ones; with 5 general and 3 PTE properties the indices are 0–4, then 5–7.
		/// </summary>
		private void InitPropertyBag()
		{
			if (propertyBag == null)
				propertyBag = new CcsPropertyBag(properties.WindowTitle);
			else
				propertyBag.Clear();

			byte index = 0;
			foreach (IUserConfigurableProperty configurableProperty in properties.ListOfProperties)
				configurableProperty.AddToPropertyBag(propertyBag, index++, categoryName, false);

			foreach (IUserConfigurableProperty configurableProperty in properties.ListOfPteProperties)
				configurableProperty.AddToPropertyBag(propertyBag, index++, categoryName_Pte, false);
		}

		/// <summary>
		/// Copies propertyBag into the combined bag again, then repaints the grid if one has been
		/// obtained.
		/// </summary>
		public void RebuildPropertyBagsAndRefreshPropertyGrid()
		{
            CombinePropertyBags();
			if (propertyGrid != null)
				propertyGrid.Refresh();
		}

		/// <summary>
		/// Returns 0xFFFFFF when no task item is given; otherwise it returns the largest per-page
		/// maximum. For example, page maxima of 0x3FFFF and 0xFFFFF give 0xFFFFF. A target with no
		/// pages gives 0.
		/// </summary>
		private ulong GetMaxAdrsInDevice(MptvDspTaskItem dspTaskItem)
		{
			// Setup defaults in event that target has not yet been connected.
			ulong maxAdrsInMemory = 0xFFFFFF;

			if (dspTaskItem != null)
			{
                CcsTargetDeviceInfo targetInfo = dspTaskItem.MemoryServer.Target.Info;
                maxAdrsInMemory = 0;
                // Determine maximum address by looking at max for each page
				ulong maxAdrsInPage = 0;
				for (short pageIndex = 0; pageIndex < targetInfo.NumMemoryPages; pageIndex++)
				{
					maxAdrsInPage = targetInfo.GetMaxAdrsInMemoryPage(pageIndex);
					if (maxAdrsInPage > maxAdrsInMemory)
						maxAdrsInMemory = maxAdrsInPage;
				}
			}
			return maxAdrsInMemory;
		}

		public void CombinePropertyBags()
		{
            // Refresh GUI properties in case they are changed in the GUI XML file and saved
            serverOwnedProperties = hostDspTaskItem.MemoryServer.GetServerOwnedGuiPropertiesForPage(CcsMemoryServerClass.MemoryPage.MEMORY_PAGE_0);

			try
			{
			    // Clearing before adding keeps entries from earlier calls from being duplicated; a
			    // failure is only logged.
			    combinedSetOfProperties.Clear();
			    combinedSetOfProperties.AddProperties(propertyBag);
			}
			catch (System.Exception ex)
			{
			    CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Error, false,
					"Exception collecting properties for MMU Page Table Viewer",
					"MptvPropertyMgr.CombinePropertyBags", ex);
			}
		}

		/// <summary>
		/// Does nothing if either bag source is missing. propertyBag is updated first so that the
		/// combined bag takes the fresh server-owned values from it.
		/// </summary>
		public void UpdateProperties()
		{
			if (propertyBag == null || serverOwnedProperties == null)
				return;
			propertyBag.UpdateProperties(serverOwnedProperties.PropertyBag);
			combinedSetOfProperties.UpdateProperties(propertyBag);
		}

		/// <summary>
		/// Unfortunately, the nice blending of the error message with the description panel has
		/// some undesirable features: it only handles one error per invalidated property, and
		/// the highlighting it uses is fairly obnoxious. So, besides doing that nice stuff, I need
		/// to use my own highlight panel and use a message box to display errors...
		/// </summary>
		public void DisplayErrorMessage(CcsPropertySpec specToHighlight,
			string errorHeading, string errorText, bool isFromWithinPropertyValueChangingEvent)
		{
            // Opens the editor if needed and fetches its grid; if no grid is obtained, no message
            // is shown.
            SetPropertyManager(hostDspTaskItem, true);
			if (propertyGrid != null)
			{
                MessageBox.Show(propertyGrid, specToHighlight.NameWithRankPrefixRemoved + ":\n" + errorText,
                    this.Properties.WindowTitle + ": " + errorHeading, MessageBoxButtons.OK, MessageBoxIcon.Information);
                propertyGrid.Focus();
                // Selecting the spec first puts the grid on the failing property before the
                // description panel is changed.
                propertyGrid.SelectPropertySpecInGrid(specToHighlight);
                // If the change is originating from an event that changes the property, don't put up the big highlight panel
				if (!isFromWithinPropertyValueChangingEvent)
				{
					// The bold font is used only for the heading; the error text keeps the
					// description panel's own font.
					Font boldFont = new Font(propertyGrid.Font.Name, propertyGrid.Font.Size, FontStyle.Bold);
                    propertyGrid.SetDescriptionPanelText(specToHighlight.NameWithRankPrefixRemoved + " " + errorHeading,
                        SystemColors.HighlightText, boldFont,
                        errorText, SystemColors.HighlightText, propertyGrid.DescriptionPanel.Font,
                        SystemColors.Highlight, true, true);
				}
			}
		}

		/// <summary>
		/// Re-raises the event with this manager as sender, only when someone has subscribed.
		/// </summary>
		private void serverOwnedProperties_OnColorChangedEvent(object sender, EventArgs e)
		{
			if (ColorChangedEvent != null)
				ColorChangedEvent(this, e);
		}

        /// <summary>
        /// Removal with new delegate instances works because delegates compare equal by target and
        /// method.
        /// </summary>
        public void Dispose()
        {
			foreach (IUserConfigurableProperty configurableProperty in properties.ListOfProperties)
				configurableProperty.OnPropertyGridRefreshRequired -= new System.EventHandler(property_OnPropertyGridRefreshRequired);
			foreach (IUserConfigurableProperty configurableProperty in properties.ListOfPteProperties)
				configurableProperty.OnPropertyGridRefreshRequired -= new System.EventHandler(property_OnPropertyGridRefreshRequired);
		}

		/// <summary>
		/// Skipped while no grid has been obtained.
		/// </summary>
		private void property_OnPropertyGridRefreshRequired(object sender, System.EventArgs e)
		{
			if (propertyGrid != null)
				propertyGrid.Refresh();
		}
	}
}
