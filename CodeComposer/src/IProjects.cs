/*
 * Declares a COM collection of projects. Like the file collection, it offers lookup, a count and
 * enumeration. It also creates, opens and closes projects by name and hands out a build tools
 * object. Calls go straight to the COM object through vtable slots taken from member order, so the
 * declaration order has to match the type library exactly.
 */
namespace CodeComposer
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("2BB0E1C0-C7DC-11D1-874C-0000B45A3908"), DefaultMember("Item"), ComImport, TypeLibType(0x1040)]
    public interface IProjects : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4), TypeLibFunc((short) 1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// The index travels as a VARIANT, so the caller can pass either a number or a string. The
        /// COM object decides what each kind of index selects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject Item([In, MarshalAs(UnmanagedType.Struct)] object index);
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        /// <summary>
        /// Project names cross the boundary as BSTR strings. The returned interface pointer is
        /// wrapped by the runtime in a runtime callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject NewProject([In, MarshalAs(UnmanagedType.BStr)] string strProjectName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject OpenProject([In, MarshalAs(UnmanagedType.BStr)] string strProjectName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void CloseProject([MarshalAs(UnmanagedType.BStr)] string strProjectName);
        [DispId(5)]
        IBuildTools BuildTools { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
