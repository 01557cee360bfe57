using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer;

/// <summary> Interface to control object which can be attached to a
/// <i>configured</i> <see cref="DspTask" /> object. </summary>
/// <remarks>
/// Classes which implement this can be used to customize otherwise unconfigurable or unsettable
/// <see cref="DspTask" /> objects.
/// </remarks>
[ComImport, TypeLibType((short)0x100), Guid("660BDAF3-5BBA-11D3-89DB-0080ADC9C0C7"), InterfaceType((short)1)]
public interface IAttachDspTask {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetDspTask([In, MarshalAs(UnmanagedType.Interface)] DspTask pDspTask);
}
