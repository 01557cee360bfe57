// Stand-in for the target device: a board with a DSP core (L1D cache) and an ARM core (MMU page tables), its program and C expressions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace Host
{
    public class Sym { public string Name; public uint Address, Size; public bool IsFunction; }

    public class CacheLine { public uint Adrs; public bool Valid, Dirty; public byte Lru; public byte[] Data = new byte[Cpu.LineSize]; }

    public class Cpu
    {
        public const int LineSize = 64, Sets = 128, Ways = 2;
        public string Name, ProcessorName, PageName;
        public int ProcessorId, Steps;
        public uint[] Ranges;                       // start, end, hierarchy level flag (0: registers); repeated
        public CacheLine[] L1D;                     // set-major: line n = set n / Ways, way n % Ways; null: no cache
        public List<Sym> Symbols = new List<Sym>();
        public List<string> RegNames = new List<string>();      // core registers; the id is the index
        public Dictionary<string, uint> Regs = new Dictionary<string, uint>();
        public bool Running, MapOn, Connected = true;
        public readonly List<SimUser> Users = new List<SimUser>();
        readonly Dictionary<uint, byte[]> store = new Dictionary<uint, byte[]>();

        int RangeOf(uint a)
        {
            for (int i = 0; i < Ranges.Length; i += 3)
                if (a >= Ranges[i] && a <= Ranges[i + 1]) return i;
            return -1;
        }
        public int LevelOf(uint a) { int i = RangeOf(a); return i < 0 ? 0 : (int)Ranges[i + 2]; }
        public bool Exists(uint a) { return RangeOf(a) >= 0; }

        public CacheLine LineOf(uint a)
        {
            if (L1D == null) return null;
            int set = (int)(a / LineSize % Sets);
            for (int w = 0; w < Ways; w++)
            {
                CacheLine l = L1D[set * Ways + w];
                if (l.Valid && l.Adrs == (a & ~(uint)(LineSize - 1))) return l;
            }
            return null;
        }

        public byte Peek(uint a)
        {
            byte[] b;
            return store.TryGetValue(a >> 12, out b) ? b[a & 0xFFF] : (byte)0;
        }
        public void Poke(uint a, byte v)
        {
            byte[] b;
            if (!store.TryGetValue(a >> 12, out b)) store[a >> 12] = b = new byte[4096];
            b[a & 0xFFF] = v;
        }

        // A read through the levels named by accessLevel (-1 = all): the L1D copy where a valid line holds the address.
        public byte Read(uint a, int accessLevel)
        {
            CacheLine l = (accessLevel & 1) != 0 ? LineOf(a) : null;
            return l != null ? l.Data[a % LineSize] : Peek(a);
        }
        public int HitCode(uint a) { return (LineOf(a) != null ? 1 : 0) | LevelOf(a); }

        // A CPU write: into the cached copy (marking it dirty) where a valid line holds the address, else memory.
        public void Write(uint a, byte v)
        {
            CacheLine l = LineOf(a);
            if (l == null) Poke(a, v);
            else { l.Data[a % LineSize] = v; l.Dirty = true; }
        }

        public uint ReadWord(uint a, int accessLevel = -1)
        {
            return (uint)(Read(a, accessLevel) | Read(a + 1, accessLevel) << 8 | Read(a + 2, accessLevel) << 16 | Read(a + 3, accessLevel) << 24);
        }
        public void WriteWord(uint a, uint v) { for (int i = 0; i < 4; i++) Write(a + (uint)i, (byte)(v >> 8 * i)); }
        public void PokeWord(uint a, uint v) { for (int i = 0; i < 4; i++) Poke(a + (uint)i, (byte)(v >> 8 * i)); }

        // A line fill on a read miss: the least recently used way of the set is written back if dirty and reloaded.
        public void Touch(uint a)
        {
            if (L1D == null || LineOf(a) != null) return;
            int set = (int)(a / LineSize % Sets);
            CacheLine victim = L1D[set * Ways];
            for (int w = Ways - 1; w >= 0; w--)
                if (L1D[set * Ways + w].Lru != 0) victim = L1D[set * Ways + w];
            for (int w = Ways - 1; w >= 0; w--)
                if (!L1D[set * Ways + w].Valid) victim = L1D[set * Ways + w];
            if (victim.Valid && victim.Dirty)
                for (int i = 0; i < LineSize; i++) Poke(victim.Adrs + (uint)i, victim.Data[i]);
            victim.Adrs = a & ~(uint)(LineSize - 1);
            for (int i = 0; i < LineSize; i++) victim.Data[i] = Peek(victim.Adrs + (uint)i);
            victim.Valid = true; victim.Dirty = false;
            for (int w = 0; w < Ways; w++) L1D[set * Ways + w].Lru = (byte)(L1D[set * Ways + w] == victim ? 0 : 1);
        }

        public Sym FindSymbol(string name) { return Symbols.Find(s => s.Name == name); }

        // The program between a run and the next halt: it counts in its first data word, fills its buffer and moves the PC.
        public void Step()
        {
            Steps++;
            Sym data = Symbols.Find(s => !s.IsFunction), main = FindSymbol("main"), buf = FindSymbol("gBuffer");
            WriteWord(data.Address, ReadWord(data.Address) + 1);
            if (buf != null)
            {
                uint a = buf.Address + (uint)(Steps % 32) * LineSize;
                Touch(a);
                WriteWord(a, (uint)Steps);
            }
            PC = main.Address + (uint)(Steps % 16) * 4;
            Regs[RegNames[1]] = ReadWord(data.Address);
            Regs[RegNames[2]] = (uint)Steps;
        }

        public uint PC { get { return Regs["PC"]; } set { Regs["PC"] = value; } }
    }

    public static class Target
    {
        public static readonly Cpu Dsp = MakeDsp(), Arm = MakeArm();
        public static readonly Cpu[] Cpus = { Dsp, Arm };
        public static readonly SimBreakpointManager Breakpoints = new SimBreakpointManager(Dsp);
        public static event EventHandler Halted, Running, ConnectionChanged;
        public static readonly List<string> Requests = new List<string>();
        public static event Action<string, Cpu, uint> Requested;

        static Cpu MakeDsp()
        {
            Cpu c = new Cpu { Name = "C6416", ProcessorName = "TMS320C6416", PageName = "Data", ProcessorId = 1342279808,
                Ranges = new uint[] { 0x00000000, 0x000FFFFF, 2, 0x80000000, 0x80FFFFFF, 4, 0x01B00000, 0x01B00FFF, 0, 0x01840000, 0x01840FFF, 0 }, L1D = new CacheLine[Cpu.Sets * Cpu.Ways] };
            AddRegs(c, "PC", "A", "B", "CSR", "AMR", "IER", "IFR", "ISTP");
            c.Regs["CSR"] = 0x00000100;
            c.PokeWord(0x01B00200, 0x00006416);                 // DEVICE_ID
            c.PokeWord(0x01840040, 0x00000007);                 // L1DCFG: 16 KB L1D on
            AddSym(c, "main", 0x00001000, 0x100, true);
            AddSym(c, "gData", 0x00002000, 0x80, false);
            AddSym(c, "gBuffer", 0x80000000, 0x800, false);
            for (int i = 0; i < c.L1D.Length; i++) c.L1D[i] = new CacheLine();
            for (uint a = 0x2000; a < 0x2080; a += 4) c.PokeWord(a, 0x11111111);
            c.Touch(0x00002000); c.WriteWord(0x00002000, 0xCAFEF00D);
            c.Touch(0x00002040);
            for (uint i = 0; i < 0x100; i += 4) c.PokeWord(0x1000 + i, 0x01000000 + i);
            c.PC = 0x00001000;
            return c;
        }

        static Cpu MakeArm()
        {
            Cpu c = new Cpu { Name = "ARM", ProcessorName = "TMS470C2XX", PageName = "Program", ProcessorId = 1971325948,
                Ranges = new uint[] { 0x00000000, 0x0003FFFF, 2, 0x20000000, 0x20FFFFFF, 4, 0x00FFF000, 0x00FFFFFF, 0 } };
            AddRegs(c, "PC", "R", "SP", "LR", "CPSR");
            c.PokeWord(0x00FFF000, 0x00000001);                 // CP15 control: MMU on
            c.PokeWord(0x00FFF004, 0x00004000);                 // CP15 TTBR
            c.PokeWord(0x00FFF008, 0x00000001);                 // CP15 DACR: domain 0 client
            c.PokeWord(0x00FFF00C, 0x00000470);                 // DEVICE_ID
            c.PokeWord(0x00004000, 0x00000C12);                 // L1: section 0x00000000
            c.PokeWord(0x00004004, 0x00008011);                 // L1: coarse table at 0x8000
            c.PokeWord(0x00004000 + 0x200 * 4, 0x20000C12);     // L1: section 0x20000000
            c.PokeWord(0x00008000, 0x0000AFFE);                 // L2: small page 0x00100000 -> 0x0000A000
            c.PokeWord(0x00008004, 0x0000BFFE);                 // L2: small page 0x00101000 -> 0x0000B000
            AddSym(c, "main", 0x00000100, 0x100, true);
            AddSym(c, "gTable", 0x00000400, 0x40, false);
            c.PC = 0x00000100;
            return c;
        }

        static void AddRegs(Cpu c, params string[] names)
        {
            foreach (string n in names)
                if (n.Length > 1) { c.RegNames.Add(n); c.Regs[n] = 0; }
                else for (int i = 0; i < 16; i++) { c.RegNames.Add(n + i); c.Regs[n + i] = 0; }
        }
        static void AddSym(Cpu c, string name, uint adrs, uint size, bool fn) { c.Symbols.Add(new Sym { Name = name, Address = adrs, Size = size, IsFunction = fn }); }

        // Events reach the windows the way the host's COM events do: through the message loop when there is one.
        public static void Post(Action a)
        {
            if (SynchronizationContext.Current is WindowsFormsSynchronizationContext) SynchronizationContext.Current.Post(_ => a(), null);
            else a();
        }

        // What a window asks the host to open (a memory, disassembly or source window).
        public static void Request(string what, Cpu cpu, uint address)
        {
            Requests.Add(what + " " + cpu.Name + " 0x" + address.ToString("X8"));
            if (Requested != null) Requested(what, cpu, address);
        }

        public static void Run()
        {
            foreach (Cpu c in Cpus)
            {
                c.Running = true;
                foreach (SimUser u in c.Users.ToArray()) u.FireRunning();
            }
            if (Running != null) Post(() => Running(null, EventArgs.Empty));
        }

        public static void Connect(bool connected)
        {
            foreach (Cpu c in Cpus)
            {
                c.Connected = connected;
                foreach (SimUser u in c.Users.ToArray()) u.FireConnection(connected);
            }
            if (ConnectionChanged != null) Post(() => ConnectionChanged(null, EventArgs.Empty));
        }

        public static void Halt()
        {
            foreach (Cpu c in Cpus)
            {
                c.Step();
                c.Running = false;
            }
            Breakpoints.OnHalt();
            foreach (Cpu c in Cpus)
                foreach (SimUser u in c.Users.ToArray()) u.FireHalt();
            if (Halted != null) Post(() => Halted(null, EventArgs.Empty));
        }

        // C expressions: numbers (decimal, 0x hex, 0 octal, reals), symbol names (their address), register names
        // (their value), unary minus and + - * / with parentheses.
        public static double Eval(Cpu c, string expr, out bool isReal, out string error)
        {
            int pos = 0; error = null; isReal = false;
            double v = 0;
            try
            {
                v = Sum(c, expr, ref pos, ref isReal);
                Skip(expr, ref pos);
                if (pos < expr.Length) throw new FormatException("unexpected '" + expr.Substring(pos) + "'");
            }
            catch (Exception e) { error = e.Message; }
            return v;
        }
        static void Skip(string s, ref int p) { while (p < s.Length && char.IsWhiteSpace(s[p])) p++; }
        static double Sum(Cpu c, string s, ref int p, ref bool real)
        {
            double v = Product(c, s, ref p, ref real);
            for (Skip(s, ref p); p < s.Length && (s[p] == '+' || s[p] == '-'); Skip(s, ref p))
                v = s[p++] == '+' ? v + Product(c, s, ref p, ref real) : v - Product(c, s, ref p, ref real);
            return v;
        }
        static double Product(Cpu c, string s, ref int p, ref bool real)
        {
            double v = Unary(c, s, ref p, ref real);
            for (Skip(s, ref p); p < s.Length && (s[p] == '*' || s[p] == '/'); Skip(s, ref p))
            {
                char op = s[p++];
                double r = Unary(c, s, ref p, ref real);
                if (op == '*') v *= r;
                else if (r == 0) throw new DivideByZeroException("division by zero");
                else v = real ? v / r : Math.Truncate(v / r);
            }
            return v;
        }
        static double Unary(Cpu c, string s, ref int p, ref bool real)
        {
            Skip(s, ref p);
            if (p >= s.Length) throw new FormatException("expression expected");
            if (s[p] == '-') { p++; return -Unary(c, s, ref p, ref real); }
            if (s[p] == '(')
            {
                p++;
                double v = Sum(c, s, ref p, ref real);
                Skip(s, ref p);
                if (p >= s.Length || s[p++] != ')') throw new FormatException("')' expected");
                return v;
            }
            int start = p;
            while (p < s.Length && (char.IsLetterOrDigit(s[p]) || s[p] == '_' || s[p] == '.')) p++;
            string t = s.Substring(start, p - start);
            if (t.Length == 0) throw new FormatException("unexpected '" + s.Substring(start) + "'");
            // The token scanned above is parsed whole, so only plain literals are taken. C
            // suffixes such as 10u or 1.5f, and exponents such as 1e5 or 1.5e-3, give an error
            // here, while C accepts them all.
            if (char.IsDigit(t[0]) || t[0] == '.')
            {
                if (t.StartsWith("0x") || t.StartsWith("0X")) return ulong.Parse(t.Substring(2), NumberStyles.HexNumber);
                if (t.Contains(".")) { real = true; return double.Parse(t, CultureInfo.InvariantCulture); }
                if (t.Length > 1 && t[0] == '0') return Convert.ToUInt64(t, 8);
                return ulong.Parse(t);
            }
            Sym sym = c.FindSymbol(t);
            if (sym != null) return sym.Address;
            uint r;
            if (c.Regs.TryGetValue(t.ToUpperInvariant(), out r)) return r;
            throw new FormatException("identifier not found: " + t);
        }
    }
}
