// CcsMemoryAnalyzeDifferences.cs
//

using System;
using CcsMemoryServer.MemoryAttributeHandlers;

namespace CcsMemoryServer.MemoryAnalyzers
{
  /// <summary>
  /// Reports an address when the copies of it held at different levels of the memory hierarchy
  /// disagree. Derived classes pick data or program memory by setting primaryAddressSpaceId and the
  /// analyze flags.
  /// </summary>
  public class CcsMemoryAnalyzeDifferences: ICcsMemoryAnalyzer
  {
    public CcsMemoryAnalyzeDifferences()
    { }

    // private members
    CcsMemoryRequestDescriptor myReq = null;
    /// <summary>
    /// Stored and exposed through OwnersMemoryPageNum; nothing in this class reads it.
    /// </summary>
    short ownersMemoryPageNum = 0;
    /// <summary>
    /// Text placed before the first differing level name. Both derived analyzers set it to an empty
    /// string.
    /// </summary>
    string strAnalysisResultPreamble = "Different values in memory hierarchy:";
    bool isEnabledByDefault = false;

    // protected members
    protected CcsMemoryServerClass ccsMemoryServer = null;
    protected CcsTargetHandler targetHdlr = null;
    /// <summary>
    /// Page whose hierarchy CanBeEnabled inspects when the target has more than one memory page.
    /// </summary>
    protected short primaryAddressSpaceId = 0;
    /// <summary>
    /// analyzeDataMemory is tested before analyzeProgramMemory everywhere, so if both are true only
    /// data levels are counted or read.
    /// </summary>
    protected bool analyzeDataMemory = false;
    protected bool analyzeProgramMemory = true;
    protected string shortDescription = "Memory Differences";
    protected string longDescription = "Compares the contents of mapped memory with the value stored in cache and highlights addresses where the two are different";
    
    // public accessor methods
    public Int16 OwnersMemoryPageNum
    {
      get { return ownersMemoryPageNum; }
      set { ownersMemoryPageNum = value; }
    }

    public string StrAnalysisResultPreamble
    {
      get { return strAnalysisResultPreamble; }
      set { strAnalysisResultPreamble = value; }
    }

    public bool IsEnabledByDefault
    {
      get { return isEnabledByDefault; }
      set { isEnabledByDefault = value; }
    }

    // ICCsMemoryAnalyzer methods
    public virtual void Config(CcsTargetHandler target, CcsMemoryServerClass memServer)
    {
      // Config must run before CanBeEnabled or IsAdrsHighlightingRequired, because both use
      // ccsMemoryServer and targetHdlr, and the highlighting check also uses myReq.
      targetHdlr = target;
      ccsMemoryServer = memServer;
      // The request descriptor is created only once and is reused by every later highlighting
      // check, so calling Config again keeps the existing one.
      if (myReq == null)
      {
        myReq = ccsMemoryServer.TargetAccessRequestQueue.RequestDescriptorFactory.CreateInstance() as CcsMemoryRequestDescriptor;
      }
    }

    // the following two properties should be overridden in the derived class
    public virtual bool CanBeEnabled
    {
      get
      {
        CcsMemoryHierarchyHandler hierHdlr=null;
        int iCount = 0;
        bool canBeEnabled = false;
        // With several pages, the primary page's hierarchy needs at least two memory views. A
        // single view leaves nothing to compare against.
        if (targetHdlr.Info.NumMemoryPages > 1)
        {
          // multiple memory pages -> must use hierarchy of the primary memory page
          hierHdlr = ccsMemoryServer.GetMemoryHierarchyHandler(primaryAddressSpaceId);
          iCount = hierHdlr.ListOfMemoryViews.Count;
          if (iCount > 1)
            canBeEnabled = true;
        }
        else
        {
          // only one memory page -> just count the number of views
          hierHdlr = ccsMemoryServer.GetMemoryHierarchyHandler((short)0);
          // With one page, the levels of the analyzed kind on page 0 are counted instead. At least
          // two are needed, for example a cache and external memory, before a difference can
          // exist.
          foreach (CcsMemoryTypeDescriptor memType in hierHdlr.ListOfMemoryLevels)
          {
            if (analyzeDataMemory)
            {
              if (memType.IsDataMemory)
              {
                iCount++;
              }
            }
            else if (analyzeProgramMemory)
            {
              if (memType.IsProgramMemory)
              {
                iCount++;
              }
            }
          } // foreach
          if (iCount > 1)
            canBeEnabled = true;
        } // single memory page
        return canBeEnabled;
      } // CanBeEnabled property
    }

    /// <summary>
    /// Returns false because this analyzer compares data values read through the read handler and
    /// does not decode cache tags.
    /// </summary>
    public virtual bool IsCacheTagRamInfoNeededForAnalysis
    {
      get { return false; }
    }
    
    /// <summary>
    /// The requested page number is ignored. A page takes part whenever its hierarchy has at least
    /// one data level (or program level, for program analysis).
    /// </summary>
    public virtual bool IsTargetMemoryPageInvolvedInAnalysis(short memPageNum, short requestedMemPageNum)
    {
      bool memPageIncluded = false;
      int iCount = 0;
      // must make sure the hierarchy has at least one level
      //  that is data type (if requested) or program type (if requested)
      CcsMemoryHierarchyHandler hierHdlr = ccsMemoryServer.GetMemoryHierarchyHandler(memPageNum);
      foreach (CcsMemoryTypeDescriptor memType in hierHdlr.ListOfMemoryLevels)
      {
        if (analyzeDataMemory)
        {
          if (memType.IsDataMemory)
          {
            iCount++;
          }
        }
        else if (analyzeProgramMemory)
        {
          if (memType.IsProgramMemory)
          {
            iCount++;
          }
        }
      }
      if (iCount > 0)
      {
        memPageIncluded = true;
      }

      return (memPageIncluded);
    }

    public virtual bool IsMemoryViewInvolvedInAnalysis(ushort viewIndex, short requestedMemPageNum)
    {
      return true;
    }

    public virtual bool IsAdrsHighlightingRequired(long targetAdrs,
      CcsMemoryRequestDescriptor req, out string analysisResult)
    {
      bool wasFound = false;
      long dataItem = 0;
      short adrsSpaceId = 0; 
      //
      CcsMemoryHierarchyHandler hierHdlr =
        ccsMemoryServer.GetMemoryHierarchyHandler(req.TargetMemoryPageNumber);
      // Collects one CcsMemoryAnalysisDescriptor per level that held the address and was read
      // without error, in page order and then view order.
      System.Collections.ArrayList foundInLevels = new System.Collections.ArrayList();
      analysisResult = ""; // assume emptiness
      EnumGtiMemResult memAccessResult = EnumGtiMemResult.MemAccessNotAttempted;
      CcsMemoryAnalysisDescriptor anaDescriptor = null;
      try
      {
        // Every involved page is scanned, not just the displayed one, so levels from other address
        // spaces that map the address are also compared.
        for (adrsSpaceId = 0; adrsSpaceId < targetHdlr.Info.NumMemoryPages; adrsSpaceId++)
        {
          if (IsTargetMemoryPageInvolvedInAnalysis(adrsSpaceId, req.TargetMemoryPageNumber))
          {
            CcsCacheList hierViews = ccsMemoryServer.GetMemoryViewListForPage(adrsSpaceId);
            CcsMemoryRWHandler rwHandler = ccsMemoryServer.GetMemoryRWHandlerForPage(adrsSpaceId);

            // The shared request is reconfigured from the caller's request before each page's read
            // handler is configured with it.
            myReq.Config(this, null, req);
            rwHandler.Config(myReq);

            if (hierViews != null)
            {
              CcsMapClass map = null;
              CcsMemoryTypeDescriptor memType = null;
              // The loop starts at index 1, so the first view in each page's list is never read
              // here.
              for (ushort i=1; i<hierViews.Count; i++)
              {
                map = hierViews[i];
                memType = (map != null) ? map.MemoryTypeDescriptor : null;
                if (map != null && map.IsAdrsInMap((ulong)targetAdrs))
                {
                  if (analyzeDataMemory && memType.IsDataMemory ||
                      analyzeProgramMemory && memType.IsProgramMemory)
                  {
                    CcsAdrsRegion adrsRegion = (CcsAdrsRegion)map.FindAdrsRegionContainingAdrs((ulong)targetAdrs);
                    int hitCode = rwHandler.GetGtiMemoryHierarchyHitCode(targetAdrs, adrsRegion);
                    // A non-external level is read only when the hit code shares a bit with that
                    // level's read-enable flags. An external level is read only when the hit code
                    // equals the hierarchy's external-memory code. That code comes from the
                    // requested page's hierarchy, even while other pages are being scanned.
                    if (((memType.IsExternalMemory == false) &&
                      ((hitCode & memType.GtiMemHierarchyReadEnableFlags) != 0))
                      || ((memType.IsExternalMemory) && (hitCode == hierHdlr.GtiHitCodeForExternalMemory)))
                    {
                      // Restricts the read to this level's enable flags, so GetData returns the
                      // copy held at this level.
                      rwHandler.MemoryHierarchyReadEnableFlags = memType.GtiMemHierarchyReadEnableFlags;
                      long tempDataItem = 0;
                      dataItem = rwHandler.GetData(targetAdrs, adrsRegion, out tempDataItem, out memAccessResult);

                      if (memAccessResult == EnumGtiMemResult.NoError)
                      {
                        // record the relevant info in a descriptor object
                        anaDescriptor = new CcsMemoryAnalysisDescriptor(dataItem, memType, "", null);
                        // and add the descriptor obj to the list
                        foundInLevels.Add(anaDescriptor);
                      } // found data
                    } // found in hierarchy
                  }
                } // address is in map
              } // foreach memory type level
            }

          } // page is included in view
        } // for each page

        // The last level collected serves as the reference value. For example, with values 5, 5
        // and 7 the reference is 7, so the first two levels are both reported, giving "A, B" after
        // the preamble.
        if (foundInLevels.Count > 0)
        {
          ushort countOfDifferences = 0;
          // initialize target value for comparing memory hierarchies
          long targetValue = (foundInLevels[foundInLevels.Count - 1] as CcsMemoryAnalysisDescriptor).DataValue;
          foreach (CcsMemoryAnalysisDescriptor descriptor in foundInLevels)
          { 
            // A level that equals the reference adds nothing, so the result is empty and false
            // whenever all the levels agree or only one level was read.
            if (descriptor.DataValue != targetValue)
            {
              wasFound = true;
              if (countOfDifferences == 0)
              {
                // add preamble
                analysisResult = StrAnalysisResultPreamble;
              }
              else
              {
                // add comma
                analysisResult += ", ";
              }
              countOfDifferences++;

              // make negative values into unsigned 32-bit values
              long temp32bitValue = descriptor.DataValue;
              if (temp32bitValue < 0)
              {
                temp32bitValue = 0x0FFFFFFFF & temp32bitValue;
              }
              // Only the level name goes into the result text. The value itself is not included.
              analysisResult += descriptor.MemType.LevelName;
            }
          }
        }
      } // try
      catch (Exception e)
      {
        // Any exception in the scan is recorded in the server's LastError and logged. The method
        // then returns false unless differences had already been found.
        ccsMemoryServer.LastError = targetHdlr.GetExceptionInfo(e);
        targetHdlr.LogException(e);
      }
      return (wasFound);
    } // IsAdrsHighlightingRequired
    
    public string ShortDescription
    {
      get { return (shortDescription); }
      set { shortDescription = value;  }
    }

    public string LongDescription
    {
      get { return (longDescription); }
      set { longDescription = value; }
    }

    public string ToolTipText
    {
      // The tooltip text begins with the analyzer's short description.
      get { return (ShortDescription + ": Check to enable this analyzer.  Uncheck to reduce display time"); }
    }
  }
}
