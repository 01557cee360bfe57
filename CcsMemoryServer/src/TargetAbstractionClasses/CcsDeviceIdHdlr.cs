/*
 * Loads a device ID register and its decoder from the XML description of the active device core,
 * and links the two. It reports whether the decoder accepts the ID for this target. The
 * constructor reads the register and decoder names from "DeviceId/ConfigReg" and
 * "DeviceId/DecoderName", relative to the active core path. It loads and links them only when both
 * names are non-empty. InitComplete is a plain flag that nothing here sets.
 */
using System;
using System.Text;

using CcsMemoryServer.XmlHandlers                   ;
using CcsMemoryServer.MemoryRegionClassesAndInterfaces ;

namespace CcsMemoryServer.TargetAbstractionClasses
{
    public class CcsDeviceIdHdlr
    {

    // Member Variables

        private CcsRegisterHandler deviceIdRegHdlr = null ;
        private CcsRegisterDecoder deviceIdDecoder = null ;
        private String             xmlFileName     = ""   ;
        private bool               initComplete    = false;

    // Construction

        public CcsDeviceIdHdlr(CcsXmlDeviceInfoHandler xmlDeviceInfoHdlr)
        {
            XmlFileName = xmlDeviceInfoHdlr.XmlFileName;

            // Lookups through xmlNav are relative to the active core path, and an empty string is
            // returned when a key is absent.
            CcsXmlHelper xmlNav = new CcsXmlHelper(xmlDeviceInfoHdlr.PathToActiveDeviceCore, xmlDeviceInfoHdlr.XPathNav);

            string deviceIdConfigRegFileName = xmlNav.GetString("DeviceId/ConfigReg", "");
            string devideIdDecoderName       = xmlNav.GetString("DeviceId/DecoderName", "");
            if (deviceIdConfigRegFileName.Length > 0 && devideIdDecoderName.Length > 0)
            {
                // If only one of these two loads returns non-null, that field stays set but is not
                // linked to the other.
                deviceIdRegHdlr = xmlDeviceInfoHdlr.ReadRegisterInfoFromXmlFile(null, true, deviceIdConfigRegFileName);
                deviceIdDecoder = xmlDeviceInfoHdlr.ReadDecoderInfoFromXmlFile (null, true, devideIdDecoderName);

                if (deviceIdRegHdlr != null && deviceIdDecoder != null)
                {
                    // Registers the decoder with the register handler and sets the decoder's Owner
                    // back to it, giving a two-way link.
                    deviceIdRegHdlr.ListOfDecoders.Add(deviceIdDecoder);
                    deviceIdDecoder.Owner = deviceIdRegHdlr;
                }
            }
        }

    // Properties

        public CcsRegisterHandler DeviceIdRegHdlr
        {
          get { return deviceIdRegHdlr; }
        }

        public CcsRegisterDecoder DeviceIdDecoder
        {
          get { return deviceIdDecoder; }
        }

        public String XmlFileName
        {
          get { return xmlFileName; }
          set { xmlFileName = value; }
        }

        public bool IsDeviceIdValidForThisTarget
        {
          get { bool isDeviceIdValidForThisTarget = false;
                // When no decoder was configured or loaded, the property reports false instead of
                // throwing.
                if (DeviceIdDecoder != null)
                {
                    isDeviceIdValidForThisTarget = DeviceIdDecoder.Decode_Bool();
                }
                return isDeviceIdValidForThisTarget; 
          }
        }

        public bool InitComplete
        {
          get { return initComplete; }
          set { initComplete = value; }
        }
    }
}
