
namespace CcsMemoryServer.MemoryAnalyzers
{
	/// <summary>
	/// Implemented by objects that want to participate as memory analyzers in the memory refresh process
	/// </summary>
	public interface ICcsMemoryAnalyzer
	{
		/// <summary>
		/// Supply memory analyzer with DspTask object
		/// </summary>
		void Config(CcsTargetHandler target, CcsMemoryServerClass memServer);

		/// <summary>
		/// Set to true if this memory analyzer should be enabled by default.  Note that even if IsEnabledByDefault = true, if the 
		/// CanBeEnabled property returns false, the analyzer will be disabled
		/// </summary>
		bool IsEnabledByDefault
		{
			get;
			set;
		}

		/// <summary>
		/// Set to true if the analyzer can be enabled.  This method returns true by default.  However, if the
		/// analyzer uses features that are not provided in the CCS version in which the memory server
		/// is running, you can check the CcsApp version here and return false.  It may also check for the 
		/// presence of a cache on the selected CPU and return false if no cache is present, etc.  Checking if
		/// this property returns true will also return false if the CCS app is in the uninitialized state or if this
		/// object wasn't configured.
		/// </summary>
		bool CanBeEnabled
		{
			get;
		}

		/// <summary>
		/// Return true if this memory analyzer requires information from the cache tag RAM(s).
		/// If true, this analyzer is active only if
		/// at least some of the enabled CPU memory is cacheable
		/// </summary>
		bool IsCacheTagRamInfoNeededForAnalysis
		{
			get;
		}

		bool IsTargetMemoryPageInvolvedInAnalysis(short memPageNum, short requestedMemPageNum);

		bool IsMemoryViewInvolvedInAnalysis(ushort viewIndex, short requestedMemPageNum);

		/// <summary>
		/// This method takes two parameters which specify the memory location being analyzed, and the memory request object.
		/// If there is an analysis result for the spceified memory location, this method returns true, and sets the 
		/// analysisResult string for this location.
		/// </summary>
		/// <param name="targetAdrs">The address for which analysis is required.</param>
		/// <param name="req">The memory request object contains the memory page number, the memory view, and other information of interest to the analyzer</param>
		/// <param name="analysisResult">if true is returned, the analysis result for the specified location will be returned in this string.</param>
		/// <returns>true if an analysis result exists at not</returns>
		bool IsAdrsHighlightingRequired(long targetAdrs, CcsMemoryRequestDescriptor req, out string analysisResult);

		/// <summary>
		/// This property provides a very short (typically 10 character or less) description of the memory analyzer.
		/// </summary>
		string ShortDescription
		{
			get;
		}

		/// <summary>
		/// This property provides a full description of the memory analyzer.
		/// </summary>
		string LongDescription
		{
			get;
		}

		/// <summary>
		/// This property may be used to provide verbose tooltip text to the client GUI.
		/// </summary>
		string ToolTipText
		{
			get;
		}
	}
}
