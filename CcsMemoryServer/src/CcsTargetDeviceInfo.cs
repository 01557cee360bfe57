/*
 * Describes one debug target for the memory server. It asks the Code Composer DSP task for a
 * DspUser, reads the target type, processor id and memory page names from it, and turns the packed
 * processor id into device name strings. Those names are used to find an XML device description
 * file. Setting TargetProcessorId is the hub: it decodes the names, fills the ISA id as a side
 * effect and picks the XML file, so the target type must already be set. The per-page address,
 * width and length helpers ask the DspUser and fall back to fixed defaults when it is absent or
 * throws.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using CodeComposer;    // DSPTask, DSPUser, etc.
using CcsMemoryServer.XmlHandlers;

namespace CcsMemoryServer { 
    #region CcsTargetDeviceInfo Class
    /// <summary>
    /// Owned by a CcsTargetHandler, which passes itself as owner so logging and exception text go
    /// through its event log; the handler releases the DSP task, while Dispose here releases only
    /// the DspUser.
    /// </summary>
    public class CcsTargetDeviceInfo : IDisposable {
        CcsTargetHandler owner = null;
        bool             isNonDebuggableDevice = false;
        DspUser          ccsDspUser;      // interface to Code Composer USER task
        DspTask          ccsDspTask;      // interface to Code Composer DSP debug task
        ArrayList        memoryPageNames = null;
        /// <summary>
        /// Core (ISA) id, filled only as a side effect of DecodeTargetProcessorId, so it stays 0
        /// until TargetProcessorId is set.
        /// </summary>
        uint             targetIsaId = 0;
        uint             targetProcessorId = 0;    // unique identifyer of DSP 'ProcessorId'
        string           strTargetProcessorId;
        string           strTargetIsaXId;
        string           strTargetIsaXXId;
        EnumTargetType   targetTypeId;
        /// <summary>
        /// Page count, set either from the DspUser or by the fake page generator;
        /// ValidateMemoryPageNumber checks against it.
        /// </summary>
        short            numMemoryPages = 0;
        CcsXmlDeviceInfoHandler xmlDeviceInfoHandler;
        string           xmlTargetDatabaseDirectoryPath;
        string           xmlDeviceDescriptionFileName;
        /// <summary>
        /// Returned by MinNumMausPerMemoryRead unless the DspUser is in map mode.
        /// </summary>
        ushort           minNumMausPerMemoryRead = 1;

        string           lastError = "";

        private bool disposed = false;

        /// <summary>
        /// Real-target constructor: owner and directory are stored before Config because the
        /// TargetProcessorId setter, reached from Config, uses the directory to find the XML file.
        /// </summary>
        public CcsTargetDeviceInfo(CcsTargetHandler targetHandler, DspTask dspTask, string targetDatabaseDirectoryPath) {
            owner = targetHandler;
            xmlTargetDatabaseDirectoryPath = targetDatabaseDirectoryPath;
            Config(dspTask);
        }

        /// <summary>
        /// Test constructor without a DSP task: the type is forced to Simulator before the
        /// processor id is set, so the XML search tries the "sim" names first, and pages come from
        /// GenerateFakeMemPagesForTesting.
        /// </summary>
        public CcsTargetDeviceInfo(CcsTargetHandler targetHandler, uint ccsProcessorId, string targetDatabaseDirectoryPath) {
            owner           = targetHandler;
            ccsDspUser      = null;
            targetTypeId    = EnumTargetType.Simulator;
            xmlTargetDatabaseDirectoryPath = targetDatabaseDirectoryPath;

            // TargetProcessorId property sets: strTargetProcessorId,strTargetIsaXId,strTargetIsaXXId,
            // TargetIsaId, and xmlDeviceDescriptionFileName
            TargetProcessorId = ccsProcessorId;

            GenerateFakeMemPagesForTesting();
        }

        public CcsTargetHandler Owner {
            get { return owner;  }
        }

        public DspTask CcsDspTask {
            get { return ccsDspTask; }
        }

        public bool IsNonDebuggableDevice {
            get {return isNonDebuggableDevice;}
            set {isNonDebuggableDevice = value;}
        }

        public CcsXmlDeviceInfoHandler XmlDeviceInfoHandler {
            get { return xmlDeviceInfoHandler; }
        }

        public string XmlTargetDatabaseDirectoryPath {
            get { return xmlTargetDatabaseDirectoryPath; }
        }

        public string XmlDeviceDescriptionFileName {
            get { return xmlDeviceDescriptionFileName; }
            set { xmlDeviceDescriptionFileName = value; }
        }

        public string LastError {
            get { return lastError; }
            set {
                lastError = value;
                // The trace source is the default ToString, which is the type name, and the first
                // argument passed is whether the message is non-empty.
                CcsMemoryServerMgr.TraceLog(lastError.Length > 0, TraceLevel.Error, false, lastError, ToString(), null, StrTargetProcessorId);
            }
        }

        public ArrayList MemoryPageNames {
            get { return memoryPageNames; }
        }

        public uint TargetIsaId {
            get { return targetIsaId; }
        }
        public uint TargetProcessorId {
            get { return targetProcessorId; }
            set {
                targetProcessorId = value;
                // Order matters: DecodeTargetProcessorId also sets targetIsaId, and the file
                // lookup below reads all three name strings, so they must be filled first.
                strTargetProcessorId = DecodeTargetProcessorId(targetProcessorId, false);
                // e.g. "TMS320C6416" ==> "TMS320C641X"
                strTargetIsaXId = strTargetProcessorId.Substring(0, strTargetProcessorId.Length - 1) + "X";
                // XX form keeps the prefix and core but replaces the subfamily, e.g. core 0x64
                // gives "TMS320C64XX" whatever its subfamily bits hold.
                strTargetIsaXXId = DecodeTargetProcessorId(targetProcessorId, true);
                // Result is "" when no matching file exists; the lookup depends on targetTypeId,
                // so callers set the type before the id.
                xmlDeviceDescriptionFileName = GetXmlDeviceDescriptionFileName(this.XmlTargetDatabaseDirectoryPath);
            }
        }

        public string StrTargetProcessorId {
            get { return strTargetProcessorId; }
        }
        public string StrTargetIsaXId {
            get { return strTargetIsaXId; }
        }
        public string StrTargetIsaXXId {
            get { return strTargetIsaXXId; }
        }

        public EnumTargetType TargetTypeId {
            get { return targetTypeId; }
        }
        public string StrTargetTypeId {
            get { return TargetTypeId.ToString(); }
        }

        public short NumMemoryPages {
            get { return numMemoryPages; }
        }

        /// <summary>
        /// False until GetTargetInfoFromXmlFile has created the XML handler.
        /// </summary>
        public bool IsMemoryColoringSupported {
            get {
                bool isSupported = false;
                if (XmlDeviceInfoHandler != null) {
                    isSupported = XmlDeviceInfoHandler.IsMemoryColoringSupported;
                }
                return isSupported;
            }
        }
        /// <summary>
        /// Same rule as above: false until the XML handler exists.
        /// </summary>
        public bool IsAdrsSpecificErrorInfoSupported {
            get {
                bool isSupported = false;
                if (XmlDeviceInfoHandler != null) {
                    isSupported = XmlDeviceInfoHandler.IsGTI_GetMemWithStatSupported;
                }
                return isSupported;
            }
        }

        /// <summary>
        /// Stores the task and asks it for a new user object; if that object is not a DspUser the
        /// as-cast gives null and no target info is read, leaving fields from earlier calls in
        /// place. Exceptions, including those from GetTargetInfo, are recorded through LastError,
        /// which traces them, instead of being thrown.
        /// </summary>
        public void Config(DspTask dspTask) {
            ccsDspTask = dspTask;
            try {
                IDspUser ccsIDspUser = ccsDspTask.CreateDspUser();
                ccsDspUser = ccsIDspUser as DspUser;
                if (ccsDspUser != null) {
                    GetTargetInfo();
                }
            } catch (Exception ex) {
                LastError = ex.Message;
            }
        }

        #region Supporting Methods and Properties
        public DspUser GetDspUser() {
            return ccsDspUser;
        }

        /// <summary>
        /// Picks a page count by ISA id range, then names pages "TestMemoryPage" plus the page
        /// index in hex; e.g. ISA id 0x55 gives 3 pages, TestMemoryPage0 to TestMemoryPage2.
        /// </summary>
        void GenerateFakeMemPagesForTesting() {
            // NOTE: TargetIsaId is derived from TargetProcessorId
            // Generate fake memory page names for each DSP subfamily for testing
            short NUM_MEM_PAGES_FOR_470 = 1;
            short NUM_MEM_PAGES_FOR_C6x = 1;
            short NUM_MEM_PAGES_FOR_C5x = 3;
            short NUM_MEM_PAGES_FOR_C2x = 3;

            if ((TargetIsaId >= 0x60) &&
                (TargetIsaId <= 0x69)) {
                numMemoryPages = NUM_MEM_PAGES_FOR_C6x;
            }
            else if ((TargetIsaId >= 0x50) &&
                     (TargetIsaId <= 0x59)) {
                numMemoryPages = NUM_MEM_PAGES_FOR_C5x;
            }
            else if ((TargetIsaId >= 0x20) &&
                     (TargetIsaId <= 0x29)) {
                numMemoryPages = NUM_MEM_PAGES_FOR_C2x;
            }
            else if (StrTargetProcessorId.IndexOf("470") > 0) {
                numMemoryPages = NUM_MEM_PAGES_FOR_470;
            }
            else {
                numMemoryPages = 1;
            }

            memoryPageNames = new ArrayList();
            for(short page = 0; page < numMemoryPages; page++) {
                memoryPageNames.Add("TestMemoryPage" + page.ToString("X"));
            }
        }

        /// <summary>
        /// Uses whatever path the last TargetProcessorId assignment found, which is "" when no file
        /// matched.
        /// </summary>
        public void GetTargetInfoFromXmlFile() {
            xmlDeviceInfoHandler = new CcsXmlDeviceInfoHandler(this.xmlDeviceDescriptionFileName, Owner);
        }

        public void LogException(Exception ex) {
            if (owner != null) {
                owner.LogException(ex);
            }
        }

        public void LogError(string errorString) {
            if (owner != null) {
                owner.LogEvent(EventLogEntryType.Error, errorString);
            }
        }

        public string GetExceptionInfo(Exception ex) {
            string exInfo = "";
            if (owner != null) {
                exInfo = owner.GetExceptionInfo(ex);
            }
            return exInfo;
        }

        /// <summary>
        /// Probes up to three names per pass: the full device name, the name with its last
        /// character replaced by X, and the XX form. Simulators make two passes, the first with
        /// "sim" before ".xml". Returns the full path of the first existing file, or "" if the
        /// directory or every candidate is missing. The directory string is concatenated directly,
        /// so it needs a trailing separator.
        /// </summary>
        public string GetXmlDeviceDescriptionFileName(string targetDatabaseDirectory) {
            string xmlFileName = targetDatabaseDirectory;
            string pathToFile = "";
            string simPostFixString = "";
            bool fileExists = false;
            int numTries = 1;

            switch (targetTypeId) {
                case EnumTargetType.Simulator: {
                    // for simulator cases, first try with "sim" appended to the name (e.g. "TMS320C6416sim.xml")
                    simPostFixString = "sim";
                    numTries = 2;
                    break;
                }
                default: {
                    simPostFixString = "";
                    numTries = 1;
                    break;
                }
            }

            // early check, if directory doesn't exist, quit
            if (!Directory.Exists(xmlFileName)) {
                xmlFileName = "";
            }
            else {
                // E.g. a simulator TMS320C6416 tries TMS320C6416sim.xml, TMS320C641Xsim.xml and
                // TMS320C64XXsim.xml, then the same three without "sim"; a non-simulator stops
                // after the first three names.
                for (int pass = 0; (!fileExists && (pass < numTries)); pass++) {
                    // "TMS320C6416.xml"
                    pathToFile = xmlFileName + StrTargetProcessorId + simPostFixString + ".xml";
                    if (File.Exists(pathToFile)) {
                        fileExists = true;
                        break;
                    }
                    // workaround for char in 'Target Processor ID' --> X, e.g. "TMS320C64X.xml", etc.
                    pathToFile = xmlFileName + strTargetIsaXId + simPostFixString + ".xml";
                    if (File.Exists(pathToFile)) {
                        fileExists = true;
                        break;
                    }
                    // workaround for chars in 'Target Processor ID' --> XX, e.g. "TMS320C25XX.xml", etc.
                    pathToFile = xmlFileName + strTargetIsaXXId + simPostFixString + ".xml";
                    if (File.Exists(pathToFile)) {
                        fileExists = true;
                        break;
                    }
                    // next pass tries the names without the "sim" postfix (e.g. "TMS320C6416.xml")
                    simPostFixString = "";
                }
                // Clears the last probed path so a miss returns "" rather than the XX candidate.
                if (!fileExists) {
                    pathToFile = "";
                }
            }
            return pathToFile;
        }

        /// <summary>
        /// Valid pages are 0 to NumMemoryPages - 1; with no pages every number is rejected.
        /// </summary>
        public bool ValidateMemoryPageNumber(short memoryPageNumber) {
            bool ok = false;
            if ((memoryPageNumber >= 0) && (memoryPageNumber < NumMemoryPages)) {
                ok = true;
            }
            return ok;
        }

        /// <summary>
        /// targetTypeId is assigned before TargetProcessorId because that setter chooses the XML
        /// file by target type. Page names are read in index order, so memoryPageNames[i] names
        /// page i.
        /// </summary>
        void GetTargetInfo() {
            memoryPageNames = new ArrayList();                // CCS memory page names
            if (ccsDspUser != null) {
                targetTypeId = (EnumTargetType)ccsDspUser.TargetType;
                TargetProcessorId = (uint)ccsDspUser.ProcessorId;
                numMemoryPages = ccsDspUser.NumberOfMemoryPages;
                for (short pageNum = 0; (pageNum < numMemoryPages); pageNum++) {
                    memoryPageNames.Add(ccsDspUser.get_NameOfPage(pageNum));
                }
            }
            else {
                // Fallback: one simulator page named "program", with the processor id and ISA id
                // left unchanged.
                targetTypeId = EnumTargetType.Simulator;
                numMemoryPages = 1;
                memoryPageNames.Add("program");
            }
        }

        public ulong GetMinAdrsInMemoryPage(short pageNumber) {
            // There's a dragon hiding in this code.  Don't attempt to calculate
            // minumum address in page by using page number and offset method used for max
            // address; e.g., ((ulong)pageNumber << (ulong)(adrSizeInBits + tshiftInMauPerByte));
            // This is because 'pageNumber' does not start at 0 for all processor types? 
            // e.g., C54xx doesn't take this appoach.  Safest approach is to set min adrs
            // to absolute min address relative to zero.  That's 0 :)
            return (ulong)0;
        }

        /// <summary>
        /// Returns 2^bits - 1 as the last address: 16 bits gives 0xFFFF, 32 gives 0xFFFFFFFF. If
        /// get_AddrSizeInBits throws, the exception is traced and the 32-bit default stays.
        /// </summary>
        public ulong GetMaxAdrsInMemoryPage(short pageNumber) {
            short adrSizeInBits = 32;
            if (ccsDspUser != null) {
                try {
                    adrSizeInBits = ccsDspUser.get_AddrSizeInBits(pageNumber);
                }
                catch(Exception ex) {
                     CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, true, "DspUser.get_AddrSizeInBits threw exception", "CcsTargetDeviceInfo.GetMaxAdrsInMemoryPage", ex, StrTargetProcessorId);
                }
            } else {
                // Without a DspUser the width depends on the processor id, not on the page.
                adrSizeInBits = 16;         // for testing, default for C2000 parts
                // special case: 32 bit addresses for this processor id
                uint test_TargetProcessorId = TargetProcessorId;
                if (test_TargetProcessorId == 1342279808u) {
                    adrSizeInBits = 32;
                }
            }
            ulong numAdrs = (ulong)(Math.Pow(2,(double)adrSizeInBits));
            numAdrs--;        // return end address
            return numAdrs;
        }

        /// <summary>
        /// Builds a .NET hex format string with one digit per 4 address bits: 32 bits gives "X8",
        /// 24 gives "X6"; it falls back to 32 bits without a DspUser or on error.
        /// </summary>
        public string GetAddressHexFormatString(short pageNumber) {
            int adrSizeInBits = 32;
            if (ccsDspUser != null) {
                try {
                    adrSizeInBits = ccsDspUser.get_AddrSizeInBits(pageNumber);
                }
                catch(Exception ex) {
                     CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, true, "DspUser.get_AddrSizeInBits threw exception", "CcsTargetDeviceInfo.GetAddressHexFormatString", ex, StrTargetProcessorId);
                }
            }
            int addrNumChars = adrSizeInBits >> 2;
            string strAdrFormat = "X" + addrNumChars.ToString();
            return strAdrFormat;
        }

        /// <summary>
        /// Page length is 2^address bits MAUs, e.g. 16 bits gives 65536; 32 bits is the default
        /// when no DspUser exists or the call throws.
        /// </summary>
        public long GetLengthOfMemoryPageInMaus(short pageNumber) {
            short adrSizeInBits = 32;
            if (ccsDspUser != null) {
                try {
                    adrSizeInBits = ccsDspUser.get_AddrSizeInBits(pageNumber);
                }
                catch(Exception ex) {
                     CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, true, "DspUser.get_AddrSizeInBits threw exception", "CcsTargetDeviceInfo.GetLengthOfMemoryPageInMaus", ex, StrTargetProcessorId);
                }
            }
            long lengthInBytes = (long)Math.Pow(2,(double)adrSizeInBits);           // number of MAUS in page = (2 ^ adrSizeInBits)
            return lengthInBytes;
        }

        /// <summary>
        /// Multiplies the MAU count by bytes per MAU, which makes a second DspUser query: 16
        /// address bits with 16-bit MAUs gives 65536 * 2 = 131072 bytes.
        /// </summary>
        public long GetLengthOfMemoryPageInBytes(short pageNumber) {
            short adrSizeInBits = 32;
            if (ccsDspUser != null) {
                try {
                    adrSizeInBits = ccsDspUser.get_AddrSizeInBits(pageNumber);
                }
                catch(Exception ex) {
                     CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, true, "DspUser.get_AddrSizeInBits threw exception", "CcsTargetDeviceInfo.GetLengthOfMemoryPageInBytes", ex, StrTargetProcessorId);
                }
            }
            long lengthInBytes = (long)Math.Pow(2,(double)adrSizeInBits) * GetNumBytesPerMauInMemoryPage(pageNumber); // length in bytes = MAUsInPage * NumBytesPerMAU
            return lengthInBytes;
        }

        /// <summary>
        /// Data width in bits from get_WordSizeInBits, or 32 when there is no DspUser or the call
        /// throws.
        /// </summary>
        public int GetMemoryPageDataWidth(short pageNumber) {
            int memoryPageDataWidth = 32;
            if (ccsDspUser != null) {
                try {
                    memoryPageDataWidth = ccsDspUser.get_WordSizeInBits(pageNumber);
                }
                catch(Exception ex) {
                     CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, true, "DspUser.get_WordSizeInBits threw exception", "CcsTargetDeviceInfo.GetMemoryPageDataWidth", ex, StrTargetProcessorId);
                }
            }
            return memoryPageDataWidth;
        }

        /// <summary>
        /// Counts an inclusive range: 0x100 to 0x10F is 16 MAUs; an end below the start gives 0
        /// instead of wrapping.
        /// </summary>
        public ulong GetNumMausInAddressRange(ulong startAdrs, ulong endAdrs, short pageNumber) {
            ulong numberOfMAUS = 0;
            // Early error check:
            if (endAdrs >= startAdrs) {
                numberOfMAUS = (endAdrs - startAdrs) + 1;
            }
            return numberOfMAUS;
        }

        /// <summary>
        /// The addressable unit size in bits is shifted right by 3 to get bytes: 8 gives 1, 16
        /// gives 2. The default 4 stays when no DspUser exists or the call throws, since the
        /// assignment never completes.
        /// </summary>
        public short GetNumBytesPerMauInMemoryPage(short pageNumber) {
            short numBytesPerMau = 4;    // default C32x device, page = 0
            if (ccsDspUser != null) {
                try {
                    // return byte width not bit width
                    numBytesPerMau = (short) (ccsDspUser.get_AddressableDataSizeInBits(pageNumber) >> (short)3);    // bits to bytes
                }
                catch (Exception ex) {
                     CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, true, "DspUser.get_AddressableDataSizeInBits threw exception", "CcsTargetDeviceInfo.GetNumBytesPerMauInMemoryPage", ex, StrTargetProcessorId);
                }
            }
            return numBytesPerMau;
        }

        public ushort MinNumMausPerMemoryRead {
            get { 
                // Allow user override of minNumMausPerMemoryRead, unless
                // in MAP mode, where minNumMausPerMemoryRead is explicitly set = 1.
                if (this.ccsDspUser != null) {
                    if(this.ccsDspUser.MapOn) {
                        return (ushort)1;
                    }
                }
                // The stored value starts at 1 and is returned unchanged whenever there is no
                // DspUser or map mode is off.
                return minNumMausPerMemoryRead;
            }
            set { minNumMausPerMemoryRead = value; }
        }

        /// <summary>
        /// Inverse of GetNumMausInAddressRange: start 0x100 with 16 MAUs ends at 0x10F.
        /// </summary>
        public ulong GetEndAdrsInRange(ulong startAdrs, ulong numMaus, short pageNumber) {
            return (startAdrs + numMaus) - 1;
        }

        /// <summary>
        /// Advances by the padded increment, not the raw size: start 0x200 with a 3-MAU type gives
        /// 0x204.
        /// </summary>
        public ulong GetNextAdrs(ulong startAdrs, ulong sizeOfDataTypeInMAUs, short pageNumber) {
            int adrIncrement = GetAdrsIncrementInMAUs((int)sizeOfDataTypeInMAUs, pageNumber);
            ulong nextAdrs = startAdrs + (ulong)adrIncrement;
            return nextAdrs;
        }

        /// <summary>
        /// Rounds some sizes up: 3 becomes 4, 5 to 7 become 8, and 9 to 15 become 16; every other
        /// size, including 8 and 16, is returned as is.
        /// </summary>
        public int GetAdrsIncrementInMAUs(int sizeOfDataTypeInMAUs, short pageNumber) {
            int incrment = sizeOfDataTypeInMAUs;
            // TI processors (regardless of architecture) have the following exceptions to normal increment size
            if ((sizeOfDataTypeInMAUs > 8) && (sizeOfDataTypeInMAUs < 16)) {  // for quadword
                incrment = 16;
            }
            if ((sizeOfDataTypeInMAUs > 4) && (sizeOfDataTypeInMAUs < 8)) {   // for doubleword
               incrment = 8;
            }
            // 6x row/data are 32 bits, but the row hardware handles 24 bits in each transaction
            if (sizeOfDataTypeInMAUs == 3) {
                incrment = 4;
            }
            return incrment;
        }

        /// <summary>
        /// Builds "TMS" + prefix + "C" + core id in hex + subfamily text, and stores the core id in
        /// targetIsaId. Subfamily 0-99 prints in decimal, 100-109 gives digit plus X (105 gives
        /// "5X"), and 110-119 gives X plus digit (112 gives "X2"). Above 119, or when XXformat is
        /// set, it gives "XX".
        /// </summary>
        string DecodeTargetProcessorId(uint processorId, bool XXformat) {
            // The 32 bit 'target processor id' is structured as:
            //   bits 22..31: device prefix number       (e.g. 320)
            //   bits 10..21: core (ISA) id, shown in hex (e.g. 0x64)
            //   bits  3..9 : subfamily/device id         (e.g. 16)
            // giving names like "TMS320C6416".
            uint subFamilyId;

            // extract IDs so that 'XXformat' can be applied in a common manner to all proc's IDs
            uint coreId = (processorId >> 10) & (uint)0x0fff;
            uint subFamilyAndDevIdConcatenated = (processorId >> 3) & (uint)0x7f;

            targetIsaId = coreId;
            string result = targetIsaId.ToString("X");      // Core ID, e.g. "64"

            // Extract developer and subfamily bits
            string strDevAndSubFamily = "";
            if (subFamilyAndDevIdConcatenated <= 99 && !XXformat) {
                subFamilyId = subFamilyAndDevIdConcatenated;
                strDevAndSubFamily = subFamilyId.ToString("D");

                // Pad single digit values with a leading zero for these cores
                if (subFamilyId < 10 && targetIsaId >= 84u) {
                    // The threshold 84 is decimal: core 0x55 (85) with subfamily 5 prints "05",
                    // while core 0x28 prints just "5".
                    strDevAndSubFamily = "0" + strDevAndSubFamily;
                }
            }
            else if (XXformat || (subFamilyAndDevIdConcatenated > 119)) {
                strDevAndSubFamily = "XX";
            }
            else if (subFamilyAndDevIdConcatenated <= 109) {
                subFamilyId = subFamilyAndDevIdConcatenated - 100;
                strDevAndSubFamily = subFamilyId.ToString("D") + "X";
            }
            else {
                subFamilyId = subFamilyAndDevIdConcatenated - 110;
                strDevAndSubFamily = "X" + subFamilyId.ToString("D");
            }
            uint incrementalDeviceId = (processorId >> 22) & (uint)0x3ff;
            string strIncDevId = incrementalDeviceId.ToString("D");
            return ("TMS" + strIncDevId + "C" + result + strDevAndSubFamily);
        }
        #endregion
        #region Dispose
        public void Dispose() {
            // Implementation of interface IDisposable
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the DspUser COM reference only; the DSP task belongs to the owning handler,
        /// which releases it. Exceptions during release are swallowed, and disposed is set even
        /// when disposing is false.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if(!this.disposed) {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if(disposing) {
                    try {
                        // Release (and maybe dispose first) any dispoable objects this object owns.
                        if (ccsDspUser != null) {
                            if (System.Runtime.InteropServices.Marshal.IsComObject(ccsDspUser)) System.Runtime.InteropServices.Marshal.ReleaseComObject(ccsDspUser);
                        }
                    } catch {}
                }
            }
            disposed = true;
        }
        #endregion
    }
    #endregion
}
