// CcsMemoryAnalysisDescriptor.cs

using CcsMemoryServer.MemoryAttributeHandlers;

namespace CcsMemoryServer.MemoryAnalyzers
{
  /// <summary>
  /// Holds one value read for an address at one memory level. CcsMemoryAnalyzeDifferences creates
  /// one for each level whose read succeeds, passing an empty StrInfo and a null TagObj, and then
  /// compares the DataValue fields across levels.
  /// </summary>
  public class CcsMemoryAnalysisDescriptor
  {
    long dataValue = 0;
    CcsMemoryTypeDescriptor memType = null;
    string strInfo = "";
    object tagObj = null;

    /// <summary>
    /// The constructor sets every field through its property, so a setter with logic added later
    /// would also apply at construction.
    /// </summary>
    public CcsMemoryAnalysisDescriptor(long dataValue, CcsMemoryTypeDescriptor memType, string strInfo, object tagObj)
    {
      this.DataValue = dataValue;
      this.MemType = memType;
      this.StrInfo = strInfo;
      this.TagObj = tagObj;
    }
    public long DataValue
    {
      get { return dataValue; }
      set { dataValue = value; }
    }

    public CcsMemoryTypeDescriptor MemType
    {
      get { return memType; }
      set { memType = value; }
    }

    public string StrInfo
    {
      get { return strInfo; }
      set { strInfo = value; }
    }

    public object TagObj
    {
      get { return tagObj; }
      set { tagObj = value; }
    }
    
  }
}
