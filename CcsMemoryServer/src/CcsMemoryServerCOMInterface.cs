/*
 * Declares the types shared by the memory server and its clients. ICcsMemoryServerMgrProxy is the
 * entry point: GetMemoryServer returns an opaque ICcsMemoryServerClass handle, and the caller
 * passes that handle back to every other proxy method. RequestMemoryRead takes an
 * ICcsMemoryRequestClient, whose handler receives the request descriptor when the read finishes.
 * RegisterForRefreshRequiredCallback adds an ICcsClientRefreshRequired listener, which later
 * receives ICcsRefreshRequiredArgs, and the matching UnRegister call removes it.
 * ICcsRichMemoryItemInfo describes one display cell, and the enums give many alias names for
 * shared numeric values.
 */
using System;
using CcsEventLog;
using CodeComposer;
using CcsMemoryServer.DataLogManagers;
using CcsMemoryServer.MemoryAnalyzers;
using System.Drawing;

namespace CcsMemoryServer
{
	public enum CellType
	{
		MEMORY,
		LABEL,
		STARTADDRESS,
		COMMAND,
		/// <summary>
		/// CELLTYPE_DATA is an alias with the same value as MEMORY, so the two compare equal.
		/// </summary>
		CELLTYPE_DATA = MEMORY
	}

	public interface ICcsRichMemoryItemInfo
	{
		CellType Type
		{
			get;
			set;
		}

		long Address
		{
			get;
			set;
		}

		CcsMemoryServerCOMInterface.EnumMemoryServerErrorCodes ErrorCode
		{
			get;
			set;
		}

		string Value
		{
			get;
			set;
		}
		/// <summary>
		/// Associate the character color for the cell.
		/// </summary>
		Color TextColor
		{
			get;
			set;
		}

		Color BackgroundColor
		{
			get;
			set;
		}

		Color OutlineColor
		{
			get;
			set;
		}
		EnumOutlineBorderFlags OutlineBorderFlags
		{
			get;
			set;
		}

		bool IsBold
		{
			get;
			set;
		}

		bool IsItalic
		{
			get;
			set;
		}

		/// <summary>
		/// Takes the address, the value, three colours, a FontStyle and the border flags in a
		/// single call.
		/// </summary>
		void SetMemory(long address, string addressValue, Color backgroundColor, Color foregroundColor, Color outlineColor, 
			System.Drawing.FontStyle cellFont, EnumOutlineBorderFlags borderFlags);
	}

}

namespace CcsMemoryServerCOMInterface
{
	public interface ICcsMemoryRequestClient
	{
		/// <summary>
		/// The descriptor arrives as object, together with the start address and the length of the
		/// completed request, so a client with several reads in flight can tell which one finished.
		/// </summary>
		void OnCcsMemoryRequestCompleteHandler(object ccsMemoryRequestDescriptor, long requestStartAdrs, long requestLengthInMAUs);
		void OnCcsCExpressionEvaluationCompleteHandler(object ccsCExprEvalRequestDescriptor);
	}

	public interface ICcsRefreshRequiredArgs
	{
		/// <summary>
		/// This is the only settable member of the args; the address, MAU count, page, reason and
		/// explanation are read-only.
		/// </summary>
		bool OnlyPartOfMemoryRequiresRefresh { get; set; }
		long Address { get; }
		long NumMAUs { get; }
		short Page { get; }
		EnumReasonForRefresh Reason { get; }
		string Explanation { get; }
	}

	public interface ICcsClientRefreshRequired
	{
		void OnCcsClientRefreshRequired(object sender, ICcsRefreshRequiredArgs args);
	}

	/// <summary>
	/// The interface has no members and serves only as an opaque handle that the proxy methods take
	/// back.
	/// </summary>
	public interface ICcsMemoryServerClass
	{
	}

	public interface ICcsMemoryServerMgrProxy
	{
		ICcsMemoryServerClass GetMemoryServer(object dspTask);
		void ReleaseMemoryServer(ICcsMemoryServerClass memoryServerInstance);
		/// <summary>
		/// The start address is a long but the MAU count is an int. The format style and data type
		/// are passed as plain ints, and the bool result reports whether the request was accepted.
		/// </summary>
		bool RequestMemoryRead(ICcsMemoryServerClass memoryServerInstance, short memoryPageNumber, long startAdrs, int numMAUsToRead,
			EnumMemoryViews memoryView, int ccsStringFormatStyle, int ccsDataType, ICcsMemoryRequestClient clientToNotifyWhenRequestComplete);
		/// <summary>
		/// The colour comes back as a long rather than as a Color.
		/// </summary>
		long GetBackColorForAdrs(ICcsMemoryServerClass memoryServerInstance, object requestDescriptor, long adrs);
		bool IsAdrsSpecificErrorInfoSupported(ICcsMemoryServerClass memoryServerInstance);
		bool IsMemoryColoringSupported(ICcsMemoryServerClass memoryServerInstance);
		bool IsCacheColoringSupported(ICcsMemoryServerClass memoryServerInstance);
		bool IsMemoryProtectionVisibilitySupported(ICcsMemoryServerClass memoryServerInstance);
		bool IsVirtualMemorySupported(ICcsMemoryServerClass memoryServerInstance);
		void RegisterForRefreshRequiredCallback(ICcsMemoryServerClass memoryServerInstance, ICcsClientRefreshRequired clientInstance);
		void UnRegisterForRefreshRequiredCallback(ICcsMemoryServerClass memoryServerInstance, ICcsClientRefreshRequired clientInstance);
	}

	// The values follow the memory window's view list (CPU view, physical view, CPU view ignoring the memory map);
	// the other spellings used across the windows are aliases chosen by meaning.
	public enum EnumMemoryViews
	{
		/// <summary>
		/// Because many names share a value, Enum.ToString or Enum.GetName on a value may return
		/// any of its aliases. Compare views by value, not by name; for example, Default, Source
		/// and MemoryViewCPU are all 0.
		/// </summary>
		Source = 0, MemoryViewCPU = 0, DeviceDefaultView = 0, Default = 0, AS_Requested = 0, DISPLAY_VIEW = 0,
		LittleEndian = 0, CCS_Memory_Standard_View = 0, UNIFIED_MEM_VIEW = 0, memoryView_BYTE = 0,
		MEMORYVIEW_GLOBAL = 0, enumProgramView = 0, MemoryRead = 0,
		Physical = 1, PhysicalMemory = 1, MemoryViewPhysical = 1, CONFIG_GTI_PHYSICAL_MEMORY_VIEW_FLAG = 1,
		CCS_Memory_Physical_View = 1, MEMORYVIEW_PHYSICAL = 1,
		LabelArray = 2, MemoryViewIgnoreAllUsingCpu = 2,
		Virtual = 3, VirtualMemory = 3,
		MemoryViewMmuMap = 4,
		SDKL2 = 5,
		eAbsoluteView = 6,
		MemoryView_HostUpdateOnly = Source, // a CPU-view read (the cache tag RAM viewer); no branch of its own
		/// <summary>
		/// No name carries the value 7; NoView and mmUnDefined are both 8.
		/// </summary>
		NoView = 8, mmUnDefined = 8
	}

	public enum EnumMemoryServerErrorCodes
	{
		/// <summary>
		/// Zero means success under all three spellings, and only eFailed and its alias share the
		/// value 1.
		/// </summary>
		eSuccess = 0, EnumMemSvrErr_NoError = 0, enumMem_SERVER_OK = 0,
		eFailed = 1, enumMem_SERVER_READ_ERROR = 1,
		eInvalidAdrs = 2,
		eInvalidMemoryPageOrType = 3,
		eAdrsReadWriteProtected = 4,
		eNotAuthorizedBySecurityState = 5
	}

	public enum EnumReasonForRefresh
	{
		/// <summary>
		/// Values 0 to 14 each have an e-prefixed name, while values 15 to 18 exist only under the
		/// CcsMemoryRefresh names.
		/// </summary>
		eNotSpecified = 0, csmrftReason_Address = 0,
		eHaltEvent = 1, EnumReasonForRefresh_CCSStop = 1, CcsMemoryRefreshHaltProcessor = 1,
		eRunningEvent = 2, EnumReasonForRefresh_CCSRun = 2,
		eMemoryUpdateEvent = 3, CcsServerClient = 3, EnumReasonForRefresh_MemoryModified = 3,
		eTargetConnectedEvent = 4, EnumReasonForRefresh_Restore = 4,
		eTargetDisconnectedEvent = 5, EnumReasonForRefresh_ConnectionLost = 5,
		eClientInitiatedFlush = 6, EnumReasonForRefresh_ExternalRefreshRequest = 6,
		eContinuousRefreshUpdateEvent = 7, EnumReasonForRefresh_RefreshRateUpdated = 7,
		eCpuSuspendChangedEvent = 8, EnumReasonForRefresh_CCSHalt = 8,
		eCpuRunningChangedEvent = 9,
		eNewSymbolEvent = 10,
		eMemoryMapChangedEvent = 11, EnumReasonForRefresh_InternalRefreshRequest = 11,
		eExtendedMemoryMapChangedEvent = 12,
		eTargetResetEvent = 13, CcsMemoryRefreshReset = 13,
		eTargetRestartedEvent = 14, CcsMemoryRefreshResetted = 14,
		CcsMemoryRefreshBreakpointHit = 15,
		CcsMemoryRefreshExecCmdComplete = 16,
		CcsMemoryRefreshRunLimitHit = 17,
		CcsMemoryRefreshRunTargetStepped = 18
	}
}
