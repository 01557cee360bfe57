// CcsMemoryAnalyzerList.cs
//

using System;
using System.Collections;
using System.Xml.XPath;

namespace CcsMemoryServer.MemoryAnalyzers
{
  /// <summary>
  /// Holds the analyzers usable on the current target. It offers indexed access plus two ways to
  /// enumerate: a snapshot enumerator and its own cursor.
  /// </summary>
  public class CcsMemoryAnalyzerList : IEnumerable, IEnumerator
  {
    public CcsMemoryAnalyzerList(CcsMemoryServerClass owner, CcsTargetHandler target)
    {
      this.owner = owner;
      this.target = target;

      analyzerList = new ArrayList(); // empty to begin
      // The list is filled immediately, so a new instance already holds every analyzer that can be
      // enabled.
      Init();
    }
    
    public ICcsMemoryAnalyzer this[ushort analyzerIndex]
    {
      get
      {
        // The index is unsigned, so only indexes at or above Count need rejecting.
        if (analyzerIndex >= analyzerList.Count)
          throw new IndexOutOfRangeException();
        return (analyzerList[analyzerIndex] as ICcsMemoryAnalyzer);
      }
    }

    public int Count
    {
      get { return (analyzerList.Count); }
    }

    public void Init()
    {
      ICcsMemoryAnalyzer analyzer = null;
      // Init clears the list first, so calling it again rebuilds the list instead of appending
      // duplicates.
      analyzerList.Clear();

      // add analyzers to list scan for ones that can be enabled in this target config'al environment
      analyzer = new CcsMemoryAnalyzeProgramDifferences();
      // Each analyzer is configured with the owner's Target before CanBeEnabled is read, because
      // that check needs the target and server. Analyzers that cannot be enabled are dropped, and
      // the rest keep this fixed order.
      analyzer.Config(owner.Target, owner);
      if (analyzer.CanBeEnabled)
      {
        analyzerList.Add(analyzer);
      }

      analyzer = new CcsMemoryAnalyzeDataDifferences();
      analyzer.Config(owner.Target, owner);
      if (analyzer.CanBeEnabled)
      {
        analyzerList.Add(analyzer);
      }
      
      analyzer = new CcsMemoryAnalyzerDirtyBits();
      analyzer.Config(owner.Target, owner);
      if (analyzer.CanBeEnabled)
      {
        analyzerList.Add(analyzer);
      }

      analyzer = new CcsMemoryAnalyzerLRU();
      analyzer.Config(owner.Target, owner);
      if (analyzer.CanBeEnabled)
      {
        analyzerList.Add(analyzer);
      }
    } // Init

    public void Add(ICcsMemoryAnalyzer analyzerObj)
    {
      analyzerList.Add(analyzerObj);
    } // Add

    public void Remove(ICcsMemoryAnalyzer analyzerObj)
    {
      analyzerList.Remove(analyzerObj);
    } // Remove

    public void Clear()
    {
      analyzerList.Clear();
    } //clear

    public void Reset()
    { currentIndex = -1; }

    public object Current
    {
      get
      {
        object retVal = null;
        // Returns null when the cursor is at or past the end.
        if (analyzerList.Count > currentIndex)
        {
          retVal = analyzerList[currentIndex];
        }
        return (retVal);
      }
    }

    public bool MoveNext()
    {
      bool retVal = false;
      // Advances only while another element exists, so a new cursor starting at -1 first moves to
      // index 0.
      if (currentIndex + 1 < analyzerList.Count)
      {
        currentIndex++;
        retVal = true;
      }
      return (retVal);
    }
    public IEnumerator GetEnumerator()
    {
      Reset();
      // Enumerates a shallow copy of the list, so adding or removing analyzers during a foreach
      // does not invalidate the loop.
      return ((ArrayList)analyzerList.Clone()).GetEnumerator();
    }
    #region private member variables
    ArrayList analyzerList;
    CcsMemoryServerClass owner;
    CcsTargetHandler target;
    /// <summary>
    /// -1 places the cursor before the first element.
    /// </summary>
    int currentIndex = -1;
    #endregion // private member variables
  }

} // namespace
