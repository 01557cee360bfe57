/*
 * Controls reset behaviour over COM through three properties. A read-only flag reports
 * halt-on-reset capability, ResetMode can be read and written, and a third property gives access
 * to an advanced resets object.
 */
namespace CodeComposer
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(0x1040), Guid("3E300915-FE06-41B7-9F99-4321B447214A"), ComImport]
    public interface IResetManager
    {
        [DispId(1)]
        bool CapableHaltOnReset { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }

        /// <summary>
        /// Both accessors share DispId 2, as COM property get and put pairs do. The setter crosses
        /// the boundary as a property put.
        /// </summary>
        [DispId(2)]
        bool ResetMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [param: In] set; }

        [DispId(3)]
        IAdvancedResets AdvancedResets { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
