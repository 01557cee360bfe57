/*
 * Exposes one register's metadata over COM: name, description, alias, address and page, access
 * rights, bit length, and its bitfields. Bitfields are reached by an index bounded by
 * GetNumBitfields. Each bitfield's enumerated values use a second index bounded by
 * GetNumBitfieldEnums for that bitfield. Callers therefore read the counts first and then fetch
 * each item.
 */
namespace CodeComposer
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(0x1040), Guid("45EF3FD3-254F-4120-9E6C-13C8B63F0A25"), ComImport]
    public interface IRegister
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        int GetAddress();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        int GetPage();
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsReadable();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        bool IsWriteable();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        int GetBitLength();
        /// <summary>
        /// This count is the upper bound for the nBitfieldIndex that the bitfield getters below
        /// take. Each call crosses into COM, so caching the count while looping avoids repeated
        /// round trips.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        int GetNumBitfields();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetBitfieldName([In] int nBitfieldIndex);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetBitfieldDescription([In] int nBitfieldIndex);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetBitfieldLength([In] int nBitfieldIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        bool IsBitfieldReadable([In] int nBitfieldIndex);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsBitfieldWriteable([In] int nBitfieldIndex);
        /// <summary>
        /// Number of named values for one bitfield. It bounds nBitfieldEnumIndex in the three enum
        /// getters that follow.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        int GetNumBitfieldEnums([In] int nBitfieldIndex);
        /// <summary>
        /// Both indexes are needed: the first picks the bitfield, and the second picks the
        /// enumerated value within it.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetBitfieldEnumValue([In] int nBitfieldIndex, [In] int nBitfieldEnumIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetBitfieldEnumName([In] int nBitfieldIndex, [In] int nBitfieldEnumIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetBitfieldEnumDescription([In] int nBitfieldIndex, [In] int nBitfieldEnumIndex);
        /// <summary>
        /// GetAlias sits at DispId 0x12, after the bitfield members. Any new member has to be
        /// appended after GetBitfieldEndBit so the existing vtable slots stay aligned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAlias();
        /// <summary>
        /// The start and end bit positions locate the bitfield within the register's GetBitLength
        /// bits. GetBitfieldLength gives its length alongside them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)]
        int GetBitfieldStartBit([In] int nBitfieldIndex);
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetBitfieldEndBit([In] int nBitfieldIndex);
    }
}
