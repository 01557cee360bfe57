/*
 * Turns machine code into disassembly text, either using symbols from an opened COFF file or
 * without them. OpenCoffFile fills an int handle that the symbolic calls, the label lookups and
 * ReadDataFromFile then take by reference, and CloseCoffFile takes that same handle. Every call
 * returns an int status.
 */
namespace CodeComposer
{
	using System.Runtime.InteropServices;

	// Description of interface IDisAssemble.
	[ComImport()]
	[System.Runtime.InteropServices.GuidAttribute("35B3AB91-3D24-11D2-BAC9-0040055AA9CD")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IDisAssemble
	{
		[DispId(1)]
		int OpenCoffFile([In, MarshalAs(UnmanagedType.BStr)]string Name, [In, Out]ref int pHandle);

		[DispId(2)]
		int CloseCoffFile([In]ref int pHandle);

		/// <summary>
		/// The data buffer is marshalled as a VARIANT. NumInstr, NumWords and DisText are passed
		/// both ways, so the results come back through them.
		/// </summary>
		[DispId(3)]
		int SymbolicDisAsm([In]ref int pHandle, [In, MarshalAs(UnmanagedType.Struct)]object data, [In]int Length, [In]int page, [In]int address, [In]int NumMultiInstr, [In, Out]ref int NumInstr, [In, Out]ref int NumWords, [In, Out, MarshalAs(UnmanagedType.BStr)]ref string DisText);

		[DispId(4)]
		int GetMaxInstLength([In, Out]ref int NumOpcodes);

		/// <summary>
		/// This call takes no file handle, page or address, so no labels from a file are involved.
		/// </summary>
		[DispId(5)]
		int NonSymbolicDisAsm([In, MarshalAs(UnmanagedType.Struct)]object data, [In]int Length, [In]int NumMultiInstr, [In, Out]ref int NumInstr, [In, Out]ref int NumWords, [In, Out, MarshalAs(UnmanagedType.BStr)]ref string DisText);

		[DispId(6)]
		int ConvertAddressToLabel([In]ref int pHandle, [In]int page, [In]int address, [In, Out, MarshalAs(UnmanagedType.BStr)]ref string DisText);

		/// <summary>
		/// Unlike ConvertAddressToLabel, the label comes back through a pure out string, and
		/// pnOffset is optional with a default of 0.
		/// </summary>
		[DispId(7)]
		int FindNearestLabel([In]ref int pHandle, [In]int page, [In]int address, [MarshalAs(UnmanagedType.BStr)]out string DisText, [Optional, DefaultParameterValue(0)]out int pnOffset);

		[DispId(8)]
		int ReadDataFromFile([In]ref int pHandle, [In, MarshalAs(UnmanagedType.Interface)]DspMemory data);

		/// <summary>
		/// Takes the code from a DspMemory object instead of a VARIANT buffer, so no Length, page
		/// or address arguments are passed.
		/// </summary>
		[DispId(9)]
		int SymbolicDisAsm2([In]ref int pHandle, [In, MarshalAs(UnmanagedType.Interface)]DspMemory data, [In]int NumMultiInstr, [In, Out]ref int NumInstr, [In, Out]ref int NumWords, [In, Out, MarshalAs(UnmanagedType.BStr)]ref string DisText);
	}
}
