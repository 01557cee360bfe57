/*
 * Loads an XML device description file into memory, finds the Core element whose Name matches the
 * target's processor id or ISA id, and answers later queries relative to that element. The
 * constructor runs a fixed sequence. It reads trace settings and the file version from the
 * document root, moves the shared navigator to the matching core, and then reads per-core feature
 * flags into fields and into the target info. The public readers then build memory type
 * descriptors, register handlers and register decoders from the AddressSpace, RegisterDefinitions
 * and DecoderDefinitions children of that core. A shared readyToUse flag gates most readers: the
 * constructor sets it only after the document loads and a core matches, and a failed memory type
 * read clears it.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Diagnostics;
using System.Collections;
using CcsMemoryServer.MemoryRegionClassesAndInterfaces;
using CcsMemoryServer.MemoryAttributeHandlers;
using CcsMemoryServer.TargetAbstractionClasses;

namespace CcsMemoryServer.XmlHandlers
{
    public class CcsXmlDeviceInfoHandler
    {

        #region Properties
        /// <summary>
        /// Kept as passed, even when it is null or names no file; in those cases the constructor
        /// skips loading and the handler stays not ready.
        /// </summary>
        private string xmlFileName = null;
        /// <summary>
        /// Gate checked by the trace, version, core-search, memory type, register and decoder
        /// readers. Once false, they return their empty or default results.
        /// </summary>
        private bool readyToUse = false;
        /// <summary>
        /// No code in this class assigns it, so it keeps its initial empty value wherever it is
        /// used as a helper path prefix.
        /// </summary>
        private string pathToActiveDeviceCore = "";

        /// <summary>
        /// Starts at the document root. After a successful core search it points at the matching
        /// Core element, and the later relative selects such as "AddressSpace" and
        /// "RegisterDefinitions" start from there.
        /// </summary>
        private XPathNavigator xPathNav = null;
        private CcsTargetHandler target = null;
        /// <summary>
        /// Cached from target.Info. The same object is also written to, because
        /// MinNumMausPerMemoryRead is updated from the core's settings.
        /// </summary>
        private CcsTargetDeviceInfo targetInfo = null;
        private bool isMemoryColoringSupported = false;
        private bool isGTI_GetMemWithStatSupported = false;
        private bool isVirtualMemorySupported = false;
        /// <summary>
        /// Becomes true whenever the file gives a TraceLevel other than -1, even if that level was
        /// too low to change the trace switch.
        /// </summary>
        private bool isDiagnosticTraceLevelInXmlFile = false;
        private bool isSendTraceEventsToOutputWindowEnabledInXmlFile = false;
        private bool isDeviceIdSupported = false;
        private string xmlFileVersion = "";
        /// <summary>
        /// Lower-cased Names of the Core elements visited by the core search, up to and including
        /// the match.
        /// </summary>
        private ArrayList listOfCores = null;

        /// <summary>
        /// These reader objects are closed in the constructor's finally block; only the in-memory
        /// XPathDocument is used afterwards.
        /// </summary>
        private FileStream fileStream = null;
        private XmlTextReader xmlTextReader = null;
        private XmlValidatingReader xmlReader = null;
        private XPathDocument xPathDoc = null;
        #endregion

        #region Initialization Routines
        public CcsXmlDeviceInfoHandler(string xmlFileName, CcsTargetHandler target)
        {
            this.xmlFileName = xmlFileName;
            this.target = target;
            targetInfo = target.Info;
            listOfCores = new ArrayList();

            // If file is not null and exists, then go ahead and read it
            if (xmlFileName != null && File.Exists(xmlFileName))
            {
                StreamReader sr = new StreamReader(xmlFileName);
                try
                {
                    // Stays false until the document has loaded and a navigator exists, so any
                    // exception before that point leaves the handler unusable.
                    readyToUse = false;
                    fileStream = new FileStream(xmlFileName, FileMode.Open, FileAccess.Read);
                    xmlTextReader = new CcsXmlTextReader(fileStream, target.Info.XmlTargetDatabaseDirectoryPath);
                    xmlReader = new XmlValidatingReader(xmlTextReader);

                    // No schema or DTD validation is done; the validating reader is only used as
                    // the source for the XPath document.
                    xmlReader.ValidationType = ValidationType.None;
                    // Skips the XML declaration, comments and whitespace so the document load
                    // starts at the first content node.
                    xmlReader.MoveToContent();
                    // XPathDocument reads the whole stream into memory, which is why navigation
                    // keeps working after the finally block closes the underlying streams.
                    xPathDoc = new XPathDocument(xmlReader);
                    xPathNav = xPathDoc.CreateNavigator();
                    if (fileStream != null && xmlReader != null && xPathDoc != null && xPathNav != null)
                    {
                        // Must be set before the next three calls, because each of them returns
                        // early while readyToUse is false.
                        readyToUse = true;
                        // Order matters: the trace settings and the version are read with absolute
                        // paths while xPathNav is still at the root, and GoToActiveDeviceCore then
                        // moves xPathNav onto a Core element.
                        ReadTraceSettingFromXmlFile();
                        ReadXmlFileVersionString();
                        // Passed by value, so the search creates its own iterators and this
                        // variable stays null.
                        XPathNodeIterator nodeIterator = null;
                        int coreNumInXml = GoToActiveDeviceCore(nodeIterator);
                        // A negative result means no matching core, a missing NumCores element or
                        // a read error. Index 0 is a valid core.
                        if (coreNumInXml >= 0)
                        {
                            InitializeDeviceInfoPropertiesFromXmlFile();
                        }
                        else { readyToUse = false; }
                    }
                }
                catch (Exception ex)
                {
                    string errMsg = ex.Message;
                    CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false,
                        "Error reading xml file " + xmlFileName,
                        "CcsXmlDeviceInfoHandler constructor",
                        ex, TargetInfo.StrTargetProcessorId);
                    // An error at any step, including in the trace or version reads, leaves the
                    // handler not ready and is logged with the file name.
                    readyToUse = false;

                }
                finally
                {
                    // Runs on both success and failure. Each reader is closed only if it was
                    // created before any exception occurred.
                    sr.Close();
                    if (xmlReader != null) { xmlReader.Close(); }
                    if (xmlTextReader != null) { xmlTextReader.Close(); }
                    if (fileStream != null) { fileStream.Close(); }
                }
            }
        }
        #endregion

        #region Public Accessors
        public bool ReadyToUse
        {
            get { return readyToUse; }
        }
        public string XmlFileName
        {
            get { return xmlFileName; }
        }
        /// <summary>
        /// Returns the empty initial value, because nothing in this class changes it.
        /// </summary>
        public string PathToActiveDeviceCore
        {
            get { return pathToActiveDeviceCore; }
        }
        

        /// <summary>
        /// Callers get the handler's own navigator object, not a clone, so moving it changes the
        /// position that later reads in this handler start from.
        /// </summary>
        public XPathNavigator XPathNav
        {
            get { return xPathNav; }
        }
        public CcsTargetHandler Target
        {
            get { return target; }
        }
        public CcsTargetDeviceInfo TargetInfo
        {
            // The same object as target.Info at construction. Writes made through it, such as
            // MinNumMausPerMemoryRead, are seen by the target.
            get { return targetInfo; }
        }
        public bool IsMemoryColoringSupported
        {
            get { return isMemoryColoringSupported; }
        }

        public bool IsGTI_GetMemWithStatSupported
        {
            get { return isGTI_GetMemWithStatSupported; }
        }
        public bool IsVirtualMemorySupported
        {
            get { return isVirtualMemorySupported; }
        }
        public bool IsDiagnosticTraceLevelInXmlFile
        {
            get { return isDiagnosticTraceLevelInXmlFile; }
        }
        public bool IsSendTraceEventsToOutputWindowEnabledInXmlFile
        {
            get { return isSendTraceEventsToOutputWindowEnabledInXmlFile; }
        }
        public bool IsDeviceIdSupported
        {
            get { return isDeviceIdSupported; }
        }

        /// <summary>
        /// Holds "-1" when the handler was not ready or the XMLFileVersion element is absent, and
        /// stays empty if that reader was never reached.
        /// </summary>
        public string XmlFileVersion
        {
            get { return xmlFileVersion; }
        }
        #endregion

        #region Private Routines
        private void ReadXmlFileVersionString()
        {
            // Preset so that a not-ready handler or a read failure still leaves a definite value.
            xmlFileVersion = "-1";
            if (readyToUse)
            {
                try
                {
                    // Must run while xPathNav is at the document root, because the path is
                    // resolved from the navigator's current node.
                    CcsXmlHelper xmlHelper = new CcsXmlHelper("CodeComposer/CcsMemoryServer", xPathNav);
                    xmlFileVersion = xmlHelper.GetString("XMLFileVersion", "-1");
                }
                catch (Exception ex)
                {
                    CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false,
                        "Failure reading xml Memory Hierarchy description file " + XmlFileName + ": " + ex.Message,
                        "CcsXmlDeviceInfoHandler.UpdateXmlFileVersionString", ex, target.Info.StrTargetProcessorId);
                }
            } 
        }

        /// <summary>
        /// Applies optional diagnostic settings from the CcsMemoryServer element to the global
        /// trace state. Settings can only raise the trace level or turn options on; none of them is
        /// ever turned off here.
        /// </summary>
        private void ReadTraceSettingFromXmlFile()
        {
            if (readyToUse)
            {
                CcsXmlHelper xmlHelper = new CcsXmlHelper("CodeComposer/CcsMemoryServer", xPathNav);
                try
                {
                    // -1 is the marker for an absent element, so a file value of -1 counts as not
                    // set.
                    int traceLevel = xmlHelper.GetInt("TraceLevel", -1);
                    if (traceLevel != -1)
                    {
                        isDiagnosticTraceLevelInXmlFile = true;
                        // Only raises the level. For example, with the switch at Warning (2), a
                        // file value of 4 sets it to Verbose, while a value of 1 leaves it at
                        // Warning.
                        if (traceLevel >= 0 && traceLevel > (int)CcsMemoryServerMgr.TraceSwitchForMemoryServer.Level)
                        {
                            CcsMemoryServerMgr.TraceSwitchForMemoryServer.Level = (TraceLevel)traceLevel;
                        }
                    }
                    // Check if TraceLog should include event log messages
                    if (xmlHelper.GetBool("LogTraceEvents", false))
                    {
                        // Only turns the option on. A false or missing value keeps whatever the
                        // manager already had.
                        CcsMemoryServerMgr.LogTraceInfoInEventLog = true;
                    }
                    if (xmlHelper.GetBool("TraceRequestLifecycle", false))
                    {
                        CcsMemoryServerMgr.TraceRequestDescriptorLifecycle = true;
                    }
                    // Verbose tracing bounds are only taken from the file when set to a positive value
                    if (xmlHelper.GetLong("TraceVerboseMinAdrs", -1) > 0)
                    {
                        // Read twice: the first read with -1 as the fallback checks for a positive
                        // value, and the second read stores it. A value of zero or less leaves the
                        // current bound unchanged.
                        CcsMemoryServerMgr.VerboseTraceMinAdrs = xmlHelper.GetLong("TraceVerboseMinAdrs", 0);
                    }
                    if (xmlHelper.GetLong("TraceVerboseMaxAdrs", -1) > 0)
                    {
                        CcsMemoryServerMgr.VerboseTraceMaxAdrs = xmlHelper.GetLong("TraceVerboseMaxAdrs", 0);
                    }
                    if (xmlHelper.GetBool("SendTraceEventsToOutputWindow", false))
                    {
                        // Only recorded on this handler; the setting is exposed through the
                        // IsSendTraceEventsToOutputWindowEnabledInXmlFile accessor.
                        isSendTraceEventsToOutputWindowEnabledInXmlFile = true;
                    }
                }
                catch (Exception ex)
                {
                    CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false,
                        "Failure reading xml Memory Hierarchy description file " + XmlFileName + ": " + ex.Message,
                        "CcsXmlDeviceInfoHandler.UpdateTraceSettings", ex, target.Info.StrTargetProcessorId);
                }
            } // if readyToUse
        }

        // Returns the index of the core in the xml file whose name matches the target's
        //  processor id or ISA id, and moves the navigator to that core element.
        //
        //  Returns -1 if no active core found
        private int GoToActiveDeviceCore(XPathNodeIterator nodeIterator)
        {
            int retVal = -1;
            XPathNavigator newNav;
            long indexVal;
            long activeCoreIndex = -1;
            string strDevicePart = "";

            if (readyToUse)
            {
                try
                {
                    strDevicePart = "CodeComposer/CcsMemoryServer/Device/";
                    string strSearchForNumCores = strDevicePart + "NumCores";
                    // Resets to the root first because the select uses an absolute-from-root path
                    // and xPathNav may already sit on a Core element.
                    xPathNav.MoveToRoot();
                    nodeIterator = xPathNav.Select(strSearchForNumCores); // root search always from root
                    // Rebuilt on each search, so the list holds only the cores visited this time.
                    listOfCores.Clear();
                    if (nodeIterator.MoveNext())
                    {
                        newNav = nodeIterator.Current.Clone();
                        // A non-integer NumCores throws here; the catch logs it and the method
                        // returns -1.
                        int numberOfCoresInXml = int.Parse(nodeIterator.Current.Value);
                        string coreIdStr = "";
                        nodeIterator = xPathNav.Select(strDevicePart + "Core");
                        // NumCores bounds the search. If it exceeds the number of Core elements,
                        // the extra passes do nothing; if it is smaller, the later cores are never
                        // examined.
                        for (int jj = 0; jj < numberOfCoresInXml; jj++)
                        {
                            if (nodeIterator.MoveNext())
                            {
                                newNav = nodeIterator.Current.Clone();
                                // Using this class because it handles numeric formatting (like hex values) for us
                                CcsXmlHelper xmlHelper = new CcsXmlHelper("", newNav);
                                // The core's number comes from its "index" attribute, not its
                                // position; -1 is the fallback passed for a missing or unreadable
                                // value.
                                indexVal = xmlHelper.GetLongFromString(newNav.GetAttribute("index", ""), -1);
                                // A missing Name gives the fallback "null", which is lower-cased
                                // before the comparison.
                                coreIdStr = xmlHelper.GetString("Name", "null").ToLower();
                                listOfCores.Add(coreIdStr);
                                // See if ID matches what is in Target Info
                                if (targetInfo.StrTargetProcessorId.ToLower().Equals(coreIdStr) ||
                                    targetInfo.StrTargetIsaXXId.ToLower().Equals(coreIdStr))
                                {
                                    activeCoreIndex = indexVal;
                                    // From here on, every relative lookup in this handler starts
                                    // at this Core element.
                                    xPathNav = newNav; // The Core Element XPathNav
                                    break; // for jj loop
                                }
                            }
                        } // end for jj
                        // A matched core whose index attribute is missing or negative falls
                        // through to the not-found error below, and the navigator is still moved
                        // onto it.
                        if (activeCoreIndex >= 0)
                        {
                            retVal = (int)activeCoreIndex;
                            xPathNav = newNav; // The Core Element XPathNav

                        }
                        else
                        {
                            // Only cores listed in NumCores count, so a matching Core beyond that
                            // count is reported here as undefined.
                            CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, true,
                                "XML file " + XmlFileName + " does not define a core with ID = " +
                                targetInfo.StrTargetProcessorId + " or " + targetInfo.StrTargetIsaXXId,
                                "CcsXmlDeviceInfoHandler.GoToActiveDeviceCore", null, targetInfo.StrTargetProcessorId);

                        }

                    } // DeviceNumCores element found
                }
                catch (Exception ex)
                {
                    CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false,
                        "Failure reading xml Memory Hierarchy description file " + XmlFileName + ": " + ex.Message,
                        "CcsXmlDeviceInfoHandler.GetPathToActiveDeviceCore", ex, target.Info.StrTargetProcessorId);
                }
            } // if readyToUse

            return retVal;
        }
        #endregion

        #region Other Public Routines
        /// <summary>
        /// Reads the active core's feature flags and the minimum MAU count per memory read. Paths
        /// resolve from xPathNav, so this should follow a successful core search.
        /// </summary>
        public bool InitializeDeviceInfoPropertiesFromXmlFile()
        {
            // Never changed, so the result is true even when the catch below has logged a failure.
            bool foundIt = true;
            try
            {
                CcsXmlHelper xmlHelper = new CcsXmlHelper(pathToActiveDeviceCore, xPathNav);
                isMemoryColoringSupported = xmlHelper.GetBool("IsMemoryColoringSupported", false);
                isGTI_GetMemWithStatSupported = xmlHelper.GetBool("IsGTI_GetMemWithStatSupported", false);
                isVirtualMemorySupported = xmlHelper.GetBool("IsVirtualMemorySupported", false);
                isDeviceIdSupported = xmlHelper.GetBool("DeviceId/IsDeviceIdSupported", false);
                // The current value is passed as the default, so a missing element keeps the
                // target's existing setting.
                TargetInfo.MinNumMausPerMemoryRead = xmlHelper.GetUShort("MinNumMausPerMemoryRead", TargetInfo.MinNumMausPerMemoryRead);
            }
            catch (Exception ex)
            {
                // Fields assigned before the failing read keep their new values, while later ones
                // keep their previous values.
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false,
                    "Failure reading xml device info from " + XmlFileName,
                    "CcsXmlDeviceInfoHandler.InitializeDeviceInfoPropertiesFromXmlFile",
                    ex, target.Info.StrTargetProcessorId);
            }
            return foundIt;
        }

        // Reads all Memory Types for a particular Memory Page
        /// <summary>
        /// One of the most important XML readers, this is the master list for all of the memory types for this device
        /// </summary>
        /// <param name="listOfMemoryTypes">Caller supplied and empty list to populate with descriptors</param>
        /// <param name="memoryPageNumber">The memory page number for these memory spaces</param>
        /// <param name="listOfRegHandlers">A register handler collection to create a handler for each object in this collection</param>
        /// <returns>true for success</returns>
        public bool ReadMemTypesFromXmlFile(ArrayList listOfMemoryTypes, short memoryPageNumber, CcsRegisterList listOfRegHandlers)
        {
            // Stays false when the handler is not ready, no AddressSpace has a matching page
            // attribute, or reading fails.
            bool retVal = false;
            string searchMemPath = "AddressSpace";
            if (ReadyToUse)
            {

                CcsXmlHelper xmlHelper = new CcsXmlHelper(pathToActiveDeviceCore, XPathNav);
                XPathNavigator newNav = null;
                XPathNavigator newNav2 = null;
                try
                {
                    // Find memory space section with argument's matching page
                    //  This AddressSpace includes the physical memory page number
                    //  which is used to create this page's op along with all of the
                    //  memory types, but not the visible memories.  Most memory spaces will
                    //  have the default page number of 0 ("page" attribute)
                    //  This function finds all MemType descriptors for this page of memory types
                    //  and not for a specific memory region that normally appears in an AS
                    if (xmlHelper.NavTo(searchMemPath, "page", memoryPageNumber, out newNav))
                    {
                        // Repoints the helper at the found AddressSpace, so any later helper reads
                        // resolve inside that page.
                        xmlHelper.XPathNav = newNav;
                        // This loop is taking place inside the found page memory space,
                        //  all AddressSpace definitions are specific to this memory page
                        //  only MemType XML descriptors are extracted in this section
                        //  Memory regions (visible memories) have their own XML descriptions
                        CcsMemoryTypeDescriptor tempMemTypeDescriptor;

                        // Returns XPathNodeIterator for each "MemoryType"
                        XPathNodeIterator nodeIterator = newNav.Select("MemoryType");
                        // Counts only the descriptors that are kept, so the ids passed in stay
                        // consecutive. For example, types with lengths 0x100, 0 (not a cache) and
                        // a cache get ids 0, 1 (dropped) and 1.
                        int i = 0;
                        while (nodeIterator.MoveNext())
                        {

                            // newNav2 is the XPathNavigator for each of
                            //   all "MemoryType" nodes in this memory space (page)
                            newNav2 = nodeIterator.Current.Clone();
                            tempMemTypeDescriptor = new CcsMemoryTypeDescriptor(i,
                                memoryPageNumber, Target, "", newNav2, listOfRegHandlers);
                            // Entries that are neither a cache nor a memory with a positive length
                            // are built and then discarded.
                            if (tempMemTypeDescriptor.IsCache || tempMemTypeDescriptor.LengthInMAUs > 0)
                            {
                                // Caches don't have to declare a size in MAUs, real memories must set a size
                                listOfMemoryTypes.Add(tempMemTypeDescriptor);
                                i++;
                            } 
                        }
                        // Set even when the page has no MemoryType children, so success can come
                        // with an empty list.
                        retVal = true;
                    }
                }
                catch (Exception ex)
                {
                    // Clear list of Memories, setup handlers are "all or nothing"
                    // It is better for the user/client to see absences in the memory
                    //  hierarchy as unknown rather than incorrectly
                    listOfMemoryTypes.Clear();
                    // Disables every later read that checks readyToUse on this handler, not just
                    // memory type reads.
                    readyToUse = false; // Don't try to use this xml file anymore
                    CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false,
                        "Failure reading xml Memory Hierarchy description file " + XmlFileName + ": " + ex.Message,
                        "CcsXmlDeviceInfoHandler.ReadMemTypesFromXmlFile", ex, target.Info.StrTargetProcessorId);
                }


            } // If readyToUse

            return retVal;
        }


        /// <summary>
        /// True when at least one register handler was built. This also reads all decoders first,
        /// so listOfRegisterHandlers must not be null.
        /// </summary>
        public bool ReadRegisterInfoFromXmlFile(CcsRegisterList listOfRegisterHandlers)
        {
            bool retVal = false;
            if (ReadRegisterInfoFromXmlFile(listOfRegisterHandlers, false, "") != null)
            {
                retVal = true;
            }
            return retVal;
        }
        /// <summary>
        /// Builds register handlers from the first RegisterDefinitions element under the active
        /// core. In full mode every Register is parsed and the first handler is returned; in single
        /// mode only the first Register whose Name matches (ignoring case) is parsed and returned.
        /// </summary>
        public CcsRegisterHandler ReadRegisterInfoFromXmlFile(CcsRegisterList listOfRegisterHandlers, bool getOnlySpecifiedRegister, string nameOfSpecifiedRegister)
        {
            CcsRegisterHandler retRegisterHandler = null;  // This is the return argument

            string search4Register;
            XPathNodeIterator nodeIterator = null;
            CcsRegisterHandler registerHandler;
            XPathNavigator newNav = null;
            XPathNavigator nextNav = null;
            // In full mode every entry is parsed; in single mode this turns true only at the
            // matching entry.
            bool ParseThisRegisterDef = !getOnlySpecifiedRegister;
            bool foundIt = false;
            string curRegisterNameLower = "";
            // Runs before the try block, so a null name throws to the caller instead of being
            // logged.
            string searchRegNameLower = nameOfSpecifiedRegister.ToLower();
            ArrayList listOfDecoders = null;
            if (listOfRegisterHandlers != null)
            {
                listOfDecoders = listOfRegisterHandlers.ListOfDecoders;
            }
            

            if (this.ReadyToUse)
            {
                try
                {
                    // Decoders are loaded into the list's own decoder collection before any
                    // register is built, so register handlers can refer to them through
                    // listOfDecoders.
                    if (!getOnlySpecifiedRegister)
                    {
                        ReadDecoderInfoFromXmlFile(listOfRegisterHandlers.ListOfDecoders);
                    }

                    search4Register = "RegisterDefinitions";
                    nodeIterator = this.xPathNav.Select(search4Register);
                    if (nodeIterator.MoveNext())
                    {
                        newNav = nodeIterator.Current.Clone();
                        search4Register = "Register";
                        nodeIterator = newNav.Select(search4Register);
                        // In single mode, foundIt ends the loop right after the matching register
                        // is parsed.
                        while (!foundIt && nodeIterator.MoveNext())
                        {
                            nextNav = nodeIterator.Current.Clone();

                            if (getOnlySpecifiedRegister)
                            {
                                CcsXmlHelper xmlHelper = new CcsXmlHelper("", nextNav);
                                // A Register with no Name compares as an empty string, so it
                                // matches only an empty search name.
                                curRegisterNameLower = xmlHelper.GetString("Name", "").ToLower();
                                if (curRegisterNameLower.Equals(searchRegNameLower))
                                {
                                    ParseThisRegisterDef = true;
                                    foundIt = true;
                                }

                            }
                            if (ParseThisRegisterDef)
                            {
                                // Every parsed register gets the same decoder list captured before
                                // the loop.
                                registerHandler = new CcsRegisterHandler("", nextNav, listOfDecoders, this.target);
                                if (registerHandler != null && listOfRegisterHandlers != null)
                                {
                                    listOfRegisterHandlers.Add(registerHandler);
                                }
                                // Keeps the first handler built, which is the matched one in
                                // single mode or the first register in the file in full mode.
                                if (retRegisterHandler == null)
                                {
                                    retRegisterHandler = registerHandler;
                                }
                            }

                        }
                    }



                }
                catch (Exception ex)
                {
                    CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false,
                        "Failure reading xml Memory Hierarchy description file " + this.TargetInfo.XmlDeviceDescriptionFileName + " : " + ex.Message,
                        "CcsXmlDeviceInfoHandler.ReadRegisterInfoFromXmlFile", ex, this.TargetInfo.StrTargetProcessorId);
                    // A failure discards the return value, but handlers already added to the list
                    // stay there.
                    retRegisterHandler = null;
                }
            } // end if readyToUse
            return retRegisterHandler;
        }


        /// <summary>
        /// True when at least one decoder was read. Decoders are added to the given list when it is
        /// not null.
        /// </summary>
        public bool ReadDecoderInfoFromXmlFile(ArrayList listOfRegisterDecoders)
        {
            bool retVal = false;
            if (ReadDecoderInfoFromXmlFile(listOfRegisterDecoders, false, "") != null)
            {
                retVal = true;
            }
            return retVal;
        }
        /// <summary>
        /// Same scheme as the register reader: full mode parses every Decoder under the first
        /// DecoderDefinitions element, and single mode stops at the first DecoderName that matches,
        /// ignoring case.
        /// </summary>
        public CcsRegisterDecoder ReadDecoderInfoFromXmlFile(ArrayList listOfRegisterDecoders, bool getOnlySpecifiedDecoder, string nameOfSpecifiedDecoder)
        {
            CcsRegisterDecoder retDecoder = null;

            string relativePath = "";
            string search4Decoder;
            XPathNodeIterator nodeIterator = null;

            CcsRegisterDecoder registerDecoder;
            XPathNavigator newNav = null;
            XPathNavigator nextNav = null;
            bool ParseThisDecoderDef = !getOnlySpecifiedDecoder;
            bool foundIt = false;
            string curDecoderNameLower = "";
            // Runs outside the try block, so a null name throws to the caller.
            string searchDecoderNameLower = nameOfSpecifiedDecoder.ToLower();
            CcsXmlHelper xmlHelper = null;
            if (this.ReadyToUse)
            {
                try
                {
                    // The prefix is empty, so the select is relative to the active Core element.
                    search4Decoder = relativePath + "DecoderDefinitions";
                    nodeIterator = this.xPathNav.Select(search4Decoder);
                    if (nodeIterator.MoveNext())
                    {
                        newNav = nodeIterator.Current.Clone();
                        search4Decoder = "Decoder";
                        nodeIterator = newNav.Select(search4Decoder);
                        while (!foundIt && nodeIterator.MoveNext())
                        {
                            nextNav = nodeIterator.Current.Clone();
                            if (getOnlySpecifiedDecoder)
                            {
                                xmlHelper = new CcsXmlHelper("", nextNav);
                                curDecoderNameLower = xmlHelper.GetString("DecoderName", "").ToLower();
                                if (curDecoderNameLower.Equals(searchDecoderNameLower))
                                {
                                    ParseThisDecoderDef = true;
                                    foundIt = true; // No need to keep looking after we find it
                                }
                            }
                            if (ParseThisDecoderDef)
                            {
                                registerDecoder = new CcsRegisterDecoder(null, "", nextNav);
                                if (registerDecoder != null && listOfRegisterDecoders != null)
                                {
                                    listOfRegisterDecoders.Add(registerDecoder);
                                }
                                // Only the first decoder built is returned; later ones go only
                                // into the list.
                                if (retDecoder == null) // if nothing has been found yet, then this is the new value to return
                                {
                                    retDecoder = registerDecoder; 
                                }

                            }

                        }
                    }

                }
                catch (Exception ex)
                {
                    CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false,
                        "Failure reading xml Memory Hierarchy description file " + XmlFileName + ": " + ex.Message,
                        "CcsXmlDeviceInfoHandler.ReadDecoderInfoFromXmlFile", ex, this.TargetInfo.StrTargetProcessorId);
                    // Decoders already added to the list before the failure are not removed.
                    retDecoder = null;
                }
            } // end if readyToUse

            return retDecoder;
        }

        /// <summary>
        /// Finds the AddressSpace under the active core whose "page" attribute equals memPageNum.
        /// It returns false with a null navigator on no match and does not check readyToUse.
        /// </summary>
        public bool NavToAddressSpace(int memPageNum, out XPathNavigator newNav)
        {
            bool Success = false;
            newNav = null;
            try
            {
                CcsXmlHelper xmlHelper = new CcsXmlHelper("", xPathNav);
                Success = xmlHelper.NavTo("AddressSpace", "page", memPageNum, out newNav);
            }
            catch (Exception ex)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false,
                    "Exception searching for memPageNum " + memPageNum.ToString(),
                    "CcsXmlDeviceInfoHandler.NavToAddressSpace", ex, this.XmlFileName);
            }
            return Success;
        }

        /// <summary>
        /// Finds the MemoryType under the descriptor's page whose "index" attribute equals
        /// memTypeObj.Id. The match is by that attribute, not by position.
        /// </summary>
        public bool NavToMemoryType(CcsMemoryTypeDescriptor memTypeObj, out XPathNavigator navMemType)
        {
            bool Success = false;
            navMemType = null;
            XPathNodeIterator nodeIterator = null;
            XPathNavigator addrSpaceNav = null;
            int curMemTypeNum = -1;
            try
            {
                if (NavToAddressSpace(memTypeObj.MemoryPageNumber, out addrSpaceNav))
                {
                    nodeIterator = addrSpaceNav.Select("MemoryType");

                    // MoveNext is evaluated before Success, so one extra advance happens after a
                    // match. navMemType is a clone and is not affected by it.
                    while (nodeIterator.MoveNext() && !Success)
                    {
                        navMemType = nodeIterator.Current.Clone();
                        // A missing or non-numeric index throws here; the catch logs it and the
                        // method returns false.
                        curMemTypeNum = int.Parse(navMemType.GetAttribute("index", ""));
                        if (curMemTypeNum == memTypeObj.Id)
                        {
                            Success = true;
                        }
                    } // while MoveNext
                } // if NavToAddressSpace was successful

            }
            catch (Exception ex)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false,
                    "Exception searching for memTypeObj " + memTypeObj.Name,
                    "CcsXmlDeviceInfoHandler.NavToMemoryType", ex, this.XmlFileName);
            }
            // On failure, navMemType may still point at the last MemoryType examined, so callers
            // must check the returned flag before using it.
            return Success;
        }
        #endregion
    }

   
}
