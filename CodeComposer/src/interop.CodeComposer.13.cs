/*
 * Declares COM interfaces for a board collection, a single board, and memory and register ranges,
 * each bound by GUID to an unmanaged object. Every member is InternalCall, so the runtime's COM
 * interop performs the call and no managed body exists. IDspBoards hands out DspBoard items by
 * index or through foreach, and IDspBoard takes board commands. IDspMemory, IDspMemory2 and
 * IDspRegister move DspValue data by offset or by address. No interface sets InterfaceType, so
 * each is treated as dual: declaration order is vtable order and has to match the unmanaged
 * layout.
 */
namespace CodeComposer
{
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("B05C43A7-176E-11D2-8BC7-0040055AA9DB"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
    public partial interface IDspBoard
    {
        /// <summary>
        /// Without PreserveSig, a failing HRESULT from any call in this file is thrown as an
        /// exception rather than returned.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void BoardSyncRun();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void BoardSyncHalt();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void BoardSyncReset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void BoardSyncLoad();
        /// <summary>
        /// DispId jumps from 4 to 7 here. Late-bound callers find members by these ids and
        /// early-bound ones by slot order, so neither may be renumbered to close the gap.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void BoardReset();
        /// <summary>
        /// sProgram is copied into a BSTR for the call, and the marshaler frees that copy
        /// afterwards.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void BoardLoad([In, MarshalAs(UnmanagedType.BStr)] string sProgram);
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation), Guid("B18C0DCD-1770-11D2-8BC7-0040055AA9DB"), DefaultMember("Item")]
    public partial interface IDspBoards : IEnumerable
    {
        /// <summary>
        /// DispId 0 makes Item the value member, and DefaultMember lets VB-style callers write
        /// boards(i); in C# it stays a method call. The index travels as a VARIANT, so an int or a
        /// string can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DspBoard Item([In, MarshalAs(UnmanagedType.Struct)] object index);
        /// <summary>
        /// DispId -4 marks the new-enum member. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, and new hides IEnumerable.GetEnumerator, so foreach over
        /// an IDspBoards goes through this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DspTask GetDspTaskByFullName([In, MarshalAs(UnmanagedType.BStr)] string FullPathName);
    }

    [ComImport, Guid("4C259150-D306-11D1-932B-0040055C1964"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
    public partial interface IDspMemory
    {
        /// <summary>
        /// val goes in as an interface pointer and nothing is returned, so any value read lands in
        /// val. The default of 0 for addrOffset is copied into each call site by the compiler, so
        /// changing it means recompiling callers.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void GetDspValue([MarshalAs(UnmanagedType.Interface), In] DspValue val, [In] int addrOffset = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void SetDspValue([MarshalAs(UnmanagedType.Interface), In] DspValue val, [In] int addrOffset = 0);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void GetDspValueByAddr([In, MarshalAs(UnmanagedType.Interface)] DspValue val, [In, MarshalAs(UnmanagedType.Interface)] DspValue addr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void SetDspValueByAddr([In, MarshalAs(UnmanagedType.Interface)] DspValue val, [In, MarshalAs(UnmanagedType.Interface)] DspValue addr);
        /// <summary>
        /// get_MemByAddr and set_MemByAddr share DispId 6 and carry SpecialName. Together they are
        /// the accessors of one indexed COM property, which C# cannot declare, so callers write,
        /// for example, mem.set_MemByAddr(addr, 5) and mem.get_MemByAddr(addr).
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        int get_MemByAddr([In, MarshalAs(UnmanagedType.Interface)] DspValue addr);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(6)]
        void set_MemByAddr([In, MarshalAs(UnmanagedType.Interface)] DspValue addr, [In] int val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void FillMem([In, MarshalAs(UnmanagedType.Interface)] DspValue val);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void FillMemByLong([In] int val);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        int Overlap([In, MarshalAs(UnmanagedType.Interface)] DspMemory memSrc);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        int CopyOverlappingMemory([In, MarshalAs(UnmanagedType.Interface)] DspMemory memSrc);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void Assign([In, MarshalAs(UnmanagedType.Interface)] DspMemory memSrc);
        /// <summary>
        /// len defaults to 1 at each call site, so CopyFromMemory(src, 0, 4) sends len 1.
        /// CopyFromMemoryByAddr below takes DspValue addresses instead of int offsets.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void CopyFromMemory([In, MarshalAs(UnmanagedType.Interface)] DspMemory memSrc, [In] int srcAddrOffset, [In] int destAddrOffset, [In] int len = 1);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void CopyFromMemoryByAddr([In, MarshalAs(UnmanagedType.Interface)] DspMemory memSrc, [In, MarshalAs(UnmanagedType.Interface)] DspValue srcAddr, [In, MarshalAs(UnmanagedType.Interface)] DspValue destAddr, [In] int len = 1);
        /// <summary>
        /// 0x10 is DispId 16. With only a getter, AddressWithinMemory is a read-only indexed
        /// property keyed by addr, and its VARIANT_BOOL result arrives as bool.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        bool get_AddressWithinMemory([In, MarshalAs(UnmanagedType.Interface)] DspValue addr);
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        void GetStartAddress([In, MarshalAs(UnmanagedType.Interface)] DspValue addr);
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeStartAddress([In, MarshalAs(UnmanagedType.Interface)] DspValue addr);
    }

    /// <summary>
    /// IDspMemory2 does not derive from IDspMemory. Casting between them makes the runtime
    /// QueryInterface the same COM object, which succeeds only if that object implements both.
    /// </summary>
    [ComImport, Guid("4B610446-85C0-4A97-8346-98CD9CAECE10"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
    public interface IDspMemory2
    {
        /// <summary>
        /// DataByAddr is one indexed property on DispId 2, keyed by mask, addr and bitOffset. The
        /// Optional and DefaultParameterValue(0) attributes let callers omit bitOffset, and 0 is
        /// then sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2), SpecialName]
        int get_DataByAddr([In] int mask, [In, MarshalAs(UnmanagedType.Interface)] DspValue addr, [Optional, DefaultParameterValue(0), In] int bitOffset);
        /// <summary>
        /// The stored value comes last, after the optional bitOffset, so a caller skipping
        /// bitOffset names it, as in set_DataByAddr(mask, addr, val: 7).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2), SpecialName]
        void set_DataByAddr([In] int mask, [In, MarshalAs(UnmanagedType.Interface)] DspValue addr, [Optional, DefaultParameterValue(0), In] int bitOffset, [In] int val);
        /// <summary>
        /// Unlike IDspMemory.GetDspValue, this returns an int and gives addrOffset no default.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        int GetDspValue([In, MarshalAs(UnmanagedType.Interface)] DspValue val, [In] int addrOffset);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        int GetDspValueByAddr([In, MarshalAs(UnmanagedType.Interface)] DspValue val, [In, MarshalAs(UnmanagedType.Interface)] DspValue addr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5), SpecialName]
        int get_errorCode([In] int addrOffset);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        int get_MemoryHitTypeCode([In] int addrOffset);
    }

    [ComImport, Guid("EF58F0F2-D85F-11D1-932D-0040055C1964"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
    public partial interface IDspRegister : IDspMemory
    {
        /// <summary>
        /// Each IDspMemory member is declared again here with new, the same DispId and the same
        /// order. The runtime does not place base-interface members into a derived COM import
        /// interface's vtable, so without these repeats the register methods would occupy the wrong
        /// slots. Any change to IDspMemory must be mirrored here at the same position.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        new void GetDspValue([In, MarshalAs(UnmanagedType.Interface)] DspValue val, [In] int addrOffset = 0);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        new void SetDspValue([In, MarshalAs(UnmanagedType.Interface)] DspValue val, [In] int addrOffset = 0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        new void GetDspValueByAddr([In, MarshalAs(UnmanagedType.Interface)] DspValue val, [In, MarshalAs(UnmanagedType.Interface)] DspValue addr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        new void SetDspValueByAddr([In, MarshalAs(UnmanagedType.Interface)] DspValue val, [In, MarshalAs(UnmanagedType.Interface)] DspValue addr);
        [SpecialName, DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        new int get_MemByAddr([In, MarshalAs(UnmanagedType.Interface)] DspValue addr);
        [DispId(6), SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        new void set_MemByAddr([In, MarshalAs(UnmanagedType.Interface)] DspValue addr, [In] int val);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        new void FillMem([In, MarshalAs(UnmanagedType.Interface)] DspValue val);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        new void FillMemByLong([In] int val);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        new int Overlap([MarshalAs(UnmanagedType.Interface), In] DspMemory memSrc);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        new int CopyOverlappingMemory([In, MarshalAs(UnmanagedType.Interface)] DspMemory memSrc);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        new void Assign([In, MarshalAs(UnmanagedType.Interface)] DspMemory memSrc);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        new void CopyFromMemory([MarshalAs(UnmanagedType.Interface), In] DspMemory memSrc, [In] int srcAddrOffset, [In] int destAddrOffset, [In] int len = 1);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        new void CopyFromMemoryByAddr([MarshalAs(UnmanagedType.Interface), In] DspMemory memSrc, [In, MarshalAs(UnmanagedType.Interface)] DspValue srcAddr, [In, MarshalAs(UnmanagedType.Interface)] DspValue destAddr, [In] int len = 1);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10), SpecialName]
        new bool get_AddressWithinMemory([In, MarshalAs(UnmanagedType.Interface)] DspValue addr);
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        new void GetStartAddress([MarshalAs(UnmanagedType.Interface), In] DspValue addr);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        new void ChangeStartAddress([In, MarshalAs(UnmanagedType.Interface)] DspValue addr);
        /// <summary>
        /// 0x13, 20 and 0x15 are DispIds 19, 20 and 21, placed after all repeated IDspMemory slots.
        /// Register ids cross as plain ints.
        /// </summary>
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
        int GetFirstRegister();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        void ChangeFirstRegister([In] int firstRegisterId);
        /// <summary>
        /// RegisterWithinRange is a read-only indexed property keyed by registerId.
        /// </summary>
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        bool get_RegisterWithinRange([In] int registerId);
    }
}
