// CcsMemoryAnalyzeProgramDifferences.cs
//

using System;

namespace CcsMemoryServer.MemoryAnalyzers
{
  public class CcsMemoryAnalyzeProgramDifferences : CcsMemoryAnalyzeDifferences, ICcsMemoryAnalyzer
  {
    public CcsMemoryAnalyzeProgramDifferences()
    {
      ShortDescription = "Program Memory Differences";
      LongDescription = "Compares the contents of mapped program memory with the contents stored in cache and highlights addresses where the two are different";
      primaryAddressSpaceId = 0;  // program memory will use address space 0 for mapped memory
      analyzeDataMemory = false;
      analyzeProgramMemory = true;

      // initialize the base class
      StrAnalysisResultPreamble = "";
    }

  } // class
} // namespace
