/*
 * Describes a register as a location: its type, its text form, and its bitfields. Each bitfield is
 * reported by name and by its own Location, through an index bounded by GetNumBitfields.
 */
namespace CodeComposer
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("2580CC1E-BE93-480F-BB6D-BA86C2B3A6BE"), TypeLibType(0x1040), ComImport]
    public interface IRegisterLocation
    {
        /// <summary>
        /// Declared with new because it hides object.GetType. On a variable typed as this
        /// interface, GetType() calls the COM method. A cast to object gets the .NET runtime type
        /// instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new Type GetType();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetString();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetNumBitfields();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetBitfieldName([In] int nBitfield);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Location GetBitfieldLocation([In] int nBitfield);
    }
}
