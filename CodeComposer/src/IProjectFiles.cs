/*
 * Declares a COM collection of project files that .NET code can count, enumerate, and look up
 * entries in through Item. The interface is ComImport, so the runtime calls each member through
 * the vtable slot that matches its place in the declaration. Members must never be reordered or
 * inserted.
 */
namespace CodeComposer
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("9EE739A0-CA16-11D1-874C-0000B45A3908"), ComImport, DefaultMember("Item"), TypeLibType(0x1040)]
    public interface IProjectFiles : IEnumerable
    {
        /// <summary>
        /// DispId -4 marks the standard COM enumerator member. The custom marshaler wraps the
        /// returned COM enumerator as an IEnumerator, so foreach works over the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4), TypeLibFunc((short) 1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IProjectFile Item([In, MarshalAs(UnmanagedType.Struct)] object index);

        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
    }
}
