// CcsMemoryAnalyzerDirtyBits.cs
//


namespace CcsMemoryServer.MemoryAnalyzers
{
  public class CcsMemoryAnalyzerDirtyBits : CcsMemoryAnalyzerCacheLineState, ICcsMemoryAnalyzer
  {
    public CcsMemoryAnalyzerDirtyBits()
    {
      ShortDescription = "Dirty Cache Lines";
      LongDescription = "Highlights cached memory addresses that have been marked as dirty";
      // This analyzer starts enabled by default, unlike the LRU analyzer.
      IsEnabledByDefault = true;   // yes need it by default

      // initialize the base class
      StrAnalysisResultPreamble = "";
    }

    public override bool IsAdrsToBeHighlighted(CcsMemoryServer.MemoryAttributeHandlers.CcsMemoryTypeDescriptor memType, long adrs)
    {
      bool itIs = false;

      // The involvement check runs first and requires a non-null CacheTagRamHandler.
      // Short-circuiting therefore keeps IsCacheLineDirty from being called on a missing handler
      // or on a disabled cache.
      if (IsMemTypeInvolvedInAnalysis(memType) && memType.IsCacheEnabled && memType.CacheTagRamHandler.IsCacheLineDirty(adrs))
      {
        itIs = true;
      }

      return (itIs);
    }

    public override bool IsMemTypeInvolvedInAnalysis(CcsMemoryServer.MemoryAttributeHandlers.CcsMemoryTypeDescriptor memType)
    {
      bool itIs = false;

      // A level qualifies only when its tag RAM can be decoded, it has a tag-RAM handler, and that
      // handler can read dirty bits.
      if (memType.IsCacheTagRamDecodingSupported && memType.CacheTagRamHandler != null && memType.CacheTagRamHandler.IsCacheDirtyBitAccessible)
      {
        itIs = true;
      }
      return (itIs);
    }

  } // class
} // namespace CcsMemoryServer.MemoryAnalyzers
