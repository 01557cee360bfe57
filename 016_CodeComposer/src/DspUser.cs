namespace CodeComposer {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///DspUser Coclass interface
    ///</summary>
    [CoClassAttribute(typeof(DspUserClass))]
    [GuidAttribute("8AF29E2F-2B99-11d5-8348-00500484BB92")]
    public interface DspUser : IDspUser, IDspUserEvents_Event, IDspUserEvents2_Event, IDspUserEvents3_Event, IDspUserEvents4_Event, IDspUserEvents5_Event, IDspUserEvents6_Event, IDspUserEvents7_Event, IDspUserEvents8_Event, IDspUserEvents9_Event, IDspUserEvents10_Event, IDspUserEvents11_Event, IDspUserEvents12_Event, IDspUserEvents13_Event, IDspUserEvents14_Event, IDspUserEvents15_Event {
    }
}
