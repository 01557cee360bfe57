/*
 * Resolves target addresses to symbol names through the CodeComposer COM API. A Symbols object is
 * fetched from the target's DspUser and cached. GetSymbolString loads it on first use and walks
 * every symbol at the address, while ClearSymbols and Dispose release the cached COM object.
 * Failures are logged and produce an empty result instead of propagating.
 */
using System;
using CodeComposer;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;



namespace CcsMemoryServer.SymbolMgr
{
  public class CcsSymbolMgr : IDisposable
  {
    CcsTargetHandler target = null;
    Symbols ccsSymbols = null;
    
    public CcsSymbolMgr(CcsTargetHandler target)
    {
      this.target = target;
    }

    /// <summary>
    /// Replaces the cached symbols only when a DspUser is available; any exception is logged with
    /// the processor id and swallowed, so ccsSymbols may stay null.
    /// </summary>
    public void GetSymbols()
    {
      try
      {
        DspUser dspUser = target.Info.GetDspUser();
        if (dspUser != null)
        {
          ClearSymbols();
          ccsSymbols = dspUser.GetSymbols();
        }
      }
      catch (Exception ex)
      {
        CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "Exception while loading symbols",
          "CcsSymbolMgr.GetSymbols", ex, target.Info.StrTargetProcessorId);
      } 
    }

    /// <summary>
    /// Releases the COM reference before dropping it so the underlying object is freed now rather
    /// than at garbage collection.
    /// </summary>
    public void ClearSymbols()
    {
      if (ccsSymbols != null)
        if (Marshal.IsComObject(ccsSymbols)) Marshal.ReleaseComObject(ccsSymbols);
      ccsSymbols = null;
    }
    
    /// <summary>
    /// Returns the names of all symbols at the address whose PageNumber equals pageNum, joined with
    /// ", ". For example, symbols a (page 0), b (page 1) and c (page 0) give "a, c" for page 0. The
    /// result is empty if symbols cannot be loaded, no DspUser exists or an exception occurs.
    /// </summary>
    public string GetSymbolString(long address, short pageNum)
    {
      string fullSymbolString = "";
      string symbolString = "";
      

      // Caps the walk so that a symbol chain that never ends cannot hang the caller.
      int maxGetNextSymbolsInWhileLoop = 256;   // maximum expected number of symbols to resolve for one address

      int numGetNextSymbolsInWhileLoop = 0;
      if (ccsSymbols == null)
        GetSymbols();
      
      if (ccsSymbols!=null)
      {
        DspUser dspUser = target.Info.GetDspUser();
        if (dspUser != null)
        {
          try
          {
            symbol symObj = null, symObjNextSymbol = null;
            // The address is narrowed to int for the COM call, so only its low 32 bits are used.
            DspValue addressObj = dspUser.CreateDspValue(
              enumDspValueType.DVT_ADDRESS_DATA, (int)address);

            // A zero-sized data address is treated as unresolvable, and the value is rebuilt as a
            // function address.
            if (addressObj.SizeOf() == 0)
            {
              if (Marshal.IsComObject(addressObj)) Marshal.ReleaseComObject(addressObj);
              addressObj = dspUser.CreateDspValue(
                enumDspValueType.DVT_ADDRESS_FUNCTION, (int)address);
            }

            if (addressObj != null)
            {
              symObj = ccsSymbols.GetSymbolByValue(addressObj);
              symbolString = symObj.Name;

              numGetNextSymbolsInWhileLoop = 0;
              // The walk stops at the first null symbol or empty name, or after 256 steps.
              while ((symObj != null) && (symbolString.Length > 0) &&
                      (numGetNextSymbolsInWhileLoop < maxGetNextSymbolsInWhileLoop))
              {
                numGetNextSymbolsInWhileLoop++;

                if (symObj.PageNumber == pageNum)
                {
                  if (fullSymbolString.Length > 0)
                    fullSymbolString += ", ";
                  fullSymbolString += symbolString;
                }

                // The next symbol is fetched before the current one is released, because
                // GetNextSymbol needs the current symbol.
                symObjNextSymbol = ccsSymbols.GetNextSymbol(symObj);

                if (symObj != null)
                {
                  if (Marshal.IsComObject(symObj)) Marshal.ReleaseComObject(symObj);
                  symObj = null;
                }

                symObj = symObjNextSymbol;
                if (symObj != null)
                  symbolString = symObj.Name;
              }

              if (numGetNextSymbolsInWhileLoop >= maxGetNextSymbolsInWhileLoop)
                CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, true,
                  "Symbol Server Error: ccsSymbols.GetNextSymbol returned non-null value " +
                  numGetNextSymbolsInWhileLoop.ToString() + " times.  Aborting while loop. Symbol string = " + symbolString,
                  "CcsSymbolMgr.GetSymbolString", null, target.Info.StrTargetProcessorId);

              if (Marshal.IsComObject(addressObj)) Marshal.ReleaseComObject(addressObj);
              addressObj = null;
            }
            // If the loop ended on an empty name, the last symbol is still held and is released
            // here.
            if (symObj != null)
            {
              if (Marshal.IsComObject(symObj)) Marshal.ReleaseComObject(symObj);
              symObj = null;
            }
          }
          catch (Exception ex)
          {
            CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, true,
              "Error getting symbols for address 0x" + address.ToString("X") + ", page " + pageNum.ToString(),
              "CcsSymbolMgr.GetSymbolString", ex, target.Info.StrTargetProcessorId);
          }
        }
      }
      return fullSymbolString;
    }

    #region IDisposable Members

    public void Dispose()
    {
      ClearSymbols();
    }

    #endregion
  }
}
