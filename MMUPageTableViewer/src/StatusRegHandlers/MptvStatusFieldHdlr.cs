using System;
using System.Text;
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
    /// This class represents a value to be displayed as part of
    /// the MMU status display panel.  It obtains its value from
    /// the associated configuration register and generates its
    /// display value using the associated sub-field decoder
    /// </summary>
    public class MptvStatusFieldHdlr
    {
		/// <summary>
		/// The Memory Server instance
		/// </summary>
		CcsMemoryServerClass    memoryServer = null;
		/// <summary>
		/// The status register display handler
		/// </summary>
		MptvStatusRegDisplayHdlr displayHdlr = null;
        /// <summary>
        /// The list of register handlers
        /// </summary>
        CcsRegisterList listOfRegHandlers = null;
        /// <summary>
        /// The list of decoders for displaying registers
        /// </summary>
		ArrayList listOfDecoders = null;

        /// <summary>
        /// The XPath query root
        /// </summary>
        string strXPathQueryRoot = "";

		CcsRegisterHandler configReg = null;
		CcsRegisterDecoder decoder = null;
		string name = "";

		/// <summary>
		/// The constructor
		/// </summary>
		/// <param name="displayHdlr">The register display handler</param>
		/// <param name="strXPathQueryRoot">The XPath query root</param>
		/// <param name="xPathNav">The navigator positioned on the field definition</param>
		public MptvStatusFieldHdlr(MptvStatusRegDisplayHdlr displayHdlr, string strXPathQueryRoot, XPathNavigator xPathNav)
		{
			this.displayHdlr = displayHdlr;

			memoryServer = displayHdlr.MemoryServer;
			listOfRegHandlers = displayHdlr.ListOfRegHandlers;
			listOfDecoders = listOfRegHandlers.ListOfDecoders;

			this.strXPathQueryRoot = strXPathQueryRoot;
			string tmpXpath = strXPathQueryRoot;
			if (tmpXpath.Length > 0)
				tmpXpath += "/";

            CcsXmlHelper xmlHelper = new CcsXmlHelper("", xPathNav);
            string strConfigReg = xmlHelper.GetString("ConfigReg","");
			configReg = GetRegister(strConfigReg);

            string strDecoderName = xmlHelper.GetString("DecoderName", "");
			if (strDecoderName.Length > 0)
                decoder = GetDecoder(strDecoderName);

            name = xmlHelper.GetString("Name", "");
		}

		/// <summary>
		/// The copy constructor.
		/// </summary>
		/// <param name="instanceToCopyFrom"></param>
		public MptvStatusFieldHdlr(MptvStatusFieldHdlr instanceToCopyFrom)
		{
			displayHdlr = instanceToCopyFrom.DisplayHdlr;

			memoryServer = displayHdlr.MemoryServer;
			listOfRegHandlers = displayHdlr.ListOfRegHandlers;
			listOfDecoders = listOfRegHandlers.ListOfDecoders;

			strXPathQueryRoot = instanceToCopyFrom.StrXPathQueryRoot;
			string tmpXpath = instanceToCopyFrom.StrXPathQueryRoot;
			if (tmpXpath.Length > 0)
				tmpXpath += "/";

			configReg = instanceToCopyFrom.ConfigReg;
			decoder = instanceToCopyFrom.Decoder;
			name = instanceToCopyFrom.Name;
		}


		/// <summary>
		/// Read-only MemoryServer instance
		/// </summary>
		public CcsMemoryServerClass MemoryServer { get {return memoryServer;} }
		/// <summary>
		/// Read/Write status register display handler
		/// </summary>
		public MptvStatusRegDisplayHdlr DisplayHdlr { get {return displayHdlr;} set {displayHdlr = value;} }
        /// <summary>
        /// Read-only list of register handlers
        /// </summary>
        public CcsRegisterList ListOfRegHandlers { get { return listOfRegHandlers; } }
        /// <summary>
        /// Read-only list of decoders for displaying register contents
        /// </summary>
        public ArrayList ListOfDecoders { get { return listOfDecoders; } }
        /// <summary>
        /// Read/Write XPath query root string
        /// </summary>
        public string StrXPathQueryRoot { get { return strXPathQueryRoot; } set { strXPathQueryRoot = value; } }

		/// <summary>
		/// Read/Write config register handler
		/// </summary>
		public CcsRegisterHandler  ConfigReg { get {return configReg;} set {configReg = value;} }
		/// <summary>
		/// Read/Write decoder to interpret value
		/// </summary>
		public CcsRegisterDecoder  Decoder { get {return decoder;} set {decoder = value;} }
		/// <summary>
		/// Read/Write display name, if decoder does not apply.
		/// </summary>
		public string Name { get {return name;} set {name = value;} }


		/// <summary>
		/// Locates a register decoder handler based on its name.
		/// </summary>
		/// <param name="decoderName">The decoder name</param>
		/// <returns>The decoder instance</returns>
		public CcsRegisterDecoder GetDecoder(string decoderName)
		{
			CcsRegisterDecoder decHdlr = null;
			foreach (CcsRegisterDecoder localDecHdlr in listOfDecoders)
			{
				if (localDecHdlr.Name.Equals(decoderName))
				{
					decHdlr = localDecHdlr;
					break;
				}
			}
			return decHdlr;
		}

        /// <summary>
        /// Locate a Register Handler by the register's name.
        /// </summary>
        /// <param name="registerName">The Register name (NOT the memory register name)</param>
        /// <returns>The Register Handler</returns>
        public CcsRegisterHandler GetRegister(string registerName)
        {
			CcsRegisterHandler regHandlerFound = null;

            foreach (CcsRegisterHandler regHandler in listOfRegHandlers)
            {
                if (regHandler.Name.Equals(registerName))
                {
					regHandlerFound = regHandler;
                    break;
                }
            }
            return regHandlerFound;
        }

        /// <summary>
        /// Decodes the configuration register's saved value into the
        /// field's display string, or returns an empty string if it cannot.
        /// </summary>
		public string GetStatusFieldString()
		{
			string statusDisplayString = "";

			if (decoder != null && configReg != null && configReg.IsContextValid)
				statusDisplayString = decoder.Decode_String(configReg.ContextSaveValue);

			return statusDisplayString;
		}
    }
}
