/*
 * Wraps a COM board object created from the CLSID in the Guid attribute. ClassInterfaceType.None
 * generates no class interface, so calls reach the object through the interfaces it implements.
 * Only BoardLoad takes an argument, a string marshaled as a BSTR.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer
{
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("DB6250C6-1771-11D2-8BC7-0040055AA9DB"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public partial class DspBoardClass : IDspBoard, DspBoard
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void BoardLoad([MarshalAs(UnmanagedType.BStr), In] string sProgram);
        /// <summary>
        /// This call and the Board calls that follow take no arguments and return nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void BoardReset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void BoardSyncHalt();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void BoardSyncLoad();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void BoardSyncReset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void BoardSyncRun();
    }
}
