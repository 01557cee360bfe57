/*
 * Finds which register and decoder give the core number of the target's active core, and decodes
 * that number on request. The constructor reads the ConfigReg and DecoderName entries under
 * CoreNumber in the device XML and looks both up through the supplied register list. If either
 * name is missing, both references stay null and the core number reads as 0. InitComplete is a
 * flag that callers set and read; nothing in this class changes it.
 */
#region Using Directives
using System;
using System.Text;
using System.Xml.XPath;

using CodeComposer;

using CcsMemoryServer.XmlHandlers;
using CcsMemoryServer.MemoryRegionClassesAndInterfaces;
using CcsMemoryServer.MemoryAttributeHandlers;
using System.Diagnostics;

#endregion

namespace CcsMemoryServer.TargetAbstractionClasses 
{
    // ##############################################################
    public class CcsCoreNumberHdlr
    // ##############################################################
    {
        private CcsRegisterHandler regHdlrCoreNumber = null;
        private CcsRegisterDecoder regDecoderCoreNumber = null;
        private bool initComplete = false;
        private CcsTargetHandler target = null;


        // #########################
        public CcsCoreNumberHdlr(CcsTargetHandler target, CcsRegisterList listOfRegHandlers)
        // #########################
        {
            try
            {
                // Target is set first so the catch block can still name the XML file and processor
                // id when a later step throws.
                this.target = target;
                if (Target.Info.XmlDeviceInfoHandler.XPathNav != null)
                {
                    // A cloned navigator lets the helper move its own cursor without moving the
                    // shared one held by the device info handler.
                    XPathNavigator xPathNav = Target.Info.XmlDeviceInfoHandler.XPathNav.Clone();
                    CcsXmlHelper xmlHelper = new CcsXmlHelper(Target.Info.XmlDeviceInfoHandler.PathToActiveDeviceCore, xPathNav);

                    string strCoreNumRegName = xmlHelper.GetString("CoreNumber/ConfigReg", "");
                    string strCoreNumDecoderName = xmlHelper.GetString("CoreNumber/DecoderName", "");

                    // Both names must be present; the decoder is then looked up on the register
                    // handler just found.
                    if (strCoreNumRegName.Length > 0 && strCoreNumDecoderName.Length > 0)
                    {
                        regHdlrCoreNumber = listOfRegHandlers.GetRegisterHandler(strCoreNumRegName);
                        regDecoderCoreNumber = regHdlrCoreNumber.GetDecoder(strCoreNumDecoderName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Lookup failures are logged and not rethrown, so the object is still built and
                // CoreNumberForThisTarget returns 0 unless both references were set.
                CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, true,
                                            "Error attempting to read CoreNumber information from Memory Server XML file "
                                            + Target.Info.XmlDeviceDescriptionFileName
                                            , "CcsCoreNumberHdlr xml constructor", ex, Target.Info.StrTargetProcessorId);

            }
        }


        //###########################################################
        public CcsRegisterHandler RegHdlrCoreNumber
        //###########################################################
        {
            get 
            {
                return regHdlrCoreNumber; 
            }
        }


        //###########################################################
        public CcsRegisterDecoder RegDecoderCoreNumber
        //###########################################################
        {
            get 
            {
                return regDecoderCoreNumber; 
            }
        }

        //##################################################################
        public int CoreNumberForThisTarget
        // read core number from a register, decode it, return it
        // target core num is the value returned from the register
        //##################################################################
        {
            get
            {
                int coreNum = 0; // default
                // Both references are required; each read calls Decode again and casts the result
                // to int, with no caching here.
                if (regHdlrCoreNumber != null && regDecoderCoreNumber != null)
                {
                    coreNum = (int)regDecoderCoreNumber.Decode();
                }
                return coreNum;
            }
        }

        //################################################################
        public bool InitComplete
        //################################################################
        {
            get { return initComplete; }
            set { initComplete = value; } 
        }


        //################################################################
        public CcsTargetHandler Target
        //################################################################
        {
            get { return target; }
        }
            
        
    } //public class CcsCoreNumberHdlr

}
