/*
 * Holds the tag RAM state of one cache line and turns it into display text, change-log lines and
 * XML elements; it also orders lines for sorting. Fields are filled by one of the two Config
 * overloads: one reads a CcsCacheLineDescriptor, the other copies another handler. Symbol handlers
 * are attached with AddSymbol and returned through their own Release when lists are cleared or
 * replaced. Validity is read through IsValid, which also depends on the memory type's
 * cache-enabled flag. The previous address's validity is derived from the change flags. Release
 * resets the object, marks it Released and raises OnRelease.
 */
using System;
using System.Collections;
using CcsMemoryServer;
using CcsMemoryServer.MemoryAttributeHandlers;
using CcsMemoryServer.TargetAbstractionClasses;
using CacheTagRamViewer.Factories;

namespace CacheTagRamViewer
{
  /// <summary>
  /// Id, Status, Release and the OnRelease event make up the factory-object side; Status moves from
  /// Created to Configured in Config and to Released in Release.
  /// </summary>
  public class CtrvCacheLineHdlr : IComparable, ICtrvFactoryObject
  {

    // --------- public methods, which include both get and set methods ----------- //
    #region public properties

    public bool IsDisplayable
    {
      get { return isDisplayable; }
      set { isDisplayable = value; }
    }

    public int GridRowNumber
    {
      get { return gridRowNumber; }
      set { gridRowNumber = value; }
    }

    public CcsMemoryTypeDescriptor MemType
    {
      get { return memType; }
    }

    public EnumCacheLineDescriptorChanges CacheLineChanges
    {
      get { return cacheLineChanges; }
      set { cacheLineChanges = value; }
    }

    public string StrCoreId
    {
      get
      {
        // Falls back to "[0]" when no core handler is set, as happens after Release.
        string s = "[0]";
        if (coreHdlr != null)
        {
          s = coreHdlr.StrCoreId;
        }
        return s;
      }
    }

    public CtrvCoreHdlr CoreHdlr
    {
      get { return coreHdlr; }
    }

    /// <summary>
    /// Reports 0 for a line that IsValid rejects, including one whose cache is disabled in its
    /// memory type, so callers never see a stale tag address.
    /// </summary>
    public ulong Adrs
    {
      get 
      {
        ulong adrs = this.adrs;
        if (!IsValid)
        {
          adrs = 0; 
        }
        return adrs;
      }
    }

    public ulong PreviousLineAdrs
    {
      get
      {
        // Same gating as Adrs, but driven by PreviousIsValid; for example, a line that just became
        // valid reports a previous address of 0.
        ulong previousLineAdrs = this.previousLineAdrs;
        if (!PreviousIsValid)
        {
          previousLineAdrs = 0;
        }
        return previousLineAdrs;
      }
    }

    public uint SetId
    {
      get { return setId; }
    }

    public bool IsDirty
    {
      get { return isDirty; }
    }

    public bool IsValid
    {
      get 
      {
        // The stored valid bit is combined with the memory type's cache-enabled flag; when no
        // memory type is set, the stored bit alone decides.
        bool isValid = this.isValid;
        // if the enbable/disable bit in the memory type is disabled, then it is not valid.
        if (isValid && this.MemType != null)
        {
          isValid = this.MemType.IsCacheEnabled;
        }
        return isValid; 
      }
    }

    public bool PreviousIsValid
    {
      get
      {
        // With ValidBitChanged set, the previous state is the inverse of the current one: a line
        // that is valid now was invalid before. Without the flag, the previous state equals the
        // current one.
        bool previousValid = this.IsValid;
        if ((this.CacheLineChanges & EnumCacheLineDescriptorChanges.ValidBitChanged) != 0)
        {
          previousValid = !this.IsValid;
        }
        return previousValid;
      }
    }

    public short LruWay
    {
      get { return lruWay; }
    }

    public short LruValue
    {
      get { return lruValue; }
    }

    public int WayNumber
    {
      get { return wayNumber; }
    }

    public bool IsCacheDifferentThanMappedMemory
    {
      get { return isCacheDifferentThanMappedMemory; }
      set { isCacheDifferentThanMappedMemory = value; }
    }

    public string StrMemoryDifferencesTestResult
    {
      get
      {
        // Chooses between two fixed messages from the difference flag set by
        // IsCacheDifferentThanMappedMemory.
        string testResult = "";
        if (isCacheDifferentThanMappedMemory)
        {
          testResult = "Cached content differs from mapped memory";
        }
        else
        {
          testResult = "Cached content the same as mapped memory";
        }
        return testResult;
      }
    }

    public string StrSymbols
    {
      get
      {
        // Joins the display strings of the current symbols; see GetSymbolStringForList.
        return GetSymbolStringForList(listOfSymbols);
      }
    }

    public string StrPreviousSymbols
    {
      get
      {
        return GetSymbolStringForList(listOfPreviousSymbols);
      }
    }

    /// <summary>
    /// Returns the live list itself, so changes made by a caller affect this line's symbols.
    /// </summary>
    public ArrayList ListOfSymbols
    {
      get { return listOfSymbols; }
    }

    public System.Collections.ArrayList ListOfPreviousSymbols
    {
      get { return listOfPreviousSymbols; }
    }

    public EnumSortOptions SortBy
    {
      get { return sortBy; }
      set { sortBy = value; }
    }

    #endregion
    #region object methods

    public override string ToString()
    {
      // Combines the factory id and the lifecycle status, for example "Id 5: status = Configured".
      string s = "Id " + id.ToString() + ": status = " + Status.ToString();
      return s;
    }

    #endregion
    #region configuration methods

    /// <summary>
    /// Fills the handler from a tag RAM descriptor; memType must be non-null, because its
    /// CacheTagRamHandler is read without a check. Fields that the tag RAM handler cannot supply
    /// get sentinel values: way -1, LRU way and value -1, not dirty.
    /// </summary>
    public void Config(CtrvCoreHdlr coreHdlr, CcsCacheLineDescriptor cacheLine, CcsMemoryTypeDescriptor memType
      , EnumSortOptions sortBy, bool isDisplayable)
    {
      this.coreHdlr = coreHdlr;
      this.sortBy = sortBy;
      this.isDisplayable = isDisplayable;
      this.adrs = cacheLine.LineAdrs;
      this.setId = cacheLine.CacheSetId;
      this.previousLineAdrs = cacheLine.PreviousLineAdrs;
      isCacheDifferentThanMappedMemory = false;

      // Each old symbol handler is released before the list is cleared, so handlers left from an
      // earlier Config are returned and not just dropped.
      foreach (CtrvSymbolDisplayHdlr symbolHdlr in ListOfSymbols)
      {
        symbolHdlr.Release();
      }
      ListOfSymbols.Clear();
      foreach (CtrvSymbolDisplayHdlr symbolHdlr in ListOfPreviousSymbols)
      {
        symbolHdlr.Release();
      }
      ListOfPreviousSymbols.Clear();

      // Any nonzero valid bit counts as valid.
      if (cacheLine.ValidBit != 0)
      {
        isValid = true;
      }
      else
      {
        isValid = false;
      }

      this.memType = memType;

      // A way number is kept only when a tag RAM handler reports at least one way; otherwise -1
      // marks a line that is not multi-way.
      if (memType.CacheTagRamHandler != null && memType.CacheTagRamHandler.NumWaysInCache > 0)
      {
        wayNumber = (int)cacheLine.WayNumber;
      }
      else
      {
        wayNumber = -1;
      }

      // The dirty bit is trusted only when the handler says it is accessible; otherwise the line
      // is reported clean whatever the descriptor holds.
      if (memType.CacheTagRamHandler != null && memType.CacheTagRamHandler.IsCacheDirtyBitAccessible && cacheLine.DirtyBit != 0)
      {
        isDirty = true;
      }
      else
      {
        isDirty = false;
      }

      // Without LRU support both LRU fields become -1, so GetDisplayText_LruWay never matches a
      // real way number.
      if (memType.CacheTagRamHandler != null && memType.CacheTagRamHandler.IsLruSupported)
      {
        lruWay = cacheLine.LruWay;
        lruValue = cacheLine.LruValue;
      }
      else
      {
        lruWay = -1;
        lruValue = -1;
      }
      Status = EnumFactoryObjectStates.Configured;
      // The change flags are copied last, after status is set; PreviousIsValid and the change-log
      // output depend on them.
      this.CacheLineChanges = cacheLine.Changes;
    }

    /// <summary>
    /// Copies another handler through its public properties, so the source's gated values are what
    /// get copied. A source whose cache is disabled yields an address of 0 and isValid false here.
    /// Copying symbols needs the source's core handler, since new symbol handlers come from its
    /// factory.
    /// </summary>
    public void Config(CtrvCacheLineHdlr lineToCopyFrom,
      bool isSymbolCopyingRequired, bool isPreviousSymbolCopyingRequired)
    {
      coreHdlr = lineToCopyFrom.CoreHdlr;
      this.sortBy = lineToCopyFrom.SortBy;
      this.isDisplayable = lineToCopyFrom.IsDisplayable;
      adrs = lineToCopyFrom.Adrs;
      setId = lineToCopyFrom.SetId;
      this.previousLineAdrs = lineToCopyFrom.PreviousLineAdrs;
      this.isCacheDifferentThanMappedMemory = lineToCopyFrom.IsCacheDifferentThanMappedMemory;

      // The symbols this handler held before are released first, so the copy never mixes old and
      // new entries.
      foreach (CtrvSymbolDisplayHdlr oldSymbolHdlr in ListOfSymbols)
      {
        oldSymbolHdlr.Release();
      }
      ListOfSymbols.Clear();
      foreach (CtrvSymbolDisplayHdlr oldSymbolHdlr in ListOfPreviousSymbols)
      {
        oldSymbolHdlr.Release();
      }
      ListOfPreviousSymbols.Clear();

      CtrvSymbolDisplayHdlr symbolHdlr;
      // memType must be set before the symbol loops, because MemType.CacheLineSize is read when
      // each new symbol handler is configured.
      memType = lineToCopyFrom.MemType;
      if (isSymbolCopyingRequired)
      {
        foreach (CtrvSymbolDisplayHdlr symbolI in lineToCopyFrom.ListOfSymbols)
        {
          // Each copied symbol gets a new handler from the factory, configured from the source
          // symbol's info. The two lines therefore never share handler objects, and releasing one
          // does not affect the other.
          symbolHdlr = coreHdlr.SymbolDisplayHdlrFactory.CreateSymbolDisplayHdlr();
          symbolHdlr.Config((long)adrs, MemType.CacheLineSize, symbolI.SymbolInfo);
          ListOfSymbols.Add(symbolHdlr);
        }
      }
      if (isPreviousSymbolCopyingRequired)
      {
        foreach (CtrvSymbolDisplayHdlr symbolI in lineToCopyFrom.ListOfPreviousSymbols)
        {
          symbolHdlr = coreHdlr.SymbolDisplayHdlrFactory.CreateSymbolDisplayHdlr();
          symbolHdlr.Config((long)adrs, MemType.CacheLineSize, symbolI.SymbolInfo);
          this.listOfPreviousSymbols.Add(symbolHdlr);
        }
      }

      // The remaining state is taken through the source's getters; IsValid already includes the
      // source's cache-enabled check.
      isValid = lineToCopyFrom.IsValid;
      memType = lineToCopyFrom.MemType;
      wayNumber = lineToCopyFrom.WayNumber;
      isDirty = lineToCopyFrom.IsDirty;
      this.lruWay = lineToCopyFrom.LruWay;
      this.lruValue = lineToCopyFrom.LruValue;
      this.CacheLineChanges = lineToCopyFrom.CacheLineChanges;

      Status = EnumFactoryObjectStates.Configured;
    }

    /// <summary>
    /// Takes ownership of symbolHdlr in every case. It is appended to the selected list when no
    /// entry there has the same SymbolInfo; otherwise it is released at once. The return value says
    /// which happened, so callers must not use the handler after a false result.
    /// </summary>
    public bool AddSymbol(CtrvSymbolDisplayHdlr symbolHdlr, bool isSymbolForPreviousCacheLineAdrs)
    {
      bool addedToList = false;
      if (!isSymbolForPreviousCacheLineAdrs)
      {
        if (!IsSymbolInListOfSymbols(symbolHdlr.SymbolInfo, ListOfSymbols))
        {
          listOfSymbols.Add(symbolHdlr);
          addedToList = true;
        }
      }
      else if (!IsSymbolInListOfSymbols(symbolHdlr.SymbolInfo, ListOfPreviousSymbols))
      {
        listOfPreviousSymbols.Add(symbolHdlr);
        addedToList = true;
      }

      if (!addedToList)
      {
        symbolHdlr.Release();
      }
      return addedToList;
    }

    /// <summary>
    /// Linear scan that stops at the first entry whose SymbolInfo matches by ==; an empty list
    /// gives false.
    /// </summary>
    private bool IsSymbolInListOfSymbols(CtrvSymbolInfo symbolInfo, ArrayList listOfSymbols)
    {
      bool isIn = false;
      foreach (CtrvSymbolDisplayHdlr symbolHdlr in listOfSymbols)
      {
        if (symbolHdlr.SymbolInfo == symbolInfo)
        {
          isIn = true;
          break;
        }
      }
      return isIn;
    }

    /// <summary>
    /// Entries with an empty display string are skipped, and separators go only between kept
    /// entries; for example, "a", "" and "b" give "a, b". An empty list gives "".
    /// </summary>
    public string GetSymbolStringForList(System.Collections.ArrayList list)
    {
      string s = "";
      foreach (CtrvSymbolDisplayHdlr symbolHdlr in list)
      {
        if (symbolHdlr.StrDisplay.Length > 0)
        {
          if (s.Length > 0)
          {
            s += ", ";
          }
          s += symbolHdlr.StrDisplay;
        }
      }
      return s;
    }

    /// <summary>
    /// The flag selects exactly one list: false clears the current symbols, true the previous ones.
    /// Each handler is released before the list is cleared.
    /// </summary>
    public void ClearSymbols(bool clearPreviousSymbols)
    {
      if (!clearPreviousSymbols)
      {
        foreach (CtrvSymbolDisplayHdlr symbolHdlr in listOfSymbols)
        {
          symbolHdlr.Release();
        }
        listOfSymbols.Clear();
      }
      else
      {
        foreach (CtrvSymbolDisplayHdlr symbolHdlr in listOfPreviousSymbols)
        {
          symbolHdlr.Release();
        }
        listOfPreviousSymbols.Clear();
      }
    }
    #endregion
    #region access methods

    public string GetDisplayText_SetId()
    {
      string strSetId = setId.ToString();
      return strSetId;
    }

    /// <summary>
    /// Gives a single space when there is no tag RAM handler or the cache has no ways, so
    /// single-way caches show a blank way column; memType must not be null.
    /// </summary>
    public string GetDisplayText_WayNum()
    {
      string s = " ";
      if (MemType.CacheTagRamHandler != null)
      {
        if (MemType.CacheTagRamHandler.NumWaysInCache > 0)
        {
          s = wayNumber.ToString();
        }
      }
      return s;
    }

    public string GetDisplayText_CoreId()
    {
      return StrCoreId;
    }

    /// <summary>
    /// Reads memType without a check, so this must not be called after Release.
    /// </summary>
    public string GetDisplayText_CacheName()
    {
      return memType.Name;
    }

    /// <summary>
    /// Reads the stored valid bit directly. "X8" pads to at least eight hex digits, so 0x1F40
    /// prints as 0x00001F40, while addresses above 32 bits print more digits.
    /// </summary>
    public string GetDisplayText_LineAdrs()
    {
      string strAdrs = "not valid ";
      if (isValid)
      {
        strAdrs = "0x" + adrs.ToString("X8");
      }
      return strAdrs;
    }

    public string GetDisplayText_PreviousLineAdrs()
    {
      string strAdrs = "not valid ";
      // Uses the derived previous validity, so the text follows the ValidBitChanged flag.
      if (PreviousIsValid)
      {
        strAdrs = "0x" + PreviousLineAdrs.ToString("X8");
      }
      return strAdrs;
    }

    public string GetDisplayText_Symbols()
    {
      string s = " ";
      // Symbols are shown only for lines that pass IsValid; otherwise a single space keeps the
      // column non-empty.
      if (IsValid)
      {
        s = StrSymbols;
      }
      return s;
    }

    public string GetDisplayText_PreviousSymbols()
    {
      string s = " ";
      // Same rule as GetDisplayText_Symbols, applied to the previous address's symbols.
      if (PreviousIsValid)
      {
        s = StrPreviousSymbols;
      }
      return s;
    }

    public string GetDisplayText_IsValid()
    {
      // "V" for a set valid bit, "-" otherwise, read from the stored field.
      string strValid = "-";
      if (isValid)
      {
        strValid = "V";
      }
      return strValid;
    }

    public string GetDisplayText_IsDirty()
    {
      // There are three outcomes: a blank when dirty bits cannot be read, "-" when they can but
      // the line is clean or invalid, and "D" only for a valid, dirty line.
      string strDirty = " ";
      if (memType.CacheTagRamHandler != null && memType.CacheTagRamHandler.IsCacheDirtyBitAccessible)
      {
        strDirty = "-";
        if (isValid && isDirty)
        {
          strDirty = "D";
        }
      }
      return strDirty;
    }

    public string GetDisplayText_LruWay()
    {
      string strLru = " ";
      // "L" marks the line whose way is the LRU way, for example way 2 with lruWay 2. A negative
      // lruWay never matches, "-" marks other lines of an LRU cache, and a blank is given for
      // invalid lines or caches without LRU.
      if (isValid && memType.CacheTagRamHandler != null)
      {
        if (memType.CacheTagRamHandler.IsLruSupported)
        {
          strLru = "-";
          if (lruWay >= 0 && wayNumber == lruWay)
          {
            strLru = "L";
          }
        }
      }
      return strLru;
    }

    /// <summary>
    /// Tests a half-open range of one line size from Adrs. For example, with Adrs 0x1000 and a
    /// 32-byte line, 0x1000 through 0x101F match and 0x1020 does not. The answer is IsValid, so an
    /// invalid line never matches, even though its Adrs reads 0.
    /// </summary>
    public bool IsAdrsInCacheLine(ulong adrs)
    {
      bool isIn = false;
      if (adrs >= Adrs && adrs < (Adrs + this.MemType.CacheLineSize))
      {
        isIn = IsValid;
      }
      return isIn;
    }

    public string GetDisplayText_MemoryDifferencesTestResult()
    {
      string s = " ";
      // Gives the message only when the cache differs from memory; otherwise a single space.
      if (isCacheDifferentThanMappedMemory)
      {
        s = StrMemoryDifferencesTestResult;
      }
      return s;
    }

    /// <summary>
    /// Builds one readable log line. After each tracked field, "* " replaces ": " when its change
    /// flag is set. The set number is padded to four digits ("D04" turns 7 into "0007"). Previous
    /// address and symbols are always appended, and the memory-difference result is added when the
    /// core's setting asks for it.
    /// </summary>
    public string GetChangeLogString()
    {
      string s = "";
      string sCahceDiffersFromMemory = "";
      string validChangeIndicator = ": ";
      string dirtyChangeIndicator = ": ";
      string lruWayChangeIndicator = ": ";
      string adrsChangeIndicator= ": ";

      if ((this.CacheLineChanges & EnumCacheLineDescriptorChanges.ValidBitChanged) != 0)
      {
        validChangeIndicator = "* ";
      }
      if ((this.CacheLineChanges & EnumCacheLineDescriptorChanges.DirtyBitChanged) != 0)
      {
        dirtyChangeIndicator = "* ";
      }
      if ((this.CacheLineChanges & EnumCacheLineDescriptorChanges.LruWayChanged) != 0)
      {
        lruWayChangeIndicator = "* ";
      }
      if ((this.CacheLineChanges & EnumCacheLineDescriptorChanges.LineAdrsChanged) != 0)
      {
        adrsChangeIndicator = "* ";
      }
      string sPrevLineAdrs = ", PrevLineAdrs: " + GetDisplayText_PreviousLineAdrs();
      string sPreviousSymbols = ", PreviousSymbols: " + GetDisplayText_PreviousSymbols();

      s = "Core " + GetDisplayText_CoreId()
        + ", " + GetDisplayText_CacheName()
        + ", Set " + setId.ToString("D04") +
        ", Way " + GetDisplayText_WayNum() +
        ", Valid" + validChangeIndicator + GetDisplayText_IsValid() +
        ", Dirty" + dirtyChangeIndicator + GetDisplayText_IsDirty() +
        ", LRUway" + lruWayChangeIndicator + GetDisplayText_LruWay() +
        ", LineAdrs" + adrsChangeIndicator + GetDisplayText_LineAdrs() +
        ", Symbols: " + GetDisplayText_Symbols() +
        sPrevLineAdrs + sPreviousSymbols;

      // coreHdlr is dereferenced here, so a released handler (coreHdlr null) cannot produce a log
      // line.
      bool isShowingMemoryDifferences = coreHdlr.PerCoreProperties.MemoryDifferences;
      if (isShowingMemoryDifferences)
      {
        sCahceDiffersFromMemory = " CacheDiffersFromMappedMemory: " + 
          isCacheDifferentThanMappedMemory.ToString() + "\" ";
        s += sCahceDiffersFromMemory;
      }

      return s;
    }

    /// <summary>
    /// Builds one self-closing CacheLine element with the display texts as attribute values; a
    /// Changes attribute is added only when at least one change flag is set.
    /// </summary>
    public string GetXmlAttributeString()
    {
      string s = "";
      string sMemoryDifferences = "";
      s = "<CacheLine Cache=\"" + GetDisplayText_CacheName()
        + "\" Set=\"" + GetDisplayText_SetId()
        + "\" Way=\"" + GetDisplayText_WayNum()
        + "\" Valid=\"" + GetDisplayText_IsValid()
        + "\" Dirty=\"" + GetDisplayText_IsDirty()
        + "\" LRUway=\"" + GetDisplayText_LruWay()
        + "\" LineAdrs=\"" + GetDisplayText_LineAdrs()
        + "\" Symbols=\"" + GetDisplayText_Symbols() + "\"";

      if (this.CacheLineChanges != 0)
      {
        // Enum ToString writes the set flag names, so several changes appear together in this one
        // attribute.
        s += " Changes=\"" + this.CacheLineChanges.ToString() + "\"";
        // Because && binds tighter than ||, previous data is written whenever the valid bit
        // changed, or when the address changed and the previous address is valid.
        if (((this.CacheLineChanges & EnumCacheLineDescriptorChanges.ValidBitChanged) != 0)
            || ((this.CacheLineChanges & EnumCacheLineDescriptorChanges.LineAdrsChanged) != 0) && PreviousIsValid)
        {
          s += " PrevLineAdrs=\"" + GetDisplayText_PreviousLineAdrs()
            + "\" PreviousSymbols=\"" + GetDisplayText_PreviousSymbols() + "\"";
        }
      }

      // As in GetChangeLogString, the per-core setting decides whether the difference result is
      // included, and coreHdlr must be set.
      bool isShowingMemoryDifferences = coreHdlr.PerCoreProperties.MemoryDifferences;
      if (isShowingMemoryDifferences)
      {
        sMemoryDifferences = " CacheDiffersFromMappedMemory = \"" +
          isCacheDifferentThanMappedMemory.ToString() + "\" ";
        s += sMemoryDifferences;
      }

      // Closes the element in all cases, so the result is always a single empty element.
      s += " />";

      return s;
    }

    #endregion
    #region ICtrvFactoryObject

    public long Id
    {
      get { return id; }
      set { id = value; }
    }

    public EnumFactoryObjectStates Status
    {
      get { return status; }
      set { status = value; }
    }

    /// <summary>
    /// Resets the fields to their unconfigured values and releases every attached symbol handler.
    /// Status is set to Released before OnRelease fires, so subscribers already see the final
    /// state.
    /// </summary>
    public void Release()
    {
      this.coreHdlr = null;
      this.isDisplayable = false;
      this.memType = null;
      this.setId = 0;
      this.wayNumber = -1;
      this.lruValue = -1;
      this.adrs = 0;
      this.isCacheDifferentThanMappedMemory = false;

      foreach (CtrvSymbolDisplayHdlr symbolHdlr in ListOfSymbols)
      {
        symbolHdlr.Release();
      }
      ListOfSymbols.Clear();
      foreach (CtrvSymbolDisplayHdlr symbolHdlr in ListOfPreviousSymbols)
      {
        symbolHdlr.Release();
      }
      ListOfPreviousSymbols.Clear();

      Status = EnumFactoryObjectStates.Released;
      OnReleased(EventArgs.Empty);
    }

    /// <summary>
    /// Raised once at the end of each Release call; the sender is this handler.
    /// </summary>
    public event EventHandler OnRelease;
    public void OnReleased(EventArgs e)
    {
      if (OnRelease != null)
      {
        OnRelease(this, e);
      }
    }

    #endregion
    #region IComparable methods

    /// <summary>
    /// Works out every field comparison first, then chains them in an order picked by this
    /// instance's sortBy, so the left operand's setting decides. Any non-handler argument, null
    /// included, throws ArgumentException.
    /// </summary>
    public int CompareTo(object obj)
    {
      int i = 0;
      int iCoreId = 0;
      int iAdrs = 0;
      int iSetId = 0;
      int iWayNumber = 0;
      int iMemtype = 0;
      int iSymbolDisplay = 0;
      int iIsValid = 0;
      if (obj is CtrvCacheLineHdlr)
      {
        CtrvCacheLineHdlr lineHdlr = obj as CtrvCacheLineHdlr;
        // Valid lines sort before invalid ones. Among two invalid lines, those with a valid
        // previous address come first, ordered by that address; two lines with neither stay tied
        // at 0.
        if (this.IsValid && lineHdlr.IsValid)
        {
          iIsValid = 0;
        }
        else if (this.IsValid && !lineHdlr.IsValid)
        {
          iIsValid = -1;
        }
        else if (!this.IsValid && lineHdlr.IsValid)
        {
          iIsValid = 1;
        }
        else if (PreviousIsValid && lineHdlr.PreviousIsValid)
        {
          iIsValid = PreviousLineAdrs.CompareTo(lineHdlr.PreviousLineAdrs);
        }
        else if (PreviousIsValid && !lineHdlr.PreviousIsValid)
        {
          iIsValid = -1;
        }
        else if (!PreviousIsValid && lineHdlr.PreviousIsValid)
        {
          iIsValid = 1;
        }

        // The core ids are compared as strings with culture-sensitive string order, not as
        // numbers.
        iCoreId = this.StrCoreId.CompareTo(lineHdlr.StrCoreId);
        iAdrs = this.Adrs.CompareTo(lineHdlr.Adrs);
        iSetId = this.setId.CompareTo(lineHdlr.SetId);
        iWayNumber = this.WayNumber.CompareTo(lineHdlr.WayNumber);
        // When either line has no memory type, this part stays 0 and adds no ordering.
        if (this.MemType != null && lineHdlr.MemType != null)
        {
          iMemtype = this.memType.Id.CompareTo(lineHdlr.MemType.Id);
        }
        // Only the first symbol of each list is compared. A line with symbols sorts before one
        // without, and two lines without symbols tie.
        if (listOfSymbols.Count > 0)
        {
          CtrvSymbolDisplayHdlr symbolHdlr1 = listOfSymbols[0] as CtrvSymbolDisplayHdlr;
          CtrvSymbolDisplayHdlr symbolHdlr2 = null;
          if (lineHdlr.ListOfSymbols.Count > 0)
          {
            symbolHdlr2 = lineHdlr.ListOfSymbols[0] as CtrvSymbolDisplayHdlr;

            // Both symbol handlers get their SortBy changed here, so a comparison leaves that
            // setting on the symbols it touched.
            if (this.SortBy == EnumSortOptions.SymbolName)
            {
              symbolHdlr1.SortBy = EnumSymbolSortOptions.SortByName;
              symbolHdlr2.SortBy = EnumSymbolSortOptions.SortByName;
            }
            else
            {
              symbolHdlr1.SortBy = EnumSymbolSortOptions.SortByAdrs;
              symbolHdlr2.SortBy = EnumSymbolSortOptions.SortByAdrs;
            }
            iSymbolDisplay = symbolHdlr1.CompareTo(symbolHdlr2);
          }
          else
          {
            iSymbolDisplay = -1;
          }
        }
        else 
        {
          if (lineHdlr.ListOfSymbols.Count > 0)
          {
            iSymbolDisplay = 1;
          }
        }
        // Each case puts its own key first and then falls through the other keys in a fixed order
        // until one is nonzero.
        switch (this.sortBy)
          {
            case EnumSortOptions.CoreId:
              i = iCoreId;
              if (i == 0)
              {
                i = iMemtype;
              }
              if (i == 0)
              {
                i = iIsValid;
              }
              if (i == 0)
              {
                i = iAdrs;
              }
              if (i == 0)
              {
                i = iSetId;
              }
              if (i == 0)
              {
                i = iWayNumber;
              }
              if (i == 0)
              {
                i = iSymbolDisplay;
              }
              break;
            case EnumSortOptions.LineAddress:
              i = iIsValid;
              if (i == 0)
              {
                i = iAdrs;
              }
              if (i == 0)
              {
                i = iCoreId;
              }
              if (i == 0)
              {
                i = iMemtype;
              }
              if (i == 0)
              {
                i = iSetId;
              }
              if (i == 0)
              {
                i = iWayNumber;
              }
              if (i == 0)
              {
                i = iSymbolDisplay;
              }
              break;
            case EnumSortOptions.CacheName:
              i = iMemtype;
              if (i == 0)
              {
                i = iCoreId;
              }
              if (i == 0)
              {
                i = iIsValid;
              }
              if (i == 0)
              {
                i = iAdrs;
              }
              if (i == 0)
              {
                i = iSetId;
              }
              if (i == 0)
              {
                i = iWayNumber;
              }
              if (i == 0)
              {
                i = iSymbolDisplay;
              }
              break;
            case EnumSortOptions.SetNumber:
              i = iCoreId;
              if (i == 0)
              {
                i = iMemtype;
              }
              if (i == 0)
              {
                i = iSetId;
              }
              if (i == 0)
              {
                i = iWayNumber;
              }
              if (i == 0)
              {
                i = iIsValid;
              }
              if (i == 0)
              {
                i = iAdrs;
              }
              if (i == 0)
              {
                i = iSymbolDisplay;
              }
              break;
            case EnumSortOptions.WayNumber:
              i = iCoreId;
              if (i == 0)
              {
                i = iMemtype;
              }
              if (i == 0)
              {
                i = iWayNumber;
              }
              if (i == 0)
              {
                i = iSetId;
              }
              if (i == 0)
              {
                i = iIsValid;
              }
              if (i == 0)
              {
                i = iAdrs;
              }
              if (i == 0)
              {
                i = iSymbolDisplay;
              }
              break;
            case EnumSortOptions.SymbolName:
              i = iSymbolDisplay;
              if (i == 0)
              {
                i = iCoreId;
              }
              if (i == 0)
              {
                i = iMemtype;
              }
              if (i == 0)
              {
                i = iIsValid;
              }
              if (i == 0)
              {
                i = iAdrs;
              }
              if (i == 0)
              {
                i = iSetId;
              }
              if (i == 0)
              {
                i = iWayNumber;
              }
              break;
            case EnumSortOptions.IsValid:
              i = iIsValid;
              if (i == 0)
              {
                i = iAdrs;
              }
              if (i == 0)
              {
                i = iCoreId;
              }
              if (i == 0)
              {
                i = iMemtype;
              }
              if (i == 0)
              {
                i = iSetId;
              }
              if (i == 0)
              {
                i = iWayNumber;
              }
              if (i == 0)
              {
                i = iSymbolDisplay;
              }
              break;
            case EnumSortOptions.IsDirty:
              // bool.CompareTo puts false before true; negating it puts dirty lines first.
              i = -1 * this.IsDirty.CompareTo(lineHdlr.IsDirty);
              if (i == 0)
              {
                i = iIsValid;
              }
              if (i == 0)
              {
                i = iAdrs;
              }
              if (i == 0)
              {
                i = iCoreId;
              }
              if (i == 0)
              {
                i = iMemtype;
              }
              if (i == 0)
              {
                i = iSetId;
              }
              if (i == 0)
              {
                i = iWayNumber;
              }
              if (i == 0)
              {
                i = iSymbolDisplay;
              }
              break;
            // This branch reads CacheTagRamHandler on both lines without a null check. Lines whose
            // cache supports LRU come first. Between two such lines, the LRU display texts are
            // compared and negated, which reverses their string order.
            case EnumSortOptions.LRUway:
              i = 0;
              if (this.MemType.CacheTagRamHandler.IsLruSupported)
              {
                if (!lineHdlr.MemType.CacheTagRamHandler.IsLruSupported)
                {
                  i = -1;
                }
                else
                {
                  i = -1 * this.GetDisplayText_LruWay().CompareTo(lineHdlr.GetDisplayText_LruWay());
                }
              }
              else
              {
                if (lineHdlr.MemType.CacheTagRamHandler.IsLruSupported)
                {
                  i = 1;
                }
              }
              if (i == 0)
              {
                i = iCoreId;
              }
              if (i == 0)
              {
                i = iMemtype;
              }
              if (i == 0)
              {
                i = iSetId;
              }
              if (i == 0)
              {
                i = iWayNumber;
              }
              if (i == 0)
              {
                i = iIsValid;
              }
              if (i == 0)
              {
                i = iAdrs;
              }
              if (i == 0)
              {
                i = iSymbolDisplay;
              }
              break;
            // Any other sort option leaves 0, so such lines compare as equal.
            default:
              break;
          }
      }
      else
      {
        throw new ArgumentException("object is not a CtrvCacheLineHdlr");
      }
      return i;
    }

    #endregion
    #region private fields
    bool isDisplayable = false;
    int gridRowNumber = 0;
    CcsMemoryTypeDescriptor memType = null;
    /// <summary>
    /// Flags copied from the descriptor; ValidBitChanged drives PreviousIsValid, and all flags feed
    /// the change-log and XML output.
    /// </summary>
    EnumCacheLineDescriptorChanges cacheLineChanges = 0;
    CtrvCoreHdlr coreHdlr = null;
    ulong adrs = 0;
    ulong previousLineAdrs = 0;
    uint setId = 0;
    bool isDirty = false;
    bool isValid = false;
    /// <summary>
    /// Set to -1 by Config when LRU is not supported, which keeps it from matching any real way
    /// number.
    /// </summary>
    short lruWay;
    short lruValue;
    int wayNumber = -1;   // set to -1 if not a multi-way cache
    bool isCacheDifferentThanMappedMemory = false;
    /// <summary>
    /// Created in the constructor and only cleared afterwards, never replaced, so code here
    /// iterates these lists without null checks.
    /// </summary>
    ArrayList listOfSymbols = null;
    ArrayList listOfPreviousSymbols = null;
    /// <summary>
    /// Selects the key chain in CompareTo and whether symbol comparisons go by name or by address.
    /// </summary>
    EnumSortOptions sortBy = EnumSortOptions.LineAddress;
    private long id = -1;
    EnumFactoryObjectStates status = EnumFactoryObjectStates.Created;

    #endregion
    #region constructors

    /// <summary>
    /// The factory id is fixed here; both symbol lists start empty and Status starts as Created
    /// until Config runs.
    /// </summary>
    public CtrvCacheLineHdlr(long id)
    {
      this.id = id;
      Status = EnumFactoryObjectStates.Created;
      listOfSymbols = new System.Collections.ArrayList();
      listOfPreviousSymbols = new System.Collections.ArrayList();
    }

    #endregion
  }
}
