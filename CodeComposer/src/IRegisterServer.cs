/*
 * Serves a register set over COM. Callers can count registers, fetch them by index, search for
 * them by name or by address and page, and browse them by group. The grouped view takes a group
 * index bounded by GetNumGroups and a register index bounded by GetNumRegistersInGroup for that
 * group.
 */
namespace CodeComposer
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(0x1040), Guid("7704C375-61D1-40C2-8207-C07F6A38CD56"), ComImport]
    public interface IRegisterServer
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetNumRegisters();
        /// <summary>
        /// This getter and the next one both take an index bounded by GetNumRegisters and return
        /// the register at that position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Register GetRegisterByName([In] int nRegisterIndex);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Register GetRegisterByAddress([In] int nRegisterIndex);
        /// <summary>
        /// Besides the register, the out parameter reports its index. That index can be passed to
        /// the index-based getters without searching again.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Register FindRegisterByName([In, MarshalAs(UnmanagedType.BStr)] string sRegisterName, out int nIndex);
        /// <summary>
        /// An address alone does not identify a register here; the page is passed too, matching the
        /// address and page pair that IRegister exposes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Register FindRegisterByAddress([In] int nAddress, [In] int nPage, out int nIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        int GetNumGroups();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGroupName([In] int nGroupIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGroupDescription([In] int nGroupIndex);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetNumRegistersInGroup([In] int nGroupIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Register GetRegisterInGroup([In] int nGroupIndex, [In] int nRegisterIndex);
    }
}
