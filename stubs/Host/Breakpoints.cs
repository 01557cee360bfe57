// Stand-in for the host's breakpoint manager: breakpoints, groups, each breakpoint's property tree, hits and saved configuration.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;
using CodeComposer;

namespace Host
{
    public partial class SimBreakpointManager
    {
        public static readonly string[] TypeNames = { "Software Breakpoint", "Hardware Breakpoint", "Watchpoint" };
        public readonly Cpu Cpu;
        public readonly List<SimBreakpoint> List = new List<SimBreakpoint>();
        public readonly List<string> Groups = new List<string> { "Default Group" };
        uint nextId = 1;
        int nextHit;
        public event Action<Breakpoint> BreakpointAdded, BreakpointRemoved, BreakpointEnabled, BreakpointDisabled;
        public event Action<Breakpoint, bool> BreakpointHit;
        public event Action<string> GroupCreated, GroupDeleted;
        public event Action BatchUpdateStarted, BatchUpdateFinished;

        // The target starts with a system breakpoint and two of the user's: one at main and a counter on gData.
        public SimBreakpointManager(Cpu cpu)
        {
            Cpu = cpu;
            Preset(0, "0x1010", true);
            Preset(0, "main", false);
            Preset(1, "gData", false).Prop("Physical Properties.Type").Text = "Counter";
        }
        SimBreakpoint Preset(uint type, string location, bool system)
        {
            SimBreakpoint b = new SimBreakpoint(this, type) { System = system };
            b.Prop("Location").Text = location;
            Add(b);
            Enable(b);
            return b;
        }

        public uint NumGroups { get { return (uint)Groups.Count; } }
        public uint NumBreakpointTypes { get { return (uint)TypeNames.Length; } }
        public string get_Group(uint n) { return Groups[(int)n]; }
        public Breakpoint CreateBreakpoint(uint nType)
        {
            if (nType >= NumBreakpointTypes) throw new ArgumentException("Unknown breakpoint type " + nType);
            return new SimBreakpoint(this, nType);
        }

        public void Add(Breakpoint bp)
        {
            SimBreakpoint b = (SimBreakpoint)bp;
            if (List.Exists(x => x.IsEqual(b))) throw new COMException("A breakpoint with same properties already exists.");
            b.Identifier = nextId++;
            List.Add(b);
            Raise(BreakpointAdded, bp);
        }
        public void Remove(Breakpoint bp)
        {
            SimBreakpoint b = Find(bp);
            List.Remove(b);
            Raise(BreakpointRemoved, b);
        }
        public void Enable(Breakpoint bp)
        {
            SimBreakpoint b = Find(bp);
            if (!Cpu.Connected) throw new COMException("The target is not connected.");
            if (b.Address == null) throw new COMException("The breakpoint's location does not resolve to an address.");
            b.enabled = true;
            Raise(BreakpointEnabled, b);
        }
        public void Disable(Breakpoint bp)
        {
            SimBreakpoint b = Find(bp);
            b.enabled = false;
            Raise(BreakpointDisabled, b);
        }
        SimBreakpoint Find(Breakpoint bp)
        {
            SimBreakpoint b = List.Find(x => x == bp || x.Identifier != 0 && x.Identifier == ((SimBreakpoint)bp).Identifier);
            if (b == null) throw new COMException("The breakpoint is not in the breakpoint manager.");
            return b;
        }
        // The manager's listeners are called within the call itself: the breakpoint window brackets Remove + Add of an
        // edited clone with a flag its OnBreakpointAdded reads to keep the breakpoint on its row.
        void Raise(Action<Breakpoint> e, Breakpoint b) { if (e != null) e(b); }

        public void CreateGroup(string name)
        {
            if (Groups.Contains(name)) throw new COMException("The group " + name + " already exists.");
            Groups.Add(name);
            if (GroupCreated != null) GroupCreated(name);
        }
        public void DeleteGroup(string name)
        {
            if (!Groups.Remove(name)) throw new COMException("There is no group " + name + ".");
            if (GroupDeleted != null) GroupDeleted(name);
        }

        // State 0: enabled, 1: disabled, 2: both.
        public Breakpoints GetBreakpoints(BreakpointState state) { return new SimBreakpoints(List.FindAll(b => Matches(b, state))); }
        public Breakpoints GetUserBreakpoints(BreakpointState state) { return new SimBreakpoints(List.FindAll(b => !b.System && Matches(b, state))); }
        static bool Matches(SimBreakpoint b, BreakpointState state) { return state == BreakpointState.BKPT_ENABLED_OR_DISABLED || state == (b.enabled ? BreakpointState.BKPT_ENABLED : BreakpointState.BKPT_DISABLED); }

        // At a halt the DSP stops at the next enabled breakpoint; a hit counts against its skip count before it
        // triggers its action.
        public void OnHalt()
        {
            List<SimBreakpoint> armed = List.FindAll(b => b.enabled && b.Address != null);
            if (armed.Count == 0) return;
            // The hit is picked in turn from the armed breakpoints, not by where the program runs,
            // unlike a real target, which stops at the breakpoint that execution reaches.
            SimBreakpoint hit = armed[nextHit++ % armed.Count];
            Cpu.PC = hit.Address.Value;
            hit.Hits++;
            if (hit.Type == 1 && hit.Prop("Physical Properties.Type").Text == "Counter")
                ((SimIntegerProperty)hit.Prop("Physical Properties.Type.Current Count")).Value++;
            bool triggered = hit.Hits > hit.SkipCount;
            if (BreakpointHit != null) Target.Post(() => BreakpointHit(hit, triggered));
        }

        // The user's breakpoints: <breakpoints><breakpoint type= enabled=><property path= value=/>...</breakpoint>...</breakpoints>
        public string SaveConfiguration(string fileName)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("breakpoints"));
                foreach (SimBreakpoint b in List.FindAll(x => !x.System))
                {
                    XmlElement e = (XmlElement)root.AppendChild(doc.CreateElement("breakpoint"));
                    e.SetAttribute("type", b.Type.ToString());
                    e.SetAttribute("enabled", b.enabled.ToString());
                    foreach (SimProperty p in b.All())
                    {
                        XmlElement pe = (XmlElement)e.AppendChild(doc.CreateElement("property"));
                        pe.SetAttribute("path", p.Path);
                        pe.SetAttribute("value", p.Text);
                    }
                }
                doc.Save(fileName);
                return "";
            }
            catch (Exception ex) { return ex.Message; }
        }
        public string RestoreConfiguration(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            try { doc.Load(fileName); }
            catch (Exception ex) { return ex.Message; }
            if (BatchUpdateStarted != null) BatchUpdateStarted();
            foreach (SimBreakpoint b in List.FindAll(x => !x.System)) Remove(b);
            string errors = "";
            foreach (XmlElement e in doc.SelectNodes("breakpoints/breakpoint"))
                try
                {
                    SimBreakpoint b = (SimBreakpoint)CreateBreakpoint(uint.Parse(e.GetAttribute("type")));
                    foreach (XmlElement pe in e.SelectNodes("property"))
                        b.All().Find(p => p.Path == pe.GetAttribute("path")).Text = pe.GetAttribute("value");
                    Add(b);
                    if (bool.Parse(e.GetAttribute("enabled"))) Enable(b);
                }
                catch (Exception ex) { errors += ex.Message + "\n"; }
            if (BatchUpdateFinished != null) BatchUpdateFinished();
            return errors;
        }
    }

    public partial class SimBreakpoints
    {
        readonly List<SimBreakpoint> list;
        public SimBreakpoints(List<SimBreakpoint> list) { this.list = list; }
        public int Count { get { return list.Count; } }
        public Breakpoint Item(object nIndex) { return list[Convert.ToInt32(nIndex)]; }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public partial class SimBreakpoint
    {
        readonly SimBreakpointManager mgr;
        public uint Type { get; private set; }
        public bool enabled { get; set; }
        public bool System { get; set; }
        public uint Identifier { get; set; }
        public uint Hits;
        SimProperties props;

        public SimBreakpoint(SimBreakpointManager mgr, uint type)
        {
            this.mgr = mgr;
            Type = type;
            SimProperty location = new SimLocationProperty(mgr.Cpu, "Location", "Where the breakpoint is set: an address, a symbol or a source line");
            SimStringProperty action = new SimStringProperty("Action", "What the breakpoint does when it triggers", "Halt Target", "Halt Target", "Refresh All Windows", "Write Value to File");
            List<SimProperty> list = new List<SimProperty> { location,
                new SimStringProperty("Group", "The group the breakpoint belongs to", mgr.Groups[0]) { AllowedFrom = () => mgr.Groups.ToArray() },
                new SimStringProperty("Condition", "Triggers only where this C expression is true", ""),
                new SimIntegerProperty("Skip Count", "Hits to skip before the breakpoint triggers", 0, 0, uint.MaxValue), action,
                new SimFileProperty("File", "The file values are written to", () => action.value != "Write Value to File") };
            // A hardware unit's kind is Physical Properties.Type; a watchpoint's is fixed.
            if (type != 0)
            {
                SimProperty physical = new SimProperty("Physical Properties", "How the hardware implements the breakpoint");
                SimProperty kind = physical.Add(type == 1 ? new SimStringProperty("Type", "The hardware unit used", "Breakpoint", "Breakpoint", "Watchpoint", "Counter")
                    : new SimStringProperty("Type", "The hardware unit used", "Watchpoint", "Watchpoint"));
                kind.Add(new SimStringProperty("Access Type", "The bus access that triggers a watchpoint", type == 1 ? "Read" : "Write", "Read", "Write", "Read or Write"));
                if (type == 1) kind.Add(new SimIntegerProperty("Current Count", "The counter's value", 0, 0, uint.MaxValue) { Editable = false });
                list.Add(physical);
            }
            if (type == 2)
            {
                list.Add(new SimBooleanProperty("Use Data Value", "Triggers only when the data value matches", false));
                list.Add(new SimIntegerProperty("Data Value", "The data value to match", 0, 0, uint.MaxValue, 0, 1, 0xFF, 0xFFFF, 0xFFFFFFFF));
            }
            props = new SimProperties(list, null);
        }

        public BreakpointProperties Properties { get { return props; } set { props = (SimProperties)value; } }
        public List<SimProperty> All() { return props.All(); }
        public SimProperty Prop(string path) { return All().Find(p => p.Path == path); }
        public string Group { get { return Prop("Group").Text; } }
        public uint? Address { get { return ((SimLocationProperty)Prop("Location")).Location.Address; } }
        public uint SkipCount { get { return (uint)((SimIntegerProperty)Prop("Skip Count")).Value; } }

        public Breakpoint Clone()
        {
            SimBreakpoint c = new SimBreakpoint(mgr, Type) { Identifier = Identifier, Hits = Hits, System = System };
            List<SimProperty> mine = All(), theirs = c.All();
            for (int i = 0; i < mine.Count; i++) theirs[i].Text = mine[i].Text;
            return c;
        }
        public bool IsEqual(Breakpoint other)
        {
            SimBreakpoint o = (SimBreakpoint)other;
            List<SimProperty> mine = All(), theirs = o.All();
            if (o.Type != Type || mine.Count != theirs.Count) return false;
            for (int i = 0; i < mine.Count; i++) if (mine[i].Text != theirs[i].Text) return false;
            return true;
        }
        public string GetLogicalCondition() { return Prop("Condition").Text; }
        public void SetLogicalCondition(string sCondition) { Prop("Condition").Text = sCondition; }
        public uint GetLogicalSkipCount(out uint pnCountRemaining) { pnCountRemaining = SkipCount > Hits ? SkipCount - Hits : 0; return SkipCount; }
        // The listener describes the action.
        public BreakpointActionListener GetLogicalAction(out BreakpointActionParameter ppParameter)
        {
            ppParameter = new SimActionParameter();
            return new SimActionListener(Prop("Action").Text);
        }
    }

    public partial class SimActionListener
    {
        public SimActionListener(string d) { Description = d; }
        public string Description { get; private set; }
    }
    public partial class SimActionParameter { }

    public partial class SimProperties
    {
        readonly List<SimProperty> list;
        public SimProperties(List<SimProperty> list, SimProperty parent) { this.list = list; foreach (SimProperty p in list) p.Parent = parent; }
        public int Count { get { return list.Count; } }
        public BreakpointProperty Item(object nIndex) { return nIndex is string ? list.Find(p => p.Name == (string)nIndex) : list[Convert.ToInt32(nIndex)]; }
        public BreakpointProperty get_Item(object nIndex) { return Item(nIndex); }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
        public List<SimProperty> All()
        {
            List<SimProperty> all = new List<SimProperty>();
            foreach (SimProperty p in list) { all.Add(p); all.AddRange(p.Subs.All()); }
            return all;
        }
        public void Add(SimProperty p, SimProperty parent) { p.Parent = parent; list.Add(p); }
    }

    // A property that only groups others; the typed properties below hold values.
    public partial class SimProperty
    {
        public string Name { get; private set; }
        public string Description { get; private set; }
        public bool Editable { get; set; }
        public Func<bool> DisabledWhen = () => false;
        public bool Disabled { get { return DisabledWhen(); } }
        public SimProperty Parent;
        public readonly SimProperties Subs;
        public SimProperty(string name, string desc) { Name = name; Description = desc; Editable = true; Subs = new SimProperties(new List<SimProperty>(), this); }
        public BreakpointProperty ParentProperty { get { return Parent; } }
        public BreakpointProperties SubProperties { get { return Subs; } }
        public SimProperty Add(SimProperty p) { Subs.Add(p, this); return p; }
        public string Path { get { return Parent == null ? Name : Parent.Path + "." + Name; } }
        public virtual string Text { get { return ""; } set { } }
    }

    public partial class SimStringProperty : SimProperty
    {
        readonly string[] allowed;
        public Func<string[]> AllowedFrom;
        public SimStringProperty(string name, string desc, string initial, params string[] allowed) : base(name, desc) { value = initial; this.allowed = allowed; }
        public string value { get; set; }
        public object AllowedValues { get { string[] a = AllowedFrom != null ? AllowedFrom() : allowed; return a.Length > 0 ? a : null; } }
        public override string Text { get { return value; } set { this.value = value; } }
    }

    public partial class SimBooleanProperty : SimProperty
    {
        public SimBooleanProperty(string name, string desc, bool initial) : base(name, desc) { value = initial; }
        public bool value { get; set; }
        public override string Text { get { return value.ToString(); } set { this.value = bool.Parse(value); } }
    }

    public partial class SimFileProperty : SimProperty
    {
        public SimFileProperty(string name, string desc, Func<bool> disabledWhen) : base(name, desc) { value = ""; DisabledWhen = disabledWhen; }
        public string value { get; set; }
        public object Wildcards { get { return new[] { "*.dat", "*.*" }; } }
        public override string Text { get { return value; } set { this.value = value; } }
    }

    // A 64-bit value set and read as upper and lower 32 bits, within a range or from a list of allowed values.
    public partial class SimIntegerProperty : SimProperty
    {
        readonly ulong min, max;
        readonly ulong[] allowed;
        public ulong Value;
        public SimIntegerProperty(string name, string desc, ulong initial, ulong min, ulong max, params ulong[] allowed) : base(name, desc)
        {
            Value = initial; this.min = min; this.max = max; this.allowed = allowed;
        }
        public uint GetValue(out uint pnUpperBits) { pnUpperBits = (uint)(Value >> 32); return (uint)Value; }
        public void SetValue(uint nUpperBits, uint nLowerBits)
        {
            ulong v = (ulong)nUpperBits << 32 | nLowerBits;
            if (v < min || v > max || allowed.Length > 0 && Array.IndexOf(allowed, v) < 0) throw new ArgumentOutOfRangeException(Name, "Value out of range");
            Value = v;
        }
        public bool HasAllowedRange(out uint pnUpperMin, out uint pnLowerMin, out uint pnUpperMax, out uint pnLowerMax)
        {
            pnUpperMin = (uint)(min >> 32); pnLowerMin = (uint)min; pnUpperMax = (uint)(max >> 32); pnLowerMax = (uint)max;
            return true;
        }
        public object get_AllowedValues(out object pUpperBits)
        {
            pUpperBits = allowed.Length == 0 ? null : Array.ConvertAll(allowed, v => (uint)(v >> 32));
            return allowed.Length == 0 ? null : Array.ConvertAll(allowed, v => (uint)v);
        }
        public override string Text { get { return "0x" + Value.ToString("X"); } set { Value = Convert.ToUInt64(value, 16); } }
    }

    public partial class SimLocationProperty : SimProperty
    {
        public SimBreakpointLocation Location;
        public SimLocationProperty(Cpu cpu, string name, string desc) : base(name, desc) { Location = new SimBreakpointLocation(cpu); }
        public BreakpointLocation value { get { return Location; } set { Location = (SimBreakpointLocation)value; } }
        public object AllowedPages { get { return new uint[] { 0 }; } }
        public override string Text { get { return Location.Text; } set { Location.Text = value; } }
    }

    // A breakpoint's place: an address, a symbol (resolved to its address) or a source line (which the simulated
    // target has no line table for, so it resolves to no address).
    public partial class SimBreakpointLocation
    {
        readonly Cpu cpu;
        public SimBreakpointLocation(Cpu cpu) { this.cpu = cpu; }
        string symbol, file;
        uint line;
        public uint? Address;
        public uint page { get; set; }
        public bool IsAddressBased() { return symbol == null && file == null && Address != null; }
        public bool IsSymbolicBased() { return symbol != null; }
        public bool IsSourceBased() { return file != null; }
        public bool HasAddressLocation() { return Address != null; }
        public bool HasSymbolicLocation() { return symbol != null; }
        public bool HasSourceLocation() { return file != null; }
        public uint AddressLocation { get { return Address ?? 0; } set { Address = value; symbol = file = null; } }
        public string SymbolicLocation
        {
            get { return symbol ?? ""; }
            set
            {
                bool real;
                string error;
                double v = Target.Eval(cpu, value, out real, out error);
                symbol = value; file = null;
                Address = error == null ? (uint?)(uint)v : null;
            }
        }
        public void SetSymbolicLocation(string sSymbol, LValue lValue)
        {
            symbol = sSymbol; file = null;
            Address = lValue.HasValue() ? (uint?)(uint)((SimValue)lValue.GetValue().GetDspValue()).Integer : null;
        }
        public string GetSourceLocation(out uint pnLineNo) { pnLineNo = line; return file ?? ""; }
        public void SetSourceLocation(uint nLineNo, string sFile) { file = sFile; line = nLineNo; symbol = null; Address = null; }
        public string Text
        {
            get { return file != null ? file + ", line " + line : symbol ?? (Address == null ? "" : "0x" + Address.Value.ToString("X")); }
            set
            {
                int comma = value.IndexOf(", line ");
                uint address;
                if (comma > 0) SetSourceLocation(uint.Parse(value.Substring(comma + 7)), value.Substring(0, comma));
                else if (value.StartsWith("0x") && uint.TryParse(value.Substring(2), System.Globalization.NumberStyles.AllowHexSpecifier, null, out address)) AddressLocation = address;
                else if (value.Length > 0) SymbolicLocation = value;
            }
        }
    }
}
