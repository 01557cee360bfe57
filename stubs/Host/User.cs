// Stand-in for the host's DspUser: target access for one client of a CPU, with events through COM-style connection points.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CodeComposer;

namespace Host
{
    public class SimConnectionPoint : UCOMIConnectionPoint
    {
        static int nextCookie;
        readonly Guid iid;
        readonly UCOMIConnectionPointContainer owner;
        public readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
        public SimConnectionPoint(Guid iid, UCOMIConnectionPointContainer owner) { this.iid = iid; this.owner = owner; }

        /// <summary>
        /// Any object is stored here as a sink, whatever interfaces it has, and Fire later skips
        /// sinks that are not of the event type. A COM connection point's Advise instead refuses a
        /// sink that lacks the connection's interface and fails with CONNECT_E_CANNOTCONNECT.
        /// </summary>
        public void Advise(object pUnkSink, out int pdwCookie) { pdwCookie = ++nextCookie; Sinks[pdwCookie] = pUnkSink; }
        public void Unadvise(int dwCookie) { Sinks.Remove(dwCookie); }
        public void GetConnectionInterface(out Guid pIID) { pIID = iid; }
        public void GetConnectionPointContainer(out UCOMIConnectionPointContainer ppCPC) { ppCPC = owner; }
        public void EnumConnections(out UCOMIEnumConnections ppEnum) { throw new NotImplementedException(); }
    }

    public partial class SimUser : UCOMIConnectionPointContainer
    {
        public readonly Cpu Cpu;
        readonly Dictionary<Guid, SimConnectionPoint> points = new Dictionary<Guid, SimConnectionPoint>();
        readonly List<string> evalErrors = new List<string> { "" };

        public SimUser(Cpu cpu) { Cpu = cpu; cpu.Users.Add(this); }

        public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP)
        {
            SimConnectionPoint cp;
            if (!points.TryGetValue(riid, out cp)) points[riid] = cp = new SimConnectionPoint(riid, this);
            ppCP = cp;
        }
        public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }

        public void Fire<T>(Action<T> call) where T : class
        {
            SimConnectionPoint cp;
            if (points.TryGetValue(typeof(T).GUID, out cp))
                foreach (object sink in new List<object>(cp.Sinks.Values))
                    if (sink is T) call((T)sink);
        }
        public void FireHalt() { Target.Post(() => Fire<IDspUserEvents>(s => s.OnHalt(new SimValue(enumDspValueType.enumDSP_UINT, Cpu.PC)))); }
        public void FireRunning() { Target.Post(() => Fire<IDspUserEvents>(s => s.OnRunning())); }
        public void FireConnection(bool connected)
        {
            Target.Post(() => Fire<IDspUserEvents4>(s => { if (connected) s.OnTargetConnected(); else s.OnTargetDisconnected(); }));
        }
        void Others(Action<SimUser> a) { foreach (SimUser u in Cpu.Users.ToArray()) if (u != this) a(u); }

        public string ProcessorName { get { return Cpu.ProcessorName; } }
        public int ProcessorId { get { return Cpu.ProcessorId; } }
        public short TargetType { get { return 0; } }
        public short NumberOfMemoryPages { get { return 1; } }
        public bool MapOn { get { return Cpu.MapOn; } set { Cpu.MapOn = value; } }
        public ConnectionStatus ConnectionStatus { get { return Cpu.Connected ? ConnectionStatus.CONNECTED : ConnectionStatus.DISCONNECTED; } }
        public int get_DspRegisterId(string name) { return Cpu.RegNames.IndexOf(name.ToUpperInvariant()); }
        public string get_DspRegisterName(int registerId) { return Cpu.RegNames[registerId]; }
        public string get_NameOfPage(short page) { return Cpu.PageName; }
        public short get_WordSizeInBits(short page) { return 32; }
        public short get_AddrSizeInBits(short page) { return 32; }
        public short get_AddressableDataSizeInBits(short page) { return 8; }
        public int EnableMemoryMap(bool enable) { Cpu.MapOn = enable; return 0; }

        public bool get_MemoryReadable(short page, DspValue start, DspValue length) { return InMap(start, length); }
        public bool get_MemoryWritable(short page, DspValue start, DspValue length) { return InMap(start, length); }
        bool InMap(DspValue start, DspValue length)
        {
            for (long a = ((SimValue)start).Integer, n = ((SimValue)length).Integer; n > 0; a++, n--)
                if (!Cpu.Exists((uint)a)) return false;
            return true;
        }
        public bool FindMemoryMapSection(DspValue ulAddress, ushort usPage, DspValue pStartAddress, DspValue pEndAddress, out bool bReadable, out bool bWriteable)
        {
            uint a = (uint)((SimValue)ulAddress).Integer;
            for (int i = 0; i < Cpu.Ranges.Length; i += 3)
                if (a >= Cpu.Ranges[i] && a <= Cpu.Ranges[i + 1])
                {
                    ((SimValue)pStartAddress).Set(Cpu.Ranges[i]);
                    ((SimValue)pEndAddress).Set(Cpu.Ranges[i + 1]);
                    bReadable = bWriteable = true;
                    return true;
                }
            bReadable = bWriteable = false;
            return false;
        }

        public DspValue CreateDspValue(enumDspValueType dspValueType, int initVal = 0) { return new SimValue(dspValueType, initVal); }
        public DspMemory CreateDspMemory(DspValue startAddress, int Length = 1, short PageNumber = 0)
        {
            return new SimMemory(Cpu, (uint)((SimValue)startAddress).Integer, Length, PageNumber);
        }
        public DspRegister CreateDspRegister(int firstRegisterId, int Length = 1) { return new SimRegister(Cpu, firstRegisterId, Length); }

        public void RequestMemoryRead(DspMemory Mem, bool broadcast = false)
        {
            ((SimMemory)Mem).Read();
            Target.Post(() => Fire<IDspUserEvents>(s => s.OnRequestComplete(Mem, false)));
        }
        // A blocking access completes like a request too, but at once, before it returns.
        public bool BlockingMemoryRead(DspMemory Mem, bool broadcast = false)
        {
            bool ok = ((SimMemory)Mem).Read();
            Fire<IDspUserEvents>(s => s.OnRequestComplete(Mem, false));
            return ok;
        }
        public void RequestMemoryWrite(DspMemory Mem, bool broadcast = true)
        {
            Write(Mem, broadcast);
            Target.Post(() => Fire<IDspUserEvents>(s => s.OnRequestComplete(Mem, false)));
        }
        public bool BlockingMemoryWrite(DspMemory Mem, bool broadcast = true)
        {
            bool ok = Write(Mem, broadcast);
            Fire<IDspUserEvents>(s => s.OnRequestComplete(Mem, false));
            return ok;
        }
        bool Write(DspMemory Mem, bool broadcast)
        {
            bool ok = ((SimMemory)Mem).Write();
            if (broadcast) Others(u => Target.Post(() => u.Fire<IDspUserEvents>(s => s.OnMemoryUpdate(Mem, false))));
            return ok;
        }
        public void RequestRegisterRead(DspRegister regs, bool broadcast = false)
        {
            ((SimRegister)regs).Read();
            Target.Post(() => Fire<IDspUserEvents>(s => s.OnRegisterUpdate(regs, false)));
        }
        public bool BlockingRegisterRead(DspRegister regs, bool broadcast = false) { ((SimRegister)regs).Read(); return true; }
        public void RequestRegisterWrite(DspRegister regs, bool broadcast = true)
        {
            BlockingRegisterWrite(regs, broadcast);
            Target.Post(() => Fire<IDspUserEvents>(s => s.OnRegisterUpdate(regs, false)));
        }
        public bool BlockingRegisterWrite(DspRegister regs, bool broadcast = false)
        {
            ((SimRegister)regs).Write();
            if (broadcast) Others(u => Target.Post(() => u.Fire<IDspUserEvents>(s => s.OnRegisterUpdate(regs, false))));
            return true;
        }

        // The result of an expression is an unsigned int (a double for a real number); errors carry a message code.
        public SimValue Evaluate(string expression, out short errorCode)
        {
            bool real;
            string error;
            double v = Target.Eval(Cpu, expression, out real, out error);
            errorCode = 0;
            if (error != null) { errorCode = (short)evalErrors.Count; evalErrors.Add(error); }
            SimValue result = new SimValue(real ? enumDspValueType.enumDSP_DOUBLE : enumDspValueType.enumDSP_UINT);
            result.SetReal(v);
            return result;
        }
        public void RequestCExprEval(string expression)
        {
            short code;
            SimValue result = Evaluate(expression, out code);
            Target.Post(() => Fire<IDspUserEvents>(s => s.OnCExprEvaluated(result, code, expression)));
        }
        public string get_CEvalErrorMessage(short errorCode) { return errorCode > 0 && errorCode < evalErrors.Count ? evalErrors[errorCode] : ""; }

        public Symbols GetSymbols() { return new SimSymbols(Cpu); }
        public SymbolManager GetSymbolManager() { return new SimSymbolManager(Cpu); }
    }
}
