namespace CodeComposer {
    using System.Runtime.InteropServices;

    // The IDspUser properties that the windows read (DispIds from the gaps of IDspUser.cs).
    public partial interface IDspUser {
        [DispId(24)]
        string ProcessorName { get; }
        [DispId(25)]
        int ProcessorId { get; }
        [DispId(26)]
        short TargetType { get; }
        [DispId(27)]
        short NumberOfMemoryPages { get; }
        [DispId(32)]
        bool MapOn { get; set; }
        [DispId(55)]
        ConnectionStatus ConnectionStatus { get; }
        [DispId(75)]
        int get_DspRegisterId([In, MarshalAs(UnmanagedType.BStr)] string registerName);
    }
}
