/*
 * Holds the settings shared by all memory windows of a server: coloring mode, boundary-marker
 * selection, start address and memory page. The analyzer enable defaults are kept on the analyzer
 * objects themselves. SetProperties copies a window's settings in, and GetProperties writes them
 * into a window's grid entries. The server reference is taken from the first window passed to
 * either method, and errors in both are logged rather than thrown.
 */
using System;

using CcsEventLog;

using SeltaRia;
using CcsMemoryServerCOMInterface;
using CcsMemoryServer.MemoryAttributeHandlers;
using CcsMemoryServer.MemoryAnalyzers;

namespace CcsMemoryServer.GuiConfiguration
{
	public class CcsDefaultPropertyValues
	{
		private EnumBackgroundColoringOptions backgroundColoringMode = EnumBackgroundColoringOptions.Cache;
		/// <summary>
		/// Index into a window's boundary-marker option list, where 0 means "None".
		/// </summary>
		private int selectedCacheLineBoundaryMarkerDescriptor = 0;
		private CcsMemoryServerClass memoryServer = null;
		private string startAddressContext="SP";
		private Int16 memoryPageContext=0;
		public CcsDefaultPropertyValues()
		{
		}
		public EnumBackgroundColoringOptions BackgroundColoringMode
		{
			get {return backgroundColoringMode;}
			set {backgroundColoringMode = value;}
		}
		public int SelectedCacheLineBoundaryMarkerDescriptor
		{
			get {return selectedCacheLineBoundaryMarkerDescriptor;}
			set {selectedCacheLineBoundaryMarkerDescriptor = value;}
		}
		public string StartAddressContext
		{
			get {return startAddressContext;}
			set 
            {   startAddressContext = value;
                if (this != memoryServer.DefaultClientOwnedGuiProperties)
                { memoryServer.DefaultClientOwnedGuiProperties.StartAddressContext = value; }
            }
		}
		public Int16 MemoryPageContext
		{
			get {return memoryPageContext;}
			set {memoryPageContext = value;}
		}

		public void SetProperties (CcsClientOwnedGuiProperties objToCopyFrom)
		{
			try
			{
				// Once set from the first window, the server reference is kept for all later
				// calls.
				if (memoryServer == null)
				{
					memoryServer = objToCopyFrom.MemoryServer;
				}
				startAddressContext =  objToCopyFrom.StartAddressContext;
				memoryPageContext = objToCopyFrom.MemoryPageContext;


				SeltaRia.CcsPropertySpec tempProp = null;
				SeltaRia.CcsPropertyCheckbox myCheckbox = null;

				backgroundColoringMode =  objToCopyFrom.BackgroundColoringMode;

				if (objToCopyFrom != null)
				{
					if (objToCopyFrom.ListOfCacheLineBoundaryMarkerOptions != null)
					{
						// A window that has no boundary-marker list yet resets the stored
						// selection to 0 ("None").
						selectedCacheLineBoundaryMarkerDescriptor = objToCopyFrom.ListOfCacheLineBoundaryMarkerOptions.SelectedIndex;
					}
					else
					{
						selectedCacheLineBoundaryMarkerDescriptor = 0;
					}
				}

				foreach (ICcsMemoryAnalyzer analyzer in memoryServer.MemoryAnalyzerList)
				{
					tempProp = objToCopyFrom.FindPropertyByName(analyzer.ShortDescription);
					if (tempProp != null && tempProp is SeltaRia.CcsPropertyCheckbox)
					{
						myCheckbox = tempProp as SeltaRia.CcsPropertyCheckbox;
						// Analyzer checkbox states are written to each analyzer's
						// IsEnabledByDefault, so they are shared by every window on that server.
						analyzer.IsEnabledByDefault = (bool) myCheckbox.Value;
					}
				}
			}
            catch (Exception ex)
			{
				CcsMemoryServerMgr.TraceLog (true, System.Diagnostics.TraceLevel.Error, true, "exception setting default properties", "CcsDefaultPropertyValues.SetProperties", ex, (memoryServer != null && memoryServer.Target != null) ? memoryServer.Target.Info.StrTargetProcessorId : String.Empty);
			}
		}
		public void GetProperties(CcsClientOwnedGuiProperties objToCopyTo)
		{

			try
			{
				if (memoryServer == null)
				{
					memoryServer = objToCopyTo.MemoryServer;
				}
				// Assigns through the window's setters, which themselves call SetProperties on the
				// server's DefaultClientOwnedGuiProperties with that window; the page setter also
				// recomputes the window's maximum address.
				objToCopyTo.StartAddressContext = startAddressContext;
				objToCopyTo.MemoryPageContext = memoryPageContext;


				SeltaRia.CcsPropertySpec tempProp = null;
				SeltaRia.CcsPropertyCombobox myComboBox = null;
				SeltaRia.CcsPropertyCheckbox myCheckbox = null;

				// Comboboxes are found by display name; a window without that entry is left
				// unchanged.
				tempProp = objToCopyTo.FindPropertyByName ("Background Coloring Mode");
				if (tempProp != null)
				{
					myComboBox = tempProp as SeltaRia.CcsPropertyCombobox;
					myComboBox.SelectedIndex = (int) backgroundColoringMode;
				}


				tempProp = objToCopyTo.FindPropertyByName ("Cache Line Boundary Markers");
				if (tempProp != null)
				{
					myComboBox = tempProp as SeltaRia.CcsPropertyCombobox;
					myComboBox.SelectedIndex = selectedCacheLineBoundaryMarkerDescriptor;
				}

				//restore default values for the memory analyzer enable checkbox
				foreach (ICcsMemoryAnalyzer analyzer in memoryServer.MemoryAnalyzerList)
				{
					tempProp = objToCopyTo.FindPropertyByName(analyzer.ShortDescription);
					if (tempProp != null && tempProp is SeltaRia.CcsPropertyCheckbox)
					{
						myCheckbox = tempProp as SeltaRia.CcsPropertyCheckbox;
						myCheckbox.Checked = analyzer.IsEnabledByDefault;
					}
				}
			}
			catch (Exception ex)
			{
				// The log entry carries the target processor id when a target is known, and an
				// empty string otherwise.
				CcsMemoryServerMgr.TraceLog (true, System.Diagnostics.TraceLevel.Error, true, "Exception raised when getting default properties", 
					"CcsDefaultPropertyValues.GetProperties",ex, (memoryServer != null && memoryServer.Target != null) ? memoryServer.Target.Info.StrTargetProcessorId : String.Empty);
			}
		}


	}
}
