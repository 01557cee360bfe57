/*
 * Tests the memory server against a simulated board, reaching it through the manager singleton and
 * the proxy. Requests complete asynchronously, so each test posts a request with a Client and then
 * runs Pump until a completion counter or a captured value says the work is done. The Dsp property
 * installs a WinForms synchronization context before it returns the server. Read checks that a
 * request is accepted, and its callback inspects the completed descriptor while it is still valid.
 * Target memory, caches and registers persist between tests, so several tests first put the state
 * they need in place (L1D, flushes, Touch).
 */
using System;
using System.Drawing;
using CcsMemoryServer;
using CcsMemoryServer.MemoryAnalyzers;
using CcsMemoryServer.MemoryAttributeHandlers;
using CcsMemoryServer.RequestDescriptorClassesAndInterfaces;
using CcsMemoryServerCOMInterface;
using CodeComposer;
using Host;
using Xunit;

public class MemoryServerTests
{
    /// <summary>
    /// Count counts memory and C-expression completions together, so a test that issues n requests
    /// on one client waits for Count == n. Refresh keeps only the latest refresh arguments, and
    /// Refreshed lets a test react to each refresh.
    /// </summary>
    class Client : ICcsMemoryRequestClient, ICcsClientRefreshRequired
    {
        public Action<CcsMemoryRequestDescriptor> Done;
        public CcsCExprEvalRequestDescriptor Expr;
        public ICcsRefreshRequiredArgs Refresh;
        public Action Refreshed;
        public int Count;
        /// <summary>
        /// Count is raised before Done runs, so a Pump waiting on it still ends when Done throws.
        /// The start and length arguments are not used.
        /// </summary>
        public void OnCcsMemoryRequestCompleteHandler(object d, long start, long len) { Count++; if (Done != null) Done((CcsMemoryRequestDescriptor)d); }
        public void OnCcsCExpressionEvaluationCompleteHandler(object d) { Count++; Expr = (CcsCExprEvalRequestDescriptor)d; }
        public void OnCcsClientRefreshRequired(object sender, ICcsRefreshRequiredArgs a) { Refresh = a; if (Refreshed != null) Refreshed(); }
    }

    /// <summary>
    /// Evaluated when the class is first used, so the manager and its server list exist before any
    /// test reads Mgr.
    /// </summary>
    static readonly CcsMemoryServerMgr Mgr = CcsMemoryServerMgr.GetInstance();

    // Host events arrive through the message loop, as in the IDE (the test's context is set per test by xunit).
    static CcsMemoryServerClass Dsp
    {
        get
        {
            // The context is replaced only when it is not already a WinForms one, so calling Dsp
            // more than once in a test keeps a single context for the posted host events.
            if (!(System.Threading.SynchronizationContext.Current is System.Windows.Forms.WindowsFormsSynchronizationContext))
                System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Windows.Forms.WindowsFormsSynchronizationContext());
            return CcsMemoryServerMgr.GetMemoryServer("Board0/C6416");
        }
    }

    static CcsMemoryRequestParameters Params(ushort levels = 0, enumDspValueType type = enumDspValueType.UINT8)
    {
        // Page 0, Source view and C-style hex are fixed. Only the value type and the hierarchy
        // levels vary, and the analyzer test passes levels 1.
        return new CcsMemoryRequestParameters(0, type, EnumMemoryViews.Source, 0, DSP_VALUE_FMT.FMT_CSTYLEHEX, levels);
    }

    static void Pump(Func<bool> done)
    {
        // At most 400 rounds of DoEvents, with a 5 ms sleep after each, so the wait is a little
        // over 2 s. DoEvents runs the callbacks posted to the WinForms context.
        for (int i = 0; i < 400 && !done(); i++) { System.Windows.Forms.Application.DoEvents(); System.Threading.Thread.Sleep(5); }
        // Checked once more after the loop, so a timeout fails the test here instead of letting
        // later asserts run on stale data.
        Assert.True(done());
    }

    // Reads a range and runs `see` while the completed request is still the client's (it keeps what it sees for the
    // caller to assert after the pump: what the client's handler throws is only logged).
    static void Read(CcsMemoryServerClass svr, long adrs, int len, Action<CcsMemoryRequestDescriptor> see, ushort levels = 0)
    {
        Client c = new Client { Done = see };
        long id; string err;
        // The request is refused or accepted at once, so a refusal fails here without waiting for
        // the pump to time out. id and err are not checked.
        Assert.Equal(EnumMemoryRequestErrorCodes.OK, svr.RequestTargetMemoryRead(null, adrs, len, Params(levels), c, null, out id, out err));
        Pump(() => c.Count == 1);
    }

    [Fact]
    public void ManagerFindsTheBoardsServersAndEachCpusDeviceXml()
    {
        // The manager finds exactly two servers, one for each CPU on the board, listed in the
        // order checked below.
        Assert.Equal(2, Mgr.ListOfMemoryServers.Count);
        foreach (CcsMemoryServerItem item in Mgr.ListOfMemoryServers)
        {
            CcsTargetDeviceInfo info = item.Target.Info;
            Assert.EndsWith(info.StrTargetProcessorId + ".xml", info.XmlDeviceDescriptionFileName);
            Assert.True(info.XmlDeviceInfoHandler.ReadyToUse);
            Assert.Contains(item.MemoryServerInstance.XmlFileDiscoveryHandler.ListOfDeviceIdHdlrs.ToArray(), h => ((CcsMemoryServer.TargetAbstractionClasses.CcsDeviceIdHdlr)h).IsDeviceIdValidForThisTarget);
        }
        Assert.Equal(new[] { "TMS320C6416", "TMS470C2XX" }, Array.ConvertAll(Mgr.ListOfMemoryServers.ToArray(), i => ((CcsMemoryServerItem)i).Target.Info.StrTargetProcessorId));
        // The ARM server reports virtual memory support, which the physical-view test relies on.
        Assert.True(CcsMemoryServerMgr.GetMemoryServer(SimTask.Arm).IsVirtualMemorySupported);
    }

    [Fact]
    public void ReadReturnsTheTargetsBytesThroughTheCache()
    {
        // data starts at -1, so a Done that never runs cannot match the target's byte.
        long data = -1, next = 0;
        // A UINT8 read at 0x1004 inside the cached 0x1000..0x100F range gives next as the
        // following address, 0x1005.
        Read(Dsp, 0x1000, 16, req => data = Dsp.ReadMemory_Data(0x1004, req, out next, out EnumMemoryServerErrorCodes ec));
        Assert.Equal(Target.Dsp.Read(0x1004, -1), data);
        Assert.Equal(0x1005, next);
    }

    [Fact]
    public void WritesOfDataAndStringsChangeTargetMemoryAndAReadSeesThem()
    {
        Client c = new Client();
        long next; string err;
        // Both writes report to the same client, so the pump waits for Count == 2.
        Assert.Equal(EnumMemoryRequestErrorCodes.OK, Dsp.RequestTargetMemoryWrite_Data(null, 0x3000, 0x5A, Params(), c, null, out next, out err));
        // The string is written as the value 0x7E, and reading that byte back in C-style hex
        // format gives the same text.
        Assert.Equal(EnumMemoryRequestErrorCodes.OK, Dsp.RequestTargetMemoryWrite_String(null, 0x3001, "0x7E", Params(), c, null, out next, out err));
        Pump(() => c.Count == 2);
        Assert.Equal(0x5A, Target.Dsp.Read(0x3000, -1));
        Assert.Equal(0x7E, Target.Dsp.Read(0x3001, -1));
        string seen = null;
        Read(Dsp, 0x3000, 4, req => seen = Dsp.ReadMemory_String(0x3001, req, out next, out EnumMemoryServerErrorCodes ec));
        Assert.Equal("0x7E", seen);
    }

    [Fact]
    public void ANewServersFirstDataWriteLandsAsWritten()
    {
        // A fresh server item for the same task, not the manager's, so this write is its very
        // first request. It is disposed in finally even when an assert fails.
        CcsMemoryServerItem item = new CcsMemoryServerItem("Board0", Dsp.Target.DspTask, CcsMemoryServerMgr.TargetDatabaseDirectoryPath);
        try
        {
            Client c = new Client();
            long next; string err;
            // UNSIGNED makes the write a full word, so all of 0x1234 must reach the target, which
            // ReadWord checks.
            Assert.Equal(EnumMemoryRequestErrorCodes.OK, item.MemoryServerInstance.RequestTargetMemoryWrite_Data(null, 0x3010, 0x1234, Params(0, enumDspValueType.UNSIGNED), c, null, out next, out err));
            Pump(() => c.Count == 1);
            Assert.Equal(0x1234u, Target.Dsp.ReadWord(0x3010));
        }
        finally { item.Dispose(); }
    }

    [Fact]
    public void AStringWriteHandsACExpressionToTheTarget()
    {
        Client c = new Client();
        long next; string err;
        // The text is evaluated as a C expression on the target. gData is 0x2000 (see the next
        // test), so 0x2000 + 0x23 gives 0x2023.
        Assert.Equal(EnumMemoryRequestErrorCodes.OK, Dsp.RequestTargetMemoryWrite_String(null, 0x3020, "gData+0x23", Params(0, enumDspValueType.UNSIGNED), c, null, out next, out err));
        Pump(() => c.Count == 1);
        Assert.Equal(0x2023u, Target.Dsp.ReadWord(0x3020));
    }

    [Fact]
    public void ACExpressionEvaluates()
    {
        Client c = new Client();
        // Expression results arrive through OnCcsCExpressionEvaluationCompleteHandler, which sets
        // Expr, so the pump waits on Expr and not on Done.
        Dsp.RequestCExpressionEvaluation(null, "gData + 4", Params(0, enumDspValueType.UNSIGNED), c, null);
        Pump(() => c.Expr != null);
        Assert.Equal(0x2004, c.Expr.GetLong());
        Assert.Equal(0, c.Expr.ErrorCode);
        // Cleared so that the second pump waits for the new result and not the first one.
        c.Expr = null;
        Dsp.RequestCExpressionEvaluation(null, "noSuchSymbol", Params(0, enumDspValueType.UNSIGNED), c, null);
        Pump(() => c.Expr != null);
        // An unknown symbol still completes, but with a non-zero ErrorCode.
        Assert.NotEqual(0, c.Expr.ErrorCode);
    }

    [Fact]
    public void CellsRenderInTheDisplayFormatsAndModifiedCellsInTheirColour()
    {
        object[] seen = null;
        // One descriptor is reformatted by changing FormatStyle. The byte at 0x1004 is 4, so it
        // shows as "0x04" in hex, "00000100" in binary and "4" unsigned.
        Read(Dsp, 0x1000, 16, req =>
        {
            long next; EnumMemoryServerErrorCodes ec;
            string hex = Dsp.ReadMemory_String(0x1004, req, out next, out ec);
            req.FormatStyle = DSP_VALUE_FMT.FMT_BINARY;
            string bin = Dsp.ReadMemory_String(0x1004, req, out next, out ec);
            req.FormatStyle = DSP_VALUE_FMT.FMT_UNSIGNEDINT;
            seen = new object[] { hex, bin, Dsp.ReadMemory_String(0x1004, req, out next, out ec),
                Dsp.ReadMemoryForegroundColor(0x1004, req, true, out ec), Dsp.ReadMemoryForegroundColor(0x1004, req, false, out ec) };
        });
        // The foreground colour with true is the server's modified-text colour, and with false it
        // is the window-text system colour.
        Assert.Equal(new object[] { "0x04", "00000100", "4", Dsp.ColorOfModifiedText, SystemColors.WindowText }, seen);
    }

    [Fact]
    public void HaltFlushesAndMemoryUpdatesRaiseTheRefreshRequiredEvent()
    {
        CcsMemoryServerClass svr = Dsp;
        var reasons = new System.Collections.Generic.List<EnumReasonForRefresh>();
        // Every reason is recorded, so a test can wait for one reason even when others arrive with
        // it.
        EventHandler h = (s, e) => reasons.Add(((CcsRefreshRequiredEventArgs)e).Reason);
        svr.OnMemoryRefreshRequiredEvent += h;
        try
        {
            Target.Halt();
            Pump(() => reasons.Contains(EnumReasonForRefresh.eHaltEvent));
            // Each flush while halted reads the register context again, then asks for the refresh.
            for (int i = 0; i < 2; i++)
            {
                // Cleared on each pass, so each pump waits for the event raised by that pass's
                // flush.
                reasons.Clear();
                // The reason is passed to the flush as a long, and the event must carry it back
                // unchanged.
                svr.FlushAllHostCachesOfTargetMemory((long)EnumReasonForRefresh.eCpuRunningChangedEvent);
                Pump(() => reasons.Contains(EnumReasonForRefresh.eCpuRunningChangedEvent));
            }
            // A separate user writes through the task and not through the server, so the server
            // has to learn of the change from the host's memory-update event.
            DspUser other = (DspUser)SimTask.Dsp.CreateDspUser();
            DspValue adrs = other.CreateDspValue(enumDspValueType.enumDSP_UINT, 0x3100);
            DspMemory mem = other.CreateDspMemory(adrs, 4, 0);
            other.BlockingMemoryWrite(mem, true);
            Pump(() => reasons.Contains(EnumReasonForRefresh.eMemoryUpdateEvent));
        }
        finally { svr.OnMemoryRefreshRequiredEvent -= h; }
    }

    // Caches the line at 0x2000 with data that differs from L2 (as a program's store would), reads the cache registers.
    static CcsMemoryTypeDescriptor L1D()
    {
        // Used by the hierarchy and analyzer tests, which need the L1D line at 0x2000 cached and
        // dirty.
        CcsMemoryServerClass svr = Dsp;
        Target.Dsp.Touch(0x2000);
        // The byte cast wraps 0xFF to 0x00, so the cached value still differs from L2.
        Target.Dsp.Write(0x2000, (byte)(Target.Dsp.Peek(0x2000) + 1));
        var regs = svr.ListOfRegisterHandlers;
        // The hierarchy's cache descriptions depend on the cache configuration registers, so the
        // pump waits until L1DCFG has a valid context.
        regs.GetRegisterContextValues(true);
        Pump(() => regs.GetRegisterHandler("L1DCFG").IsContextValid);
        CcsMemoryHierarchyHandler h = svr.GetMemoryHierarchyHandler(0);
        Assert.Equal(new[] { "CPU View", "L1D", "L2", "External" }, Array.ConvertAll(h.ListOfMemoryViews.ToArray(), v => ((CcsMemoryTypeDescriptor)v).Name));
        // The first target cache is L1D, matching the view list order after "CPU View".
        return (CcsMemoryTypeDescriptor)h.ListOfTargetCaches[0];
    }

    [Fact]
    public void TheHierarchyAndTagRamHandlerListTheCacheLines()
    {
        CcsMemoryTypeDescriptor l1d = L1D();
        // 256 lines in a 16K cache (decoded from L1DCFG in the register test) gives 64-byte lines:
        // 16384 / 256 = 0x40.
        Assert.Equal(256, l1d.NumCacheLines);
        var tagRam = l1d.CacheTagRamHandler;
        tagRam.GetCacheTagInfo();
        // The count of valid lines must equal the count of valid lines in the simulator's own L1D
        // table.
        Assert.Equal(Array.FindAll(Target.Dsp.L1D, l => l.Valid).Length, tagRam.GetNumValidCacheLines());
        // 0x2010 falls in the 64-byte line that starts at 0x2000. That line is dirty because L1D()
        // wrote its first byte.
        var line = tagRam.GetCacheLineContainingAdrs(0x2010, false);
        Assert.Equal(0x2000u, line.LineAdrs);
        Assert.Equal(1, line.DirtyBit);
        Assert.Equal(Target.Dsp.LineOf(0x2010).Lru, line.LruValue);
        // An address with no cached line gives null and not an empty line.
        Assert.Null(tagRam.GetCacheLineContainingAdrs(0x00090000, false));
    }

    [Fact]
    public void RegisterListAndDecodersDecodeARegister()
    {
        var reg = Dsp.ListOfRegisterHandlers.GetRegisterHandler("L1DCFG");
        // Set false first, so the pump waits for a new read and not for the context left by
        // earlier tests.
        reg.IsContextValid = false;
        reg.RequestRegisterRead();
        Pump(() => reg.IsContextValid);
        // The raw value 7 is split by the decoders named in the device XML into a mode string, a
        // byte size and an enable flag.
        Assert.Equal(7, reg.DataValue);
        Assert.Equal("16K", reg.GetDecoder("L1D_Mode").Decode_String());
        Assert.Equal(16384, reg.GetDecoder("L1D_Size").Decode());
        Assert.True(reg.GetDecoder("L1D_Enabled").Decode_Bool());
    }

    // A register the device XML names by its symbol: each blocking read brings the target's value, as a queued read does.
    [Fact]
    public void BlockingReadsOfASymbolicRegisterEachBringItsValue()
    {
        // The register is not memory mapped, so it is read by its symbol name AMR.
        var doc = new System.Xml.XPath.XPathDocument(new System.IO.StringReader("<R><Name>AMR</Name><SymbolName>AMR</SymbolName><IsMemoryMapped>0</IsMemoryMapped></R>"));
        var reg = new CcsMemoryServer.TargetAbstractionClasses.CcsRegisterHandler("R/", doc.CreateNavigator(), null, Dsp.Target);
        // With blocking reads, RequestRegisterRead returns after the value arrives, so no pump is
        // needed.
        reg.UseBlockingReads = true;
        // The second value is 0, so a read that returns zero must replace the earlier 0x1234 and
        // not leave it in place.
        foreach (uint value in new uint[] { 0x1234, 0 })
        {
            Target.Dsp.Regs["AMR"] = value;
            Assert.True(reg.RequestRegisterRead());
            Assert.Equal(value, reg.DataValue);
            Assert.Equal(value, reg.ContextSaveValue);
        }
        Assert.True(reg.IsContextValid);
        reg.Dispose();
    }

    [Fact]
    public void TheAnalyzersFindCacheVersusMemoryDifferences()
    {
        L1D();
        bool differs = false, other = true;
        string result = null;
        // 0x80 bytes from 0x2000 span two 64-byte lines, 0x2000 and 0x2040. Levels 1 asks for
        // hierarchy data that the analyzer needs.
        Read(Dsp, 0x2000, 0x80, req =>
        {
            ICcsMemoryAnalyzer diff = null;
            // The analyzer is found by type, and if several match the last one is kept.
            foreach (ICcsMemoryAnalyzer a in Dsp.MemoryAnalyzerList) if (a is CcsMemoryAnalyzeDataDifferences) diff = a;
            differs = diff.IsAdrsHighlightingRequired(0x2000, req, out result);
            // 0x2040 starts the next line, which L1D() left untouched, so no highlight is
            // expected.
            other = diff.IsAdrsHighlightingRequired(0x2040, req, out string none);
        }, 1);
        Assert.True(differs);
        Assert.Contains("L1D", result);
        Assert.False(other);
    }

    [Fact]
    public void WorkspaceXmlSavesAndRestores()
    {
        CcsMemoryServerClass svr = Dsp;
        var props = svr.GetServerOwnedGuiPropertiesForPage(0);
        bool before = props.IsMemoryAnalysisEnabled;
        Color marker = props.CacheLineBoundaryMarkerColor;
        // The snapshot is taken before the two changes. Restoring must write the values back into
        // the same properties object that the asserts read.
        string xml = svr.GetContextAsXmlString();
        props.IsMemoryAnalysisEnabled = !before;
        props.CacheLineBoundaryMarkerColor = Color.Red;
        svr.SetContextFromXmlString("", xml);
        Assert.Equal(before, props.IsMemoryAnalysisEnabled);
        Assert.Equal(marker, props.CacheLineBoundaryMarkerColor);
    }

    [Fact]
    public void TheProxyGetsAServerAndReadsThroughIt()
    {
        var proxy = new CcsMemoryServerProxy.CcsMemServerProxyClass();
        ICcsMemoryServerClass svr = proxy.GetMemoryServer(SimTask.Dsp);
        // The proxy must hand back the very instance the manager holds, not a new server.
        Assert.Same(Dsp, svr);
        long data = -1;
        Client c = new Client { Done = req => data = Dsp.ReadMemory_Data(0x1008, req, out long next, out EnumMemoryServerErrorCodes ec) };
        // The proxy takes format and value type as ints, so the enums are cast.
        Assert.True(proxy.RequestMemoryRead(svr, 0, 0x1000, 16, EnumMemoryViews.Source, (int)DSP_VALUE_FMT.FMT_CSTYLEHEX, (int)enumDspValueType.UINT8, c));
        Pump(() => c.Count == 1);
        Assert.Equal(Target.Dsp.Read(0x1008, -1), data);
        proxy.RegisterForRefreshRequiredCallback(svr, c);
        // No pump runs between the flush and the assert, so the refresh callback must reach the
        // client during the flush call itself.
        Dsp.FlushHostCachesOfTargetMemory(0, true);
        proxy.UnRegisterForRefreshRequiredCallback(svr, c);
        Assert.Equal(EnumReasonForRefresh.eClientInitiatedFlush, c.Refresh.Reason);
    }

    // The host's disassembly window (Start.exe disassembly) as the first user of a server: its read through the proxy,
    // made again whenever the server asks, shows the target's word at gData on the cache's colour and follows a halt.
    [Fact]
    public void TheDisassemblyWindowsReadOfANewServerShowsTheTargetsWordsAndFollowsAHalt()
    {
        // Read only for its side effect of installing the WinForms context.
        _ = Dsp;   // host events through the message loop
        var proxy = new CcsMemoryServerProxy.CcsMemServerProxyClass();
        var svr = new CcsMemoryServerItem("Board0", SimTask.Dsp, CcsMemoryServerMgr.TargetDatabaseDirectoryPath).MemoryServerInstance;
        string word = null;
        long colour = 0;
        Client c = new Client();
        // Each completion keeps the word at 0x2000 as text and its background colour, which the
        // proxy returns as a Win32 colour value.
        c.Done = req => { long next, ec; word = svr.proxy_ReadMemory_String(0x2000, req, out next, out ec); colour = proxy.GetBackColorForAdrs(svr, req, 0x2000); };
        // Every refresh-required callback posts a new read, so the display follows whatever the
        // server reports.
        c.Refreshed = () => proxy.RequestMemoryRead(svr, 0, 0x2000, 16, EnumMemoryViews.Source, (int)DSP_VALUE_FMT.FMT_CSTYLEHEX, (int)enumDspValueType.enumDSP_UDATA32, c);
        proxy.RegisterForRefreshRequiredCallback(svr, c);
        // Caching the line makes 0x2000 an L1D address, so its colour is L1D's.
        Target.Dsp.Touch(0x2000);
        // The first read is started by calling Refreshed directly, as the window does when it
        // opens.
        c.Refreshed();
        // A 32-bit C-style hex cell is "0x" plus eight upper-case hex digits, built here from the
        // target's word.
        Pump(() => word == "0x" + Target.Dsp.ReadWord(0x2000).ToString("X8"));
        Assert.Equal(ColorTranslator.ToWin32(((CcsMemoryTypeDescriptor)svr.GetMemoryHierarchyHandler(0).ListOfTargetCaches[0]).BackgroundColor), colour);
        // The halt makes the server ask for a refresh, and the re-read must show the target's
        // current word.
        Target.Halt();
        Pump(() => word == "0x" + Target.Dsp.ReadWord(0x2000).ToString("X8"));
        proxy.UnRegisterForRefreshRequiredCallback(svr, c);
    }

    [Fact]
    public void AnAddressOutsideEveryMemoryTypeIsRefused()
    {
        // Preset to eSuccess, so the assert fails if the callback never ran.
        EnumMemoryServerErrorCodes ec = EnumMemoryServerErrorCodes.eSuccess;
        Read(Dsp, 0x40000000, 8, req => Dsp.ReadMemory_Data(0x40000000, req, out long next, out ec));
        Assert.Equal(EnumMemoryServerErrorCodes.eAdrsReadWriteProtected, ec);
    }

    [Fact]
    public void AnInvalidPageIsRefused()
    {
        // Page 7 is not a valid page, so read and write are both refused when requested and no
        // pump is needed.
        var page7 = new CcsMemoryRequestParameters(7, enumDspValueType.UINT8, EnumMemoryViews.Source, 0, DSP_VALUE_FMT.FMT_CSTYLEHEX, 0);
        long id; string err;
        Assert.Equal(EnumMemoryRequestErrorCodes.InvalidMemoryPageNumber, Dsp.RequestTargetMemoryRead(null, 0x1000, 8, page7, new Client(), null, out id, out err));
        Assert.Equal(EnumMemoryRequestErrorCodes.InvalidMemoryPageNumber, Dsp.RequestTargetMemoryWrite_Data(null, 0x1000, 1, page7, new Client(), null, out id, out err));
    }

    [Fact]
    public void APhysicalViewReadCompletesAndRestoresTheMmu()
    {
        CcsMemoryServerClass arm = CcsMemoryServerMgr.GetMemoryServer(SimTask.Arm);
        Client c = new Client();
        long id; string err;
        // The read uses the physical view on the ARM server with 32-bit values.
        Assert.Equal(EnumMemoryRequestErrorCodes.OK, arm.RequestTargetMemoryRead(null, 0x4000, 64,
            new CcsMemoryRequestParameters(0, enumDspValueType.enumDSP_UDATA32, EnumMemoryViews.MemoryViewPhysical, 0, DSP_VALUE_FMT.FMT_CSTYLEHEX, 0), c, null, out id, out err));
        Pump(() => c.Count == 1);
        // After completion the ARM word checked here must read 1, the restored state the test name
        // refers to.
        Assert.Equal(1u, Target.Arm.ReadWord(0x00FFF000));
    }

    // The event log's IDs stop at 65535: a long-running host keeps logging past that many entries.
    [Fact]
    public void TheEventLogTakesEntriesPastTheLargestEventId()
    {
        var log = CcsEventLog.CcsEventLogClass.GetInstance();
        // i runs from 0 to 0x10000 inclusive, which makes 65537 entries, one more than IDs
        // 0..65535 can number. The test passes if neither call throws.
        for (int i = 0; i <= 0x10000; i++)
            log.LogEvent(System.Diagnostics.EventLogEntryType.Information, "", "entry " + i);
        log.LogException(new Exception("after"), "");
    }

    [Fact]
    public void TwoOutstandingReadsOfOneRangeBothComplete()
    {
        Client a = new Client(), b = new Client();
        long id; string err;
        // The flush empties the host cache, so both requests miss and are outstanding against the
        // target for the same range at once.
        Dsp.FlushHostCachesOfTargetMemory(0, true);
        Assert.Equal(EnumMemoryRequestErrorCodes.OK, Dsp.RequestTargetMemoryRead(null, 0x80000400, 256, Params(), a, null, out id, out err));
        Assert.Equal(EnumMemoryRequestErrorCodes.OK, Dsp.RequestTargetMemoryRead(null, 0x80000400, 256, Params(), b, null, out id, out err));
        // Each client must get exactly one completion, not one shared completion.
        Pump(() => a.Count == 1 && b.Count == 1);
    }

    // A 64-bit cell written in packed-char format: its fifth character must not land on its first.
    [Fact]
    public void APackedCharWriteOfFiveCharactersLandsAsWritten()
    {
        Client c = new Client();
        long next; string err;
        // A 64-bit cell in packed-char format holds one character per byte.
        var packed = new CcsMemoryRequestParameters(0, enumDspValueType.enumDSP_UDATA64, EnumMemoryViews.Source, 0, DSP_VALUE_FMT.FMT_PACKEDCHAR, 0);
        Assert.Equal(EnumMemoryRequestErrorCodes.OK, Dsp.RequestTargetMemoryWrite_String(null, 0x3040, "ABCDE", packed, c, null, out next, out err));
        Pump(() => c.Count == 1);
        // 'A'..'D' are 0x41..0x44 with the first character in the low byte, which gives
        // 0x44434241. If 'E' (0x45) replaced 'A', the low byte would read 0x45.
        Assert.Equal(0x44434241u, Target.Dsp.ReadWord(0x3040));   // the stand-in evaluates the written value to 32 bits
    }

    [Fact]
    public void AStartAddressCellShowsEveryHexDigitOfThePagesAddresses()
    {
        string adrs = null;
        Read(Dsp, 0x1000, 16, req =>
        {
            // One STARTADDRESS cell is filled in place by ReadRichMemoryItems.
            var cells = new System.Collections.ArrayList { new CcsRichMemoryItemInfoImpl(CellType.STARTADDRESS) };
            Dsp.ReadRichMemoryItems(0x1000, cells, req, true, out EnumMemoryServerErrorCodes ec);
            adrs = ((CcsRichMemoryItemInfoImpl)cells[0]).Value;
        });
        // The address is zero-padded to eight hex digits with no "0x".
        Assert.Equal("00001000", adrs);
    }

    [Fact]
    public void RefreshingTheTaskListAloneListsTheDebugTasks()
    {
        var tasks = new System.Collections.ArrayList();
        // The list holds DspTask objects in the same order as the simulator's tasks.
        CcsMemoryServerMgr.GetDspTasksOrMemoryServerItems(tasks, true, null, false);
        Assert.Equal(Array.ConvertAll(SimTask.Tasks, t => t.Name), Array.ConvertAll(tasks.ToArray(), t => ((DspTask)t).Name));
    }

    // A hardware target finds its device XML also when the database directory's own path contains "sim".
    [Fact]
    public void ADatabaseDirectoryWhosePathSaysSimStillListsTheDeviceXml()
    {
        // The GUID makes the directory unique to each run, and "simulators" puts "sim" in its
        // path.
        string root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "simulators" + Guid.NewGuid().ToString("N"));
        string dir = System.IO.Path.Combine(root, "MemoryServerXml");
        System.IO.Directory.CreateDirectory(dir);
        try
        {
            foreach (string f in System.IO.Directory.GetFiles(CcsMemoryServerMgr.TargetDatabaseDirectoryPath, "*.xml"))
                System.IO.File.Copy(f, System.IO.Path.Combine(dir, System.IO.Path.GetFileName(f)));
            var discovery = new CcsMemoryServer.XmlHandlers.CcsXmlFileDiscoveryHandler(dir, Dsp.Target, null, null);
            // Exactly one device XML is found for this target, and the directory is removed in
            // finally.
            Assert.Equal(1, discovery.GetListOfXmlFiles(false, true));
        }
        finally { System.IO.Directory.Delete(root, true); }
    }

    // A loop over the register list inside another loop over it (as an event handler can run) leaves the outer loop whole.
    [Fact]
    public void NestedLoopsOverTheRegisterListEachSeeEveryRegister()
    {
        var regs = Dsp.ListOfRegisterHandlers;
        int pairs = 0;
        // Each inner loop must see every register, so with n registers the count is n × n, for
        // example 10 × 10 = 100.
        foreach (object outer in regs)
            foreach (object inner in regs)
                pairs++;
        Assert.Equal(regs.Count * regs.Count, pairs);
    }

    // Device XML values in hex: a multiplier, and a number beyond 32 bits or with bit 31 set.
    [Fact]
    public void TheXmlHelperReadsHexDoublesAndLongs()
    {
        var doc = new System.Xml.XPath.XPathDocument(new System.IO.StringReader("<D><Multiplier>0x10</Multiplier></D>"));
        var xml = new CcsMemoryServer.XmlHandlers.CcsXmlHelper("D/", doc.CreateNavigator());
        // "0x10" reads as 16.0, so a double accepts hex.
        Assert.Equal(16.0, xml.GetDouble("Multiplier", 1.0));
        // 0x80000000 has bit 31 set and must stay the positive long 2147483648.
        Assert.Equal(0x80000000L, xml.GetLongFromString("0x80000000", 0));
        // 4294967296 is 2^32, one past the largest 32-bit unsigned value, given in decimal.
        Assert.Equal(0x100000000L, xml.GetLongFromString("4294967296", 0));
    }
}
