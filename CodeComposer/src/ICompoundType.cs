/*
 * Describes a class, struct or union type from the environment's debug information through a dual
 * COM interface whose calls are dispatched by the fixed DispId values. Data members, static
 * members, methods and bases are each read the same way: ask for the count, then pass an index to
 * the matching name, offset, type or access getters.
 */
namespace CodeComposer
{
	using System.Runtime.InteropServices;

	// Description of interface ICompoundType.
	[ComImport()]
	[Guid("8D91D12C-93BB-11D3-8287-00105A9E1BC5")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface ICompoundType
	{
	  [DispId(1)] string GetString();
	  [DispId(2)] bool IsClass();
	  [DispId(3)] bool IsStruct();
	  [DispId(4)] bool IsUnion();
	  [DispId(5)] int SizeOf();
	  [DispId(6)] int GetNumMembers();
	  [DispId(8)] string GetMemberName([In] int nMember);
	  [DispId(9)] int GetMemberOffset([In] int nMember);
	  /// <summary>
	  /// The member's type comes back as a COM interface reference rather than as a value.
	  /// </summary>
	  [DispId(10)][return: MarshalAs(UnmanagedType.Interface)]Type GetMemberType([In] int nMember);
	  [DispId(11)] int GetMemAccessSpec([In] int nMember);
	  [DispId(12)] int GetNumStaticMembers();
	  [DispId(13)] string GetStaticMemberName([In] int nStaticMember);
	  [DispId(14)][return: MarshalAs(UnmanagedType.Interface)]Type GetStaticMemberType([In] int nStaticMember);
	  [DispId(15)] int GetStaticMemAccessSpec([In] int nMember);
	  [DispId(16)] int GetNumMethods();
	  [DispId(17)] string GetMethodName([In] int nMethod);
	  [DispId(18)][return: MarshalAs(UnmanagedType.Interface)]Type GetMethodType([In] int nMethod);
	  [DispId(19)] int GetMethAccessSpec([In] int nMethod);
	  [DispId(20)] int GetNumBases();
	  [DispId(21)] string GetBaseName([In] int nBase);
	  /// <summary>
	  /// Offsets, like the names and types, are looked up per base index, so one index selects a
	  /// consistent set of base details.
	  /// </summary>
	  [DispId(22)] int GetBaseOffset([In] int nBase);
	  [DispId(23)][return: MarshalAs(UnmanagedType.Interface)]Type GetBaseType([In] int nBase);
	  [DispId(24)] int GetBaseAccessSpec([In] int nBase);
	}
}
