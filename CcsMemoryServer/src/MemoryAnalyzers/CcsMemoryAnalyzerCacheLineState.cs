// CcsMemoryAnalyzerCacheLineState.cs
//

using System;

namespace CcsMemoryServer.MemoryAnalyzers
{
  /// <summary>
  /// Shared base for analyzers that highlight addresses by the state of their cache lines. Derived
  /// classes decide which cache levels qualify and what marks a given address.
  /// </summary>
  public abstract class CcsMemoryAnalyzerCacheLineState
  {
    /// <summary>
    /// Decides whether a cache level's tag-RAM information supports this analysis. It is used by
    /// CanBeEnabled, view selection and the highlighting scan.
    /// </summary>
    public abstract bool IsMemTypeInvolvedInAnalysis(CcsMemoryServer.MemoryAttributeHandlers.CcsMemoryTypeDescriptor memType);
    /// <summary>
    /// Decides, for one qualifying cache level, whether the cache line holding adrs has the state
    /// being analyzed.
    /// </summary>
    public abstract bool IsAdrsToBeHighlighted(CcsMemoryServer.MemoryAttributeHandlers.CcsMemoryTypeDescriptor memType, long adrs);

    // data members
    private string strAnalysisResultPreamble = "";
    private bool isEnabledByDefault = false;
    protected CcsMemoryServerClass ccsMemoryServer = null;
    protected CcsTargetHandler targetHdlr = null;
    protected string shortDescription = "Cache Line Status";
    protected string longDescription = "Highlights addresses that are cached and indicates the status of the cache lines (dirty, LRU)";
    
    // ctor
    public CcsMemoryAnalyzerCacheLineState()
    {
    }

    // accessor methods
    public string StrAnalysisResultPreamble
    {
      get { return strAnalysisResultPreamble; }
      set { strAnalysisResultPreamble = value; }
    }

    // these next two properties are set by the derived class
    public string ShortDescription
    {
      get { return (shortDescription); }
      set { shortDescription = value; }
    }

    public string LongDescription
    {
      get { return (longDescription); }
      set { longDescription = value; }
    }
    
    public string ToolTipText
    {
      get { return ("Check to enable this analyzer.  Uncheck to reduce display time"); }
    }

    // IAnalyzer interface methods
    public virtual void Config(CcsTargetHandler target, CcsMemoryServerClass memServer)
    {
      targetHdlr = target;
      ccsMemoryServer = memServer;
    }

    public bool IsEnabledByDefault
    {
      get { return isEnabledByDefault; }
      set { isEnabledByDefault = value; }
    }

    public virtual bool CanBeEnabled
    {
      get
      {
        // scan all pages for data type caches (can be multiple per page) and ask the derived object
        // if it is involved in the analysis.  If all are false, then can be enabled is false.
        // just one qualified type is sufficient to return true.
        bool enable = false;

        // Stops at the first cache level on any page that qualifies. Returns false only when no
        // page has a qualifying cache.
        for (short i=0; i<targetHdlr.Info.NumMemoryPages; i++)
        {
          CcsMemoryServer.MemoryAttributeHandlers.CcsMemoryHierarchyHandler hierHdlr = ccsMemoryServer.GetMemoryHierarchyHandler(i);
          foreach (CcsMemoryServer.MemoryAttributeHandlers.CcsMemoryTypeDescriptor memDescriptor in hierHdlr.ListOfTargetCaches)
          {
            if (IsMemTypeInvolvedInAnalysis(memDescriptor))
            {
              enable = true;
              break;
            }
          } // foreach memory type in hierarchy
          if (enable)
          {
            break;
          }
        } // foreach hierarchy

        return (enable);
      }
    }

    public virtual bool IsMemoryViewInvolvedInAnalysis(ushort viewIndex, short requestedMemPageNum)
    {
      bool isIncluded = false;
      CcsMemoryServer.MemoryAttributeHandlers.CcsMemoryHierarchyHandler hierHdlr = ccsMemoryServer.GetMemoryHierarchyHandler(requestedMemPageNum);
      // The view index selects the descriptor from the requested page's list of memory views. The
      // view is included only if that memory type qualifies.
      CcsMemoryServer.MemoryAttributeHandlers.CcsMemoryTypeDescriptor memDescriptor = hierHdlr.ListOfMemoryViews[viewIndex]
          as CcsMemoryServer.MemoryAttributeHandlers.CcsMemoryTypeDescriptor;
      if (IsMemTypeInvolvedInAnalysis(memDescriptor))
      {
        isIncluded = true;
      }
      return (isIncluded);
    }

    /// <summary>
    /// Returns true because the derived checks query each level's CacheTagRamHandler.
    /// </summary>
    public virtual bool IsCacheTagRamInfoNeededForAnalysis
    {
      get { return true; }
    }

    public virtual bool IsTargetMemoryPageInvolvedInAnalysis(short memPageNum, short requestedMemPageNum)
    {
      bool isIncluded = false;
      // Only the page being displayed takes part; pages in other address spaces are never scanned.
      if (memPageNum == requestedMemPageNum)
      {
        isIncluded = true;
      }
      return (isIncluded);
    }
    
    public virtual bool IsAdrsHighlightingRequired(long targetAdrs, 
      CcsMemoryRequestDescriptor req, out string analysisResult)
    {
      bool wasFound = false;
      short currentPageNum = req.TargetMemoryPageNumber;

      // The result starts with the preamble and is cleared again below if no level matches.
      analysisResult = StrAnalysisResultPreamble;
      CcsMemoryServer.MemoryAttributeHandlers.CcsMemoryHierarchyHandler hierHdlr = ccsMemoryServer.GetMemoryHierarchyHandler(currentPageNum);
      try
      {
        if (IsTargetMemoryPageInvolvedInAnalysis(currentPageNum, currentPageNum))
        {
          // only search the page being displayed
          foreach (CcsMemoryServer.MemoryAttributeHandlers.CcsMemoryTypeDescriptor memDescriptor in hierHdlr.ListOfTargetCaches)
          {
            // Each qualifying cache that marks the address appends its level name and a space. For
            // example, two matching levels A and B give "A B ".
            if (IsMemTypeInvolvedInAnalysis(memDescriptor) && IsAdrsToBeHighlighted(memDescriptor, targetAdrs))
            {
              wasFound = true;
              analysisResult += memDescriptor.LevelName + " ";
            }
          }
        }
      }
      catch (Exception e)
      {
        // An exception stops the scan and is logged. Any levels found before it are still
        // returned.
        ccsMemoryServer.LastError = targetHdlr.GetExceptionInfo(e);
        targetHdlr.LogException(e);
      }

      // An address with no match returns empty text rather than the bare preamble.
      if (!wasFound)
      {
        analysisResult = "";
      }
      return (wasFound);
    }
  }
}
