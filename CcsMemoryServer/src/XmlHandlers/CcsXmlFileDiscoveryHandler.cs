using System;
using System.IO;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Collections;
using System.Runtime.InteropServices;


// Code Composer Studio specific dependencies
using CcsMemoryServer.MemoryAttributeHandlers;
using CcsMemoryServer.MemoryRegionClassesAndInterfaces;
using CcsMemoryServer.TargetAbstractionClasses;




namespace CcsMemoryServer.XmlHandlers
{
    public class CcsXmlFileDiscoveryHandler
    {
        #region Public Properties
        private CcsTargetHandler targetHdlr = null;
        private string targetDatabaseDirectoryPath = "";
        private ArrayList listOfPossibleXmlFileNames = null;
        private CcsRegisterList listOfDeviceIdRegisterHdlrs = null;
        private ArrayList listOfDeviceIdHdlrs = null;
        private CcsXmlDeviceInfoHandler xmlDeviceInfoHdlr = null;
        private CcsCoreNumberHdlr coreNumberHdlr = null;
        public CcsXmlFileDiscoveryHandler(string targetDatabaseDirectoryPath, CcsTargetHandler targetHdlr,
                    CcsRequestDescriptorQueue targetAccessRequestQueueObj, CcsRequestDescriptorQueue cExprEvalRequestQueueObj)
        {
            this.targetHdlr = targetHdlr;
            this.targetDatabaseDirectoryPath = targetDatabaseDirectoryPath;
            this.listOfPossibleXmlFileNames = new ArrayList();
            this.listOfDeviceIdHdlrs = new ArrayList();
            this.listOfDeviceIdRegisterHdlrs = new CcsRegisterList(targetHdlr, targetAccessRequestQueueObj, cExprEvalRequestQueueObj, false);

            ListOfDeviceIdRegisterHdlrs.OnGetRegisterContextValuesComplete += new EventHandler(ListOfDeviceIdRegisterHdlrs_OnGetRegisterContextValuesComplete);



        }
        #endregion Public Properties

        #region Public Accessors

        public CcsTargetHandler TargetHdlr
        {
            get { return targetHdlr; }
        }

        public string TargetDatabaseDirectoryPath
        {
            get { return targetDatabaseDirectoryPath; }
        }
        public ArrayList ListOfPossibleXmlFileNames
        {
            get { return listOfPossibleXmlFileNames; }
        }
        public CcsRegisterList ListOfDeviceIdRegisterHdlrs
        {
            get { return listOfDeviceIdRegisterHdlrs; }
            set { listOfDeviceIdRegisterHdlrs = value; }
        }
        public ArrayList ListOfDeviceIdHdlrs
        {
            get { return listOfDeviceIdHdlrs; }
        }
        public CcsXmlDeviceInfoHandler XmlDeviceInfoHdlr
        {
            get { return xmlDeviceInfoHdlr; }
        }

        public CcsCoreNumberHdlr CoreNumberHdlr
        {
            get { return coreNumberHdlr; }
        }
        #endregion Public Accessors
        #region Public Routines

        public int GetListOfXmlFiles()
        {
            if (Directory.Exists(targetDatabaseDirectoryPath))
            {
                if (targetHdlr.Info.TargetTypeId == EnumTargetType.Simulator)
                {
                    GetListOfXmlFiles(true, false); // Get SIM files for this device type
                }
                GetListOfXmlFiles(false, true); // Get rest of the files for this device type
            }
            return ListOfPossibleXmlFileNames.Count;
        }
        /// <summary>
        /// Populates the list of files
        /// </summary>
        /// <param name="includeSimFiles">true to include simulator target files</param>
        /// <param name="includeNonSimFiles">true if target is hardware</param>
        /// <returns>number of files found matching target processor id</returns>
        public int GetListOfXmlFiles(bool includeSimFiles, bool includeNonSimFiles)
        {
            string strTargetIsaXXllower = TargetHdlr.Info.StrTargetIsaXXId.ToLower();
            string trimSet = strTargetIsaXXllower.TrimEnd(new char[] { 'x' });


            string strXmlFileLower; 
            bool fileContainsSimString;
            string[] xmlFiles =
                    System.IO.Directory.GetFiles(targetDatabaseDirectoryPath, "*.xml");
            foreach (string strXmlFile in xmlFiles)
            {
                strXmlFileLower = Path.GetFileName(strXmlFile).ToLower();
                if (strXmlFileLower.IndexOf(trimSet) >= 0) // match?
                {
                    fileContainsSimString = strXmlFileLower.IndexOf("sim") >= 0;
                    if ((includeSimFiles && fileContainsSimString != false) ||
                        (includeNonSimFiles && !fileContainsSimString))
                    {
                        // Either this file matches a simulator and includeSimFiles is true,
                        //   or this file does not match a simulator and includeNonSimFiles is true
                        ListOfPossibleXmlFileNames.Add(strXmlFile);
                    }
                }
            }
            return ListOfPossibleXmlFileNames.Count;
        }

        public void GetDeviceIdRegisterHdlrs()
        {
            // Need to loop through all XML paths for each file.  If this file is supposed to be used, then
            //  ValidForBinding will be true, otherwise pass an EOF error back to caller.  Loading a default
            //   file may give false information if the XML file does not match the target
            ListOfDeviceIdRegisterHdlrs.Clear();
            ListOfDeviceIdHdlrs.Clear();
            foreach(string file in ListOfPossibleXmlFileNames)
            {
                xmlDeviceInfoHdlr = new CcsXmlDeviceInfoHandler(file, targetHdlr);
                if (xmlDeviceInfoHdlr.IsDeviceIdSupported)
                {
                    CcsDeviceIdHdlr deviceIdHdlr = new CcsDeviceIdHdlr(xmlDeviceInfoHdlr); 
                    if (deviceIdHdlr.DeviceIdRegHdlr != null)
                    {
                        ListOfDeviceIdHdlrs.Add(deviceIdHdlr);
                        ListOfDeviceIdRegisterHdlrs.ListOfDecoders.Add(deviceIdHdlr.DeviceIdDecoder);
                        ListOfDeviceIdRegisterHdlrs.Add(deviceIdHdlr.DeviceIdRegHdlr);
                    }
                }
            }
        }

        public void ReadDeviceIds()
        {
            ListOfDeviceIdRegisterHdlrs.GetRegisterContextValues(true);

            // After this completes, OnGetRegisterContextValuesComplete is called and fires the event for XmlFileDiscoveryComplete
            // when the Device ID settles in the Target Description collection for this instance.

            // Otherwise, if no devices were matched, then a default XML file will be used possibly using a different parser than
            //   needed for this processor.  In the no match XML file case, a message will be sent to TraceLog
        }
        #endregion Public Routines

        #region Private Routines
        private void ListOfDeviceIdRegisterHdlrs_OnGetRegisterContextValuesComplete(object sender, EventArgs e)
        {
            bool foundIt = false;
            foreach (CcsDeviceIdHdlr deviceIdHdlr in ListOfDeviceIdHdlrs)
            {
                if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                {
                    CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false,
                        "Checking possible XML file for this target (Reg: " +
                        deviceIdHdlr.DeviceIdRegHdlr.Name + " at 0x" +
                        deviceIdHdlr.DeviceIdRegHdlr.Adrs.ToString("X8") +
                        "=0x" + deviceIdHdlr.DeviceIdRegHdlr.ContextSaveValue.ToString("X8") +
                        ", file=" + deviceIdHdlr.XmlFileName, 
                        "CcsXmlFileDiscoveryHandler.ListOfDeviceIdRegisterHdlrs_OnGetRegisterContextValuesComplete", null, targetHdlr.Info.StrTargetProcessorId);
                }
                if (deviceIdHdlr != null && deviceIdHdlr.IsDeviceIdValidForThisTarget)
                {
                    foundIt = true;
                    if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceWarning)
                    {
                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Warning, false,
                            "Valid Device ID found for this target.  Using MemoryServerXML file: " + deviceIdHdlr.XmlFileName,
                            "CcsXmlFileDiscoveryHandler.ListOfDeviceIdRegisterHdlrs_OnGetRegisterContextValuesComplete", null, targetHdlr.Info.StrTargetProcessorId);
                    }
                    if (!TargetHdlr.Info.XmlDeviceDescriptionFileName.Equals(deviceIdHdlr.XmlFileName))
                    {
                        TargetHdlr.Info.XmlDeviceDescriptionFileName = deviceIdHdlr.XmlFileName;
                    }
                    // Now we have the final context value for the device ID register.
                    if (OnXmlFileDiscoveryComplete != null)
                    {
                        OnXmlFileDiscoveryComplete(this, EventArgs.Empty);
                    }
                    break;
                }
            } // end foreach check for device ID valid for this target

            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceWarning && !foundIt)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Warning, false,
                    "Valid DeviceID not found.  Using MemoryServerXML file: " + targetHdlr.Info.XmlDeviceDescriptionFileName,
                    "CcsXmlFileDiscoveryHandler.ListOfDeviceIdRegisterHdlrs_OnGetRegisterContextValuesComplete", null, targetHdlr.Info.StrTargetProcessorId);
            }
        }


        private CcsDeviceIdHdlr FindDeviceIdHdlr(CcsRegisterHandler regHdlrToLookFor)
        {
            CcsDeviceIdHdlr retDeviceIdHdlr = null;
            foreach (CcsDeviceIdHdlr deviceIdHdlr in ListOfDeviceIdHdlrs)
            {
                if (deviceIdHdlr.DeviceIdRegHdlr == regHdlrToLookFor)
                {
                    retDeviceIdHdlr = deviceIdHdlr;
                    break;
                }
            }
            return retDeviceIdHdlr;
        }
        #endregion Private Routines

        #region Events
        public event EventHandler OnXmlFileDiscoveryComplete;
        #endregion Events

    }
}
