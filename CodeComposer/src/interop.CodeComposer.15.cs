/*
 * Declares COM interfaces that managed code calls on unmanaged objects. These cover on-chip
 * counter units addressed by group and index, the OLE command-routing interface, an output window
 * and its paragraphs, and OS-object and execution-object browsing, in which int handles are listed
 * and turned into objects with typed properties. Every member is InternalCall and none sets
 * PreserveSig, so the runtime forwards each call and a failing HRESULT is thrown as an exception
 * instead of returned. Two events interfaces declare notification methods, and delegate types with
 * the same signatures give managed handlers a matching shape. Within each interface, declaration
 * order fixes the vtable slot.
 */
namespace CodeComposer
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Without an InterfaceType attribute the runtime treats this interface as dual and calls
    /// through the vtable in declaration order; the TypeLibType flags only record type-library
    /// metadata.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("AD9CB116-62B2-11D2-981B-0080ADC9C0FE")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IOnChipAnalysis {
        
        /// <summary>
        /// By default a bool result crosses COM as a VARIANT_BOOL and is converted to bool on
        /// return, as for every bool in this file.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsSupported();
        
        /// <summary>
        /// Takes only a group; the methods that follow address one unit by the pair nGrp, nNdx.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetNumFuncUnits(
                                [System.Runtime.InteropServices.In()]
                                int nGrp);
        
        /// <summary>
        /// The name arrives as a BSTR, which the marshaler copies into a managed string and then
        /// frees.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetName([System.Runtime.InteropServices.In()]
                                int nGrp, [System.Runtime.InteropServices.In()]
                                int nNdx);
        
        /// <summary>
        /// nPropId picks which property of unit nGrp, nNdx is read, and the value comes back as a
        /// bare int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetProperties([System.Runtime.InteropServices.In()]
                                int nGrp, [System.Runtime.InteropServices.In()]
                                int nNdx, [System.Runtime.InteropServices.In()]
                                int nPropId);
        
        /// <summary>
        /// Status is an int with no enum attached, so callers compare raw numbers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetStatus([System.Runtime.InteropServices.In()]
                                int nGrp, [System.Runtime.InteropServices.In()]
                                int nNdx);
        
        /// <summary>
        /// The count comes out as two 32-bit ints. To join them into one long, mask the low half
        /// through uint so its sign bit is not extended: countHi 1 and countLo -1 give (1L &lt;&lt;
        /// 32) | 0xFFFFFFFF = 8589934591. The outs are meaningful only when the call returns
        /// without throwing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool GetCount(
                                [System.Runtime.InteropServices.In()]
                                int nGrp, 
                                [System.Runtime.InteropServices.In()]
                                int nNdx, 
                                out int countLo, out int countHi);
        
        /// <summary>
        /// Uses the same nGrp, nNdx addressing as GetStatus and answers with a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsAvailable([System.Runtime.InteropServices.In()]
                                int nGrp, [System.Runtime.InteropServices.In()]
                                int nNdx);
        
        /// <summary>
        /// Every setting is declared int, so a value at or above 0x80000000 must be passed with an
        /// unchecked cast; for example, unchecked((int)0x80000000) is -2147483648. All nine values
        /// go in one call, and a bool comes back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Config([System.Runtime.InteropServices.In()]
                                int nGrp, [System.Runtime.InteropServices.In()]
                                int nNdx, [System.Runtime.InteropServices.In()]
                                int dwType, [System.Runtime.InteropServices.In()]
                                int dwEnable, [System.Runtime.InteropServices.In()]
                                int dwCount, [System.Runtime.InteropServices.In()]
                                int dwStartAddr, [System.Runtime.InteropServices.In()]
                                int dwEndAddr, [System.Runtime.InteropServices.In()]
                                int dwData, [System.Runtime.InteropServices.In()]
                                int dwDataMask);
        
        /// <summary>
        /// Resets one unit chosen by nGrp and nNdx, while ResetAllCounters below takes no
        /// arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ResetCount([System.Runtime.InteropServices.In()]
                                int nGrp, [System.Runtime.InteropServices.In()]
                                int nNdx);
        
        /// <summary>
        /// The bool is the only result; a failing HRESULT is thrown instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ResetAllCounters();
    }

    /// <summary>
    /// Neither method of this events interface carries a DispId. The delegates below repeat their
    /// parameterless signatures for managed handlers.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("9A10B597-7033-11D2-BD8B-0080ADC9C0EB")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IOnChipAnalysisEvents {
        
        /// <summary>
        /// With no arguments, a handler receives nothing but the call itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnConfigChange();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnCountersReset();
    }

    /// <summary>
    /// ComVisible(false) keeps this delegate out of any type library exported from the assembly.
    /// Its signature matches OnConfigChange.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IOnChipAnalysisEvents_OnConfigChangeEventHandler();

    /// <summary>
    /// The same applies to OnCountersReset: no parameters and not visible to COM.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IOnChipAnalysisEvents_OnCountersResetEventHandler();

    /// <summary>
    /// This GUID is the standard IOleCommandTarget IID. InterfaceIsIUnknown means calls go only
    /// through the vtable, with no IDispatch, so QueryStatus must stay first and Exec second.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("B722BCCB-4E68-101B-A2BC-00AA00404770")]
    public interface IOleCommandTarget {
        
        /// <summary>
        /// pguidCmdGroup passes by ref so that a GUID pointer reaches the callee. prgCmds and
        /// pCmdText are structs marshaled in and out, so the callee can write into them. Because
        /// the return is void, a failure HRESULT from the callee is thrown as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void QueryStatus([System.Runtime.InteropServices.In()]
                                ref System.Guid pguidCmdGroup, 
                                [System.Runtime.InteropServices.In()]
                                uint cCmds, 
                                [System.Runtime.InteropServices.In()]
                                [System.Runtime.InteropServices.Out()]
                                ref _tagOLECMD prgCmds, 
                                [System.Runtime.InteropServices.In()]
                                [System.Runtime.InteropServices.Out()]
                                ref _tagOLECMDTEXT pCmdText);
        
        /// <summary>
        /// pvaIn and pvaOut are VARIANTs carried as ref object, and pvaOut is read back after the
        /// call. nCmdID and nCmdexecopt are uint, so values above int.MaxValue pass without casts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Exec(
                        [System.Runtime.InteropServices.In()]
                        ref System.Guid pguidCmdGroup, 
                        [System.Runtime.InteropServices.In()]
                        uint nCmdID, 
                        [System.Runtime.InteropServices.In()]
                        uint nCmdexecopt, 
                        [System.Runtime.InteropServices.In()]
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
                        ref object pvaIn, 
                        [System.Runtime.InteropServices.In()]
                        [System.Runtime.InteropServices.Out()]
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
                        ref object pvaOut);
    }

    /// <summary>
    /// Its DispIds start at 3, and both members return their results only through out parameters.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("E33C816B-4939-11D4-814F-00010234BD96")]
    public interface IOutputParagraph {
        
        /// <summary>
        /// nBegin and nEnd are written by the callee and hold valid values only after the call
        /// returns without throwing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Selection(out int nBegin, out int nEnd);
        
        /// <summary>
        /// Returns a single position; unlike IOutputWindow.Select, no paragraph id comes with it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Caret(out int nPos);
    }

    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("E33C816A-4939-11D4-814F-00010234BD96")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IOutputWindow {
        
        /// <summary>
        /// strText and strColor are each copied into a BSTR for the call and freed afterwards. nID
        /// is a caller-chosen int passed through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OutputText(
                                [System.Runtime.InteropServices.In()]
                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                                string strText, 
                                [System.Runtime.InteropServices.In()]
                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                                string strColor, 
                                [System.Runtime.InteropServices.In()]
                                int nID);
        
        /// <summary>
        /// Nothing goes in or out, so success shows only as the absence of an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
        
        /// <summary>
        /// Sends a string and an int tab count, with no return value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void TransferToFile([System.Runtime.InteropServices.In()]
                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                                string strText, 
                                [System.Runtime.InteropServices.In()]
                                int nTabs);
        
        /// <summary>
        /// Takes two ints, nFileLen and nPrefs, and returns nothing; StopTransferToFile below takes
        /// no arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void TransferToFileConfg([System.Runtime.InteropServices.In()]
                                int nFileLen, [System.Runtime.InteropServices.In()]
                                int nPrefs);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void StopTransferToFile();
        
        /// <summary>
        /// bActivate crosses as a VARIANT_BOOL, so true arrives on the unmanaged side as -1 rather
        /// than 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ActivateOnEachParagraph([System.Runtime.InteropServices.In()]
                                bool bActivate);
        
        /// <summary>
        /// Each end of the range is a paragraph id plus a position, so a selection can start in one
        /// paragraph and end in another, as in Select(2, 10, 3, 0).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Select([System.Runtime.InteropServices.In()]
                                int nBeginParagraphId, [System.Runtime.InteropServices.In()]
                                int nBegin, [System.Runtime.InteropServices.In()]
                                int nEndParagraphId, [System.Runtime.InteropServices.In()]
                                int nEnd);
    }

    
    /// <summary>
    /// Objects are reached through int handles: GetListOfUOEHandles yields a VARIANT list, and
    /// CreateUOEFromHandle wraps one handle as a CUOE.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("4AD619B4-63ED-11D4-B63D-000102487E91")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IOSManager {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetNumProcessLevels();
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetProcessLevelInfo([System.Runtime.InteropServices.In()]
                                int levelIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetNumUOE();
        
        /// <summary>
        /// InitCommand returns an int, while ExecCommand, given the same kind of Command int,
        /// returns a VARIANT whose runtime type this declaration does not fix. Check the result
        /// with is or GetType before casting it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int InitCommand([System.Runtime.InteropServices.In()]
                                int Command);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object ExecCommand([System.Runtime.InteropServices.In()]
                                int Command);
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Refresh();
        
        /// <summary>
        /// Unlike IOSObj.GetListOfOSObjHandles, this list comes back through an out parameter
        /// marshaled as a VARIANT, not as the return value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetListOfUOEHandles([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
                                out object listOfChildren);
        
        /// <summary>
        /// The returned CUOE interface pointer is wrapped by the runtime, which keeps one wrapper
        /// per COM object identity.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CUOE CreateUOEFromHandle([System.Runtime.InteropServices.In()]
                                int Handle);
    }


    
    /// <summary>
    /// Objects are reached by int handles: GetOSObjParentHandle returns one, GetListOfOSObjHandles
    /// returns many, and CreateOSObjFromHandle turns a handle into an OSObj. Property and node
    /// reads return further interface objects.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("295BB829-6126-416C-9329-1B59D484FD9C")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IOSObj {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetOSObjParentHandle();
        
        /// <summary>
        /// PropertyIndex picks one property, and the returned OSObjPropInfo exposes its value
        /// through typed getters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        OSObjPropInfo GetOSObjProperty([System.Runtime.InteropServices.In()]
                                int PropertyIndex);
        
        /// <summary>
        /// The count and the handle list are separate calls, so each reflects the state at the
        /// moment it was made.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetNumOSObj();
        
        /// <summary>
        /// The return is a VARIANT, so check the runtime type of the object before casting it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetListOfOSObjHandles();
        
        /// <summary>
        /// Turns one int handle into an OSObj interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        OSObj CreateOSObjFromHandle([System.Runtime.InteropServices.In()]
                                int Handle);
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        OSObjNodeInfo GetOSObjNodeInfo();
        
        /// <summary>
        /// Takes the same PropertyIndex as GetOSObjProperty, but returns a bare int instead of a
        /// property object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetOSObjAssociation([System.Runtime.InteropServices.In()]
                                int PropertyIndex);
    }



    /// <summary>
    /// Exposes one value through several typed getters, DispIds 4 to 10, next to name, field type
    /// and status.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("024CD5CE-D835-4B99-9C54-643F2348D13F")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IOSObjPropInfo {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPropName();
        
        /// <summary>
        /// The field type is a bare int with no enum mapping here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetPropFieldType();
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetPropStatus();
        
        /// <summary>
        /// _INT, _LONG and _ULONG all return a 32-bit C# int, so _INT and _LONG share one range in
        /// managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetPropValue_INT();
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPropValue_STR();
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetPropValue_LONG();
        
        /// <summary>
        /// An unsigned value above int.MaxValue arrives negative; cast through uint to read it, so
        /// -1 becomes 4294967295 and -2147483648 becomes 2147483648.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetPropValue_ULONG();
        
        /// <summary>
        /// The two array getters return VARIANTs, so check the element type at run time before
        /// casting to an array.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetPropValue_PCHARARRAY();
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetPropValue_LONGARRAY();
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool GetPropValue_BOOL();
    }

    
    
    /// <summary>
    /// Each node fact is its own call: name, type, enabled flag, property count, error text and two
    /// icon ids.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("CD668E79-334E-450A-B28E-7F9A66AA9AE0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IOSObjNodeInfo {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetNodeName();
        
        /// <summary>
        /// Node type is a bare int, the same type IOSAwareManager.EnableOSObj takes as NodeType.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetNodeType();
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsEnabled();
        
        /// <summary>
        /// An int count, the same type that the int PropertyIndex of GetOSObjProperty takes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetNumProperties();
        
        /// <summary>
        /// The error text arrives as a BSTR, converted to a managed string and freed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetErrorMessage();
        
        /// <summary>
        /// Icon and overlay ids are plain ints fetched by separate calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetIconID();
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetIconOverlayID();
    }

    
    
    /// <summary>
    /// Its one method has no DispId, and the delegate below mirrors it.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("F54D6149-4C34-4463-8A76-54FCAECBE521")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    public interface IOSAwareManagerEvents {
        
        /// <summary>
        /// refreshAborted arrives as a bool and errorString as a BSTR converted to string, so one
        /// call delivers both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnOSObjectRefresh([System.Runtime.InteropServices.In()]
                                bool refreshAborted, [System.Runtime.InteropServices.In()]
                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                                string errorString);
    }

    /// <summary>
    /// It has the same parameters and marshaling attributes as OnOSObjectRefresh, and
    /// ComVisible(false) keeps it out of exported type libraries.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IOSAwareManagerEvents_OnOSObjectRefreshEventHandler([System.Runtime.InteropServices.In()]
                                bool refreshAborted, [System.Runtime.InteropServices.In()]
                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                                string errorString);


    /// <summary>
    /// DispIds run from 1 to 29 without gaps, each matching its declaration position, so inserting
    /// a member anywhere but the end would shift both. GetOSObjProperty, GetOSObjNodeInfo,
    /// GetNumOSObj, GetListOfOSObjHandles and CreateOSObjFromHandle repeat IOSObj's shapes under
    /// DispIds 18 to 22 here.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.GuidAttribute("CF81BC02-25B4-449F-95D9-CE039F89191D")]
    public interface IOSAwareManager {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetNumOSDrivers();
        
        /// <summary>
        /// Returns an int and also writes OSName through an out BSTR, which the marshaler copies to
        /// a string and frees.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetOSDriverInfo(
                                [System.Runtime.InteropServices.In()]
                                int driverIndex, 
                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                                out string OSName);
        
        /// <summary>
        /// The same int driverIndex parameter appears in GetOSDriverInfo, GetOSDriverName,
        /// EnableTaskLevelDebug, RemoveDriver, SetSelectedOSDriver and GetOSName.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetCapabilities([System.Runtime.InteropServices.In()]
                                int driverIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetOSDriverName(
                                [System.Runtime.InteropServices.In()]
                                int driverIndex);
        
        /// <summary>
        /// Returns an int of the same type that SetSelectedOSDriver accepts as driverIndex.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetSelectedOSDriver();
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsTaskLevelDebugEnabled();
        
        /// <summary>
        /// EnableTaskLevelDebug takes a driverIndex, DisableTaskLevelDebug takes none, and
        /// IsTaskLevelDebugEnabled returns only a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void EnableTaskLevelDebug(
                                [System.Runtime.InteropServices.In()]
                                int driverIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DisableTaskLevelDebug();
        
        /// <summary>
        /// AddDriver takes a Path string, while RemoveDriver takes an int index; neither returns
        /// anything.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddDriver([System.Runtime.InteropServices.In()]
                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                                string Path);
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveDriver([System.Runtime.InteropServices.In()]
                                int driverIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSelectedOSDriver([System.Runtime.InteropServices.In()]
                                int driverIndex);
        
        /// <summary>
        /// This is the same count, handle-list and create-from-handle trio as for OS objects, here
        /// yielding ExecObj. The handle list is a VARIANT to type-check before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetNumExecObj();
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetListOfExecObjHandles();
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ExecObj CreateExecObjFromHandle([System.Runtime.InteropServices.In()]
                                int Handle);
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetNumExecutionLevels();
        
        /// <summary>
        /// Takes a levelIndex and returns a single int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetExecutionLevelProperties([System.Runtime.InteropServices.In()]
                                int levelIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Refresh();
        
        /// <summary>
        /// Here the int parameter is named levelIndex, while IOSObj.GetOSObjProperty names it
        /// PropertyIndex; both return OSObjPropInfo.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        OSObjPropInfo GetOSObjProperty(
                                [System.Runtime.InteropServices.In()]
                                int levelIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        OSObjNodeInfo GetOSObjNodeInfo();
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetNumOSObj();
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetListOfOSObjHandles();
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        OSObj CreateOSObjFromHandle([System.Runtime.InteropServices.In()]
                                int Handle);
        
        /// <summary>
        /// The name and the handle of the current execution object are separate calls. The int from
        /// GetCurrentExecObjHandle has the type CreateExecObjFromHandle takes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetCurrentExecObjName();
        
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetExecutionRegion();
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetCurrentExecObjHandle();
        
        /// <summary>
        /// NodeType is an int, the type IOSObjNodeInfo.GetNodeType returns, and bEnable crosses as
        /// a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void EnableOSObj([System.Runtime.InteropServices.In()]
                                int NodeType, [System.Runtime.InteropServices.In()]
                                bool bEnable);
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetResourcePath();
        
        /// <summary>
        /// Path goes in as a BSTR and nothing comes back, so failure shows only as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DumpServerData([System.Runtime.InteropServices.In()]
                                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                                string Path);
        
        /// <summary>
        /// Takes a driverIndex and returns a string, the same shape as the OSName out value of
        /// GetOSDriverInfo.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetOSName(
                                [System.Runtime.InteropServices.In()]
                                int driverIndex);
    }
}
