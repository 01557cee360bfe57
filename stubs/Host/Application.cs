// Stand-in for the host IDE's COM server: application, boards, debug tasks, debug control window, task-level debug, tag RAM reader.
using System;
using System.Collections;
using System.Collections.Generic;
using CodeComposer;
using Host;

namespace CodeComposer
{
    public partial class ApplicationClass
    {
        static readonly Dictionary<string, uint> palette = new Dictionary<string, uint>
        {
            { "Text Background (disconnected)", 0x00E0E0E0 }, { "Text Background", 0x00FFFFFF }, { "Text", 0x00000000 }, { "Modified Text", 0x000000FF },
        };
        public string AppDirectory { get { return AppDomain.CurrentDomain.BaseDirectory; } }
        public DspBoards DspBoards { get { return new SimBoards(); } }
        public uint GetColorFromPalette(string name) { uint c; return palette.TryGetValue(name, out c) ? c : 0x00FFFFFF; }
    }
}

namespace Host
{
    public partial class SimBoards
    {
        public int Count { get { return 1; } }
        /// <summary>
        /// This stub always reports one board and returns it for any index, whereas a host's board
        /// collection holds the boards it is set up with.
        /// </summary>
        public DspBoard Item(object index) { return SimBoard.Board; }
        public IEnumerator GetEnumerator() { return new[] { SimBoard.Board }.GetEnumerator(); }
    }

    public partial class SimBoard
    {
        public static readonly SimBoard Board = new SimBoard();
        public string Name { get { return "Board0"; } }
        public DspTasks DspTasks { get { return new SimTasks(SimTask.Tasks); } }
        public DspTasks NonDebugTasks { get { return new SimTasks(new SimTask[0]); } }
    }

    public partial class SimTasks
    {
        readonly SimTask[] tasks;
        public SimTasks(SimTask[] tasks) { this.tasks = tasks; }
        public int Count { get { return tasks.Length; } }
        public DspTask Item(object index)
        {
            return index is string ? Array.Find(tasks, t => t.Name == (string)index || t.FullPathName == (string)index) : tasks[Convert.ToInt32(index)];
        }
        public IEnumerator GetEnumerator() { return tasks.GetEnumerator(); }
    }

    public partial class SimTask
    {
        public static readonly SimTask Dsp = new SimTask(Target.Dsp), Arm = new SimTask(Target.Arm);
        public static readonly SimTask[] Tasks = { Dsp, Arm };
        public readonly Cpu Cpu;
        bool realtime, rude;
        SimTask(Cpu cpu) { Cpu = cpu; DebugControlWindow = new SimDebugControlWindow(cpu); }

        public string Name { get { return Cpu.Name; } }
        public string FullPathName { get { return SimBoard.Board.Name + "/" + Cpu.Name; } }
        public bool CapableMemoryAccess { get { return true; } }
        public IDebugControlWindow DebugControlWindow { get; private set; }
        public IDspUser CreateDspUser() { return new SimUser(Cpu); }
        public ICacheTagRamReader GetCacheTagRamReader() { return Cpu.L1D == null ? null : new SimTagRamReader(Cpu); }
        public TaskLevelDebugManager GetTaskLevelDebugManager() { return new SimTaskLevelDebugManager(); }
        public RegisterServer GetRegisterServer() { return new SimRegisterServer(Cpu); }
        public bool IsRealtimeEnabled() { return realtime; }
        public void RealtimeModeSwitch() { realtime = !realtime; }
        public bool IsRudeModeEnabled() { return rude; }
        public void RudeModeSwitch() { rude = !rude; }
    }

    // The output window's lines, the property page manager and the memory window plug-ins a task's debug control
    // window hands out.
    public partial class SimDebugControlWindow
    {
        public const string MemoryWindowPlugin = "{EE41A9F7-4294-4E79-A737-07D25C3181DA}";
        readonly Cpu cpu;
        public SimDebugControlWindow(Cpu cpu) { this.cpu = cpu; }
        public object CreateActiveXControl(string strCLSID, int nOptions, object pStorage)
        {
            return strCLSID.ToUpperInvariant() == MemoryWindowPlugin ? new SimMemoryWindowShell { Cpu = cpu } : null;
        }
        public static readonly List<string> Output = new List<string>();
        public static event Action<string, string> MessageOutput;
        public void OutputMessage(string text, string color)
        {
            Output.Add(text);
            if (MessageOutput != null) MessageOutput(text, color);
        }
    }

    public partial class SimTaskLevelDebugManager
    {
        public bool IsTaskLevelDebugEnabled() { return false; }
        public OSManager GetOSManager() { return new SimOSManager(); }
    }

    public partial class SimOSManager
    {
        public int GetNumUOE() { return 0; }
        public void GetListOfUOEHandles(out object handles) { handles = new int[0]; }
    }

    // Reads the L1D tag RAM: per line, set-major, (uint)line address, (uint)set, (byte)valid, (byte)dirty, (byte)lru, (int)error.
    public partial class SimTagRamReader
    {
        readonly Cpu cpu;
        public SimTagRamReader(Cpu cpu) { this.cpu = cpu; }
        public int ReadCacheTagRam(cache_level_t level, uint ulLineCount, out object data, out tag_ram_error_intf_t error)
        {
            data = null;
            error = tag_ram_error_intf_t.ERR_INVALID_CACHE_LEVEL;
            if (level != cache_level_t.L1D_CACHE) return 1;
            int n = (int)Math.Min(ulLineCount, (uint)cpu.L1D.Length);
            object[] d = new object[6 * n];
            for (int i = 0; i < n; i++)
            {
                CacheLine l = cpu.L1D[i];
                d[6 * i] = l.Valid ? l.Adrs : 0u;
                d[6 * i + 1] = (uint)(i / Cpu.Ways);
                d[6 * i + 2] = (byte)(l.Valid ? 1 : 0);
                d[6 * i + 3] = (byte)(l.Dirty ? 1 : 0);
                d[6 * i + 4] = l.Lru;
                d[6 * i + 5] = 0;
            }
            data = d;
            error = tag_ram_error_intf_t.TAG_RAM_ERROR_INTF_NONE;
            return 0;
        }
    }
}
