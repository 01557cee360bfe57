/*
 * Declares COM wrapper classes for operating-system object inspection, on-chip analysis counters,
 * the output window, parallel debug groups, pin and port file connections and pipeline phases.
 * Every member is an extern method whose call the runtime forwards to the COM object behind the
 * wrapper; DispId fixes the late-bound dispatch ID, and MarshalAs fixes how strings (BSTR),
 * interfaces and VARIANTs cross over. Most classes are queried by index: a count method says how
 * many items exist and per-index methods read each one. OS objects are reached through integer
 * handles that CreateOSObjFromHandle turns back into objects.
 */
namespace CodeComposer
{
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Reflection;

    /// <summary>
    /// Summary description for _OSObj.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("9DF08367-5C55-4672-8BFD-89F0CF7C8A8B"), ClassInterface(ClassInterfaceType.None)]
    public class OSObjClass : IOSObj, OSObj
    {
      /// <summary>
      /// The parent is given as an integer handle, not an object; pass it to CreateOSObjFromHandle
      /// to get the parent itself.
      /// </summary>
      [DispId(1)]
      virtual extern public int GetOSObjParentHandle();
      [DispId(2)]
      [return: MarshalAs(UnmanagedType.Interface)]
      virtual extern public OSObjPropInfo GetOSObjProperty([In]int PropertyIndex);
      [DispId(3)]
      virtual extern public int GetNumOSObj();
      /// <summary>
      /// The handle list comes back as a VARIANT that the runtime converts to a managed object; a
      /// VARIANT holding a SAFEARRAY becomes a managed array whose element type is fixed by the COM
      /// side, so cast to that array type before passing handles to CreateOSObjFromHandle.
      /// </summary>
      [DispId(4)]
      [return: MarshalAs(UnmanagedType.Struct)]
      virtual extern public object GetListOfOSObjHandles();
      [DispId(5)]
      [return: MarshalAs(UnmanagedType.Interface)]
      virtual extern public OSObj CreateOSObjFromHandle([In]int Handle);
      /// <summary>
      /// The node info carries GetNumProperties, a count callers can use to bound the index passed
      /// to GetOSObjProperty and GetOSObjAssociation.
      /// </summary>
      [DispId(6)]
      [return: MarshalAs(UnmanagedType.Interface)]
      virtual extern public OSObjNodeInfo GetOSObjNodeInfo();
      [DispId(7)]
      virtual extern public int GetOSObjAssociation([In]int PropertyIndex);
    }

    /// <summary>
    /// Summary description for _OSObjNodeInfo.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("065330B8-0ECA-40A6-889D-679C47FC215F"), ClassInterface(ClassInterfaceType.None)]
    public class OSObjNodeInfoClass : IOSObjNodeInfo, OSObjNodeInfo
    {
      [DispId(1)]
      [return: MarshalAs(UnmanagedType.BStr)]
      virtual extern public string GetNodeName();
      /// <summary>
      /// Node type is a bare int; OSAwareManagerClass.EnableOSObj takes the same kind of int to
      /// switch a node type on or off.
      /// </summary>
      [DispId(2)]
      virtual extern public int GetNodeType();
      [DispId(3)]
      virtual extern public bool IsEnabled();
      [DispId(4)]
      virtual extern public int GetNumProperties();
      [DispId(5)]
      [return: MarshalAs(UnmanagedType.BStr)]
      virtual extern public string GetErrorMessage();
      [DispId(6)]
      virtual extern public int GetIconID();
      [DispId(7)]
      virtual extern public int GetIconOverlayID();
    }

    /// <summary>
    /// Summary description for _OSObjPropInfo.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("618B72D7-061D-4267-9CFF-512BCA31B2E5"), ClassInterface(ClassInterfaceType.None)]
    public class OSObjPropInfoClass : IOSObjPropInfo, OSObjPropInfo
    {
      [DispId(1)]
      [return: MarshalAs(UnmanagedType.BStr)]
      virtual extern public string GetPropName();
      /// <summary>
      /// The field type is an int that callers can read before choosing one of the typed
      /// GetPropValue_ accessors below; the mapping from code to accessor belongs to the COM side.
      /// </summary>
      [DispId(2)]
      virtual extern public int GetPropFieldType();
      [DispId(3)]
      virtual extern public int GetPropStatus();
      [DispId(4)]
      virtual extern public int GetPropValue_INT();
      [DispId(5)]
      [return: MarshalAs(UnmanagedType.BStr)]
      virtual extern public string GetPropValue_STR();
      [DispId(6)]
      virtual extern public int GetPropValue_LONG();
      /// <summary>
      /// Returned as a signed 32-bit int, so an unsigned value above int.MaxValue arrives negative:
      /// 4294967295 reads as -1 and needs unchecked((uint)value) to recover it.
      /// </summary>
      [DispId(7)]
      virtual extern public int GetPropValue_ULONG();
      /// <summary>
      /// Both array getters return VARIANTs that the runtime unpacks into managed objects; cast to
      /// the array type the COM side produced.
      /// </summary>
      [DispId(8)]
      [return: MarshalAs(UnmanagedType.Struct)]
      virtual extern public object GetPropValue_PCHARARRAY();
      [DispId(9)]
      [return: MarshalAs(UnmanagedType.Struct)]
      virtual extern public object GetPropValue_LONGARRAY();
      [DispId(10)]
      virtual extern public bool GetPropValue_BOOL();
    }

    /// <summary>
    /// Summary description for _OnChipAnalysis.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("AD9CB117-62B2-11D2-981B-0080ADC9C0FE"), ComSourceInterfaces("CodeComposer.IOnChipAnalysisEvents\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class OnChipAnalysisClass : IOnChipAnalysis, OnChipAnalysis
    {
      /// <summary>
      /// The signatures allow this order: check IsSupported, get the number of units in a group
      /// with GetNumFuncUnits, then address each unit by the group and index pair nGrp, nNdx.
      /// </summary>
      [DispId(1)]
      virtual extern public bool IsSupported();
      [DispId(2)]
      virtual extern public int GetNumFuncUnits([In]int nGrp);
      [DispId(3)]
      [return: MarshalAs(UnmanagedType.BStr)]
      virtual extern public string GetName([In]int nGrp, [In]int nNdx);
      [DispId(4)]
      virtual extern public int GetProperties([In]int nGrp, [In]int nNdx, [In]int nPropId);
      [DispId(5)]
      virtual extern public int GetStatus([In]int nGrp, [In]int nNdx);
      /// <summary>
      /// The count arrives split into two ints. Read as the halves of one 64-bit value, both must
      /// be treated as unsigned: ((long)(uint)countHi &lt;&lt; 32) | (uint)countLo, so countHi 1
      /// and countLo -1 give 8589934591.
      /// </summary>
      [DispId(6)]
      virtual extern public bool GetCount([In]int nGrp, [In]int nNdx, out int countLo, out int countHi);
      [DispId(7)]
      virtual extern public bool IsAvailable([In]int nGrp, [In]int nNdx);
      /// <summary>
      /// All nine arguments are ints, with start and end addresses, data and mask as 32-bit values;
      /// the bool result is the only sign of whether the unit accepted the setup.
      /// </summary>
      [DispId(8)]
      virtual extern public bool Config([In]int nGrp, [In]int nNdx, [In]int dwType, [In]int dwEnable, [In]int dwCount, [In]int dwStartAddr, [In]int dwEndAddr, [In]int dwData, [In]int dwDataMask);
      [DispId(9)]
      virtual extern public bool ResetCount([In]int nGrp, [In]int nNdx);
      [DispId(10)]
      virtual extern public bool ResetAllCounters();
    }

    /// <summary>
    /// Summary description for _OutputParagraph.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("E33C816E-4939-11D4-814F-00010234BD96"), ClassInterface(ClassInterfaceType.None)]
    public class OutputParagraphClass : IOutputParagraph, OutputParagraph
    {
      [DispId(3)]
      virtual extern public void Selection(out int nBegin, out int nEnd);
      [DispId(4)]
      virtual extern public void Caret(out int nPos);
    }

    /// <summary>
    /// Summary description for _OutputWindow.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("E33C816D-4939-11D4-814F-00010234BD96"), ClassInterface(ClassInterfaceType.None)]
    public class OutputWindowClass : IOutputWindow, OutputWindow
    {
      /// <summary>
      /// Text and colour go over as BSTRs; nID is an int the caller sends along with the text.
      /// </summary>
      [DispId(1)]
      virtual extern public void OutputText([In, MarshalAs(UnmanagedType.BStr)]string strText, [In, MarshalAs(UnmanagedType.BStr)]string strColor, [In]int nID);
      [DispId(2)]
      virtual extern public void Clear();
      [DispId(3)]
      virtual extern public void TransferToFile([In, MarshalAs(UnmanagedType.BStr)]string strText, [In]int nTabs);
      [DispId(4)]
      virtual extern public void TransferToFileConfg([In]int nFileLen, [In]int nPrefs);
      [DispId(5)]
      virtual extern public void StopTransferToFile();
      [DispId(6)]
      virtual extern public void ActivateOnEachParagraph([In]bool bActivate);
      /// <summary>
      /// Each end of the range is a paragraph ID plus an offset, so a selection can span
      /// paragraphs; OutputParagraphClass.Selection reports ranges back as begin and end offsets
      /// only.
      /// </summary>
      [DispId(7)]
      virtual extern public void Select([In]int nBeginParagraphId, [In]int nBegin, [In]int nEndParagraphId, [In]int nEnd);
    }

    /// <summary>
    /// Summary description for _ParallelDebugManager.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("B9E03981-D9DB-11D1-B791-0000B43E4EE2"), ClassInterface(ClassInterfaceType.None)]
    public class ParallelDebugManagerClass : IParallelDebugManager, ParallelDebugManager
    {
      /// <summary>
      /// The group is passed by reference as an interface pointer together with a group ID; because
      /// of ref, the COM side receives a pointer to the caller's variable.
      /// </summary>
      [DispId(5)]
      virtual extern public void set_CurrentGroup([In, MarshalAs(UnmanagedType.Interface)] ref PDMProcessorGroup ppCurrentGroup, [In]int groupId);
      /// <summary>
      /// The property value is the first parameter, an out BSTR; name, index and the unsigned node
      /// type select which property is read.
      /// </summary>
      [DispId(6)]
      virtual extern public void PdmProperty([MarshalAs(UnmanagedType.BStr)] out  string  PropValue, [In, MarshalAs(UnmanagedType.BStr)]string propName, [In]int index, [In]uint NodeType);
    }

    /// <summary>
    /// Summary description for _PDMProcessorGroups.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), DefaultMember("Item"), Guid("72273AAD-D911-11D1-B791-0000B43E4EE2"), ClassInterface(ClassInterfaceType.None)]
    public class PdmProcessorGroupsClass : IPDMProcessorGroups, PdmProcessorGroups, System.Collections.IEnumerable
    {
      /// <summary>
      /// A group is created from its name and returned as an object; Remove takes that object back,
      /// not the name, so keep the returned reference if the group will be removed later.
      /// </summary>
      [DispId(2)]
      [return: MarshalAs(UnmanagedType.Interface)]
      virtual extern public PDMProcessorGroup Add([In, MarshalAs(UnmanagedType.BStr)]string GroupName);
      [DispId(3)]
      virtual extern public void Remove([In, MarshalAs(UnmanagedType.Interface)]PDMProcessorGroup pGroup);
      /// <summary>
      /// DispId 0 together with DefaultMember("Item") on the class makes Item the default member
      /// for late-bound indexing.
      /// </summary>
      [DispId(0)]
      [return: MarshalAs(UnmanagedType.Interface)]
      virtual extern public PDMProcessorGroup Item([In, MarshalAs(UnmanagedType.Struct)]object index);
      /// <summary>
      /// Same enumerator plumbing as the other collections: DISPID_NEWENUM, hidden from scripting,
      /// and converted to IEnumerator for foreach.
      /// </summary>
      [DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
      [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
      virtual extern public System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Summary description for _PinConnect.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("23E3A705-36AC-11D2-97E7-0040055C1964"), ComSourceInterfaces("CodeComposer.IPinConnectEvents\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class PinConnectClass : IPinConnect, PinConnect
    {
      /// <summary>
      /// Pins can be addressed by number or by name; the ByNum and ByName methods form matching
      /// pairs, and GetNumPins gives the count of numbered pins.
      /// </summary>
      [DispId(1)]
      virtual extern public bool IsSupported();
      [DispId(2)]
      virtual extern public int GetNumPins();
      [DispId(3)]
      [return: MarshalAs(UnmanagedType.BStr)]
      virtual extern public string GetPinName([In]int nPinNum);
      [DispId(4)]
      [return: MarshalAs(UnmanagedType.BStr)]
      virtual extern public string GetPinFileName([In]int nPinNum);
      [DispId(5)]
      virtual extern public bool ConnectByNum([In]int nPinNum, [In, MarshalAs(UnmanagedType.BStr)]string strFileName);
      [DispId(6)]
      virtual extern public bool ConnectByName([In, MarshalAs(UnmanagedType.BStr)]string strPinName, [In, MarshalAs(UnmanagedType.BStr)]string strFileName);
      [DispId(7)]
      virtual extern public bool DisConnectByNum([In]int nPinNum);
      [DispId(8)]
      virtual extern public bool DisConnectByName([In, MarshalAs(UnmanagedType.BStr)]string strPinName);
    }

    /// <summary>
    /// Summary description for _PipeLine.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("844DA25B-3857-11D2-BD4A-0040055C1957"), ClassInterface(ClassInterfaceType.None)]
    public class PipeLineClass : IPipeLine, PipeLine
    {
      [DispId(1)]
      virtual extern public bool IsSupported();
      [DispId(2)]
      virtual extern public void Refresh();
      [DispId(3)]
      virtual extern public int GetNumPhases();
      [DispId(4)]
      [return: MarshalAs(UnmanagedType.BStr)]
      virtual extern public string GetPhaseName([In]int nPhaseNum);
      /// <summary>
      /// Returns an int and also writes an address through nAddress, so one call yields two values
      /// for the phase.
      /// </summary>
      [DispId(5)]
      virtual extern public int GetPhaseInfo([In]int nPhaseNum, out int nAddress);
      [DispId(6)]
      [return: MarshalAs(UnmanagedType.BStr)]
      virtual extern public string GetStallMessage();
    }

    /// <summary>
    /// Summary description for _PortConnect.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("23E3A707-36AC-11D2-97E7-0040055C1964"), ComSourceInterfaces("CodeComposer.IPortConnectEvents\0\0"), ClassInterface(ClassInterfaceType.None)]
    public class PortConnectClass : IPortConnect, PortConnect
    {
      [DispId(1)]
      virtual extern public bool IsSupported();
      /// <summary>
      /// The port is identified by address, 16-bit page, length and access type; DisConnect takes
      /// the same four values without the file name.
      /// </summary>
      [DispId(2)]
      virtual extern public bool Connect([In, MarshalAs(UnmanagedType.Interface)]DspValue PortAddr, [In]short snPageNum, [In]int nLen, [In]int unAccessType, [In, MarshalAs(UnmanagedType.BStr)]string strFileName);
      [DispId(3)]
      virtual extern public bool DisConnect([In, MarshalAs(UnmanagedType.Interface)]DspValue PortAddr, [In]short snPageNum, [In]int nLen, [In]int unAccessType);
      [DispId(4)]
      virtual extern public int GetNumPortsConnected();
      [DispId(5)]
      [return: MarshalAs(UnmanagedType.BStr)]
      virtual extern public string GetFileName([In]int nPortIndex);
      /// <summary>
      /// Returns nothing: the address is delivered into the DspValue the caller passes, so that
      /// object must exist before the call.
      /// </summary>
      [DispId(6)]
      virtual extern public void GetAddress([In]int nPortIndex, [In, MarshalAs(UnmanagedType.Interface)]DspValue PortAddr);
      [DispId(7)]
      virtual extern public short GetPageNumber([In]int nPortIndex);
      [DispId(8)]
      virtual extern public int GetLength([In]int nPortIndex);
      [DispId(9)]
      virtual extern public int GetAccessType([In]int nPortIndex);
    }
}
