// CcsMemoryAnalyzeDataDifferences.cs
//

using System;

namespace CcsMemoryServer.MemoryAnalyzers
{
  public class CcsMemoryAnalyzeDataDifferences : CcsMemoryAnalyzeDifferences, ICcsMemoryAnalyzer
  {
    public CcsMemoryAnalyzeDataDifferences()
    {
      ShortDescription = "Data Memory Differences";
      LongDescription = "Compares the contents of mapped data memory with the contents stored in cache and highlights addresses where the two are different";
      primaryAddressSpaceId = 1; // data memory will use address space 1 for mapped memory
      analyzeDataMemory = true;
      analyzeProgramMemory = false;

      // initialize the base class
      StrAnalysisResultPreamble = "";
    }
  } // class
} // namespace
