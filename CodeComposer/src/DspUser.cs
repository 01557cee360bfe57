namespace CodeComposer {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///DspUser Coclass interface
    ///</summary>
    [CoClassAttribute(typeof(DspUserClass))]
    [GuidAttribute("8AF29E2F-2B99-11d5-8348-00500484BB92")]
    public interface DspUser : IDspUser {
    }
}
