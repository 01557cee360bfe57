/*
 * Declares the target description properties, the read/write MapOn flag and a register-name lookup
 * on DspUserClass. Every accessor is extern with InternalCall, so the runtime forwards each access
 * to the COM object under the listed DispId.
 */
namespace CodeComposer {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public partial class DspUserClass {
        [DispId(24)]
        public virtual extern string ProcessorName { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(25)]
        public virtual extern int ProcessorId { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(26)]
        public virtual extern short TargetType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(27)]
        public virtual extern short NumberOfMemoryPages { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// MapOn is the only property here with a setter, and each of its two accessors carries its
        /// own InternalCall attribute.
        /// </summary>
        [DispId(32)]
        public virtual extern bool MapOn { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(55)]
        public virtual extern ConnectionStatus ConnectionStatus { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Takes a register name as a BSTR and returns an int id, the same type that
        /// CreateDspRegister, get_DspRegisterName and get_DspRegisterSize accept.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(75)]
        public virtual extern int get_DspRegisterId([In, MarshalAs(UnmanagedType.BStr)] string registerName);
    }
}
