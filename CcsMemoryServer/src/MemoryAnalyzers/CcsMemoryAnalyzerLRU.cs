// CcsMemoryAnalyzerLRU.cs
//

using System;

namespace CcsMemoryServer.MemoryAnalyzers
{
  public class CcsMemoryAnalyzerLRU : CcsMemoryAnalyzerCacheLineState, ICcsMemoryAnalyzer
  {
    public CcsMemoryAnalyzerLRU()
    {
      ShortDescription = "LRU Cache Lines";
      LongDescription = "Highlights cached memory addresses that have been marked as Least Recently Used";
      // This analyzer starts disabled by default.
      IsEnabledByDefault = false;  // not generally needed

      // initialize the base class
      StrAnalysisResultPreamble = "";
    }

    public override bool IsMemTypeInvolvedInAnalysis(CcsMemoryServer.MemoryAttributeHandlers.CcsMemoryTypeDescriptor memType)
    {
      bool itIs = false;

      // A level qualifies only when its tag RAM can be decoded, it has a tag-RAM handler, and that
      // handler supports LRU state.
      if (memType.IsCacheTagRamDecodingSupported && memType.CacheTagRamHandler != null && memType.CacheTagRamHandler.IsLruSupported)
      {
        itIs = true;
      }
      return (itIs);
    }

    public override bool IsAdrsToBeHighlighted(CcsMemoryServer.MemoryAttributeHandlers.CcsMemoryTypeDescriptor memType, long adrs)
    {
      Boolean itIs = false;

      // The involvement test comes first, so the LRU query runs only on a non-null handler and
      // only for an enabled cache.
      if (IsMemTypeInvolvedInAnalysis(memType) && memType.IsCacheEnabled &&
        memType.CacheTagRamHandler.IsCachedAdrsLeastRecentlyUsed(adrs))
      {
        itIs = true;
      }

      return (itIs);
    }

  } // class
} // namespace
