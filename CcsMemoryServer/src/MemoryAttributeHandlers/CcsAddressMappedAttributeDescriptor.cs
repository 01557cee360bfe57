// CcsAddressMappedAttributeDescriptor.cs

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
  /// Describes one flag of an address-mapped attribute: its text, its property name, and the
  /// register decoder that pulls the flag out of a configuration register value.
  /// </summary>
  public class CcsAddressMappedAttributeDescriptor
  {
    public CcsAddressMappedAttributeDescriptor(object owner, string strXPathQueryRoot, XPathNavigator xPathNav, CcsRegisterHandler regHdlr)
    {
      this.owner = owner;

      // Description and PropertyName are read from the XML node at the query root, with empty
      // strings as defaults.
      CcsXmlHelper xmlHelper = new CcsXmlHelper(strXPathQueryRoot, xPathNav);
      description = xmlHelper.GetString("Description", "");
      propertyName = xmlHelper.GetString("PropertyName", "");
      // The decoder is looked up under an empty name in the given register handler. Its owner
      // becomes ConfigReg.
      decoder = xmlHelper.GetRegDecoder("", regHdlr);
      if (decoder != null)
      {
        configReg = decoder.Owner;
      }
      else
      {
        // When no decoder is found, ConfigReg and Decoder stay null and an error trace is written.
        // CcsAddressMappedAttributeHandler.GetSummaryText skips such a flag.
        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Error, false,
          "Could not find decoder object in " + strXPathQueryRoot
          + " for PropertyName " + this.PropertyName
         + ", regHdlr :" + regHdlr.Name,
          "CcsAddressMappedAttributeDescriptor constructor");
      }
    }

    /// <summary>
    /// The object that built this descriptor. CcsAddressMappedAttributeHandler passes itself.
    /// </summary>
    object owner = null;
    string description = "";
    string propertyName = "";

    CcsRegisterHandler configReg = null;
    CcsRegisterDecoder decoder = null;
    /// <summary>
    /// Set after construction by CcsAddressMappedAttributeHandler, to the checkbox property that it
    /// adds to its property bag for this flag.
    /// </summary>
    CcsPropertySpec propertySpec = null;
    
    public Object Owner
    {
      get { return owner; }
    }

    public String Description
    {
      get { return description; }
      set { description = value; }
    }
    public String PropertyName
    {
      get { return propertyName; }
      set { propertyName = value; }
    }

    public CcsRegisterHandler ConfigReg
    {
      get { return configReg; }
      set { configReg = value; }
    }
    public CcsRegisterDecoder Decoder
    {
      get { return decoder; }
      set { decoder = value; }
    }

    public CcsPropertySpec PropertySpec
    {
      get { return propertySpec; }
      set { propertySpec = value; }
    }
    
  }
}
