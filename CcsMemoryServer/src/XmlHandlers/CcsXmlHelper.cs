using System;
using System.Xml.Serialization;
using System.IO;
using System.Collections;
using System.Xml;
using System.Xml.XPath;
using CcsMemoryServer;
using System.Drawing;
using CcsMemoryServer.TargetAbstractionClasses;
using CcsMemoryServer.MemoryRegionClassesAndInterfaces;

namespace CcsMemoryServer.XmlHandlers
{
    /// <summary>
    /// consolidates all of the functions required to access the xml doc using Xpath... to be
    /// used by the device handlers that need to retrieve values out of an xml doc
    /// </summary>
    public class CcsXmlHelper
    {
        // default to empty string... if it has a forward slash in it, then there is something
        // to append to the beginning of the xPath queries
        private string strXPathQueryRoot = "";
        // the root of the xml doc for making xpath queries
        XPathNavigator xPathNav = null;
        // track whether errors occurred when parsung the xml
        bool allValuesReadWithoutError = true;


        public CcsXmlHelper(string strXPathQueryRoot, XPathNavigator xPathNav)
        {
            StrXPathQueryRoot = strXPathQueryRoot;
            this.xPathNav = xPathNav;
            allValuesReadWithoutError = true;
        }

        public string StrXPathQueryRoot
        {
            get { return strXPathQueryRoot; }
            set
            {
                strXPathQueryRoot = value;
                // add the ending forward slash for the root of the xml doc so that the 
                // rest of the calls in here can just assume it is complete
                if ((value.Length > 0) && (!value.EndsWith("/")))
                {
                    strXPathQueryRoot += "/";
                }
            }
        }

        public XPathNavigator XPathNav
        {
            get { return xPathNav; }
            set { xPathNav = value; }
        }

        public bool AllValuesReadWithoutError
        {
            get { return allValuesReadWithoutError; }
            set { allValuesReadWithoutError = value; }
        }
        /// <summary>
        /// used to find out how many xml elements are in the specified path
        /// </summary>
        /// <param name="xmlElementName">the element path that you want to get a count of</param>
        /// <returns></returns>
        public int GetCount(string xmlElementName)
        {
            int iCount = 0;
            try
            {
                XPathNodeIterator iterator = xPathNav.Select(strXPathQueryRoot + xmlElementName);
                //look for matching records and pull target info
                while (iterator.MoveNext())
                {
                    iCount++;
                }
            }
            catch (Exception e)
            {
                CcsMemoryServerMgr.TraceLog(false,
                    System.Diagnostics.TraceLevel.Error,
                    false,
                    "Error reading xml file: xmlElementName " + xmlElementName,
                    "CcsXmlHelper.GetString",
                    e, "");
                AllValuesReadWithoutError = false;
            }
            return iCount;
        }

        /// <summary>
        /// using Xpath, get the element string value that matches the xmlElementName in the
        /// current xml doc... if the specified element cannot be found, assume that the 
        /// default value should be used instead...
        /// </summary>
        /// <param name="xmlElementName">xPath expression to find the specified element</param>
        /// <param name="defaultValue">the default value if not found</param>
        /// <returns>the found value as a string, or the default value if it wasn't found</returns>
        public string GetString(string xmlElementName, string defaultValue)
        {
            string retVal = defaultValue;
            try
            {
                XPathNodeIterator iterator = xPathNav.Select(strXPathQueryRoot + xmlElementName);
                //look for matching records and pull target info
                if (iterator.MoveNext())
                {
                    retVal = iterator.Current.Value;
                }
            }
            catch (Exception e)
            {
                CcsMemoryServerMgr.TraceLog(false,
                    System.Diagnostics.TraceLevel.Error,
                    false,
                    "Error reading xml file: xmlElementName " + xmlElementName,
                    "CcsXmlHelper.GetString",
                    e, "");
                AllValuesReadWithoutError = false;
            }
            return retVal;
        }


        /// <summary>
        /// using Xpath, get the element boolean value that matches the xmlElementName in the
        /// current xml doc... if the specified element cannot be found, assume that the 
        /// default value should be used instead...
        /// </summary>
        /// <param name="xmlElementName">xPath expression to find the specified element</param>
        /// <param name="defaultValue">the default value if not found</param>
        /// <returns>the found value as a boolean, or the default value if it wasn't found</returns>
        public bool GetBool(string xmlElementName, bool defaultValue)
        {
            bool retVal = defaultValue;
            try
            {
                XPathNodeIterator iterator;
                string value = "";
                iterator = xPathNav.Select(strXPathQueryRoot + xmlElementName);
                //look for matching records and pull target info
                if (iterator.MoveNext())
                {
                    value = iterator.Current.Value.ToLower();
                    // "false" and "0" are both read as false
                    if (value.Equals("false") || value.Equals("0"))
                    {
                        retVal = false;
                    }
                    else
                    {
                        retVal = true;
                    }
                }
            }
            catch (Exception e)
            {
                CcsMemoryServerMgr.TraceLog(false,
                    System.Diagnostics.TraceLevel.Error,
                    false,
                    "Error reading xml file: xmlElementName " + xmlElementName,
                    "CcsXmlHelper.GetBool",
                    e, "");
                AllValuesReadWithoutError = false;
            }
            return retVal;
        }

        /// <summary>
        /// using Xpath, get the element double value that matches the xmlElementName in the
        /// current xml doc... if the specified element cannot be found, assume that the 
        /// default value should be used instead...
        /// </summary>
        /// <param name="xmlElementName">xPath expression to find the specified element</param>
        /// <param name="defaultValue">the default value if not found</param>
        /// <returns>the found value as a double, or the default value if it wasn't found</returns>
        public double GetDouble(string xmlElementName, double defaultValue)
        {
            double retVal = defaultValue;
            try
            {
                XPathNodeIterator iterator;
                string strValue = "";
                int index = 0;
                iterator = xPathNav.Select(strXPathQueryRoot + xmlElementName);
                //look for matching records and pull target info
                if (iterator.MoveNext())
                {
                    strValue = iterator.Current.Value.ToLower();
                    index = strValue.IndexOf("0x", 0, strValue.Length);
                    if (index >= 0)
                    {
                        // get the hex digits and parse as hex...
                        strValue = strValue.Substring(index + 2);
                        retVal = long.Parse(strValue,
                                System.Globalization.NumberStyles.HexNumber | System.Globalization.NumberStyles.AllowHexSpecifier);
                    }
                    else
                    {
                        retVal = double.Parse(strValue);
                    }
                }
            }
            catch (Exception e)
            {
                CcsMemoryServerMgr.TraceLog(false,
                    System.Diagnostics.TraceLevel.Error,
                    false,
                    "Error reading xml file: xmlElementName " + xmlElementName,
                    "CcsXmlHelper.GetDouble",
                    e, "");
                AllValuesReadWithoutError = false;
            }
            return retVal;
        }

        /// <summary>
        /// using Xpath, get the element Long value that matches the xmlElementName in the
        /// current xml doc... if the specified element cannot be found, assume that the 
        /// default value should be used instead...
        /// </summary>
        /// <param name="xmlElementName">xPath expression to find the specified element</param>
        /// <param name="defaultValue">the default value if not found</param>
        /// <returns>the found value as a Long, or the default value if it wasn't found</returns>
        public long GetLong(string xmlElementName, long defaultValue)
        {
            long retVal = defaultValue;
            try
            {
                XPathNodeIterator iterator;
                string strValue = "";
                int index = 0;
                iterator = xPathNav.Select(strXPathQueryRoot + xmlElementName);
                //look for matching records and pull target info
                if (iterator.MoveNext())
                {
                    strValue = iterator.Current.Value.ToLower();
                    index = strValue.IndexOf("0x", 0, strValue.Length);
                    if (index >= 0)
                    {
                        // get the hex digits and parse as hex...
                        strValue = strValue.Substring(index + 2);
                        retVal = long.Parse(strValue,
                                System.Globalization.NumberStyles.HexNumber | System.Globalization.NumberStyles.AllowHexSpecifier);
                    }
                    else
                    {
                        retVal = long.Parse(strValue);
                    }
                }
            }
            catch (Exception e)
            {
                CcsMemoryServerMgr.TraceLog(false,
                    System.Diagnostics.TraceLevel.Error,
                    false,
                    "Error reading xml file: xmlElementName " + xmlElementName,
                    "CcsXmlHelper.GetLong",
                    e, "");
                AllValuesReadWithoutError = false;
            }
            return retVal;
        }


        /// <summary>
        /// using Xpath, get the element int value that matches the xmlElementName in the
        /// current xml doc... if the specified element cannot be found, assume that the 
        /// default value should be used instead...
        /// </summary>
        /// <param name="xmlElementName">xPath expression to find the specified element</param>
        /// <param name="defaultValue">the default value if not found</param>
        /// <returns>the found value as a int, or the default value if it wasn't found</returns>
        public int GetInt(string xmlElementName, int defaultValue)
        {
            return (int)GetLong(xmlElementName, defaultValue);
        }

        /// <summary>
        /// using Xpath, get the element unsigned Long value that matches the xmlElementName in the
        /// current xml doc... if the specified element cannot be found, assume that the 
        /// default value should be used instead...
        /// </summary>
        /// <param name="xmlElementName">xPath expression to find the specified element</param>
        /// <param name="defaultValue">the default value if not found</param>
        /// <returns>the found value as a unsigned Long, or the default value if it wasn't found</returns>
        public UInt64 GetULong(string xmlElementName, UInt64 defaultValue)
        {
            return (UInt64)GetLong(xmlElementName, (long)defaultValue);
        }

        /// <summary>
        /// using Xpath, get the element unsigned short value that matches the xmlElementName in the
        /// current xml doc... if the specified element cannot be found, assume that the 
        /// default value should be used instead...
        /// </summary>
        /// <param name="xmlElementName">xPath expression to find the specified element</param>
        /// <param name="defaultValue">the default value if not found</param>
        /// <returns>the found value as a unsigned short, or the default value if it wasn't found</returns>
        public UInt16 GetUShort(string xmlElementName, UInt16 defaultValue)
        {
            return (UInt16)GetLong(xmlElementName, (long)defaultValue);
        }
        /// <summary>
        /// using Xpath, get the element color value that matches the xmlElementName in the
        /// current xml doc... if the specified element cannot be found, assume that the 
        /// default value should be used instead...
        /// </summary>
        /// <param name="xmlElementName">xPath expression to find the specified element</param>
        /// <param name="defaultValue">the default value if not found</param>
        /// <returns>the found value as a color, or the default value if it wasn't found</returns>
        public Color GetColor(string xmlElementName, Color defaultValue)
        {
            Color retVal = defaultValue;
            try
            {
                XPathNodeIterator iterator;
                string strValue = "";
                iterator = xPathNav.Select(strXPathQueryRoot + xmlElementName);
                //look for matching records and pull target info
                if (iterator.MoveNext())
                {
                    strValue = iterator.Current.Value.ToLower();
                    if (strValue.StartsWith("0x"))
                    {
                        // get the hex digits and parse as hex...
                        int intColor = int.Parse(strValue.Substring(2, strValue.Length - 2),
                            System.Globalization.NumberStyles.HexNumber | System.Globalization.NumberStyles.AllowHexSpecifier);
                        retVal = Color.FromArgb(intColor);
                    }
                    else
                    {
                        // an unknown color name gives a color with no known value
                        retVal = Color.FromName(strValue);
                    }
                }
            }
            catch (Exception e)
            {
                CcsMemoryServerMgr.TraceLog(false,
                    System.Diagnostics.TraceLevel.Error,
                    false,
                    "Error reading xml file: xmlElementName " + xmlElementName,
                    "CcsXmlHelper.GetColor",
                    e, "");
                AllValuesReadWithoutError = false;
            }
            return retVal;
        }


        /// <summary>
        /// traverses into the xml doc specified by strXmlPath and finds the "ConfigReg" and 
        /// "DecoderName" and checks the specified list of register handlers to make a match...
        /// if it finds a matching register handler, then it's specified decoder is retrieved
        /// and returned by this member
        /// </summary>
        /// <param name="strXmlPath">the xpath expression for reading the "ConfigReg" and
        /// "DecoderName" elements in the xml doc</param>
        /// <param name="listOfRegHandlers">the list of register handlers to look for a name
        /// match with the CcsRegisterHandler element under the strXmlPath element</param>
        /// <returns>the found CcsRegisterDecoder or null if not found</returns>
        public CcsRegisterDecoder GetRegDecoder(string strXmlPath, CcsRegisterList listOfRegHandlers)
        {
            CcsRegisterDecoder foundDecoder = null;
            string fullPath = AppendSlashIfNecessary(strXmlPath);

            string strRegName = GetString(fullPath + "ConfigReg", "");
            string decoderName = GetString(fullPath + "DecoderName", "");
            CcsRegisterHandler foundReg = listOfRegHandlers.GetRegisterHandler(strRegName);
            if (foundReg != null)
            {
                foundDecoder = foundReg.GetDecoder(decoderName);
            }
            return foundDecoder;
        }

        /// <summary>
        /// traverses into the xml doc specified by strXmlPath and finds the "DecoderName"
        /// and retrieves the matching decoder from the specified register handler
        /// </summary>
        /// <param name="strXmlPath">the xpath expression for reading the
        /// "DecoderName" element in the xml doc</param>
        /// <param name="regHandler">the register handler to be searched for the decoder matching
        /// the register read value is reported using a matching decoder in this register</param>
        /// <returns>the found CcsRegisterDecoder or null if not found</returns>
        public CcsRegisterDecoder GetRegDecoder(string strXmlPath, CcsRegisterHandler regHandler)
        {
            string fullPath = AppendSlashIfNecessary(strXmlPath);

            string decoderName = GetString(fullPath + "DecoderName", "");
            return regHandler.GetDecoder(decoderName);
        }
        /// <summary>
        /// Traveses into the xml doc specified by strXmlElementName and finds all
        /// RegDecoder elements and retrieves their string value and uses that to match
        /// the decoder defineded in the xml doc from the lis of CcsRegisterDecoders
        /// specified in the inputted list
        /// </summary>
        /// <param name="strXmlElementName">Xpath expression specifying the parent xml node 
        /// of the RegDecoder elements in the xml doc</param>
        /// <param name="regHdlr">the CcsRegisterHandler object to add the matching
        /// read decoders to</param>
        /// <param name="listOfDecodersForThisRegister">the list of decoders for this register
        /// that will be used to match the specified decoders in the xml doc to verify
        /// that they can be supported in this FT... for each decoder that is found in
        /// this list that matches the name of the decoder read in the xml doc, it will
        /// be added to the specified register handler</param>
        public bool ReadListOfDecodersForThisRegister(string strXmlElementName,
                                                CcsRegisterHandler regHdlr,
                                                ArrayList listOfDecodersForThisRegister)
        {
            bool result = false;
            bool anyMissing = false;
            string strName = "";
            string strValue = "";
            
            XPathNodeIterator iterator = null;
            string exampleExpr = strXPathQueryRoot + strXmlElementName;
            if ((exampleExpr.Length > 0) && (!exampleExpr.EndsWith("/")))
            {
                exampleExpr += "/";
            }
            iterator = XPathNav.Select(exampleExpr + "RegDecoder");
            while (iterator.MoveNext())
            {
                XPathNavigator nav2 = iterator.Current.Clone();
                strValue = nav2.Value;
                strName = strValue.Trim().ToLower();
                result = false;

                foreach (CcsRegisterDecoder decoder in listOfDecodersForThisRegister)
                {
                    if (decoder.Name.Trim().ToLower().Equals(strName))
                    {
                        result = true;
                        regHdlr.ListOfDecoders.Add(
                            new CcsRegisterDecoder(regHdlr, decoder));
                        CcsMemoryServerMgr.TraceLog(false,
                            System.Diagnostics.TraceLevel.Info,
                            false,
                            "RegisterDecoder " + strValue + " added to register " + regHdlr.Name,
                            "CcsRegisterList xml constructor",
                            null, "");
                        break;
                    }
                }
                if (!result)
                {
                    anyMissing = true;
                    CcsMemoryServerMgr.TraceLog(true,
                        System.Diagnostics.TraceLevel.Error,
                        false,
                        "Error reading xml file for register " + regHdlr.Name
                        + ": could not find decoder " + strValue,
                        "CcsXmlHelper.ReadListOfDecodersForThisRegister", null, "");
                }
            }
            return result && !anyMissing;
        }

        /// <summary>
        /// adds a slash if necessary to make sure that the xpath expression is valid
        /// </summary>
        /// <param name="strPath">the xPath expression to check for a forward slash at the end</param>
        /// <returns>the resultant xPath expression that is guaranteed to have a forward slash</returns>
        public string AppendSlashIfNecessary(string strPath)
        {
            string result = strPath;
            if ((strPath.Length > 0) && (!strPath.EndsWith("/")))
            {
                result += "/";
            }
            return result;
        }

        /// <summary>
        /// gets a long value from a string... will handle the "0x" prefix if present and
        /// will tranlate the string into a hex number and return it as an integer
        /// </summary>
        /// <param name="value">the string to convert to an integer</param>
        /// <param name="defaultValue">the value to return if the string is empty</param>
        /// <returns></returns>
        public long GetLongFromString(string value, long defaultValue)
        {
            long result = defaultValue;

            if (value.Length > 0)
            {
                int index = value.IndexOf("0x", 0, value.Length);
                if (index >= 0)
                {
                    // get the hex digits and parse as hex...
                    value = value.Substring(index + 2);
                    result = long.Parse(value,
                            System.Globalization.NumberStyles.HexNumber | System.Globalization.NumberStyles.AllowHexSpecifier);
                }
                else
                {
                    result = long.Parse(value);
                }
            }
            return result;
        }


        /// <summary>
        /// helps with overriding the current xml nav position to a specific element
        /// specified by that element's attribute name and value... intended to be used
        /// when the xml node has a path that is difficult to make a valid xPath expression
        /// for... uses the specified xPath expression to find all matching elements and 
        /// evaluates each one to see if the attribute matches the specified value... when
        /// it finds a match, it sets the current xml nav location to that element
        /// </summary>
        /// <param name="strXPath">the xPath expression to use to find a list of matching
        /// elements to check attributes on</param>
        /// <param name="strAttrName">the name of the attribute to check in the matching list
        /// of elements</param>
        /// <param name="attrValue">the attribute value to check for in the matching list
        /// of elements to find</param>
        /// <param name="newNav">the matching Xml nav object to override the current position to</param>
        /// <returns>true if a match was found</returns>
        public bool NavTo(string strXPath, string strAttrName, string attrValue,
            out XPathNavigator newNav)
        {
            bool result = false;
            newNav = null;

            string strValue = attrValue.Trim();
            XPathNodeIterator iterator = null;
            string value = "";

            string strSearch = strXPath;
            if (strSearch.EndsWith("/"))
            {
                strSearch = strSearch.Substring(0, strSearch.Length - 1);
            }
            // override the xPath to a different point in the xml doc
            try
            {
                iterator = xPathNav.Select(strSearch);
                //look for matching xml nodes that match the xPath and also evaluate the
                // specified attribute query
                while ((iterator.MoveNext()) && (!result))
                {
                    // since this node is temporary, we want it to exist past the
                    // scope of this procedure...
                    newNav = iterator.Current.Clone();

                    value = newNav.GetAttribute(strAttrName, "");
                    if (value.Trim().Equals(strValue))
                    {
                        result = true;
                    }
                }
            }
            catch (Exception e)
            {
                CcsMemoryServerMgr.TraceLog(false,
                                                System.Diagnostics.TraceLevel.Error,
                                                false,
                                                "Exception searching for " + strXPath + ", attr: " +
                                                strAttrName + " = " + attrValue,
                                                "CcsXmlDeviceInfoHandler.NavTo",
                                                e, "");
            }
            return result;
        }

        /// <summary>
        /// helps with overriding the current xml nav position to a specific element
        /// specified by that element's attribute name and value... intended to be used
        /// when the xml node has a path that is difficult to make a valid xPath expression
        /// for... uses the specified xPath expression to find all matching elements and 
        /// evaluates each one to see if the attribute matches the specified value... when
        /// it finds a match, it sets the current xml nav location to that element
        /// </summary>
        /// <param name="strXPath">the xPath expression to use to find a list of matching
        /// elements to check attributes on</param>
        /// <param name="strAttrName">the name of the attribute to check in the matching list
        /// of elements</param>
        /// <param name="attrValue">the attribute value to check for in the matching list
        /// of elements to find</param>
        /// <param name="newNav">the matching Xml nav object to override the current position to</param>
        /// <returns>true if a match was found</returns>
        public bool NavTo(string strXPath, string strAttrName, long attrValue,
            out XPathNavigator newNav)
        {
            return NavTo(strXPath, strAttrName, attrValue.ToString(), out newNav);
        }
    }

    /// <summary>
    /// used by the CcsMemoryServerMgr reading an xsd and populating CcsTargetInfo objects...
    /// before actually parsing the xml contents with the XmlDocument class, it must fully
    /// qualify each doc's path so that xpath subqueries in each of the files includes the fully
    /// qualified path... therefore, the xsd must go out of its way to fully qualify the path to
    /// each of the devices xml file, and during the xml doc read, we use the full path to 
    /// replace the relative path so that subqueries in that doc can make it back to the xsd
    /// using a full xpath...
    ///    below is an example... the following xsd snippet indicates that, within the xsd, we must
    /// reference the file "CcsSupportXml/ConfigPortSpecificXml/CcsMemoryServer_DM6446.DeviceInfo.xml"...
    /// 
    /// <xsd:element ref="Device" minOccurs="1" maxOccurs="1">
    ///		<xsd:element name="DeviceInfoXml" type="xsd:string">
    ///			<xsd:annotation>
    ///				<xsd:appinfo>CcsSupportXml/ConfigPortSpecificXml/CcsMemoryServer_DM6446.DeviceInfo.xml</xsd:appinfo>
    ///			</xsd:annotation>
    ///		</xsd:element>
    ///	</xsd:element>
    ///	
    /// in order for any subquery within the CcsMemoryServer_DM6446.DeviceInfo.xml to find the
    /// portion of the xsd above, then it must point to the relative path instead, and the expression
    /// must be changed at the time of the xml doc read to the full path... this class provides
    /// provide the "BaseURI" override to handle the transition...
    ///    THE FOLLOWING IS AN EXAMPLE FROM CcsMemoryServerConfig.xml, and demonstrates a 
    /// subquery in one of the imported child xml configuration files that references back
    /// to the xsd... specifically, it finds all of the "CcsMemoryHandler" elements under
    /// "Devices" and checks the "Canonical Type" attribute for "MemCopy" and if so, adds
    /// that device to the list of memory handlers capable of being source memory to be
    /// copied from during h/w reset...
    /// 
    /// the following xpath works to find all of the CcsMemoryHandler elemnets defined in
    /// this xml file located in CcsSupportXml/CcsMemoryServerXmlPort/CcsMemoryServerConfig.xml:
    ///     /descendant::CcsMemoryServerConfig/descendant::CcsXmlPortSpecificSection/
    ///     descendant::DeviceInfoXml[ @href="CcsMemoryServer_DM6446.DeviceInfo.xml" ]/
    ///     descendant::Device/descendant::CcsMemoryHandler
    ///     
    /// which is a full xpath that starts with the top-level xml unique element name defined in the
    /// xsd, called "CcsMemoryServerConfig", and then finds all descendants of that element called
    /// "CcsXmlPortSpecificSection", and then finds the element called "DeviceInfoXml" that has an
    /// "href" parameter defined... the href has "CcsMemoryServer_DM6446.DeviceInfo.xml" in its
    /// value, which is the unique name for the import doc, so the next check is for 
    /// all of the "Device" elements that are children of the element "DeviceInfoXml" that has the correct
    /// "href"... and finally, all of the "CcsMemoryHandler" elements underneath that matching
    /// "Device" element and matching "href" are resolved...
    ///    **the xsd should no longer define the full path in the import .. thus it won't work in the
    /// xpath sub query above for the "DeviceInfoXml" element to read the full path in the "href", it
    /// will only have the relative path, which won't match; so to override this behavior, and support
    /// the full path in the "href" of the xsd to find child xml import doc, the following override was introduced
    /// 
    /// EXAMPLE 2: the following internally-called xpath works to find the "RegisterDecoder" element
    /// "Break_StatusReg_RevA" defined in the "CcsMemoryServerConfig/CcsXmlPortSpecificSection/
    /// DeviceInfoXml/Device/ControlMemList/CcsMemoryHandler/ListOfUserSpecifiedRegHandlers/RegisterDecoder"
    ///     <xsd:element name="RegisterDecoder" type="CcsMemoryServer.TargetAbstractionClasses.CcsRegisterDecoder">
    ///		    <xsd:annotation>
    ///			    <xsd:appinfo >
    ///			        CcsSupportXml/CcsMemoryServerXmlPort/CcsMemoryServerConfig.xml#xpointer(/CcsMemoryServerConfig/CcsXmlPortSpecificSection/DeviceInfoXml/Device/ControlMemList/CcsMemoryHandler/ListOfUserSpecifiedRegHandlers/RegisterDecoder[@Name="Break_StatusReg_RevA"])
    ///                 </xsd:appinfo>
    ///			</xsd:annotation>
    ///		</xsd:element>
    ///     
    /// breaking the xpoint up, we want to notice a few things... the document is qualified with the path
    /// to CcsMemoryServerConfig.xml, which is the fully qualified path from the root on the server... now,
    /// we establish an xpointer...
    /// the xpointer is just the element defintion that came from the "inserted" xml document specified before
    /// the xpointer... the xpointer itself is formatted as an xpath, but contains things within it that
    /// is normally expressed in javascript... for example, there are single and double quotes, and ampersands
    /// that are included... becuase they are special xml keywords, am not sure if they can be used directly
    /// like I indicated them below... for this example, the
    /// definition of the xpointer is as such:
    /// #xPointer(/CcsMemoryServerConfig/ ... the pound sign with the word xpointer are keywords that tell
    /// xpath as special definitions, then the string immediately following it indicate the parent element...
    /// /CcsMemoryServerConfig/CcsXmlPortSpecificSection/descendant::DeviceInfoXml[ @href="CcsMemoryServer_DM6446.DeviceInfo.xml" ]/
    ///     descendant::Device/descendant::CcsMemoryHandler
    ///     RegisterDecoder[@Name="Break_StatusReg_RevA"])
    ///     
    /// ... the .Net implementation can't handle that the xpointer contains a full uri to the xml file (like a full HTTP link), so
    /// we need to use the "BaseUri" override indicated below to translate the "full" xml doc back to a relative file to be
    /// used in the inserted xml document... this will enable the subsequent Xpointer lookup to be successful...
    ///     finally, you will notice the last sub query "RegisterDecoder[@Name="Break_StatusReg_RevA"])" that uses
    /// attributes to enable the query to find a unique register decoder defined in the inserted xml document... all
    /// that to say, with the information in here, we can resolve the element value specified in the the
    /// inserted xml document called "CcsMemoryServerConfig.xml" and complete all xml validations out to the
    /// lowest granularity level defined in the xsd!!
    /// 
    /// **if we didn't handle this differences between referencing the xml from the forward echo query's perspective be
    /// vs the backwards echo query from the ".xsd" perspective, then we'd have to include the "full" xml filename
    /// all throughout the imported xml configuration files so that subqueries could be routed correctly...
    /// </summary>
    public class CcsXmlTextReader : XmlTextReader
    {
        string memoryServerXmlPath = null;
        
        public CcsXmlTextReader(System.IO.FileStream fileStream, string memoryServerXmlPath)
            :base(fileStream)
        {
            this.memoryServerXmlPath = memoryServerXmlPath;
        }

        public override string BaseURI
        {
            get
            {
                return memoryServerXmlPath;
            }
        }
    }
}
