/*
 * Wraps a COM disassembler object that the runtime creates from the CLSID in the Guid attribute.
 * Each extern InternalCall method is forwarded to that object, and its int result is returned to
 * the caller unchanged. Only OpenCoffFile can write pHandle back, so the handle that CloseCoffFile
 * and the symbolic methods take comes from it. NonSymbolicDisAsm needs no handle.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer
{
    [ComImport, Guid("35B3AB92-3D24-11D2-BAC9-0040055AA9CD"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class DisAssembleClass : IDisAssemble, DisAssemble
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern int CloseCoffFile([In] ref int pHandle);
        /// <summary>
        /// DisText is marshaled as a BSTR in both directions, so the caller's string is sent in and
        /// may come back replaced.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern int ConvertAddressToLabel([In] ref int pHandle, [In] int page, [In] int address, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DisText);
        /// <summary>
        /// DisText and pnOffset are out-only here, so any value the caller holds in them is not
        /// sent to the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern int FindNearestLabel([In] ref int pHandle, [In] int page, [In] int address, [MarshalAs(UnmanagedType.BStr)] out string DisText, [Optional, DefaultParameterValue(0)] out int pnOffset);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern int GetMaxInstLength([In, Out] ref int NumOpcodes);
        /// <summary>
        /// data is marshaled as a VARIANT and its size is given separately in Length. NumInstr,
        /// NumWords and DisText are each sent in and read back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern int NonSymbolicDisAsm([In, MarshalAs(UnmanagedType.Struct)] object data, [In] int Length, [In] int NumMultiInstr, [In, Out] ref int NumInstr, [In, Out] ref int NumWords, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DisText);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern int OpenCoffFile([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, Out] ref int pHandle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern int ReadDataFromFile([In] ref int pHandle, [In, MarshalAs(UnmanagedType.Interface)] DspMemory data);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern int SymbolicDisAsm([In] ref int pHandle, [In, MarshalAs(UnmanagedType.Struct)] object data, [In] int Length, [In] int page, [In] int address, [In] int NumMultiInstr, [In, Out] ref int NumInstr, [In, Out] ref int NumWords, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DisText);
        /// <summary>
        /// Takes a DspMemory interface where SymbolicDisAsm takes a VARIANT, a Length, a page and
        /// an address.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern int SymbolicDisAsm2([In] ref int pHandle, [In, MarshalAs(UnmanagedType.Interface)] DspMemory data, [In] int NumMultiInstr, [In, Out] ref int NumInstr, [In, Out] ref int NumWords, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string DisText);
    }


}
