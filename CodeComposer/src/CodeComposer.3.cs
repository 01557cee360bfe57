/*
 * Declares managed views of COM interfaces for symbol data: functions with their locals,
 * parameters and loops, line tables, evaluated values and their storage locations, loaded sections
 * and masked types. Every member is an InternalCall stub, so the runtime forwards each call to the
 * COM object, turning BSTR results into managed strings and interface results into wrapper
 * objects. Counts such as GetNumLocals or GetNumLoops pair with an indexed getter. Many results
 * (SymbolInfo, LoopInfo, Location, LoadedSection) lead on to further COM objects, so callers walk
 * the data one interface at a time.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer
{
	/// <summary>
	/// ComImport binds this declaration to an existing COM interface by its Guid. With no
	/// InterfaceType attribute it is treated as dual, so early-bound calls use vtable slots in the
	/// order the members are declared, and reordering or inserting members would send calls to the
	/// wrong slot. Late-bound callers use the DispId values instead.
	/// </summary>
	[ComImport, Guid("82C8B688-7A6C-11D3-827B-00105A9E1BC5"),
	 TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IFunctionInfo
	{
		/// <summary>
		/// A BStr return is copied into a managed string and the native BSTR is freed by the
		/// marshaler.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetMangledName();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetSignature();

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetFileName();

		/// <summary>
		/// Interface-marshaled results arrive as runtime callable wrappers around the COM object.
		/// The four address getters return value objects rather than plain integers.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		value GetPhysicalStartAddress();

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		value GetPhysicalEndAddress();

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		value GetLogicalStartAddress();

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		value GetLogicalEndAddress();

		/// <summary>
		/// GetNumLocals pairs with GetLocalInfo, as GetNumParameters does with GetParameter,
		/// GetNumLoops with GetLoop and GetNumCategories with GetCategory. To enumerate, a caller
		/// asks for the count first and then calls the getter once per index.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetNumLocals();

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		SymbolInfo GetLocalInfo([In] int nLocalNum);

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetStartLine();

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetEndLine();

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetName();

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetNumParameters();

		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		SymbolInfo GetParameter([In] int nParamNum);

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetReturnType();

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetNumLoops();

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		LoopInfo GetLoop([In] int index);

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetNumCategories();

		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetCategory([In] int nIndex);

		/// <summary>
		/// GetReturnType gives the return type as a string. GetReturnType2 gives it as an interface
		/// object.
		/// </summary>
		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Type GetReturnType2();

		/// <summary>
		/// A bool result is marshaled by default as a COM VARIANT_BOOL and converted to a managed
		/// bool.
		/// </summary>
		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsVeneer();

		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsTrampoline();

		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsAssembly();

		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		SectionInfo GetSection();
	}

	[ComImport, Guid("7107FB6E-A34F-11D3-828B-00105A9E1BC5"),
	 TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IFunctionType
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetString();
	}

	/// <summary>
	/// FHidden keeps this interface out of type-library browsers, and FRestricted on FireEvent
	/// keeps it from macro-language callers. Managed code can still call it through this
	/// declaration.
	/// </summary>
	[ComImport, Guid("D783D881-8B88-11D2-8936-0080ADC9C0C7"),
	 TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IInternalRtdx
	{
		/// <summary>
		/// nEvent is passed as a 16-bit value, and strName is sent as a BSTR allocated for the
		/// call.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		void FireEvent([In] short nEvent, [In, MarshalAs(UnmanagedType.BStr)] string strName);
	}

	/// <summary>
	/// ILValue and ILocation both declare GetType. Through a reference typed as the interface, that
	/// name resolves to this COM method (DispId 1) instead of object.GetType, so reaching
	/// object.GetType needs a cast to object first.
	/// </summary>
	[ComImport, Guid("23B8AB60-7D7F-11D3-827C-00105A9E1BC5"),
	 TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ILValue
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Type GetType();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetString();

		/// <summary>
		/// HasValue and HasLocation sit beside GetValue and GetLocation, so a caller can test
		/// before asking for either result.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool HasValue();

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool HasLocation();

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		value GetValue();

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Location GetLocation();

		/// <summary>
		/// These four flags and FunctionEvaluated are separate COM calls, each returning its own
		/// boolean.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool TargetReadOccurred();

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool TargetWriteOccurred();

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool SymbolLookupOccurred();

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool RegisterLookupOccurred();

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool FunctionEvaluated();
	}

	/// <summary>
	/// An entry index is the key for every getter here. GetNumLineEntries gives the count, and the
	/// lookup methods turn a line or an address into an index.
	/// </summary>
	[ComImport, Guid("167D4D48-9C3D-11D3-828A-00105A9E1BC5"),
	 TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ILineInfo
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetNumLineEntries();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetLineNum([In] int nLineEntry);

		/// <summary>
		/// Addresses are 32-bit signed ints, so an address at or above 0x80000000 reads back
		/// negative. For example, 0x80000010 arrives as -2147483632.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetBeginAddress([In] int nLineEntry);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetEndAddress([In] int nLineEntry);

		/// <summary>
		/// Both lookups return whether a match was found and write the entry index through the out
		/// parameter, which is marshaled as a pointer to an int. That index then feeds GetLineNum,
		/// GetBeginAddress and GetEndAddress.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool LookupAddressByLine([In] int nLineNum, out int nLineEntry);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool LookupLineByAddress([In] int nAddress, out int nLineEntry);
	}

	[ComImport, Guid("8AA2DB26-104A-11D2-97DD-0040055C1964"),
	 TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ILoadedSection
	{
		/// <summary>
		/// Returns nothing. Any address produced can reach the caller only through the DspValue
		/// object passed in.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetStartAddress([In] bool ofLoadAddr, [In, MarshalAs(UnmanagedType.Interface)] DspValue addr);
	}

	[ComImport, Guid("8AA2DB24-104A-11D2-97DD-0040055C1964"),
	 TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable),
	 DefaultMember("Item")]
	public interface ILoadedSections : IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the returned
		/// IEnumVARIANT as an IEnumerator, and new hides IEnumerable.GetEnumerator, so foreach over
		/// this interface goes through this COM method.
		/// </summary>
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		/// <summary>
		/// DispId 0 together with DefaultMember("Item") makes this the default member. index is
		/// marshaled as a VARIANT, so any boxed value the COM object accepts can be passed.
		/// </summary>
		[DispId(0)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		LoadedSection Item([In, MarshalAs(UnmanagedType.Struct)] object index);

		/// <summary>
		/// pageNum is a 16-bit value, and byLoadAddr is passed through as a bool flag along with
		/// the address object.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		LoadedSection GetSectionByAddr([In, MarshalAs(UnmanagedType.Interface)] DspValue addr, short pageNum, [In] bool byLoadAddr);

		/// <summary>
		/// Takes a LoadedSection and returns another, so sections can be chained from one call to
		/// the next without the enumerator.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		LoadedSection GetNextSection([In, MarshalAs(UnmanagedType.Interface)] LoadedSection section);
	}

	/// <summary>
	/// The predicates share a stem with the getters (IsArray with GetArrayLocation, IsCompound with
	/// GetCompoundLocation, IsPrimitive with GetPrimitiveLocation, IsRegister with
	/// GetRegisterLocation, HasRawMemoryRange with GetRawMemoryRange). A caller can test which form
	/// applies before requesting that view.
	/// </summary>
	[ComImport, Guid("151C6187-7D80-11D3-827C-00105A9E1BC5"),
	 TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ILocation
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Type GetType();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetString();

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsArray();

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsCompound();

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsPrimitive();

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool HasRawMemoryRange();

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RawMemoryRange GetRawMemoryRange();

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ArrayLocation GetArrayLocation();

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CompoundLocation GetCompoundLocation();

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PrimitiveLocation GetPrimitiveLocation();

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		value GetAddress();

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsRegister();

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRegisterLocation GetRegisterLocation();

		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsReadable();

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsWriteable();
	}

	/// <summary>
	/// GetNumRanges pairs with the range address getters, one start and one end per index.
	/// GetNumNestedLoops pairs with GetNestedLoop, which returns another LoopInfo, so loops form a
	/// tree that is walked by recursion.
	/// </summary>
	[ComImport, Guid("B286B6B6-975A-4DCC-9A1D-14C961580E32"),
	 TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ILoopInfo
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLoopName();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetStartFileName();

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetEndFileName();

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetStartLine();

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetEndLine();

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetNumNestedLoops();

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetNumRanges();

		/// <summary>
		/// Range addresses are 32-bit signed ints like those in ILineInfo, so high addresses read
		/// back negative.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetRangeStartAddress([In] int index);

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetRangeEndAddress([In] int index);

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		LoopInfo GetNestedLoop([In] int index);
	}

	/// <summary>
	/// Reports a type string plus two int bit measures, each fetched by a separate COM call.
	/// </summary>
	[ComImport, Guid("7107FB70-A34F-11D3-828B-00105A9E1BC5"),
	 TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IMaskedType
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetString();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetBitSize();

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetBitOffset();
	}
}
