/*
 * Reports where a raw range of target memory lies: its address, address size, page, bit size and
 * bit offset. Each value comes back as a plain int from its own COM call, made in vtable order.
 */
namespace CodeComposer
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("8CBBD2B8-8626-11D3-8282-00105A9E1BC5"), TypeLibType(0x1040), ComImport]
    public interface IRawMemoryRange
    {
        /// <summary>
        /// The address comes back as a signed 32-bit int. An address at or above 0x80000000
        /// therefore reads as negative and has to be reinterpreted as uint.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetAddress();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        int GetAddressSize();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        int GetPage();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetBitSize();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        int GetBitOffset();
    }
}
