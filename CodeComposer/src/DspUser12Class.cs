namespace CodeComposer
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>DispatchClass DspUser12Class</summary>
    [ClassInterface((short)0 /* None */), ComSourceInterfaces("CodeComposer.IDspUserEvents12\0\0"), TypeLibType((short)2), Guid("FFC9C6F3-57C6-4992-86DC-1EA72C341898"), ComImport]
    public class DspUser12Class : IDspUser, DspUser12, IDspUserEvents12_Event
    {

        ///<summary>
        ///<para>Creates a DspMemory object that represents a continuous block of memory. By default, the information for the memory is taken from the current DSP being used. If there is no DSP being used, then an error is returned.</para>
        ///<para>A Length of -1 causes the entire memory space to be represented with one DspMemory object. PageNumber defaults to 0 which is the default page number for programs.</para>
        ///<para>Remarks: </para>
        ///<para> If startAddress is an undefined symbol, the symbols Address, Address + 1, and Address + 2 are defined to be ******, indicating undefined. Address + 2 determines the location counter (lc) symbol. </para>
        ///<para> *address indicates contents of the location referenced by address. </para>
        ///<para> **address indicates double dereference. The value of address is used as an address. The value found at that address is also used as an address. The value at that address is displayed. </para>
        ///<para> pc is an internal representation in the debugger. Current PC value is taken from the target processor with each dsp request. The value for pc returned by the debugger is an internal pc. If more than one DSP has been used, the values of the internal pc must be stored, loaded into the current value of pc, and used each time the DSP being used is switched. The LC (Location Counter) symbol contains the same value as pc, but does not require reload since it is a normal symbol. LC shows up when using the Watch Locals command in the Locals window. </para>
        ///<para> The null device simulator does not update the pc. For the null device simulator, the pc must be set explicitly. </para>
        /// </summary>
        /// <param name='startAddress'>[in] The address at which to start the contiguous block of memory described by this DspMemory object.</param>
        /// <param name='Length'>[in, defaultvalue(1)] The number of bytes in this block of memory. A Length value of -1 causes the entire memory space to be represented with one DspMemory object.</param>
        /// <param name='PageNumber'>[in, defaultvalue(0)] The memory page number for this block of memory. A PageNumber value of 0 represents the program page. A PageNumber value of 1 represents the data page.</param>
        /// <remarks>
        ///<para>Remarks: </para>
        ///<para> If startAddress is an undefined symbol, the symbols Address, Address + 1, and Address + 2 are defined to be ******, indicating undefined. Address + 2 determines the location counter (lc) symbol. </para>
        ///<para> *address indicates contents of the location referenced by address. </para>
        ///<para> **address indicates double dereference. The value of address is used as an address. The value found at that address is also used as an address. The value at that address is displayed. </para>
        ///<para> pc is an internal representation in the debugger. Current PC value is taken from the target processor with each dsp request. The value for pc returned by the debugger is an internal pc. If more than one DSP has been used, the values of the internal pc must be stored, loaded into the current value of pc, and used each time the DSP being used is switched. The LC (Location Counter) symbol contains the same value as pc, but does not require reload since it is a normal symbol. LC shows up when using the Watch Locals command in the Locals window. </para>
        ///<para> The null device simulator does not update the pc. For the null device simulator, the pc must be set explicitly. </para>
        /// </remarks>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspMemory CreateDspMemory([MarshalAs(UnmanagedType.Interface), In] DspValue startAddress, [In] int Length = 1, [In] short PageNumber = 0);

        ///<summary>
        ///<para>Creates a DspRegister object that represents a continuous set of DSP registers. In C54X, you can create a <see cref='IDspUser12.CreateDspRegister'/> object of the same register twice since the ARx and XARx (RAR_Rx and XAR_XARx) are the same 16 bits. You cannot create a <see cref='IDspUser12.CreateDspRegister'/> using the register IDs for the high and the low 16 bits at the same time.</para>
        /// </summary>
        /// <param name='firstRegisterID'>[in] The first register ID specifies the starting register in the contiguous block of DSP registers that this DspRegister object represents.</param>
        /// <param name='Length'>[in, defaultvalue(1)] The number of consecutive registers (beginning with the first register ID) that this DspRegister object represents.</param>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspRegister CreateDspRegister([In] int firstRegisterId, [In] int Length = 1);

        ///<summary>
        ///<para>Creates a DspValue object. dspValueType ValueType can be EQU, NO_TYPE, IS_INT, or IS_FLOAT. In the integer format, the data is treated as an integer when the value is displayed in the Locals window. Integer format is indicated by IS_INT. IS_FLOAT indicates that the integer first argument should be treated as hexadecimal for floating point format. IS_FLOAT does not convert the numeric value of the first argument from an integer to a floating point value before using the value. Use </para>
        /// </summary>
        /// <param name='dspValueType'>[in] Indicates how the value is treated when displayed in Locals or Watch window.</param>
        /// <param name='initVal'>[in, defaultvalue(0)] Initializing value of the object.</param>
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspValue CreateDspValue([In] enumDspValueType dspValueType, [In] int initVal = 0);

        ///<summary>
        ///<para>Requests a read of the specified memory block described by a given DspMemory object.</para>
        /// </summary>
        /// <param name='Mem'>[in] DspMemory object describing the memory block to be read.</param>
        /// <param name='broadcast'>[in, defaultvalue(0)] If a TRUE value is specified for this parameter, the memory values read are transferred back to all connected entities. and the update events for this DSP are also broadcast (OnMemoryUpdated, OnPcUpdated, OnRunComplete). Thus, calling functions that use this DSP monitor it. For example, if the Disassembly window is connected to this DSP, then calling a function that uses this DSP also causes the Disassembly window to be updated when this function completes. If a FALSE value is specified for this parameter, the memory values are returned only to the caller and the <see cref='IDspUser.OnMemoryUpdate'/> update event is not broadcast. This method returns immediately. This allows for multiple memory read requests to be posted and processed in one state. Unchecking Enable Continuous Refresh also invokes this <see cref='IDspUser12.RequestMemoryRead'/> method. In order to find out when this read has completed, use the <see cref='DSPEvents_OnMemoryUpdate'/> event and the DspMemory object that describes the memory block to be read. That is, DspUser.Attach each object of interest to the current DSP. Then use the events to manipulate each object (DspValue, DspMemory, DspRegister objects passed in the events) as desired. Note -- Actually makes two read requests in case a memory map disallows reads from the specified memory block. Then after making that second read request, sends a Mem corresponding to the third, or last (2), actual read request as the Mem in the event. Hence, it looks like for a particular page, only one read request even is sent to DspUser and attached objects.
        /// </param>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RequestMemoryRead([MarshalAs(UnmanagedType.Interface), In] DspMemory Mem, [In] bool broadcast = false);

        ///<summary>
        ///<para>Requests a write of the specified memory block described by a given <see cref='IDspUser12.CreateDspMemory'/> object. </para>
        /// </summary>
        /// <param name='Mem'>[in] The DspMemory object describing the memory block to be written.</param>
        /// <param name='broadcast'>[in, defaultvalue(1)] If a TRUE value is specified for this parameter, the memory values written are transferred back to all connected entities, and the Updated events are broadcast. Thus, calling functions that use this DSP monitor it (e.g. if the Disassembly window is connected to this DSP, calling a function that use this DSP also causes the Disassembly window to be updated when this function completes). If a FALSE value is specified for this parameter, the <see cref='IDspUser.OnMemoryUpdate'/> event is not broadcast.</param>
        /// <remarks>
        ///<para> This method returns immediately. This allows for multiple memory write requests to be posted and processed in one state. </para>
        ///<para> In order to find out when this write is complete, use a <see cref='DSPEvents_OnMemoryUpdate'/> event and the Mem returned by the event. </para>
        ///<para> For example: DspUser.Attach each object of interest to the current DSP. Then use the events to manipulate each object (DspValue, DspMemory, DspRegister objects passed in the events) as desired. </para>
        /// </remarks>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RequestMemoryWrite([MarshalAs(UnmanagedType.Interface), In] DspMemory Mem, [In] bool broadcast = true);

        ///<summary>
        ///<para>Requests that the debugger read the registers specified by a given <see cref='IDspUser12.CreateDspRegister'/> object of all of the registers.</para>
        /// </summary>
        /// <param name='regs'>[in] The DspRegister object specifying the registers to be read. This object specifies the number of registers and the ID of the first register. The registers read, start at the first register and continue until the specified number of registers have been read. For C54X DSP, when you specify the first register, you must consider the "order" of the registers. The order of the registers shown in the Registers window is ARP, AL, AH, AG, REA, RE, RC, RSA, RS, RPTC, PMST, ARB, BL, BH, BG, CPL, STO, T, ST1, PC, SP, TC1, TC2, C16, FRCT, ASM, DP, AR0, AR1, AR2, AR3, AR4, AR5, AR6, AR7, AR0E, AR1E, AR2E, AR3E, AR4E, AR5E, AR6E, AR7E, AR8E, AR9E, AREPE, ARBE, BL_X, BH_X, BG_X, XSP, TTS, RTN.</param>
        /// <param name='broadcast'>[in, defaultvalue(0)] If a TRUE value is specified for this parameter, the registers values read are transferred back to all connected entities, and the <see cref='IDspUser.OnMemoryUpdate'/> events are also broadcast. Thus, calling functions that use this DSP monitor it (e.g. if the Disassembly window is connected to this DSP, calling a function that use this DSP also causes the Disassembly window to be updated when this function completes). If a FALSE value is specified for this parameter, the <see cref='IDspUser.OnMemoryUpdate'/> event is not broadcast.</param>
        /// <remarks>
        ///<para> This method returns immediately. This allows for multiple register read requests to be posted and processed in one state. </para>
        ///<para> In order to find out when this read is complete, use a <see cref='DSPEvents_OnRegisterUpdate'/> event and the regs returned by the event. For example: DspUser.Attach each object of interest to the current DSP. Then use the events to manipulate each object (DspValue, DspMemory, DspRegister objects passed in the events) as desired. </para>
        /// </remarks>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RequestRegisterRead([MarshalAs(UnmanagedType.Interface), In] DspRegister regs, [In] bool broadcast = false);

        ///<summary>
        ///<para>Requests that the debugger write to the registers specified in regs.</para>
        /// </summary>
        /// <param name='regs'>[in] The DspRegister object specifying the registers to be written. This object specifies the number of registers and the ID of the first register. The registers written start at the first register and continue until the specified number of registers have been written. If all registers are to be written, then the DspUser is <see cref='ICCDspUser.CreateDspRegister'/>ed with the first register being the first register in the DspUser's register list and with the length set to the size of the DspUser's register list.</param>
        /// <param name='broadcast'>[in, defaultvalue(1)] If a TRUE value is specified for this parameter, the contents of the registers written are transferred back to all connected entities, and the <see cref='IDspUser.OnMemoryUpdate'/> events are also broadcast. Thus, calling functions that use this DSP monitor it (e.g. if the Disassembly window is connected to this DSP, calling a function that use this DSP also causes the Disassembly window to be updated when this function completes). If a FALSE value is specified for this parameter, the <see cref='IDspUser.OnMemoryUpdate'/> events are not broadcast.</param>
        /// <remarks>
        ///<para> This method returns immediately. This allows for multiple register write requests to be posted and processed in one state. </para>
        ///<para> In order to find out when this write is complete, use a <see cref='DSPEvents_OnRegisterUpdate'/> event and the regs returned by the event. For example, DspUser.Attach each object of interest to the current DSP. Then use the events to manipulate each object (DspValue, DspMemory, DspRegister objects passed in the events) as desired. </para>
        ///<para> See <see cref='IDspUser.CreateDspRegister'/> for more information on creating the regs object. </para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        public virtual extern void RequestRegisterWrite([MarshalAs(UnmanagedType.Interface), In] DspRegister regs, [In] bool broadcast = true);

        ///<summary>
        ///<para>Requests a read of the specified memory block described by a given DspMemory object.</para>
        /// </summary>
        /// <param name='Mem'>[in] The DspMemory object describing the memory block to be read.</param>
        /// <param name='broadcast'>[in, defaultvalue(0)] If a TRUE value is specified for this parameter, the memory values read are transferred back to all connected entities, and the update events for this DSP are also broadcast (<see cref='DSPEvents_OnMemoryUpdate'/>, <see cref='DSPEvents_OnPcUpdate'/>, <see cref='DSPEvents_OnRunComplete'/>). Thus, calling functions that use this DSP monitor it (e.g. if the Disassembly window is connected to this DSP, calling a function that use this DSP also causes the Disassembly window to be updated when this function completes). If a FALSE value is specified for this parameter, the memory values are returned only to the caller and the update events are not broadcast. This method does not return to the caller until the read completes. The event handlers for the attached DspMemory, DspRegister, and DspValue objects are all called.</param>
        /// <returns>Returns TRUE if memory read was performed, and FALSE if there was an error.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        public virtual extern bool BlockingMemoryRead([MarshalAs(UnmanagedType.Interface), In] DspMemory Mem, [In] bool broadcast = false);

        ///<summary>
        ///<para>Requests a synchronous write of the specified memory block described by a given DspMemory object.</para>
        /// </summary>
        /// <param name='Mem'>[in] The DspMemory object describing the memory block to be written.</param>
        /// <param name='broadcast'>[in, defaultvalue(1)] If a TRUE value is specified for this parameter, the memory values written are transferred back to all connected entities, and the update events are broadcast. Thus, calling functions that use this DSP monitor it (e.g. if the Disassembly window is connected to this DSP, calling a function that use this DSP also causes the Disassembly window to be updated when this function completes). If a FALSE value is specified for this parameter, the <see cref='IDspUser.OnMemoryUpdate'/> event is not broadcast.</param>
        /// <returns>Returns TRUE if memory write was performed, and FALSE if there was an error.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(9)]
        public virtual extern bool BlockingMemoryWrite([MarshalAs(UnmanagedType.Interface), In] DspMemory Mem, [In] bool broadcast = true);

        ///<summary>
        ///<para>Requests a synchronous register read.</para>
        /// </summary>
        /// <param name='regs'>[in] The DspRegister object specifying the registers to be read. This object specifies the number of registers and the ID of the first register. The registers read start at the first register and continue until the specified number of registers have been read.</param>
        /// <param name='broadcast'>[in, defaultvalue(0)] If a TRUE value is specified for this parameter, the registers values read are transferred back to all connected entities, and the update events are also broadcast. Thus, calling functions that use this DSP monitor it (e.g. if the Disassembly window is connected to this DSP, calling a function that use this DSP also causes the Disassembly window to be updated when this function completes). If a FALSE value is specified for this parameter, the <see cref='IDspUser.OnMemoryUpdate'/> event is not broadcast.</param>
        /// <returns>Returns TRUE if register read was performed, and FALSE if there was an error.</returns>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool BlockingRegisterRead([MarshalAs(UnmanagedType.Interface), In] DspRegister regs, [In] bool broadcast = false);

        ///<summary>
        ///<para>Requests a synchronous register write.</para>
        /// </summary>
        /// <param name='regs'>[in] The DspRegister object specifying the registers to be written. This object specifies the number of registers and the ID of the first register. The registers written start at the first register and continue until the specified of registers have been written. If all registers are to be written, then the DspUser is <see cref='IDspUser.CreateDspRegister'/>ed with the first register being the first register in the DspUser's register list and with the length set to the size of the DspUser's register list.</param>
        /// <param name='broadcast'>[in, defaultvalue(1)] If a TRUE value is specified for this parameter, the registers values written are transferred back to all connected entities, and the update events are also broadcast. Thus, calling functions that use this DSP monitor it (e.g. if the Disassembly window is connected to this DSP, calling a function that use this DSP also causes the Disassembly window to be updated when this function completes). If a FALSE value is specified for this parameter, the <see cref='IDspUser.OnMemoryUpdate'/> event is not broadcast.</param>
        /// <returns>Returns TRUE if register write was performed, and FALSE if there was an error.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(11)]
        public virtual extern bool BlockingRegisterWrite([MarshalAs(UnmanagedType.Interface), In] DspRegister regs, [In] bool broadcast = true);

        ///<summary>
        ///<para>Run the DSP. Set a temporary breakpoint and run if there is something (after eliminating comments and spaces) in the passed in string. The string may be of the form "address, condition". </para>
        /// </summary>
        /// <param name='condition'>[in, defaultvalue("")] Run condition parameter to override condition set from GUI.</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(12)]
        public virtual extern void Run([MarshalAs(UnmanagedType.BStr), In] string condition = "");

        ///<summary>
        ///<para>Halt the CCStudio processor.</para>
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(13)]
        public virtual extern void Halt();

        ///<summary>
        ///<para>Execute the next instruction in the flow of execution, stopping at the first instruction after a call does not return.</para>
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(14)]
        public virtual extern void StepInto();

        ///<summary>
        ///<para>Stops execution at the next C statement or assembly instruction.</para>
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StepOver();

        ///<summary>
        ///<para>Executes until the current function returns.</para>
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16)]
        public virtual extern void StepOut();

        ///<summary>
        ///<para>Resets the target.</para>
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(17)]
        public virtual extern void Reset();

        ///<summary>Animates the CCStudio processor.</summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Animate();

        ///<summary>
        ///<para>Retrieves the value of the program counter and insert it into pc.</para>
        /// </summary>
        /// <param name='pc'>An empty DspValue object to receive the program counter value.</param>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetPC([MarshalAs(UnmanagedType.Interface), In] DspValue pc);

        ///<summary>This method will always error on C54X devices because C54X devices do not have frame pointers.</summary>
        /// <param name='fp'>An empty DspValue object to receive the frame pointer value.</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(20)]
        public virtual extern void GetFP([MarshalAs(UnmanagedType.Interface), In] DspValue fp);

        ///<summary>This method retrieves the program counter of the local frame. Deletes any previous local frame if it has a pending animate. Cancels any frame change animation, and updates the Code window and Locals window to the current frame.</summary>
        /// <param name='pc'>An empty DspValue object to receive the program counter value.</param>
        /// <remarks>This method only works if the locals frame was set, e.g. the debugger was halted at some point and the application called SetLocalFrame to specify the framepointer and program counter used for computing where to halt the display. A call to this method can be used by an application that can have the debuggee stop and be able to get the program counter without continuously polling the debugger with events.</remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(21)]
        public virtual extern void GetLocalPC([MarshalAs(UnmanagedType.Interface), In] DspValue pc);

        ///<summary>
        ///<para>This method gets the local frame pointer for those debugger applications that want to retrieve the frame pointer without continuously polling the debugger with events to get the frame pointer. </para>
        /// </summary>
        /// <param name='fp'>An empty DspValue object to receive the local frame pointer value.</param>
        /// <remarks>Deletes any previous local frame if it has a pending animate. Cancels any frame change animation, and updates the Code window and Locals window to the current frame.</remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(22)]
        public virtual extern void GetLocalFP([MarshalAs(UnmanagedType.Interface), In] DspValue fp);

        ///<summary>
        ///<para>Call this method when a local (function) frame is entered to specify the program counter to be used to determine which function to show in the code window. Deletes any previous local frame if it has a pending animate. Cancels any frame change animation, and updates the Code window and Locals window to the current frame. </para>
        /// </summary>
        /// <param name='pc'>The program counter of the function entry to use for triggering an local frame change.</param>
        /// <param name='fp'>The frame pointer for the local (function) frame being set.</param>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetLocalFrame([MarshalAs(UnmanagedType.Interface), In] DspValue pc, [MarshalAs(UnmanagedType.Interface), In] DspValue fp);

        ///<summary>
        ///<para>Returns the name of the the specified memory page.</para>
        /// </summary>
        /// <param name='PageNumber'>[in] Memory page number</param>
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern string get_NameOfPage([In] short PageNumber);

        ///<summary>
        ///<para> Returns word size in bits.</para>
        /// </summary>
        /// <param name='PageNumber'>[in] Memory page number</param>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern short get_WordSizeInBits([In] short PageNumber);

        ///<summary>
        ///<para>Returns the number of address bits. Does not include two's complement sign fill.</para>
        /// </summary>
        /// <param name='PageNumber'>[in] Memory page number</param>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern short get_AddrSizeInBits([In] short PageNumber);

        ///<summary>
        ///<para>When the ReadProfileClock is invoked, the profileTickCount object is synchronized and updated with the DSP's current ticks. A handler for the <see cref='DSPEvents_OnProfileClockRead'/> event is called where the current value of the DSP's profile clock becomes available. Note, this may not be accurate as reading the clock is NOT an atomic operation.</para>
        /// </summary>
        /// <param name='profileTickCount'>DspValue that is updated.</param>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ReadProfileClock([MarshalAs(UnmanagedType.Interface), In] DspValue profileTickCount);

        ///<summary>
        ///<para>Sets a <see cref='DspBreakpoint'/> of the current DSP at the specified address. The address specifies where to set the breakpoint if the program counter (PC) equals that address. For example: DspUser.AddBreakPoint DspMemory.Address, "" adds the breakpoint at the current memory location DspMemory.Address, and has no condition.</para>
        /// </summary>
        /// <param name='bkptAddr'>[in] DspValue object containing the program location of the breakpoint.</param>
        /// <param name='condition'>[in, defaultvalue("")] The breakpoint's condition, which is a boolean valued expression that determines if the application should stop at this breakpoint.</param>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddBreakPoint([MarshalAs(UnmanagedType.Interface), In] DspValue bkptAddr, [MarshalAs(UnmanagedType.BStr), In] string condition = "");

        ///<summary>
        ///<para>Sets a <see cref='DspBreakpoint'/> of the current DSP at the specified address. The address specifies where to set the breakpoint if the program counter (PC) equals that address. For example: DspUser.AddBreakPointByLine "main.c", 84, "" adds the breakpoint at the current memory location main.c, and has no condition.</para>
        /// </summary>
        /// <param name='srcFileName'>[in] String containing the program source file name in which the breakpoint is being set.</param>
        /// <param name='lineNumber'>[in] Integer containing the program line number in which the breakpoint is being set.</param>
        /// <param name='condition'>[in, defaultvalue("")] The breakpoint's condition, which is a boolean valued expression that determines if the application should stop at this breakpoint.</param>
        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddBreakPointByLine([MarshalAs(UnmanagedType.BStr), In] string srcFileName, [In] int lineNumber, [MarshalAs(UnmanagedType.BStr), In] string condition = "");

        ///<summary>
        ///<para>Removes a <see cref='DspBreakpoint'/> from the current DSP.</para>
        /// </summary>
        /// <param name='bkptAddr'>[in] DspValue object containing the program location of the breakpoint being removed.</param>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveBreakPoint([MarshalAs(UnmanagedType.Interface), In] DspValue bkptAddr);

        ///<summary>
        ///<para>Removes a <see cref='DspBreakpoint'/> from the current DSP.</para>
        /// </summary>
        /// <param name='srcFileName'>[in] String containing the program source file name in which the breakpoint being removed was set.</param>
        /// <param name='lineNumber'>[in] Integer containing the program line number in which the breakpoint was set.</param>
        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveBreakPointByLine([MarshalAs(UnmanagedType.BStr), In] string srcFileName, [In] int lineNumber);

        /// <summary>
        /// <para>Returns true if breakpoint is set for the specified address, and false if not.</para>
        /// </summary>
        /// <param name='bkptAddr'>[in] Memory address to check for breakpoint.</param>
        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern bool get_BreakPointSet([MarshalAs(UnmanagedType.Interface), In] DspValue bkptAddr);

        ///<summary>
        ///<para>Returns true if breakpoint is set for the specified source line, and false if not. Returns false if the source line cannot be found.</para>
        /// </summary>
        /// <param name='srcFileName'>[in] String containing the program file name to check for the breakpoint.</param>
        /// <param name='lineNumber'>[in] Integer containing the program line number to check for the breakpoint.</param>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern bool get_BreakPointSetByLine([MarshalAs(UnmanagedType.BStr), In] string srcFileName, [In] int lineNumber);

        ///<summary>
        ///<para>Add a new probe point connected to the specified port. A DspUser can only have one probe point connected to it.</para>
        ///<para>Remarks: </para>
        ///<para> If connectTo is an IDspUser that already has a <see cref='DspProbePoint'/>, this method returns an error. </para>
        ///<para> If probeptAddr is the same address as an existing probe point, this method overwrites the connectTo and condition. </para>
        ///<para> connectTo parameter should not be left out; set to null. </para>
        /// </summary>
        /// <param name='connectTo'>[in] The IDspUser to which the <see cref='DspProbePoint'/> is connected to.</param>
        /// <param name='probeptAddr'>[in] DspValue object containing the program location of the probe point.</param>
        /// <param name='condition'>[in, defaultvalue("")] The probe point's condition, which is a boolean valued expression that determines if the application should have the probe point triggered at this point in the program.</param>
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddProbePoint([MarshalAs(UnmanagedType.Interface), In] IDspUser connectTo, [MarshalAs(UnmanagedType.Interface), In] DspValue probeptAddr, [MarshalAs(UnmanagedType.BStr), In] string condition = "");

        ///<summary>
        ///<para>Adds a new probe point connected to the specified port. A DspUser can only have one probe point connected to it.</para>
        ///<para>Remarks: </para>
        ///<para> If connectTo is an IDspUser that already has a <see cref='DspProbePoint'/>, this method returns an error. </para>
        ///<para> If probeptAddr is the same address as an existing probe point, this method overwrites the <see cref='IDspUser12.AddProbePoint'/> and condition. </para>
        /// </summary>
        /// <param name='connectTo'>[in] The IDspUser to which the probe point is connected to.</param>
        /// <param name='srcFileName'>[in] String containing the program source file name in which the probe point is being set.</param>
        /// <param name='lineNumber'>[in] Integer containing the program line number in which the probe point is being set.</param>
        /// <param name='condition'>[in, defaultvalue("")] The probe point's condition, which is a boolean valued expression that determines if the application should have the probe point triggered at this point in the program.</param>
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddProbePointByLine([MarshalAs(UnmanagedType.Interface), In] IDspUser connectTo, [MarshalAs(UnmanagedType.BStr), In] string srcFileName, [In] int lineNumber, [MarshalAs(UnmanagedType.BStr), In] string condition = "");

        ///<summary>
        ///<para>Removes a <see cref='DspProbePoint'/> connected to the specified port at the specified memory location from the current DSP being used.</para>
        /// </summary>
        /// <param name='connectTo'>[in] The IDspUser to which the probe point is connected.</param>
        /// <param name='probeptAddr'>[in] DspValue object containing the program location of the probe point.</param>
        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveProbePoint([MarshalAs(UnmanagedType.Interface), In] IDspUser connectTo, [MarshalAs(UnmanagedType.Interface), In] DspValue probeptAddr);

        ///<summary>
        ///<para>Removes a <see cref='DspProbePoint'/> connected to the specified port from the current DSP being used.</para>
        /// </summary>
        /// <param name='connectTo'>[in] The IDspUser to which the probe point to be removed is connected to.</param>
        /// <param name='srcFileName'>[in] String containing the program source file name in which the probe point to be removed was set.</param>
        /// <param name='lineNumber'>[in] Integer containing the program line number in which the probe point to be removed was set.</param>
        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveProbePointByLine([MarshalAs(UnmanagedType.Interface), In] IDspUser connectTo, [MarshalAs(UnmanagedType.BStr), In] string srcFileName, [In] int lineNumber);

        ///<summary>
        ///<para>Returns true if a probe point is set at the specified address and false if not in the current DSP being used.</para>
        /// </summary>
        /// <param name='probeptAddr'>[in] Memory address to check for probe point.</param>
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern bool get_ProbePointSet([MarshalAs(UnmanagedType.Interface), In] DspValue probeptAddr);

        ///<summary>
        ///<para>Returns true if a probe point is set at the specified source line and false if not in the current DSP being used.</para>
        /// </summary>
        /// <param name='srcFileName'>[in] String containing the program source file name to check for the probe point.</param>
        /// <param name='lineNumber'>[in] Integer containing the program line number to check for the probe point.</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(44)]
        [SpecialName]
        public virtual extern bool get_ProbePointSetByLine([MarshalAs(UnmanagedType.BStr), In] string srcFileName, [In] int lineNumber);

        ///<summary>
        ///<para>Add profile point at the specified address.</para>
        /// </summary>
        /// <param name='profileAddr'>[in] DspValue object containing the program location of the profile point.</param>
        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddProfilePoint([MarshalAs(UnmanagedType.Interface), In] DspValue profileAddr);

        ///<summary>
        ///<para>Adds profile point at the specified source line.</para>
        /// </summary>
        /// <param name='srcFileName'>[in] String containing the program source file name in which the profile point is being set.</param>
        /// <param name='lineNumber'>[in] Integer containing the program line number in which the profile point is being set.</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(46)]
        public virtual extern void AddProfilePointByLine([MarshalAs(UnmanagedType.BStr), In] string srcFileName, [In] int lineNumber);

        ///<summary>
        ///<para>Removes a profile point from the current DSP.</para>
        /// </summary>
        /// <param name='profileAddr'>[in] DspValue object containing the program location of the profile point being removed.</param>
        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveProfilePoint([MarshalAs(UnmanagedType.Interface), In] DspValue profileAddr);

        ///<summary>
        ///<para>Removes a profile point from the current DSP.</para>
        /// </summary>
        /// <param name='srcFileName'>[in] String containing the program source file name in which the profile point being removed was set.</param>
        /// <param name='lineNumber'>[in] Integer containing the program line number in which the profile point was set.</param>
        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveProfilePointByLine([MarshalAs(UnmanagedType.BStr), In] string srcFileName, [In] int lineNumber);

        ///<summary>
        ///<para>Returns true if a profile point is set at the specified address, and false if not.</para>
        /// </summary>
        /// <param name='profileAddr'>[in] Memory address to check for profile point.</param>
        [DispId(49)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern bool get_ProfilePointSet([MarshalAs(UnmanagedType.Interface), In] DspValue profileAddr);

        ///<summary>
        ///<para>Returns true if a profile point is set at the specified source line, and false if not.</para>
        /// </summary>
        /// <param name='srcFileName'>[in] String containing the program source file name to check for the profile point</param>
        /// <param name='lineNumber'>[in] Integer containing the program line number to check for the profile point.</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(50)]
        [SpecialName]
        public virtual extern bool get_ProfilePointSetByLine([MarshalAs(UnmanagedType.BStr), In] string srcFileName, [In] int lineNumber);

        ///<summary>
        ///<para>The RequestCExprEval method asks the debugger to evaluate the C expression that is passed in. Call the CEvalErrorMessage method to get the string representing error output that was caused by evaluating the specified expression. The debugger uses GEL terminology, and the old terminology is still supported. In the old terminology, headers and typedefs were #include'd or typdef'd in the code.</para>
        /// </summary>
        /// <param name='expression'>[in] A string containing a C expression or a valid C file name to evaluate.</param>
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RequestCExprEval([MarshalAs(UnmanagedType.BStr), In] string expression);

        ///<summary>
        ///<para>Return the CEvaluator's error message</para>
        /// </summary>
        /// <param name='errorCode'>[in] Error code to look up the message for.</param>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern string get_CEvalErrorMessage([In] short errorCode);

        ///<summary>
        ///<para>BlockingCExprEval takes an expression to evaluate and returns the result. This call blocks, that is, it does not return until the command finishes processing; therefore, providing no event for the completion of the command response as is typical for this method.</para>
        ///<para>A return value of zero (0) indicates success; parse errors are the only ones reported. A non-zero return value indicates an error code to lookup the debugger error message with CEvalErrorMessage.</para>
        /// </summary>
        /// <param name='expression'>[in] The expression or C file to evaluate.</param>
        /// <param name='result'>[in] Output parameter result is an empty DspValue object that receives the result of the expression evaluation.</param>
        /// <returns>A non-zero value indicates that the call to BlockingCExprEval was not successful.</returns>
        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short BlockingCExprEval([MarshalAs(UnmanagedType.BStr), In] string expression, [MarshalAs(UnmanagedType.Interface), In] DspValue result);

        ///<summary>
        ///<para>Request the debugger to load the specified file.</para>
        /// </summary>
        /// <param name='fullFilePathName'>[in] The name of the file to be loaded into debugger.</param>
        /// <param name='symbolsOnly'>[in, defaultvalue(0)] TRUE if only object file symbols should be loaded.</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(54)]
        public virtual extern void RequestFileLoad([MarshalAs(UnmanagedType.BStr), In] string fullFilePathName, [In] bool symbolsOnly = false);

        ///<summary>
        ///<para>Is the DSP memory location (at PageNumber) readable? Does not take into account actual error conditions encountered reading the memory location.</para>
        /// </summary>
        /// <param name='PageNumber'>[in] The DSP page from which the memory location is to be read.</param>
        /// <param name='startAddress'>[in] Contains the address of the memory location whose attributes are to be checked.</param>
        /// <param name='Length'>[in] Contains the number of bytes starting at startAddress whose attributes are to be checked.</param>
        /// <returns>A TRUE value indicates that the memory location is readable, a FALSE value indicates otherwise.</returns>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern bool get_MemoryReadable([In] short PageNumber, [MarshalAs(UnmanagedType.Interface), In] DspValue startAddress, [MarshalAs(UnmanagedType.Interface), In] DspValue Length);

        ///<summary>
        ///<para>Is the DSP memory location (at PageNumber) writable? Does not take into account actual error conditions encountered writing the memory location.</para>
        /// </summary>
        /// <param name='PageNumber'>[in] The DSP page to which the memory location is to be written.</param>
        /// <param name='startAddress'>[in] Contains the address of the memory location whose attributes are to be checked.</param>
        /// <param name='Length'>[in] Contains the number of bytes starting at startAddress whose attributes are to be checked.</param>
        /// <returns>A TRUE value indicates that the memory location is writable, a FALSE value indicates otherwise.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(57)]
        [SpecialName]
        public virtual extern bool get_MemoryWritable([In] short PageNumber, [MarshalAs(UnmanagedType.Interface), In] DspValue startAddress, [MarshalAs(UnmanagedType.Interface), In] DspValue Length);

        ///<summary>
        ///<para>Modify the memory map of the current DSP.</para>
        /// </summary>
        /// <param name='startAddress'>[in] Starting address of the range to modify.</param>
        /// <param name='endAddress'>[in] Exclusive ending address of the range to modify.</param>
        /// <param name='PageNumber'>[in] Page of memory to modify.</param>
        /// <param name='readable'>[in] Should this range be marked readable?</param>
        /// <param name='writable'>[in] Should this range be marked writable?</param>
        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ModifyMemoryMap([MarshalAs(UnmanagedType.Interface), In] DspValue startAddress, [MarshalAs(UnmanagedType.Interface), In] DspValue endAddress, [In] short PageNumber, [In] bool readable, [In] bool writable);

        ///<summary>
        ///<para>Get the values associated with a symbol.</para>
        /// </summary>
        /// <param name='symbolName'>[in] Name of symbol whose value is to be retrieved.</param>
        /// <param name='symbolValue'>[in] DspValue object that will contain the symbol value.</param>
        /// <returns> Returns TRUE if the symbol is found; FALSE otherwise.</returns>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetSymbolValue([MarshalAs(UnmanagedType.BStr), In] string symbolName, [MarshalAs(UnmanagedType.Interface), In] DspValue symbolValue);

        ///<summary>
        ///<para>Get a symbol associated with a memory address.</para>
        /// </summary>
        /// <param name='memAddr'>[in] Memory address of symbol whose name is to be retrieved.</param>
        /// <param name='PageNumber'>[in] The memory page number for the address.</param>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string FindSymbol([MarshalAs(UnmanagedType.Interface), In] DspValue memAddr, [In] short PageNumber);

        ///<summary>
        ///<para>Get the function name given a specific memory address.</para>
        /// </summary>
        /// <param name='memAddr'>[in] A memory address to look up the function name for.</param>
        /// <returns>The name of the function found or an empty BSTR.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FindFuncNameByAddr([MarshalAs(UnmanagedType.Interface), In] DspValue memAddr);

        ///<summary>
        ///<para>Get the function name given a file and line number.</para>
        /// </summary>
        /// <param name='srcFileName'>[in] File name being looked up.</param>
        /// <param name='lineNumber'>[in] Line number being looked up.</param>
        /// <returns>The name of the function found or an empty BSTR.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(62)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string FindFuncNameByLine([MarshalAs(UnmanagedType.BStr), In] string srcFileName, [In] int lineNumber);

        ///<summary>
        ///<para>Get the value of the entry point. If now program is loaded the program counter is probaby not zero. Can be set by calling AddBreakPoint.</para>
        /// </summary>
        /// <param name='entryPoint'>[in] An empty DspValue object that receives the entry point of the loaded program.</param>
        [DispId(63)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetEntryPoint([MarshalAs(UnmanagedType.Interface), In] DspValue entryPoint);

        ///<summary>
        ///<para>Get the name of the file that was loaded using a RequestFileLoad call.</para>
        /// </summary>
        [DispId(64)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetFileLoaded();

        ///<summary>
        ///<para>Get interface to symbol manager of debugger.</para>
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Symbols GetSymbols();

        ///<summary>
        ///<para>Get interface to IDspLoadedSections object containing info from object file.</para>
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern LoadedSections GetLoadedSections();

        ///<summary>
        ///<para>Get the task running state of the current DSP. If no DSP is currently being used, it returns notAttached</para>
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(67)]
        public virtual extern DspTaskStatus GetTaskRunningState();

        ///<summary>
        ///<para>Get the connection status of the currently selected DSP. Returns null if no DSP is being used.</para>
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PinConnect GetPinConnect();

        ///<summary>
        ///<para>Get the port connection status of the currently selected DSP. Returns null if no DSP is being used.</para>
        /// </summary>
        [DispId(69)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PortConnect GetPortConnect();

        ///<summary>
        ///<para>Gets an IDSPPipeLine interface.</para>
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(70)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PipeLine GetPipeLine();

        ///<summary>
        ///<para>Step through a single C54X clock tick.</para>
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClockStep();

        ///<summary>
        ///<para>Set simulation mode for specified DSP. The simulation mode determines what the wall clock actual is made up of that the Profiler displays.</para>
        /// </summary>
        /// <param name='mode'>[in]Enum indicating which mode to switch the specified DSP into. 0 = SIM_MODE_SYNCHRONOUS_GEL. 1 = SIM_MODE_REAL. 2 = SIM_MODE_PSEUDO_REAL.</param>
        [DispId(72)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetSimMode([In] int mode);

        ///<summary>
        ///<para>Get simulation mode for specified DSP. The simulation mode determines what the wall clock actual is made up of that the Profiler displays.</para>
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetSimMode();

        ///<summary>
        ///<para>Create a DisAssemble object.</para>
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DisAssemble CreateDisAssemble();

        ///<summary>
        ///<para>Read in a given object file based on a given DSP's memory map, given a base address, and then place that information in a given memory stream.</para>
        /// </summary>
        /// <param name='Mem'>[in] Memory.</param>
        /// <param name='byLoadAddr'>[in] By load address.</param>
        /// <param name='sectionName'>[in] File name.</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(79)]
        public virtual extern void ReadSectionDataFromFile([MarshalAs(UnmanagedType.Interface), In] DspMemory Mem, [In] bool byLoadAddr, [MarshalAs(UnmanagedType.BStr), In] string sectionName);

        ///<summary>
        ///<para>Run the DSP a multiple number of times by issuing single Run commands. Set a temporary breakpoint and run if there is something (after eliminating comments and spaces) in the passed in string. The string may be of the form "address, condition". Used primarily by Profiler at this time.</para>
        /// </summary>
        /// <param name='condition'>[in, defaultvalue("")] Run condition parameter to override condition set from GUI.</param>
        /// <param name='nIterations'>[in] Number of times to execute Run.</param>
        [DispId(80)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void MultipleRun([MarshalAs(UnmanagedType.BStr), In, Optional, DefaultParameterValue("")] string condition, [In] int nIterations);

        ///<summary>
        ///<para>Issue multiple number of StepInto commands. Used primarily by Profiler at this time.</para>
        /// </summary>
        /// <param name='nIterations'>[in] Number of times to execute StepInto.</param>
        [DispId(81)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void MultipleStepInto([In] int nIterations);

        ///<summary>
        ///<para>Issue multiple number of StepOver commands. Used primarily by Profiler at this time.</para>
        /// </summary>
        /// <param name='nIterations'>[in] Number of times to execute StepOver.</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(82)]
        public virtual extern void MultipleStepOver([In] int nIterations);

        ///<summary>
        ///<para>Issue multiple number of StepOut commands. Used primarily by Profiler at this time.</para>
        /// </summary>
        /// <param name='nIterations'>[in] Number of times to execute StepOut.</param>
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void MultipleStepOut([In] int nIterations);

        ///<summary>
        ///<para>Enable or disable all continuous memory refreshing for all open instances of CCStudio.</para>
        /// </summary>
        /// <param name='bEnable'>[in] bool value that specifies how to set state. Passing in TRUE value enables continuous memory refreshing and passing FALSE value disables continuous memory refreshing.</param>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        public virtual extern void EnableContinuousRefresh([In] bool bEnable);

        ///<summary>
        ///<para>Returns true if continuous memory refreshing is enabled.</para>
        /// </summary>
        [DispId(88)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsContinuousRefreshEnabled();

        ///<summary>
        ///<para>Gets IDspOnChipAnalysis object.</para>
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern OnChipAnalysis GetOnChipAnalysis();

        ///<summary>
        ///<para>Restart the DSP.</para>
        /// </summary>
        [DispId(90)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Restart();

        ///<summary>
        ///<para>Get the exact function name, source file name and line number given a specific memory address.</para>
        /// </summary>
        /// <param name='memAddr'>[in] A memory address to look up the function name for.</param>
        /// <param name='funcName'>[out] Function name.</param>
        /// <param name='srcFileName'>[out] Source file name.</param>
        /// <param name='lineNumber'>[out] Line number.</param>
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FindFuncInfoByAddr([MarshalAs(UnmanagedType.Interface), In] DspValue memAddr, [MarshalAs(UnmanagedType.BStr)] out string funcName, [MarshalAs(UnmanagedType.BStr)] out string srcFileName, out int lineNumber);

        ///<summary>
        ///<para>Modifies the memory map of the current DSP. This method extends ModifyMemoryMap() by allowing assignment of attributes. Like ModifyMemoryMap(), this method modifies the local view of DSP memory map and will not affect underlying debugger memory map.</para>
        /// </summary>
        /// <param name='startAddress'>[in] Starting address of the range to modify.</param>
        /// <param name='endAddress'>[in] Exclusive ending address of the range to modify.</param>
        /// <param name='PageNumber'>[in] Page of memory to modify.</param>
        /// <param name='attribute'>[in] A string containing attributes to assign. Attributes are assignable in any combination of uppercase/lowcase IOWR. Uppercase stands for true and lowercase stands for false.</param>
        /// <param name='waitState'>[in] The waitstate for the specified memory range. Waitstates can range from 0-150 delays.</param>
        [DispId(92)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ModifyMemoryMapEx([MarshalAs(UnmanagedType.Interface), In] DspValue startAddress, [MarshalAs(UnmanagedType.Interface), In] DspValue endAddress, [In] short PageNumber, [MarshalAs(UnmanagedType.BStr), In] string attribute, [In] int waitState);

        ///<summary>
        ///<para>Scripting consumers should use this method prior to ModifyMemoryMap and equivalent methods to prevent execution of those method calls. This ensures that the request to modify the memory map was not made before the GEL file begins loading.</para>
        /// </summary>
        /// <param name='bEnable'>[in] Enable or disable memory map modification.</param>
        /// <returns>Returns a non-zero value if a GEL file has been loaded and memory map modification has been disabled, otherwise zero is returned.</returns>
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int EnableMemoryMap([In] bool bEnable);

        ///<summary>
        ///<para>Retrieves ProfileManger interface.</para>
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        public virtual extern ProfileManager GetProfileManager();

        ///<summary>
        ///<para>Get symbol table interface.</para>
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern SymbolManager GetSymbolManager();

        ///<summary>
        ///<para>This method is designed to return the opcode instruction size at a given address.</para>
        /// </summary>
        /// <param name='pProgramAddress'>[in] The program memory address that is to be checked.</param>
        /// <returns>Returns a non-zero value if pProgramAddress contains a valid opcode instruction. Zero is returned if the pProgramAddress does not contain valid opcode instructions.</returns>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        public virtual extern int GetOpcodeSizeAt([MarshalAs(UnmanagedType.Interface), In] DspValue pProgramAddress);

        #region undocumented methods related to different step into implementations
        [DispId(97)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SrcStepInto();

        [DispId(98)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AsmStepInto();

        [DispId(99)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SrcStepOver();

        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AsmStepOver();

        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void MultipleSrcStepInto([In] int nIterations);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(102)]
        public virtual extern void MultipleSrcStepOver([In] int nIterations);

        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void MultipleAsmStepInto([In] int nIterations);

        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void MultipleAsmStepOver([In] int nIterations);
        #endregion

        #region undocumented methods related to pausing and unpausing the target
        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PauseCPU([MarshalAs(UnmanagedType.BStr), In] string sMessage);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(106)]
        public virtual extern void UnPauseCPU();
        #endregion

        #region undocumented methods to get register information
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(107)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [SpecialName]
        public virtual extern string get_DspRegisterName([In] int registerId);

        [DispId(108)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern int get_DspRegisterSize([In] int registerId);

        [DispId(109)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void MemMapDspRegisterAddr([MarshalAs(UnmanagedType.BStr), In] string strRegisterName, out int addr, out int pageNo);
        #endregion

        #region undocumented methods to deal with HDCP/IOStat instrumentation
        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddProbePointFileIOByLine([MarshalAs(UnmanagedType.BStr), In] string strFileIO, [MarshalAs(UnmanagedType.Interface), In] DspValue ioAddr, [In] int ioLength, [In] bool inout, [MarshalAs(UnmanagedType.BStr), In] string strFileName, [In] int lineNumber, [MarshalAs(UnmanagedType.BStr), In] string condition);

        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddProbePointFileIO([MarshalAs(UnmanagedType.BStr), In] string strFileIO, [MarshalAs(UnmanagedType.Interface), In] DspValue ioAddr, [In] int ioLength, [In] bool inout, [MarshalAs(UnmanagedType.Interface), In] DspValue profileAddr, [MarshalAs(UnmanagedType.BStr), In] string condition);
        #endregion

        [DispId(112)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspValue get_NextBreakPoint([MarshalAs(UnmanagedType.Interface), In] DspValue bkptStartAddr, [In] bool enabled);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(113)]
        [SpecialName]
        public virtual extern int get_NextBreakPointByLine([MarshalAs(UnmanagedType.BStr), In] string srcFileName, [In] int lineStartNumber, [In] bool enabled);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(114)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern DspValue get_NextProbePoint([MarshalAs(UnmanagedType.Interface), In] DspValue probeptStartAddr, [In] bool enabled);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(115)]
        [SpecialName]
        public virtual extern int get_NextProbePointByLine([MarshalAs(UnmanagedType.BStr), In] string srcFileName, [In] int lineStartNumber, [In] bool enabled);

        [DispId(116)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void TargetConnect();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(117)]
        public virtual extern void TargetDisconnect();

        #region undocumented methods for new RTA
        [DispId(120)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RequestMemoryRead2([MarshalAs(UnmanagedType.Interface), In] DspMemory Mem, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);

        [DispId(121)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RequestMemoryWrite2([MarshalAs(UnmanagedType.Interface), In] DspMemory Mem, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);

        [DispId(122)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RequestRegisterRead2([MarshalAs(UnmanagedType.Interface), In] DspRegister regs, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);

        [DispId(123)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RequestRegisterWrite2([MarshalAs(UnmanagedType.Interface), In] DspRegister regs, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);

        [DispId(124)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool BlockingMemoryRead2([MarshalAs(UnmanagedType.Interface), In] DspMemory Mem, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);

        [DispId(125)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool BlockingMemoryWrite2([MarshalAs(UnmanagedType.Interface), In] DspMemory Mem, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);

        [DispId(126)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool BlockingRegisterRead2([MarshalAs(UnmanagedType.Interface), In] DspRegister regs, [In] bool broadcast = false, [In] bool bRemovingDebugState = false);

        [DispId(127)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool BlockingRegisterWrite2([MarshalAs(UnmanagedType.Interface), In] DspRegister regs, [In] bool broadcast = true, [In] bool bRemovingDebugState = false);

        [DispId(128)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspTaskStatus GetTaskRunningState2();

        [DispId(129)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FreeRun();

        [DispId(130)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RestoreDebugState();
        #endregion

        #region undocumented methods to dealing with setting breakpoint/probepoint resulted from HLL expression evaluation
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(131)]
        public virtual extern void AddBreakPointByExpression([MarshalAs(UnmanagedType.BStr), In] string bkptExpression, [MarshalAs(UnmanagedType.BStr), In] string condition = "");

        [DispId(132)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddProbePointByExpression([MarshalAs(UnmanagedType.Interface), In] IDspUser connectTo, [MarshalAs(UnmanagedType.BStr), In] string probeptExpression, [MarshalAs(UnmanagedType.BStr), In] string condition = "");
        #endregion

        ///<summary>
        ///<para>Get the name of the register from nRegisterIndex.</para>
        /// </summary>
        /// <param name='nRegisterIndex'>[in] Index (position) of the register to get the name of. The index is relative to the register tree's children's position. C55 has TOMAHAWK register tree and the debug ids are based off the children's position relative to TOMAHAWK's parent.</param>
        [SpecialName]
        [DispId(0x86)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DspRegisterNameAtIndex([In] uint nRegisterIndex);

        ///<summary>
        ///<para>Returns the addressable data size in bits for a specific page.</para>
        /// </summary>
        /// <param name='PageNumber'>[in] Page number containing the addressable data size.</param>
        [DispId(0x87)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName]
        public virtual extern short get_AddressableDataSizeInBits([In] short PageNumber);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x8a)]
        public virtual extern void TargetDisconnect2([In] bool bRemoveAll = true);

        #region undocumented method to get a section from memory map. Used by heap manager
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x8b)]
        public virtual extern bool FindMemoryMapSection([MarshalAs(UnmanagedType.Interface), In] DspValue ulAddress, [In] ushort usPage, [MarshalAs(UnmanagedType.Interface), In] DspValue pStartAddress, [MarshalAs(UnmanagedType.Interface), In] DspValue pEndAddress, out bool bReadable, out bool bWriteable);
        #endregion

        [DispId(0x8d)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LowPowerRun();

        [DispId(0x8e)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DspTaskStatus GetTaskRunningState3(out bool vbPowered, out bool vbSecure);
    }
}
