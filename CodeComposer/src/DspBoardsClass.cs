/*
 * Wraps a COM collection object created from the CLSID in the Guid attribute. GetEnumerator
 * carries dispatch id -4, the Automation id for a new enumerator, and its custom marshaler turns
 * the returned IEnumVARIANT into an IEnumerator, which is what lets foreach walk the collection.
 * FRestricted hides that member from type-library browsers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer
{
    [ComImport, Guid("DB6250C5-1771-11D2-8BC7-0040055AA9DB"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [DefaultMember("Item")]
    public partial class DspBoardsClass : IDspBoards, DspBoards, IEnumerable
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspTask GetDspTaskByFullName([In, MarshalAs(UnmanagedType.BStr)] string FullPathName);
        /// <summary>
        /// Dispatch id 0 is the Automation default-value id, which matches DefaultMember("Item"),
        /// so late-bound callers reach this as the default member. index travels as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspBoard Item([MarshalAs(UnmanagedType.Struct), In] object index);
    }


}
