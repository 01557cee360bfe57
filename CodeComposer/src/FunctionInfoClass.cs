using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CodeComposer;

/// <summary>
/// Represents a compiled function.
/// </summary>
[ComImport, TypeLibType((short)2), Guid("C9EB233D-A1BC-11D3-8A13-0080ADC9C0C7"), ClassInterface((short)0)]
public class FunctionInfoClass : IFunctionInfo, FunctionInfo {
    /// <returns>Mangled name of function.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    public extern virtual string GetMangledName();

    /// <returns>Unmangled signature of this function.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    public extern virtual string GetSignature();

    /// <returns>The path to the file containing this function.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    public extern virtual string GetFileName();

    /// <returns><see cref="Location" /> instance with the function's
    /// physical start address.</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    public extern virtual value GetPhysicalStartAddress();

    /// <returns><see cref="Location" /> instance with the function's
    /// physical end address.</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern virtual value GetPhysicalEndAddress();

    /// <returns><see cref="Location" /> instance with the function's
    /// logical start address</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    public extern virtual value GetLogicalStartAddress();

    /// <returns><see cref="Location" /> instance with the function's
    /// logical end address.</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    public extern virtual value GetLogicalEndAddress();

    /// <returns>The number of locals in the function.</returns>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    public extern virtual int GetNumLocals();

    /// <param name="nLocalNum">The zero-relative local number.</param>
    /// <returns><see cref="SymbolInfo" /> object for the specified
    /// local number.</returns>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public extern virtual SymbolInfo GetLocalInfo([In] int nLocalNum);

    /// <returns>The line number within <see cref="GetFileName" />where
    /// the function begins.</returns>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId( 10 )]
    public extern virtual int GetStartLine();

    /// <returns>The line number within <see cref="GetFileName" /> where
    /// the function ends.</returns>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId( 11 )]
    public extern virtual int GetEndLine();

    /// <returns>The demangled name of the function.</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId( 12 )]
    public extern virtual string GetName();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId( 13 )]
    public extern virtual int GetNumParameters();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId( 14 )]
    public extern virtual SymbolInfo GetParameter([In] int nParamNum);

    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId( 15 )]
    public extern virtual string GetReturnType();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId( 0x10 )]
    public extern virtual int GetNumLoops();

    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId( 17 )]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern virtual LoopInfo GetLoop([In] int index);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId( 0x12 )]
    public extern virtual int GetNumCategories();

    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId( 0x13 )]
    public extern virtual string GetCategory([In] int nIndex);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(20)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public extern virtual Type GetReturnType2();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(21)]
    public extern virtual bool IsVeneer();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(22)]
    public extern virtual bool IsTrampoline();

    [DispId(23)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern virtual bool IsAssembly();

    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(24)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public extern virtual SectionInfo GetSection();
}
