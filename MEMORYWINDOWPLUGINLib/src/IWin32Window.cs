/*
 * Vtable-bound COM interface whose single method returns a window handle as a 32-bit int.
 */
namespace MEMORYWINDOWPLUGINLib {
    using System.Runtime.InteropServices;
    
    
    [Guid("458AB8A2-A1EA-4D7B-8EBE-DEE5D3D9442C")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWin32Window {
        
        int get_Handle();
    }
}
