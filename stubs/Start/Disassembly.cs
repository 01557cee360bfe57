// Start.exe disassembly: the host's part for its own disassembly window: DummyDotNET's preload at the host's start, then the
// words at gData read through the memory server proxy on the DSP's memory server, each on the background colour the proxy gives.
using System.Drawing;
using System.Windows.Forms;
using CcsMemoryServer;
using CcsMemoryServerCOMInterface;
using CodeComposer;
using Host;

static partial class Start
{
    class DisassemblyView : ICcsMemoryRequestClient, ICcsClientRefreshRequired
    {
        public CcsMemoryServerProxy.CcsMemServerProxyClass Proxy = new CcsMemoryServerProxy.CcsMemServerProxyClass();
        public ICcsMemoryServerClass Server;
        public ListView List = new ListView { View = View.List, Dock = DockStyle.Fill, Font = new Font("Courier New", 10) };
        public uint Adrs = Target.Dsp.FindSymbol("gData").Address - 0x10;

        public void Read() { Proxy.RequestMemoryRead(Server, 0, Adrs, 0x50, EnumMemoryViews.Source, (int)DSP_VALUE_FMT.FMT_CSTYLEHEX, (int)enumDspValueType.enumDSP_UDATA32, this); }
        public void OnCcsMemoryRequestCompleteHandler(object req, long start, long len)
        {
            List.Items.Clear();
            for (long a = start, next, error; a < start + len; a = next)
            {
                // the word as text from the server member for proxy clients, its colour from the proxy
                string s = ((CcsMemoryServerClass)Server).proxy_ReadMemory_String(a, req, out next, out error);
                List.Items.Add(new ListViewItem("0x" + a.ToString("X8") + "  " + s) { BackColor = ColorTranslator.FromWin32((int)Proxy.GetBackColorForAdrs(Server, req, a)) });
            }
        }
        public void OnCcsCExpressionEvaluationCompleteHandler(object req) { }
        public void OnCcsClientRefreshRequired(object sender, ICcsRefreshRequiredArgs args) { Read(); }
    }

    static void Disassembly()
    {
        new DummyDotNET.DummyClass().InitializeNETObjects();
        DisassemblyView v = new DisassemblyView();
        v.Server = v.Proxy.GetMemoryServer(SimTask.Dsp);
        v.Proxy.RegisterForRefreshRequiredCallback(v.Server, v);
        form.Controls.Add(v.List);
        form.Shown += (s, e) => v.Read();
        form.FormClosed += (s, e) => { v.Proxy.UnRegisterForRefreshRequiredCallback(v.Server, v); v.Proxy.ReleaseMemoryServer(v.Server); };
    }
}
