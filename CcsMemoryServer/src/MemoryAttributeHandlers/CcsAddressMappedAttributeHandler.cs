// CcsAddressMappedAttributeHandler.cs

using System;
using System.Diagnostics;
using System.Text;
using System.Xml.XPath;
using CcsMemoryServer.MemoryRegionClassesAndInterfaces;
using CcsMemoryServer.XmlHandlers;
using CcsMemoryServer.TargetAbstractionClasses;
using SeltaRia;

namespace CcsMemoryServer.MemoryAttributeHandlers
{
  /// <summary>
  /// This class reads attributes from the configuration XML file and creates properties, which are
  /// listed in a CcsPropertyBag. These properties and their values can then be displayed in a
  /// property control to allow for changes.
  /// </summary>
  public class CcsAddressMappedAttributeHandler
  {
    CcsMemoryTypeDescriptor owner = null;
    String nameOfAttribute = "";
    String description = "";
    Int64 pageSizeInMAUs = 1024;
    string registerName = "";
    CcsRegisterHandler registerHdlr = null;
    Int64 globalAddressMask = 0;
    //
    CcsRegisterHandler regHdlrGlobalAdrsSpaceId = null;
    CcsRegisterDecoder regDecoderGlobalAdrsSpaceId = null;
    System.Collections.ArrayList listOfAttributes = null;
    CcsPropertyBag propertyBag = null;

    #region Construction

    public CcsAddressMappedAttributeHandler(CcsMemoryTypeDescriptor owner, string strPropertyCategoryName, String strXPathQueryRoot, XPathNavigator xPathNav, CcsRegisterList listOfRegHandlers)
    {
      CcsXmlHelper xmlHelper = new CcsXmlHelper(strXPathQueryRoot, xPathNav);

      // constructor parameters
      this.owner = owner; // cannot be null!
      nameOfAttribute = xmlHelper.GetString("Name", "");
      description = xmlHelper.GetString("Description", "");
      registerName = xmlHelper.GetString("ConfigReg", "");
      registerHdlr = listOfRegHandlers.GetRegisterHandler(registerName);
      listOfAttributes = new System.Collections.ArrayList();

      if (registerHdlr != null)
      {
        pageSizeInMAUs = xmlHelper.GetLong("PageSizeInMAUs", 1024);
        globalAddressMask = xmlHelper.GetLong("GlobalAddressMask", 0);

        // from the memory type pages node
        string regNameGlobalAdrsSpaceId = xmlHelper.GetString("GlobalAddressSpaceIdBits/ConfigReg", "");
        string decoderNameGlobalAdrsSpaceId = xmlHelper.GetString("GlobalAddressSpaceIdBits/DecoderName", "");

        if (regNameGlobalAdrsSpaceId.Length > 0 && decoderNameGlobalAdrsSpaceId.Length > 0)
        {
          regHdlrGlobalAdrsSpaceId = listOfRegHandlers.GetRegisterHandler(regNameGlobalAdrsSpaceId);
          regDecoderGlobalAdrsSpaceId = (regHdlrGlobalAdrsSpaceId != null) ? regHdlrGlobalAdrsSpaceId.GetDecoder(decoderNameGlobalAdrsSpaceId) : null;
        }

        // get the number of sub-units (Flags in the xml file)
        int numFlags = xmlHelper.GetInt("NumFlags", 0);

        // create a property bag
        propertyBag = new CcsPropertyBag(nameOfAttribute);

        // now create individual decoders that decode the config register by calling the CcsXmlHelper method
        CcsAddressMappedAttributeDescriptor attrDescriptor = null;
        if (numFlags > 0)
        {
          XPathNavigator newNav = null;
          for (int i = 0; i < numFlags; i++)
          {
            if (xmlHelper.NavTo("Flag", "index", i, out newNav))
            {
              attrDescriptor = new CcsAddressMappedAttributeDescriptor(this, "", newNav, registerHdlr);
              listOfAttributes.Add(attrDescriptor);

              // also add the corresponding property to the bag
              attrDescriptor.PropertySpec = propertyBag.AddCheckBox(
                0x0,  // category
                attrDescriptor,  // owner
                attrDescriptor.PropertyName,  // attribute name
                attrDescriptor.PropertyName+" status", // property display name
                strPropertyCategoryName, // property browser display category
                attrDescriptor.Description,
                false, // default is false for now
                "true",
                "false",
                true,   // allow edits for now
                null        // no event handler needed -- cross-event act only
                );
            } // for each flag
          }
        } // numFlags > 0
        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false,
          this.ToString(), "CcsAddressMappedAttributeHandler constructor");
      } // register handler not null
      else
      {
        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Warning, false,
          "Did not find valid config register in xml path " + strXPathQueryRoot +
          " for memory type " + owner.Name,
          "CcsAddressMappedAttributeHandler constructor");
      }
    } // ctor
    #endregion // Construction

    #region Properties

    public CcsMemoryTypeDescriptor Owner
    {
      get { return owner; }
      set { owner = value; }
    }
    public String NameOfAttribute
    {
      get { return nameOfAttribute; }
      set { nameOfAttribute = value; }
    }
    public String Description
    {
      get { return description; }
      set { description = value; }
    }

    public Int64 PageSizeInMAUs
    {
      get { return pageSizeInMAUs; }
      set { pageSizeInMAUs = value; }
    }

    public String RegisterName
    {
      get { return registerName; }
      set { registerName = value; }
    }

    public CcsRegisterHandler RegisterHdlr
    {
      get { return registerHdlr; }
      set { registerHdlr = value; }
    }

    public Int64 GlobalAddressMask
    {
      get { return globalAddressMask; }
      set { globalAddressMask = value; }
    }
    public Int64 GlobalAddressSpaceIds
    {
      get 
      {
        long theRetVal = 0;
        if (regDecoderGlobalAdrsSpaceId != null)
        {
          theRetVal = regDecoderGlobalAdrsSpaceId.Decode();
        }
        return (theRetVal);
      }
    }

    public System.Collections.ArrayList ListOfAttributes
    {
      get { return listOfAttributes; }
    }
    
    public CcsPropertyBag PropertyBag
    {
      get { return propertyBag; }
    }

    #endregion // Properties

    #region Methods

    public bool IsAdrsInScope(Int64 adrs)
    {
      bool adrsInScope = false;
      Int64 maskedAdrs = adrs & globalAddressMask;
      if (maskedAdrs == 0 || maskedAdrs == GlobalAddressSpaceIds)
      {
        adrsInScope = owner.IsAdrsInThisMemoryType(adrs);
      }
      return (adrsInScope);
    }

    /// <summary>
    /// this method will get the register value for this address from the saved register context.
    /// </summary>
    public bool GetRegisterValueForAdrs(Int64 adrs, out Int64 regValue)
    {
      int index = 0;
      bool retVal = false;
      regValue = 0;
      if (registerHdlr != null && IsAdrsInScope(adrs))
      {
        // offset is the address within the configReg's range of pages
        long offsetAdrs = adrs & (~globalAddressMask);

        // regTargetStartOfPageAdrs is the address of the first register's page
        long regTargetStartOfPageAdrs = this.Owner.StartAddress;
        long regTargetEndOfPageAdrs = regTargetStartOfPageAdrs;
        for (int i = 0; i < registerHdlr.NumRegistersInSet; i++)
        {
          // make boundary flush with (after) the target end of the current page 
          regTargetEndOfPageAdrs = regTargetStartOfPageAdrs + PageSizeInMAUs;
          if (offsetAdrs >= regTargetStartOfPageAdrs && offsetAdrs < regTargetEndOfPageAdrs)
          {
            retVal = true;
            index = i;
            regValue = registerHdlr.ContextSaveValues[i];
            break;
          }
          else
          {
            regTargetStartOfPageAdrs += PageSizeInMAUs;
          }
        } // for each register in set
        if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose &&
          (CcsMemoryServerMgr.VerboseTraceMinAdrs <= adrs &&
          CcsMemoryServerMgr.VerboseTraceMaxAdrs >= adrs))
        {
          if (retVal)
          {
            CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false,
              "Register Name: " + registerHdlr.Name + ", index = " +
              index.ToString() + ", regValue = 0x" + regValue.ToString("X") +
              " for adrs 0x" + adrs.ToString("X"),
              "CcsAddressMappedAttributeHandler.GetRegisterValueForAdrs");
          }
        }
      }
      return (retVal);
    }

    public bool UpdateProperties(Int64 adrs)
    {
      Int64 configReg;
      bool retVal = GetRegisterValueForAdrs(adrs, out configReg);
      try
      {
        if (retVal)
        {
          // for each attribute, get its' decoder, and decode the reg
          // update the property with the decoded value
          CcsAddressMappedAttributeDescriptor lcAttr = null;
          foreach (CcsPropertySpec prop in this.PropertyBag.Properties)
          {
            lcAttr = prop.TagObject as CcsAddressMappedAttributeDescriptor;
            // set the property value
            prop.Value = lcAttr.Decoder.Decode(configReg);
          } // foreach property spec
        } // regvalue for adrs was retrieved
      } // try
      catch (Exception e)
      {
        CcsMemoryServerMgr.TraceLog(
          false, TraceLevel.Error, false,
          "Exception while updating AddressMappedAttribute properties for adrs 0x" + adrs.ToString("X"),
          "CcsAddressMappedAttributeHandler.UpdateProperties", e);
      }

      return (retVal);
    }

    /// <summary>
    /// This method will get reg values for adr and examine attributes and return a summary text string
    /// </summary>
    public string GetSummaryText(Int64 adrs)
    {
      string s = "";
      Int64 attrValue = 0;
      Int64 regVal = 0;

      try
      {
        bool isFound = GetRegisterValueForAdrs(adrs, out regVal);
        if (isFound && ListOfAttributes != null)
        {
          foreach (CcsAddressMappedAttributeDescriptor attr in ListOfAttributes)
          {
            if (attr != null && attr.PropertySpec != null && attr.Decoder != null)
            {
              attrValue = attr.Decoder.Decode(regVal);
              if (attrValue != 0)
              {
                s += attr.PropertyName + " ";
              }
            }
          } // foreach

          if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose &&
            (CcsMemoryServerMgr.VerboseTraceMinAdrs <= adrs &&
            CcsMemoryServerMgr.VerboseTraceMaxAdrs >= adrs))
          {
            CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false,
              "Attr Name: " + NameOfAttribute + ", summary text = " + s,
              "CcsAddressMappedAttributeHandler.GetSummaryText");
          }

        }
      } // try
      catch (Exception e)
      {
        CcsMemoryServerMgr.TraceLog(
          false, TraceLevel.Error, false,
          "Exception while getting summary for adrs 0x" + adrs.ToString("X"),
          "CcsAddressMappedAttributeHandler.GetSummaryText", e);
      }
      return (s);
    } // GetSummaryText

    public override string ToString()
    {
      string retVal = "CcsAddressMappedAttributeHandler " + NameOfAttribute +
        ": ConfigReg = " + registerName +
          "[";
      foreach (CcsAddressMappedAttributeDescriptor attr in listOfAttributes)
      {
        retVal += attr.PropertyName + " ";
      }
      retVal += "]";
      return (retVal);
    }

    #endregion // methods
  }
}
