using System;
using System.Collections;
using System.Diagnostics;
using CodeComposer;
using CcsMemoryServer;
using CacheTagRamViewer.Factories;

namespace CacheTagRamViewer
{
	/// <summary>
	/// Summary description for CacheSymbolMgr.
	/// </summary>
	public class CtrvCacheSymbolMgr: IProgressBarUpdater
	{
		//-------------------------------
		// Private Member Data
		//-------------------------------
		#region Private Member Data
		private CtrvDspTaskItem					dspTaskItem			= null;
		private CtrvSymbolDisplayHdlrFactory	symbolDisplayHdlrFactory	= null;

		CtrvListOfSymbols						listOfSymbols		= null;
		private bool 							filterOutNameMangledSymbols = false;
		#endregion
		#region Member Data: IProgressBarUpdater
		private bool isProgressBarShared = false;
		private int   maxProgress = 100;
		private int   currentProgress = 0;
		private string progressDescription = "";
		private EnumProgressBarUpdateCmd progressBarCmd = EnumProgressBarUpdateCmd.None;

		#endregion // Member Data: IProgressBarUpdater


		//-------------------------------
		// Constructor
		//-------------------------------
		public CtrvCacheSymbolMgr(CtrvDspTaskItem dspTaskItem)
		{
			this.dspTaskItem = dspTaskItem;
			symbolDisplayHdlrFactory = CtrvSymbolDisplayHdlrFactory.GetInstance();

			// Create list of symbols
			listOfSymbols = new CtrvListOfSymbols(dspTaskItem);

		}//end: Constructor

		//-------------------------------
		// Public Properties
		//-------------------------------
		#region Public Properties
		public CtrvListOfSymbols ListOfSymbols
		{
			get { return listOfSymbols; }
		}

		// property: FilterOutNameMangledSymbols
		public bool FilterOutNameMangledSymbols
		{
			get
			{
				return filterOutNameMangledSymbols;
			}
			set
			{
				filterOutNameMangledSymbols = value;
			}
		}//end: NameMangleFilter
		// property: SortBy
		public EnumSymbolSortOptions SortBy
		{
			get
			{
				return listOfSymbols.SortBy;
			}
			set
			{
				listOfSymbols.SortBy = value;
			}
		}//end: SortBy

		#endregion // Public Properties

		//-------------------------------
		// Methods
		//-------------------------------
		#region Methods
		private void AddGlobalSymbol(SymbolInfo symbolInfo, bool isData, bool isCode)
		{
			value					adrs = null;
			DspValue				dsp = null;
			Location				location = null;
			RawMemoryRange			rawMemoryRange=null;
			UInt64					runLocation = 0;
			UInt64					loadLocation = 0;
			UInt64                  startAdrs = 0;
			UInt64                  endAdrs = 0;

			LValue					lValue				= symbolInfo.GetLValue();
			string					name				= symbolInfo.GetName();
			SectionInfo				section 			= symbolInfo.GetSection();

			if(section != null)
			{
				runLocation		= (UInt64)section.GetRunLocation();
				loadLocation	= (UInt64)section.GetLoadLocation();
				isData			= section.IsData();
				isCode			= section.IsCode();
			}
			if (lValue.HasLocation())
			{
				location  = lValue.GetLocation();
				adrs      = location.GetAddress();
				dsp       = adrs.GetDspValue();
				startAdrs = (UInt64)dsp.ToLong(); // I hate this code!

				if( location.HasRawMemoryRange() )
				{
					rawMemoryRange = location.GetRawMemoryRange();
					endAdrs = startAdrs + (UInt64)rawMemoryRange.GetAddressSize() - 1;
				}
				else
				{
					endAdrs = startAdrs;
				}
			}
			if (filterOutNameMangledSymbols == false || name.Length < 2 || name[1] == '$')
			{
				// Add the data and code boundaries to the list
				listOfSymbols.Add(new CtrvSymbolInfo(name, isData, isCode, startAdrs, endAdrs, EnumSymbolType.Global, SortBy));
			}

		}// end: AddGlobalSymbol
		//--------------------------------------
		private void AddFunctionSymbol(FunctionInfo functionInfo)
		{
			bool					isData = false;
			bool					isCode = true;
			value					adrs = null;
			DspValue				dsp = null;
			UInt64					runLocation = 0;
			UInt64					loadLocation = 0;
			UInt64                  startAdrs = 0;
			UInt64                  endAdrs = 0;

			string					name			= functionInfo.GetName();
			SectionInfo				section 		= functionInfo.GetSection();

			if(section != null)
			{
				runLocation		= (UInt64)section.GetRunLocation();
				loadLocation	= (UInt64)section.GetLoadLocation();
			}

			adrs      = functionInfo.GetLogicalStartAddress();
			dsp       = adrs.GetDspValue();
			startAdrs = (UInt64)dsp.ToLong(); // I hate this code!

			adrs      = functionInfo.GetLogicalEndAddress();
			dsp       = adrs.GetDspValue();
			endAdrs   = (UInt64)dsp.ToLong(); // I still hate this code!

			// Add the code boundaries to the list
			listOfSymbols.Add(new CtrvSymbolInfo(name, isData, isCode, startAdrs, endAdrs, EnumSymbolType.Function, SortBy));

		}// end: AddFunctionSymbol
		//--------------------------------------
		// Clear the list so new symbols will be loaded again
		public void ClearSymbols()
		{
			listOfSymbols.Clear();
		}// end: ClearLoadedSymbols
		#endregion // Methods

		//-------------------------------
		// Symbol access methods
		//-------------------------------
		#region Symbol access methods
		public void GetSymbols()
		{

			bool						restoreProgressBar	= true;
			int progressUpdatePeriod = 128;
			try
			{
				int progressUpdateCount = 0;
				int partialProgressStartValue = 0;

				if (ListOfSymbols.Count == 0)
				{
					// Get symbol information about the binary files on the target
					DspUser				dspUser				= dspTaskItem.MemoryServer.Target.Info.GetDspUser();
					Symbols				symbols				= dspUser.GetSymbols();
					SymbolManager		symbolManager		= dspUser.GetSymbolManager();
					SymbolPackage		symbolPackage		= symbolManager.GetSymbolPackage();

					int numSymbols = symbols.Count;

					int numGlobals = symbolPackage.GetNumGlobals();
					int numFunctions = symbolPackage.GetNumFunctions();

					ProgressBarCmd = EnumProgressBarUpdateCmd.GetProperties;
					partialProgressStartValue = this.ProgressBarCurrentValue;

					if (!this.IsProgressBarShared)
					{
						this.ProgressBarCurrentValue = 0;
						partialProgressStartValue = 0;
						this.ProgressBarMaxValue = numGlobals + numFunctions;
						this.IsProgressBarVisible = true;
					}

					this.IsProgressBarVisible = true;

					// Create DspValue in order to create Location for symbol
					DspValue dummyDspValue = dspUser.CreateDspValue(enumDspValueType.DSP_ADDRESS, -1);

					//----------------------------------
					// Get Global Variable information
					//----------------------------------
					bool			isData = true;
					bool			isCode = false;
					for (int i = 0; i < numGlobals; i++)
					{
						SymbolInfo	symbolInfo	= symbolPackage.GetGlobalInfo(i);
						AddGlobalSymbol(symbolInfo, isData, isCode);

						progressUpdateCount++;
						if (progressUpdateCount >= progressUpdatePeriod)
						{
							this.ProgressBarCurrentValue = partialProgressStartValue + i;
							progressUpdateCount = 0;
						}
					}

					isData = false;
					isCode = true;
					for (int i = 0; i < numFunctions; i++)
					{
						FunctionInfo	functionInfo	= symbolPackage.GetFunctionInfo(i);
						AddFunctionSymbol(functionInfo);

						progressUpdateCount++;
						if (progressUpdateCount >= progressUpdatePeriod)
						{
							this.ProgressBarCurrentValue = partialProgressStartValue + numGlobals + i;
							progressUpdateCount = 0;
						}
					}

					// Sort the list so it is in order from least to greatest by address value
					listOfSymbols.Sort();

				}//end: If list has symbols in it

			}
			catch (Exception args)
			{
				CcsMemoryServerMgr.TraceLog(
					true, TraceLevel.Error, false,
					"Exception while loading symbols", "CtrvCacheSymbolMgr.GetSymbols", args, dspTaskItem.TaskName);
				listOfSymbols.Clear();
			}
			finally
			{
				this.IsProgressBarVisible = ! restoreProgressBar;
			}
		}// end: GetSymbols
		#endregion // Symbol access methods


		//-------------------------------
		// Symbol/Cache Line Mapping methods
		//-------------------------------
		public int GetSymbolsForCacheLines(bool usePreviousLineAdrs, CtrvListOfCacheLineHdlrs listOfCacheLineHdlrs)
		{

			CtrvSymbolDisplayHdlr	symbolHdlr = null;
			int                  	retval = 0;
			long					lineAdrs = 0;
			ArrayList				hdlrsForLineAdrs = new ArrayList();

			// For each symbol in the list of loaded symbols
			foreach (CtrvSymbolInfo symbol in ListOfSymbols)
			{
				if (dspTaskItem.MemoryServer.Target.Running == true)
				{
					break;
				}

				// clear the list of cache line handlers that are associated with this symbol
				hdlrsForLineAdrs.Clear();

				// See if this symbol adresss range intersects any cache lines
				listOfCacheLineHdlrs.GetListOfCacheLinesForAdrsRange(
					   hdlrsForLineAdrs, symbol.StartAdrs, symbol.EndAdrs,
					   symbol.IsData, symbol.IsCode, usePreviousLineAdrs);
				// If details about this symbol need to be shown, create a display handler
				if (hdlrsForLineAdrs.Count > 0)
				{
					// Create a symbol display handler for every cache line this symbol is assoicated with
					foreach (CtrvCacheLineHdlr hdlr in hdlrsForLineAdrs)
					{
						symbolHdlr = symbolDisplayHdlrFactory.CreateSymbolDisplayHdlr();
						lineAdrs = (long) hdlr.Adrs;
						if (usePreviousLineAdrs == true)
						{
							lineAdrs = (long)hdlr.PreviousLineAdrs;
						}
						symbolHdlr.Config(lineAdrs, hdlr.MemType.CacheLineSize,
										  symbol);

						// Created symbol display handler simply notifies registered cache line handler that
						// a symbol should be displayed (through the OnSymbolChanged event handler)
						hdlr.AddSymbol(symbolHdlr, usePreviousLineAdrs);
					}//end: FOR each cache line that intersects the symbol

					retval++;
				}//end: IF this symbol intersects any cache lines

			}// end: FOR each symbol in the list of symbols loaded

			return retval;
		}//end:GetSymbolsForCacheLines

		public int GetSymbolsForCacheLine(bool usePreviousLineAdrs, CtrvCacheLineHdlr hdlr)
		{
			CtrvSymbolDisplayHdlr   symbolHdlr = null;
			int                     retval = 0;
			long					lineAdrs = 0;

			// For each symbol in the list of loaded symbols
			foreach (CtrvSymbolInfo symbol in ListOfSymbols)
			{
				// See if this symbol adresss range intersects the cache line
				if (IsSymbolInCacheLine(hdlr, symbol.StartAdrs, symbol.EndAdrs, 
									    symbol.IsData, symbol.IsCode, usePreviousLineAdrs))
				{
					symbolHdlr = symbolDisplayHdlrFactory.CreateSymbolDisplayHdlr();
					lineAdrs = (long)hdlr.Adrs;
					if (usePreviousLineAdrs == true)
					{
						lineAdrs = (long)hdlr.PreviousLineAdrs;
					}
					symbolHdlr.Config(lineAdrs, hdlr.MemType.CacheLineSize,
						                        symbol);
				
					// Created symbol display handler simply notifies registered cache line handler that
					// a symbol should be displayed (through the OnSymbolChanged event handler)
					hdlr.AddSymbol(symbolHdlr, usePreviousLineAdrs);
					retval++;
				
				}//end: IF this symbol is in the cache line's range

			}// end: FOR each symbol in the list of symbols loaded

			return retval;
		}//end:GetSymbolsForCacheLine
		//--------------------------------------
		public bool IsSymbolInCacheLine(CtrvCacheLineHdlr hdlr, UInt64 symbolStartAdrs, UInt64 symbolEndAdrs, 
										bool symbolIsData, bool symbolIsCode, bool usePreviousLineAdrs)
		{
			// variable to store the return value of this function
			bool retval = false;

			// if symbol end address is >= the cache line's start address
			// and the symbol start addres is < cacheline start address + cache line's size
			// the symbol falls into the memory range of the cache line
			UInt64 cacheLineAdrs = hdlr.Adrs;
			if (usePreviousLineAdrs == true)
			{
				cacheLineAdrs = hdlr.PreviousLineAdrs;
			}
			if (symbolEndAdrs >= cacheLineAdrs && 
				symbolStartAdrs < cacheLineAdrs + hdlr.MemType.CacheLineSize)
			{
				// if the cache line refers to data memory
				// and the symbol also refers to data
				if ((hdlr.MemType.IsDataMemory == symbolIsData) || 
					(hdlr.MemType.IsProgramMemory == symbolIsCode))
				{
					retval = true;
				}// end: if symbol and cache line refer to data
			}//end: if symbol start and end within cache tag range

			return retval;
		}//end: IsSymbolInCacheLine
		//------------------------------------------------------------
		public string GetSymbolStringForCacheLine(CtrvCacheLineHdlr hdlr, bool getSymbolsForPreviousLineAdrs)
		{
			string retval = "";
			UInt64 cacheLineSize                = hdlr.MemType.CacheLineSize;
			UInt64 cacheLineStartAddress        = hdlr.Adrs;
			// Use previous cache line address to display symbol string, if asked to.
			// Implemented to work with user request to display symbol strings in prefetch queue.
			if (getSymbolsForPreviousLineAdrs == true)
			{
				cacheLineStartAddress           = hdlr.PreviousLineAdrs;
			}
			UInt64 cacheLineEndAddress          = cacheLineStartAddress + cacheLineSize - 1;
			int cacheLineSymbolNdx              = 0;
			UInt64 symbolAdrs                   = 0;
			bool BreakFromRangeLoop = false;

			CtrvSymbolDisplayHdlr symbolHdlr    = symbolDisplayHdlrFactory.CreateSymbolDisplayHdlr();

			// For all symbols in the list of loaded symbols
			foreach (CtrvSymbolInfo symbol in ListOfSymbols)
			{
				BreakFromRangeLoop = false;
				symbolAdrs   = symbol.StartAdrs;
				// For all possible address values in the symbol's range....
				cacheLineSymbolNdx = 0;
				while (BreakFromRangeLoop == false 
					   &&  symbolAdrs <= symbol.EndAdrs)
				{
					// When one of the symbol's adresses falls into the cache lines range
					// add an element to the symbol string
					if (symbolAdrs >= cacheLineStartAddress && symbolAdrs <= cacheLineEndAddress)
					{
						symbolHdlr.Config( (long)cacheLineStartAddress, (long)cacheLineEndAddress, symbol,
				            		cacheLineSymbolNdx);

						if (retval.Length > 0)
						{
							retval += ", ";
						}
						retval += symbolHdlr.StrDisplay;
						BreakFromRangeLoop = true;
					}//end:if symbol's adress is in the cache line
					symbolAdrs = symbolAdrs - (symbolAdrs % cacheLineSize) + cacheLineSize;
					cacheLineSymbolNdx++;
				}// end: for every address in the cache line range

			}// end: FOR each symbol in the list of symbols loaded

			symbolHdlr.Release();
			return retval;
		}// end: GetSymbolStringForCacheLine


		#region Member Properties: IProgressBarUpdater
		public bool IsProgressBarShared
		{
			get { return isProgressBarShared; }
			set { isProgressBarShared = value; }
		}
		//--------------------
		// property: ProgressBarMaxValue
		public int ProgressBarMaxValue
		{
			get { return maxProgress; }
			set 
			{
				if(this.maxProgress != value)
				{
					this.maxProgress = value;
					this.ProgressBarCmd = EnumProgressBarUpdateCmd.SetMaximum;
				}
			}
		}//end: MaxValue
		//--------------------
		// property: ProgressBarCurrentValue
		public int ProgressBarCurrentValue
		{
			get { return currentProgress; }
			set
			{
				if(this.currentProgress != value)
				{
					this.currentProgress = value;
					this.ProgressBarCmd = EnumProgressBarUpdateCmd.SetCurrentValue;
				}
			}
		}//end: CurrentProgress
		//--------------------
		public string ProgressDescription
		{
			get { return progressDescription; }
		}
		//--------------------
		public EnumProgressBarUpdateCmd ProgressBarCmd
		{
			get { return progressBarCmd; }
			set 
			{ 
				progressBarCmd = value;
				if(UpdateProgressBar != null) UpdateProgressBar(this, EventArgs.Empty);
			}
		}
		#endregion // Member Properties: IProgressBarUpdater

		#region Member Methods: IProgressBarUpdater

		private bool IsProgressBarVisible
		{
			set
			{
				if(value == true)
				{
					ProgressBarCmd = EnumProgressBarUpdateCmd.Show;
				}
				else
				{
					ProgressBarCmd = EnumProgressBarUpdateCmd.Hide;
				}
			}
		}

		public event EventHandler UpdateProgressBar;

		#endregion // Member Methods: IProgressBarUpdater

	}// end: CLASS CacheSymbolMgr

}// end: Namespace CacheSymbolMgr
