namespace CodeComposer {
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [GuidAttribute("F3AA0FE0-C7B9-11D3-96F9-00500484BB10")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public partial interface IDspUser {
        /// <summary>
        ///CreateDspMemory(DspValue startAddress, [Optional] int Length, [Optional] short PageNumber)
        ///</summary>
        [DispId(1)]
        DspMemory CreateDspMemory([In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In] int Length = 1, [In] short PageNumber = 0);
        
        /// <summary>
        ///CreateDspRegister(int firstRegisterId, [Optional] int Length)
        ///</summary>
        [DispId(2)]
        DspRegister CreateDspRegister([In] int firstRegisterId, [In] int Length = 1);
        
        /// <summary>
        ///CreateDspValue(enumDspValueType dspValueType, [Optional] int initVal)
        ///</summary>
        [DispId(3)]
        DspValue CreateDspValue([In] enumDspValueType dspValueType, [In] int initVal = 0);
        
        /// <summary>
        ///RequestMemoryRead(DspMemory Mem, [Optional] bool broadcast)
        ///</summary>
        [DispId(4)]
        void RequestMemoryRead([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = false);
        
        /// <summary>
        ///RequestMemoryWrite(DspMemory Mem, [Optional] bool broadcast)
        ///</summary>
        [DispId(5)]
        void RequestMemoryWrite([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = true);
        
        /// <summary>
        ///RequestRegisterRead(DspRegister regs, [Optional] bool broadcast)
        ///</summary>
        [DispId(6)]
        void RequestRegisterRead([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = false);
        
        /// <summary>
        ///RequestRegisterWrite(DspRegister regs, [Optional] bool broadcast)
        ///</summary>
        [DispId(7)]
        void RequestRegisterWrite([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = true);
        
        /// <summary>
        ///BlockingMemoryRead(DspMemory Mem, [Optional] bool broadcast)
        ///</summary>
        [DispId(8)]
        bool BlockingMemoryRead([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = false);
        
        /// <summary>
        ///BlockingMemoryWrite(DspMemory Mem, [Optional] bool broadcast)
        ///</summary>
        [DispId(9)]
        bool BlockingMemoryWrite([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = true);
        
        /// <summary>
        ///BlockingRegisterRead(DspRegister regs, [Optional] bool broadcast)
        ///</summary>
        [DispId(10)]
        bool BlockingRegisterRead([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = false);
        
        /// <summary>
        ///BlockingRegisterWrite(DspRegister regs, [Optional] bool broadcast)
        ///</summary>
        [DispId(11)]
        bool BlockingRegisterWrite([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = false);
        
        /// <summary>
        ///Run([Optional] string condition)
        ///</summary>
        [DispId(12)]
        void Run([In, MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        ///Halt()
        ///</summary>
        [DispId(13)]
        void Halt();
        
        /// <summary>
        ///StepInto()
        ///</summary>
        [DispId(14)]
        void StepInto();
        
        /// <summary>
        ///StepOver()
        ///</summary>
        [DispId(15)]
        void StepOver();
        
        /// <summary>
        ///StepOut()
        ///</summary>
        [DispId(16)]
        void StepOut();
        
        /// <summary>
        ///Reset()
        ///</summary>
        [DispId(17)]
        void Reset();
        
        /// <summary>
        ///Animate()
        ///</summary>
        [DispId(18)]
        void Animate();
        
        /// <summary>
        ///GetPC(DspValue pc)
        ///</summary>
        [DispId(19)]
        void GetPC([In, MarshalAs(UnmanagedType.Interface)] DspValue pc);
        
        /// <summary>
        ///GetFP(DspValue fp)
        ///</summary>
        [DispId(20)]
        void GetFP([In, MarshalAs(UnmanagedType.Interface)] DspValue fp);
        
        /// <summary>
        ///GetLocalPC(DspValue pc)
        ///</summary>
        [DispId(21)]
        void GetLocalPC([In, MarshalAs(UnmanagedType.Interface)] DspValue pc);
        
        /// <summary>
        ///GetLocalFP(DspValue fp)
        ///</summary>
        [DispId(22)]
        void GetLocalFP([In, MarshalAs(UnmanagedType.Interface)] DspValue fp);
        
        /// <summary>
        ///SetLocalFrame(DspValue pc, DspValue fp)
        ///</summary>
        [DispId(23)]
        void SetLocalFrame([In, MarshalAs(UnmanagedType.Interface)] DspValue pc, [In, MarshalAs(UnmanagedType.Interface)] DspValue fp);
        
        /// <summary>
        ///Property NameOfPage
        ///</summary>
        [DispId(28)]
        string get_NameOfPage([In] short PageNumber);
        
        /// <summary>
        ///Property WordSizeInBits
        ///</summary>
        [DispId(29)]
        short get_WordSizeInBits([In] short PageNumber);
        
        /// <summary>
        ///Property AddrSizeInBits
        ///</summary>
        [DispId(30)]
        short get_AddrSizeInBits([In] short PageNumber);
        
        /// <summary>
        ///ReadProfileClock(DspValue profileTickCount)
        ///</summary>
        [DispId(31)]
        void ReadProfileClock([In, MarshalAs(UnmanagedType.Interface)] DspValue profileTickCount);
        
        /// <summary>
        ///AddBreakPoint(DspValue bkptAddr, [Optional] string condition)
        ///</summary>
        [DispId(33)]
        void AddBreakPoint([In, MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr, [In, MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        ///AddBreakPointByLine(string srcFileName, int lineNumber, [Optional] string condition)
        ///</summary>
        [DispId(34)]
        void AddBreakPointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber, [In, MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        ///RemoveBreakPoint(DspValue bkptAddr)
        ///</summary>
        [DispId(35)]
        void RemoveBreakPoint([In, MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr);
        
        /// <summary>
        ///RemoveBreakPointByLine(string srcFileName, int lineNumber)
        ///</summary>
        [DispId(36)]
        void RemoveBreakPointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        /// <summary>
        ///Property BreakPointSet
        ///</summary>
        [DispId(37)]
        bool get_BreakPointSet([In, MarshalAs(UnmanagedType.Interface)] DspValue bkptAddr);
        
        /// <summary>
        ///Property BreakPointSetByLine
        ///</summary>
        [DispId(38)]
        bool get_BreakPointSetByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        /// <summary>
        ///AddProbePoint(IDspUser connectTo, DspValue probeptAddr, [Optional] string condition)
        ///</summary>
        [DispId(39)]
        void AddProbePoint([In, MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In, MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr, [In, MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        ///AddProbePointByLine(IDspUser connectTo, string srcFileName, int lineNumber, [Optional] string condition)
        ///</summary>
        [DispId(40)]
        void AddProbePointByLine([In, MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber, [In, MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        ///RemoveProbePoint(IDspUser connectTo, DspValue probeptAddr)
        ///</summary>
        [DispId(41)]
        void RemoveProbePoint([In, MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In, MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr);
        
        /// <summary>
        ///RemoveProbePointByLine(IDspUser connectTo, string srcFileName, int lineNumber)
        ///</summary>
        [DispId(42)]
        void RemoveProbePointByLine([In, MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        /// <summary>
        ///Property ProbePointSet
        ///</summary>
        [DispId(43)]
        bool get_ProbePointSet([In, MarshalAs(UnmanagedType.Interface)] DspValue probeptAddr);
        
        /// <summary>
        ///Property ProbePointSetByLine
        ///</summary>
        [DispId(44)]
        bool get_ProbePointSetByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        /// <summary>
        ///AddProfilePoint(DspValue profileAddr)
        ///</summary>
        [DispId(45)]
        void AddProfilePoint([In, MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
        
        /// <summary>
        ///AddProfilePointByLine(string srcFileName, int lineNumber)
        ///</summary>
        [DispId(46)]
        void AddProfilePointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        /// <summary>
        ///RemoveProfilePoint(DspValue profileAddr)
        ///</summary>
        [DispId(47)]
        void RemoveProfilePoint([In, MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
        
        /// <summary>
        ///RemoveProfilePointByLine(string srcFileName, int lineNumber)
        ///</summary>
        [DispId(48)]
        void RemoveProfilePointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        /// <summary>
        ///Property ProfilePointSet
        ///</summary>
        [DispId(49)]
        bool get_ProfilePointSet([In, MarshalAs(UnmanagedType.Interface)] DspValue profileAddr);
        
        /// <summary>
        ///Property ProfilePointSetByLine
        ///</summary>
        [DispId(50)]
        bool get_ProfilePointSetByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        /// <summary>
        ///RequestCExprEval(string expression)
        ///</summary>
        [DispId(51)]
        void RequestCExprEval([In, MarshalAs(UnmanagedType.BStr)] string expression);
        
        /// <summary>
        ///Property CEvalErrorMessage
        ///</summary>
        [DispId(52)]
        string get_CEvalErrorMessage([In] short errorCode);
        
        /// <summary>
        ///BlockingCExprEval(string expression, DspValue result)
        ///</summary>
        [DispId(53)]
        short BlockingCExprEval([In, MarshalAs(UnmanagedType.BStr)] string expression, [In, MarshalAs(UnmanagedType.Interface)] DspValue result);
        
        /// <summary>
        ///RequestFileLoad(string fullFilePathName, [Optional] bool symbolsOnly)
        ///</summary>
        [DispId(54)]
        void RequestFileLoad([In, MarshalAs(UnmanagedType.BStr)] string fullFilePathName, [In] bool symbolsOnly = false);
        
        /// <summary>
        ///Property MemoryReadable
        ///</summary>
        [DispId(56)]
        bool get_MemoryReadable([In] short PageNumber, [In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In, MarshalAs(UnmanagedType.Interface)] DspValue Length);
        
        /// <summary>
        ///Property MemoryWritable
        ///</summary>
        [DispId(57)]
        bool get_MemoryWritable([In] short PageNumber, [In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In, MarshalAs(UnmanagedType.Interface)] DspValue Length);
        
        /// <summary>
        ///ModifyMemoryMap(DspValue startAddress, DspValue endAddress, short PageNumber, bool readable, bool writable)
        ///</summary>
        [DispId(58)]
        void ModifyMemoryMap([In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In, MarshalAs(UnmanagedType.Interface)] DspValue endAddress, [In] short PageNumber, [In] bool readable, [In] bool writable);
        
        /// <summary>
        ///GetSymbolValue(string symbolName, DspValue symbolValue)
        ///</summary>
        [DispId(59)]
        bool GetSymbolValue([In, MarshalAs(UnmanagedType.BStr)] string symbolName, [In, MarshalAs(UnmanagedType.Interface)] DspValue symbolValue);
        
        /// <summary>
        ///FindSymbol(DspValue memAddr, short PageNumber)
        ///</summary>
        [DispId(60)]
        string FindSymbol([In, MarshalAs(UnmanagedType.Interface)] DspValue memAddr, [In] short PageNumber);
        
        /// <summary>
        ///FindFuncNameByAddr(DspValue memAddr)
        ///</summary>
        [DispId(61)]
        string FindFuncNameByAddr([In, MarshalAs(UnmanagedType.Interface)] DspValue memAddr);
        
        /// <summary>
        ///FindFuncNameByLine(string srcFileName, int lineNumber)
        ///</summary>
        [DispId(62)]
        string FindFuncNameByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineNumber);
        
        /// <summary>
        ///GetEntryPoint(DspValue entryPoint)
        ///</summary>
        [DispId(63)]
        void GetEntryPoint([In, MarshalAs(UnmanagedType.Interface)] DspValue entryPoint);
        
        /// <summary>
        ///GetFileLoaded()
        ///</summary>
        [DispId(64)]
        string GetFileLoaded();
        
        /// <summary>
        ///GetSymbols()
        ///</summary>
        [DispId(65)]
        Symbols GetSymbols();
        
        /// <summary>
        ///GetLoadedSections()
        ///</summary>
        [DispId(66)]
        LoadedSections GetLoadedSections();
        
        /// <summary>
        ///GetTaskRunningState()
        ///</summary>
        [DispId(67)]
        DspTaskStatus GetTaskRunningState();
        
        /// <summary>
        ///GetPinConnect()
        ///</summary>
        [DispId(68)]
        PinConnect GetPinConnect();
        
        /// <summary>
        ///GetPortConnect()
        ///</summary>
        [DispId(69)]
        PortConnect GetPortConnect();
        
        /// <summary>
        ///GetPipeLine()
        ///</summary>
        [DispId(70)]
        PipeLine GetPipeLine();
        
        /// <summary>
        ///ClockStep()
        ///</summary>
        [DispId(71)]
        void ClockStep();
        
        /// <summary>
        ///SetSimMode(int mode)
        ///</summary>
        [DispId(72)]
        void SetSimMode([In, Optional, DefaultParameterValue(0)] int mode);
        
        /// <summary>
        ///GetSimMode()
        ///</summary>
        [DispId(73)]
        int GetSimMode();
        
        /// <summary>
        ///CreateDisAssemble()
        ///</summary>
        [DispId(74)]
        DisAssemble CreateDisAssemble();
        
        /// <summary>
        ///ReadSectionDataFromFile(DspMemory Mem, bool byLoadAddr, string sectionName)
        ///</summary>
        [DispId(79)]
        void ReadSectionDataFromFile([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool byLoadAddr, [In, MarshalAs(UnmanagedType.BStr)] string sectionName);
        
        /// <summary>
        ///MultipleRun(string condition, int nIterations)
        ///</summary>
        [DispId(80)]
        void MultipleRun([In, Optional, DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string condition, [In] int nIterations);
        
        /// <summary>
        ///MultipleStepInto(int nIterations)
        ///</summary>
        [DispId(81)]
        void MultipleStepInto([In] int nIterations);
        
        /// <summary>
        ///MultipleStepOver(int nIterations)
        ///</summary>
        [DispId(82)]
        void MultipleStepOver([In] int nIterations);
        
        /// <summary>
        ///MultipleStepOut(int nIterations)
        ///</summary>
        [DispId(83)]
        void MultipleStepOut([In] int nIterations);
        
        /// <summary>
        ///EnableContinuousRefresh(bool bEnable)
        ///</summary>
        [DispId(87)]
        void EnableContinuousRefresh([In] bool bEnable);
        
        /// <summary>
        ///IsContinuousRefreshEnabled()
        ///</summary>
        [DispId(88)]
        bool IsContinuousRefreshEnabled();
        
        /// <summary>
        ///GetOnChipAnalysis()
        ///</summary>
        [DispId(89)]
        OnChipAnalysis GetOnChipAnalysis();
        
        /// <summary>
        ///Restart()
        ///</summary>
        [DispId(90)]
        void Restart();
        
        /// <summary>
        ///FindFuncInfoByAddr(DspValue memAddr, out string funcName, out string srcFileName, out int lineNumber)
        ///</summary>
        [DispId(91)]
        void FindFuncInfoByAddr([In, MarshalAs(UnmanagedType.Interface)] DspValue memAddr, [Out, MarshalAs(UnmanagedType.BStr)] out string funcName, [Out, MarshalAs(UnmanagedType.BStr)] out string srcFileName, out int lineNumber);
        
        /// <summary>
        ///ModifyMemoryMapEx(DspValue startAddress, DspValue endAddress, short PageNumber, string attribute, int waitState)
        ///</summary>
        [DispId(92)]
        int ModifyMemoryMapEx([In, MarshalAs(UnmanagedType.Interface)] DspValue startAddress, [In, MarshalAs(UnmanagedType.Interface)] DspValue endAddress, [In] short PageNumber, [In, MarshalAs(UnmanagedType.BStr)] string attribute, [In] int waitState);
        
        /// <summary>
        ///EnableMemoryMap(bool bEnable)
        ///</summary>
        [DispId(93)]
        int EnableMemoryMap([In] bool bEnable);
        
        /// <summary>
        ///GetProfileManager()
        ///</summary>
        [DispId(94)]
        ProfileManager GetProfileManager();
        
        /// <summary>
        ///GetSymbolManager()
        ///</summary>
        [DispId(95)]
        SymbolManager GetSymbolManager();
        
        /// <summary>
        ///GetOpcodeSizeAt(DspValue pProgramAddress)
        ///</summary>
        [DispId(96)]
        int GetOpcodeSizeAt([In, MarshalAs(UnmanagedType.Interface)] DspValue pProgramAddress);
        
        /// <summary>
        ///SrcStepInto()
        ///</summary>
        [DispId(97)]
        void SrcStepInto();
        
        /// <summary>
        ///AsmStepInto()
        ///</summary>
        [DispId(98)]
        void AsmStepInto();
        
        /// <summary>
        ///SrcStepOver()
        ///</summary>
        [DispId(99)]
        void SrcStepOver();
        
        /// <summary>
        ///AsmStepOver()
        ///</summary>
        [DispId(100)]
        void AsmStepOver();
        
        /// <summary>
        ///MultipleSrcStepInto(int nIterations)
        ///</summary>
        [DispId(101)]
        void MultipleSrcStepInto([In] int nIterations);
        
        /// <summary>
        ///MultipleSrcStepOver(int nIterations)
        ///</summary>
        [DispId(102)]
        void MultipleSrcStepOver([In] int nIterations);
        
        /// <summary>
        ///MultipleAsmStepInto(int nIterations)
        ///</summary>
        [DispId(103)]
        void MultipleAsmStepInto([In] int nIterations);
        
        /// <summary>
        ///MultipleAsmStepOver(int nIterations)
        ///</summary>
        [DispId(104)]
        void MultipleAsmStepOver([In] int nIterations);
        
        /// <summary>
        ///PauseCPU(string sMessage)
        ///</summary>
        [DispId(105)]
        void PauseCPU([In, MarshalAs(UnmanagedType.BStr)] string sMessage);
        
        /// <summary>
        ///UnPauseCPU()
        ///</summary>
        [DispId(106)]
        void UnPauseCPU();
        
        /// <summary>
        ///Property DspRegisterName
        ///</summary>
        [DispId(107)]
        string get_DspRegisterName([In] int registerId);
        
        /// <summary>
        ///Property DspRegisterSize
        ///</summary>
        [DispId(108)]
        int get_DspRegisterSize([In] int registerId);
        
        /// <summary>
        ///MemMapDspRegisterAddr(string strRegisterName, out int addr, out int pageNo)
        ///</summary>
        [DispId(109)]
        void MemMapDspRegisterAddr([In, MarshalAs(UnmanagedType.BStr)] string strRegisterName, out int addr, out int pageNo);
        
        /// <summary>
        ///AddProbePointFileIOByLine(string strFileIO, DspValue ioAddr, int ioLength, bool inout, string strFileName, int lineNumber, string condition)
        ///</summary>
        [DispId(110)]
        void AddProbePointFileIOByLine([In, MarshalAs(UnmanagedType.BStr)] string strFileIO, [In, MarshalAs(UnmanagedType.Interface)] DspValue ioAddr, [In] int ioLength, [In] bool inout, [In, MarshalAs(UnmanagedType.BStr)] string strFileName, [In] int lineNumber, [In, MarshalAs(UnmanagedType.BStr)] string condition);
        
        /// <summary>
        ///AddProbePointFileIO(string strFileIO, DspValue ioAddr, int ioLength, bool inout, DspValue profileAddr, string condition)
        ///</summary>
        [DispId(111)]
        void AddProbePointFileIO([In, MarshalAs(UnmanagedType.BStr)] string strFileIO, [In, MarshalAs(UnmanagedType.Interface)] DspValue ioAddr, [In] int ioLength, [In] bool inout, [In, MarshalAs(UnmanagedType.Interface)] DspValue profileAddr, [In, MarshalAs(UnmanagedType.BStr)] string condition);
        
        /// <summary>
        ///Property NextBreakPoint
        ///</summary>
        [DispId(112)]
        DspValue get_NextBreakPoint([In, MarshalAs(UnmanagedType.Interface)] DspValue bkptStartAddr, [In] bool enabled);
        
        /// <summary>
        ///Property NextBreakPointByLine
        ///</summary>
        [DispId(113)]
        int get_NextBreakPointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineStartNumber, [In] bool enabled);
        
        /// <summary>
        ///Property NextProbePoint
        ///</summary>
        [DispId(114)]
        DspValue get_NextProbePoint([In, MarshalAs(UnmanagedType.Interface)] DspValue probeptStartAddr, [In] bool enabled);
        
        /// <summary>
        ///Property NextProbePointByLine
        ///</summary>
        [DispId(115)]
        int get_NextProbePointByLine([In, MarshalAs(UnmanagedType.BStr)] string srcFileName, [In] int lineStartNumber, [In] bool enabled);
        
        /// <summary>
        ///TargetConnect()
        ///</summary>
        [DispId(116)]
        void TargetConnect();
        
        /// <summary>
        ///TargetDisconnect()
        ///</summary>
        [DispId(117)]
        void TargetDisconnect();
        
        /// <summary>
        ///RequestMemoryRead(DspMemory Mem, [Optional] bool broadcast, [Optional] bool bRemovingDebugState)
        ///</summary>
        [DispId(120)]
        void RequestMemoryRead2([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);
        
        /// <summary>
        ///RequestMemoryWrite(DspMemory Mem, [Optional] bool broadcast, [Optional] bool bRemovingDebugState)
        ///</summary>
        [DispId(121)]
        void RequestMemoryWrite2([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);
        
        /// <summary>
        ///RequestRegisterRead(DspRegister regs, [Optional] bool broadcast, [Optional] bool bRemovingDebugState)
        ///</summary>
        [DispId(122)]
        void RequestRegisterRead2([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);
        
        /// <summary>
        ///RequestRegisterWrite(DspRegister regs, [Optional] bool broadcast, [Optional] bool bRemovingDebugState)
        ///</summary>
        [DispId(123)]
        void RequestRegisterWrite2([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);
        
        /// <summary>
        ///BlockingMemoryRead(DspMemory Mem, [Optional] bool broadcast, [Optional] bool bRemovingDebugState)
        ///</summary>
        [DispId(124)]
        bool BlockingMemoryRead2([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);
        
        /// <summary>
        ///BlockingMemoryWrite(DspMemory Mem, [Optional] bool broadcast, [Optional] bool bRemovingDebugState)
        ///</summary>
        [DispId(125)]
        bool BlockingMemoryWrite2([In, MarshalAs(UnmanagedType.Interface)] DspMemory Mem, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);
        
        /// <summary>
        ///BlockingRegisterRead(DspRegister regs, [Optional] bool broadcast, [Optional] bool bRemovingDebugState)
        ///</summary>
        [DispId(126)]
        bool BlockingRegisterRead2([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);
        
        /// <summary>
        ///BlockingRegisterWrite(DspRegister regs, [Optional] bool broadcast, [Optional] bool bRemovingDebugState)
        ///</summary>
        [DispId(127)]
        bool BlockingRegisterWrite2([In, MarshalAs(UnmanagedType.Interface)] DspRegister regs, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);
        
        /// <summary>
        ///GetTaskRunningState()
        ///</summary>
        [DispId(128)]
        DspTaskStatus GetTaskRunningState2();
        
        /// <summary>
        ///FreeRun()
        ///</summary>
        [DispId(129)]
        void FreeRun();
        
        /// <summary>
        ///RestoreDebugState()
        ///</summary>
        [DispId(130)]
        void RestoreDebugState();
        
        /// <summary>
        ///AddBreakPointByExpression(string bkptExpression, [Optional] string condition)
        ///</summary>
        [DispId(131)]
        void AddBreakPointByExpression([In, MarshalAs(UnmanagedType.BStr)] string bkptExpression, [In, MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        ///AddProbePointByExpression(IDspUser connectTo, string probeptExpression, [Optional] string condition)
        ///</summary>
        [DispId(132)]
        void AddProbePointByExpression([In, MarshalAs(UnmanagedType.Interface)] IDspUser connectTo, [In, MarshalAs(UnmanagedType.BStr)] string probeptExpression, [In, MarshalAs(UnmanagedType.BStr)] string condition = "");
        
        /// <summary>
        ///Property DspRegisterNameAtIndex
        ///</summary>
        [DispId(134)]
        string get_DspRegisterNameAtIndex([In] uint nRegisterIndex);
        
        /// <summary>
        ///Property AddressableDataSizeInBits
        ///</summary>
        [DispId(135)]
        short get_AddressableDataSizeInBits([In] short PageNumber);
        
        /// <summary>
        ///TargetDisconnect2([Optional] bool bRemoveAll)
        ///</summary>
        [DispId(138)]
        void TargetDisconnect2([In] bool bRemoveAll = true);
        
        /// <summary>
        ///FindMemoryMapSection(DspValue ulAddress, ushort usPage, DspValue pStartAddress, DspValue pEndAddress, out bool bReadable, out bool bWriteable)
        ///</summary>
        [DispId(139)]
        bool FindMemoryMapSection([In, MarshalAs(UnmanagedType.Interface)] DspValue ulAddress, [In] ushort usPage, [In, MarshalAs(UnmanagedType.Interface)] DspValue pStartAddress, [In, MarshalAs(UnmanagedType.Interface)] DspValue pEndAddress, out bool bReadable, out bool bWriteable);
        
        /// <summary>
        ///LowPowerRun()
        ///</summary>
        [DispId(141)]
        void LowPowerRun();
        
        /// <summary>
        ///GetTaskRunningState3(out bool vbPowered, out bool vbSecure)
        ///</summary>
        [DispId(142)]
        DspTaskStatus GetTaskRunningState3(out bool vbPowered, out bool vbSecure);
    }
}
