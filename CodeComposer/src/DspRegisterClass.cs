/*
 * Wraps a COM register-block object created from the CLSID in the Guid attribute, and the runtime
 * forwards each extern method to it. Every member that shares a name with DspMemoryClass also
 * shares its dispatch id, so late-bound calls by id reach the matching member on either object. It
 * adds three members keyed by an int register id. It has no DataByAddr, hit-type or error-code
 * getters, and no IDspMemory2 form.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer
{
    [ComImport, Guid("EF58F0F3-D85F-11D1-932D-0040055C1964"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public partial class DspRegisterClass : IDspRegister, DspRegister
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void Assign([MarshalAs(UnmanagedType.Interface), In] DspMemory memSrc);
        /// <summary>
        /// Takes a plain int register id, whereas the address-based members take DspValue objects.
        /// GetFirstRegister returns the same kind of int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern void ChangeFirstRegister([In] int firstRegisterId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
        public virtual extern void ChangeStartAddress([MarshalAs(UnmanagedType.Interface), In] DspValue addr);
        /// <summary>
        /// len defaults to 1, so leaving it out copies a length of 1 from srcAddrOffset in memSrc
        /// to destAddrOffset here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void CopyFromMemory([MarshalAs(UnmanagedType.Interface), In] DspMemory memSrc, [In] int srcAddrOffset, [In] int destAddrOffset, [Optional, DefaultParameterValue(1), In] int len);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void CopyFromMemoryByAddr([In, MarshalAs(UnmanagedType.Interface)] DspMemory memSrc, [MarshalAs(UnmanagedType.Interface), In] DspValue srcAddr, [In, MarshalAs(UnmanagedType.Interface)] DspValue destAddr, [In, DefaultParameterValue(1), Optional] int len);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern int CopyOverlappingMemory([MarshalAs(UnmanagedType.Interface), In] DspMemory memSrc);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10), SpecialName]
        public virtual extern bool get_AddressWithinMemory([MarshalAs(UnmanagedType.Interface), In] DspValue addr);
        /// <summary>
        /// Indexed getter keyed by an int register id rather than a DspValue. Dispatch id 0x15 is
        /// 21, one past ChangeFirstRegister's 20.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x15)]
        public virtual extern bool get_RegisterWithinRange([In] int registerId);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern int get_MemByAddr([MarshalAs(UnmanagedType.Interface), In] DspValue addr);
        /// <summary>
        /// Takes the address as a DspValue. GetDspValue below takes an int offset instead, which
        /// defaults to 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void GetDspValueByAddr([In, MarshalAs(UnmanagedType.Interface)] DspValue val, [In, MarshalAs(UnmanagedType.Interface)] DspValue addr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void GetDspValue([In, MarshalAs(UnmanagedType.Interface)] DspValue val, [Optional, DefaultParameterValue(0), In] int addrOffset);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        public virtual extern int GetFirstRegister();
        /// <summary>
        /// Returns void, so the start address can reach the caller only through the DspValue passed
        /// in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        public virtual extern void GetStartAddress([MarshalAs(UnmanagedType.Interface), In] DspValue addr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void FillMem([In, MarshalAs(UnmanagedType.Interface)] DspValue val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void FillMemByLong([In] int val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern int Overlap([MarshalAs(UnmanagedType.Interface), In] DspMemory memSrc);
        /// <summary>
        /// Shares dispatch id 6 with get_MemByAddr as the put half of the same property, with the
        /// new value val placed after addr.
        /// </summary>
        [DispId(6), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_MemByAddr([In, MarshalAs(UnmanagedType.Interface)] DspValue addr, [In] int val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void SetDspValue([In, MarshalAs(UnmanagedType.Interface)] DspValue val, [In, Optional, DefaultParameterValue(0)] int addrOffset);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void SetDspValueByAddr([In, MarshalAs(UnmanagedType.Interface)] DspValue val, [In, MarshalAs(UnmanagedType.Interface)] DspValue addr);
    }


}
