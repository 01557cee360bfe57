using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Xml.XPath;
using CcsMemoryServer;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using CcsMemoryServer.MemoryRegionClassesAndInterfaces;
using CcsMemoryServer.TargetAbstractionClasses;
using MMUPageTableViewer.StatusRegHandlers;
using CcsMemoryServer.XmlHandlers;

namespace MMUPageTableViewer.StatusRegHandlers
{
	/// <summary>
	/// This class encapsulates the display handling for the 
	/// MMU status display.
	/// </summary>
	public class MptvStatusRegDisplayHdlr
	{
		/// <summary>
		/// The instance of the Memory Server
		/// </summary>
		CcsMemoryServerClass	memoryServer = null;
        /// <summary>
        /// The register handlers
        /// </summary>
        CcsRegisterList listOfRegHandlers = null;
		CcsTargetHandler target = null;

		/// <summary>
		/// The status fields expected for display
		/// </summary>
		ArrayList listOfStatusFields = null;

		/// <summary>
		/// The constructor.
		/// </summary>
		/// <param name="memoryServer">The Memory Server</param>
		/// <param name="listOfRegHandlers">The list of register handlers</param>
		public MptvStatusRegDisplayHdlr(CcsMemoryServerClass memoryServer, CcsRegisterList listOfRegHandlers)
		{
			this.memoryServer = memoryServer;
			target = memoryServer.Target;
			this.listOfRegHandlers = listOfRegHandlers;

			listOfStatusFields = new ArrayList();

			try
			{
                if (Target.Info.XmlDeviceInfoHandler.XPathNav != null)
                {
                    XPathNavigator newNav = Target.Info.XmlDeviceInfoHandler.XPathNav.Clone();
                    CcsXmlHelper xmlHelper = new CcsXmlHelper("MemoryManagementUnit/StatusDisplay", newNav);
                    ReadStatusFields(xmlHelper);
                }
			}
			catch (Exception ex)
			{
				CcsMemoryServerMgr.TraceLog(true, System.Diagnostics.TraceLevel.Error, true,
					"Error attempting to read MMU information from Memory Server XML file " +
					Target.Info.XmlDeviceDescriptionFileName,
					"MMUPageTableViewerForm.CcsMmuHandler xml constructor", ex,
					Target.Info.StrTargetProcessorId);
			}
		}

		/// <summary>
		/// Read-only Memory Server instance
		/// </summary>
		public CcsMemoryServerClass MemoryServer
		{ get { return memoryServer; } }

        /// <summary>
        /// Read-only list of register handlers
        /// </summary>
        public CcsRegisterList ListOfRegHandlers
        { get { return listOfRegHandlers; } }

		/// <summary>
		/// Read-only Memory Server target instance
		/// </summary>
		public CcsTargetHandler Target
		{ get { return target; } }

		/// <summary>
		/// Read-only list of status fields
		/// </summary>
		public ArrayList ListOfStatusFields
		{ get { return listOfStatusFields; } }

        /// <summary>
        /// Reads the field definitions from the XML file
        /// and creates a list of status field handlers
        /// </summary>
        public bool ReadStatusFields(CcsXmlHelper xmlHelper)
		{
			bool bRC = false;
            XPathNavigator newNav = null;
            XPathNodeIterator iter = null;

			// Ensure there is a trailing "/"
			string tmpXpath = xmlHelper.StrXPathQueryRoot;
			if (tmpXpath.Length > 0 && !tmpXpath.EndsWith("/"))
				tmpXpath += "/";

			// Route the iteration request to the status field handlers
			MptvStatusFieldHdlr fldHdlr = null;
            iter = xmlHelper.XPathNav.Select(tmpXpath+"Field");
			while (iter.MoveNext())
			{
				newNav = iter.Current.Clone();
                fldHdlr = new MptvStatusFieldHdlr(this, tmpXpath+"Field", newNav);
				if (fldHdlr != null)
				{
					ListOfStatusFields.Add(fldHdlr);
                    bRC = true;
				}
			}
			return bRC;
		}

		/// <summary>
		/// Builds the status display string by joining the
		/// non-empty status field strings with spaces.
		/// </summary>
		public string GetStatusDisplayString()
		{
			string statusDisplayString = "";
			string statusFieldString = "";

			int index = 0;
			foreach (MptvStatusFieldHdlr statusFieldHdlr in listOfStatusFields)
			{
				statusFieldString = statusFieldHdlr.GetStatusFieldString().Trim();
				statusDisplayString += statusFieldString;
				index++;
				if (index < listOfStatusFields.Count && statusFieldString.Length>0)
					statusDisplayString += " ";
			}

			return statusDisplayString;
		}
    }
}
