/*
 * Wraps a COM memory-block object created from the CLSID in the Guid attribute, and the runtime
 * forwards each extern method to that object. Values move through DspValue objects, located either
 * by an int offset or by an address held in another DspValue. Whole blocks can be filled, or
 * copied from another DspMemory. The SpecialName get_/set_ methods are accessors of indexed COM
 * properties written out as methods. GetDspValue and GetDspValueByAddr each exist twice: a public
 * form returning void and an explicit IDspMemory2 form returning int.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer
{
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("4C259151-D306-11D1-932B-0040055C1964")]
    public partial class DspMemoryClass : IDspMemory, DspMemory, IDspMemory2
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void Assign([MarshalAs(UnmanagedType.Interface), In] DspMemory memSrc);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
        public virtual extern void ChangeStartAddress([MarshalAs(UnmanagedType.Interface), In] DspValue addr);
        /// <summary>
        /// Omitting len sends 1, so a call without it copies a length of 1 from srcAddrOffset in
        /// memSrc to destAddrOffset here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void CopyFromMemory([MarshalAs(UnmanagedType.Interface), In] DspMemory memSrc, [In] int srcAddrOffset, [In] int destAddrOffset, [In, DefaultParameterValue(1), Optional] int len);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void CopyFromMemoryByAddr([In, MarshalAs(UnmanagedType.Interface)] DspMemory memSrc, [MarshalAs(UnmanagedType.Interface), In] DspValue srcAddr, [MarshalAs(UnmanagedType.Interface), In] DspValue destAddr, [In, DefaultParameterValue(1), Optional] int len);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern int CopyOverlappingMemory([In, MarshalAs(UnmanagedType.Interface)] DspMemory memSrc);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x10)]
        public virtual extern bool get_AddressWithinMemory([MarshalAs(UnmanagedType.Interface), In] DspValue addr);
        /// <summary>
        /// Getter of an indexed property keyed by mask, addr and an optional bitOffset that
        /// defaults to 0. set_DataByAddr further down is its setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern int get_DataByAddr([In] int mask, [MarshalAs(UnmanagedType.Interface), In] DspValue addr, [In, DefaultParameterValue(0), Optional] int bitOffset);
        /// <summary>
        /// This getter and set_MemByAddr share dispatch id 6, as the get and put halves of one COM
        /// property do.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6), SpecialName]
        public virtual extern int get_MemByAddr([MarshalAs(UnmanagedType.Interface), In] DspValue addr);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern int get_MemoryHitTypeCode([In] int addrOffset);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern int get_errorCode([In] int addrOffset);
        /// <summary>
        /// Public form, returning void, with addrOffset defaulting to 0. The IDspMemory2 form below
        /// returns an int and has no default, so the caller's static type decides which one runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void GetDspValue([MarshalAs(UnmanagedType.Interface), In] DspValue val, [In, DefaultParameterValue(0), Optional] int addrOffset);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void GetDspValueByAddr([MarshalAs(UnmanagedType.Interface), In] DspValue val, [MarshalAs(UnmanagedType.Interface), In] DspValue addr);
        /// <summary>
        /// Explicit implementation, reachable only through an IDspMemory2 reference. It takes the
        /// same arguments but hands back an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern int IDspMemory2.GetDspValue([MarshalAs(UnmanagedType.Interface), In] DspValue val, [In] int addrOffset);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern int IDspMemory2.GetDspValueByAddr([MarshalAs(UnmanagedType.Interface), In] DspValue val, [MarshalAs(UnmanagedType.Interface), In] DspValue addr);
        /// <summary>
        /// Returns void, so any start address can reach the caller only through the DspValue passed
        /// in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        public virtual extern void GetStartAddress([MarshalAs(UnmanagedType.Interface), In] DspValue addr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void FillMem([MarshalAs(UnmanagedType.Interface), In] DspValue val);
        /// <summary>
        /// Takes the fill value as a plain int rather than as a DspValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void FillMemByLong([In] int val);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int Overlap([MarshalAs(UnmanagedType.Interface), In] DspMemory memSrc);
        /// <summary>
        /// The assigned value val comes last, after the optional bitOffset, which follows the COM
        /// property-put order where the new value is the final argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_DataByAddr([In] int mask, [MarshalAs(UnmanagedType.Interface), In] DspValue addr, [In, DefaultParameterValue(0), Optional] int bitOffset, [In] int val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6), SpecialName]
        public virtual extern void set_MemByAddr([MarshalAs(UnmanagedType.Interface), In] DspValue addr, [In] int val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void SetDspValue([MarshalAs(UnmanagedType.Interface), In] DspValue val, [Optional, DefaultParameterValue(0), In] int addrOffset);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void SetDspValueByAddr([In, MarshalAs(UnmanagedType.Interface)] DspValue val, [MarshalAs(UnmanagedType.Interface), In] DspValue addr);
    }
}
