/*
 * Declares the single OnRegistersChanged callback of a COM event interface. A parameterless
 * delegate with the same shape lets .NET code handle it.
 */
namespace CodeComposer
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(0x1100), Guid("6DA666C3-4959-477C-9044-10BCA97EA470")]
    public interface IRegisterServerEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnRegistersChanged();
    }
    [ComVisible(false)]
    public delegate void IRegisterServerEvents_OnRegistersChangedEventHandler();
}
