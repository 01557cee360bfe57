/*
 * Tracks whether the target's memory management unit is on, and switches it through one bitfield
 * of a configuration register named in the device description XML. The constructor finds that
 * register handler and its decoder once. IsMmuEnabled, EnableMmu, DisableMmu and
 * RestoreMmuEnableContext all go through that same pair and share the handler's ContextSaveValue.
 * A caller can refresh the register with GetMmuEnableContext, change the bit with EnableMmu or
 * DisableMmu passing false so the saved value is kept, and later write the saved value back with
 * RestoreMmuEnableContext. When the device cannot disable its MMU, no register is used and the MMU
 * is reported as always enabled.
 */
using System;
using System.Xml.XPath;
using CcsMemoryServer.MemoryRegionClassesAndInterfaces;
using CcsMemoryServer.XmlHandlers;
using CcsMemoryServerCOMInterface;

namespace CcsMemoryServer.TargetAbstractionClasses
{
    public class CcsMmuHandler : ICcsMemoryRequestClient
    {
        private CcsRequestDescriptorQueue cExprEvalRequestQueueObj = null;
        private CcsMemoryServerClass memoryServer = null;
        private CcsRegisterList listOfRegHandlers = null;
        private CcsTargetHandler target = null;
        private Int16 memoryPageNumber = 0;
        /// <summary>
        /// Starts as true and is also the default passed to the XML read, so a missing
        /// CanBeDisabled element keeps the register-driven path.
        /// </summary>
        private bool canBeDisabled = true;
        /// <summary>
        /// Only the fallback answer of IsMmuEnabled, used when no decoder was found; it becomes
        /// true only for an MMU that cannot be disabled.
        /// </summary>
        private bool isMmuEnabled = false;
        /// <summary>
        /// This handler and the decoder below stay null when virtual memory is unsupported, the XML
        /// navigator is null, CanBeDisabled is false, or either name is missing. Every enable,
        /// disable and restore call then does nothing.
        /// </summary>
        private CcsRegisterHandler regHdlrMmuEnable = null;
        private CcsRegisterDecoder regDecoderMmuEnable = null;

        public CcsMmuHandler(CcsMemoryServerClass memoryServer, CcsRegisterList listOfRegHandlers, CcsRequestDescriptorQueue cExprEvalRequestQueueObj)
        {
            this.cExprEvalRequestQueueObj = cExprEvalRequestQueueObj;
            this.memoryServer = memoryServer;
            target = memoryServer.Target;
            this.listOfRegHandlers = listOfRegHandlers;

            isMmuEnabled = false;
            // Without virtual memory support nothing is read, and IsMmuEnabled reports false.
            if (target.Info.XmlDeviceInfoHandler.IsVirtualMemorySupported)
            {
                try
                {
                    if (target.Info.XmlDeviceInfoHandler.XPathNav != null)
                    {
                        // The clone gives the helper its own position, so navigating the MMU
                        // section does not move the device-info navigator that other readers
                        // share.
                        XPathNavigator xPathNav = target.Info.XmlDeviceInfoHandler.XPathNav.Clone();
                        CcsXmlHelper mmuXmlHelper = new CcsXmlHelper("MemoryManagementUnit", xPathNav);

                        canBeDisabled = mmuXmlHelper.GetBool("Control/CanBeDisabled", canBeDisabled);
                        if (canBeDisabled)
                        {
                            string strRegName = mmuXmlHelper.GetString("Control/ConfigReg", "");
                            string strDecoderName = mmuXmlHelper.GetString("Control/DecoderName", "");
                            // Both names must be non-empty. If either is empty, the register and
                            // decoder stay null, so the MMU cannot be switched and IsMmuEnabled
                            // falls back to false.
                            if ((strRegName.Length > 0) && (strDecoderName.Length > 0))
                            {
                                regHdlrMmuEnable = listOfRegHandlers.GetRegisterHandler(strRegName);
                                regDecoderMmuEnable = regHdlrMmuEnable.GetDecoder(strDecoderName);
                            }
                        }
                        else
                        {
                            // An MMU that cannot be disabled is treated as permanently on, with no
                            // register to read or write.
                            isMmuEnabled = true;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception while reading is logged with the device file name and
                    // construction still completes. Fields assigned before the failure keep their
                    // values.
                    CcsMemoryServerMgr.TraceLog(true, System.Diagnostics.TraceLevel.Error, true, "Error attempting to read MMU information from Memory Server XML file " + Target.Info.XmlDeviceDescriptionFileName, "MMUPageTableViewerForm.CcsMmuHandler xml constructor", e, Target.Info.StrTargetProcessorId);
                }
            }
        }

        public CcsMemoryServerClass MemoryServer
        {
            get
            {
                return memoryServer;
            }
        }

        public CcsRegisterList ListOfRegHandlers
        {
            get
            {
                return listOfRegHandlers;
            }
        }

        public CcsTargetHandler Target
        {
            get
            {
                return target;
            }
        }

        public Int16 MemoryPageNumber
        {
            get
            {
                return memoryPageNumber;
            }
        }

        public bool CanBeDisabled
        {
            get
            {
                return canBeDisabled;
            }

            set
            {
                canBeDisabled = value;
            }
        }

        public bool IsMmuEnabled
        {
            get
            {
                // With a decoder, the answer comes from the handler's cached DataValue rather than
                // a fresh read of the target, so it is only as current as the last value stored
                // there.
                bool tmpIsMmuEnabled = isMmuEnabled;
                if (regDecoderMmuEnable != null)
                {
                    tmpIsMmuEnabled = regDecoderMmuEnable.Decode_Bool();
                }
                return tmpIsMmuEnabled;
            }
         }

        public CcsRegisterHandler RegHdlrMmuEnable
        {
            get
            {
                return regHdlrMmuEnable;
            }
        }

        public CcsRegisterDecoder RegDecoderMmuEnable
        {
            get
            {
                return regDecoderMmuEnable;
            }
        }

        public void EnableMmu(bool updateContextValue)
        {
            // Only the decoder is checked, since the handler and the decoder are assigned together
            // in the constructor.
            if (RegDecoderMmuEnable != null)
            {
                // Blocking writes are switched on only around this one write and switched back off
                // afterward, so later writes through the same handler keep their usual mode.
                RegHdlrMmuEnable.UseBlockingWrites = true;
                // Passing true also stores the new register value as ContextSaveValue, so a later
                // restore keeps the MMU enabled. Passing false leaves the saved state for
                // RestoreMmuEnableContext to put back.
                RegDecoderMmuEnable.Encode_Bool(true, updateContextValue);
                RegHdlrMmuEnable.UseBlockingWrites = false;
                CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, "MMU Enabled (ContextSaveValue = 0x" + RegHdlrMmuEnable.ContextSaveValue.ToString("X") + ")", "CcsMmuHandler.EnableMmu", null);
            }
        }

        public void DisableMmu(bool updateContextValue)
        {
            if (RegDecoderMmuEnable != null)
            {
                RegHdlrMmuEnable.UseBlockingWrites = true;
                // Same pattern as EnableMmu with the bit cleared. A caller that wants to restore
                // the earlier state afterward passes false here.
                RegDecoderMmuEnable.Encode_Bool(false, updateContextValue);
                RegHdlrMmuEnable.UseBlockingWrites = false;
                CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, "MMU Disabled (ContextSaveValue = 0x" + RegHdlrMmuEnable.ContextSaveValue.ToString("X") + ")", "CcsMmuHandler.DisableMmu", null);
            }
        }

        public void RestoreMmuEnableContext()
        {
            if (RegDecoderMmuEnable != null)
            {
                RegHdlrMmuEnable.UseBlockingWrites = true;
                // The saved value is passed to the decoder as the data to encode, with false so
                // the restore itself never overwrites ContextSaveValue.
                RegDecoderMmuEnable.Encode(RegHdlrMmuEnable.ContextSaveValue, false);
                RegHdlrMmuEnable.UseBlockingWrites = false;
                CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, "MMU context restored: Enabled = " + IsMmuEnabled.ToString(), "CcsMmuHandler.RestoreMmuEnableContext", null);
            }
        }

        public bool GetMmuEnableContext()
        {
            bool bSuccess = false;
            try
            {
                if (RegHdlrMmuEnable != null)
                {
                    RegHdlrMmuEnable.UseBlockingReads = true;
                    // The saved context is marked not valid before the blocking read is requested.
                    RegHdlrMmuEnable.IsContextValid = false;
                    CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false, "Requesting MMU Enable Context Read", "CcsMmuHandler.GetMmuEnableContext", null);
                    // The return value is the read request's result. bSuccess stays false when no
                    // handler is configured or an exception is raised.
                    bSuccess = RegHdlrMmuEnable.RequestRegisterRead();
                    RegHdlrMmuEnable.UseBlockingReads = false;
                }
                else
                {
                    // A missing handler is only reported when warning tracing is on. The method
                    // then returns false without reading.
                    if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceWarning)
                        CcsMemoryServerMgr.TraceLog(true, System.Diagnostics.TraceLevel.Warning, true, "MMU Enable register handler is null - not properly configured.", "CcsMmuHandler.GetMMUEnableContext", null, Target.Info.StrTargetProcessorId);
                }

                if ((RegHdlrMmuEnable != null) && CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose)
                {
                    CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Verbose, false,
                        "RegHdlrMmuEnable [0x" + RegHdlrMmuEnable.Adrs.ToString("X8") + "] = 0x" + RegHdlrMmuEnable.ContextSaveValue.ToString("X8"), "CcsMmuHandler.GetMmuEnableContext", null, Target.Info.StrTargetProcessorId);
                }
            }
            catch (Exception e)
            {
                CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, false,
                    "RegHdlrMmuEnable [0x" + RegHdlrMmuEnable.Adrs.ToString("X8") + "] = 0x" + RegHdlrMmuEnable.ContextSaveValue.ToString("X8"), "RegHdlrMmuEnable.GetMmuEnableContext", e, Target.Info.StrTargetProcessorId);
            }
            return bSuccess;
        }

        public void OnCcsCExpressionEvaluationCompleteHandler(object ccsCExprEvalRequestDescriptor)
        {

        }

        public void OnCcsMemoryRequestCompleteHandler(object ccsMemoryRequestDescriptor, Int64 requestStartAdrs, Int64 requestLengthInMAUs)
        {

        }
    }
}
