using System;
using System.Runtime;


namespace CcsMemoryServer
{
	//Enumerations controlling the types of responses from the client, as it pertains to the async protocol
	// 1) abort - actually occurred because the client intervened - eg in the selecting memory views case, where the client cancelled the in progress request.
	// 2) failed - primarily due to errors induced within the CCS processing stack, languages tools, interface code, or low level communications code
	// 3) complete - in this case, even if the memory access resulted in the data not being requested, in terms of the response, the request has completed
	public enum EnumCcsMemoryRequestStates
	{
		Created,
		Recycled,
		RequestPending,
		RequestAborted,
		RequestFailed,
		RequestAlreadyInCache,
		RequestComplete,
		RequestObjectReleased,
		RequestCompleted = RequestComplete, CcsMemReqState_Complete = RequestComplete, STATE_REQUEST_COMPLETE = RequestComplete,
		Successful = RequestComplete, REQUEST_COMPLETE_NO_ERRORS = RequestComplete, rqst_COMPLETED = RequestComplete,
		ErrorInProcessingRequest = RequestFailed, RequestTimedOut = RequestFailed, CcsMemoryRequestStatusBlocked = RequestAborted
	}

	[FlagsAttribute]
	public enum EnumOutlineBorderFlags
	{
		None = 0,
		LeftEdge = 1,
		TopEdge = 2,
		RightEdge = 4,
		BottomEdge = 8,
		OUTLINETYPE_LEFT = LeftEdge, OUTLINETYPE_TOP = TopEdge, OUTLINETYPE_RIGHT = RightEdge, OUTLINETYPE_BOTTOM = BottomEdge, OUTLINETYPE_ALL = 15
	}

	[FlagsAttribute]
	public enum EnumAttributeTypeFlags
	{
		None = 0x0000,
		LocationInMemoryHierarchy = 0x0001,
		CacheTagRamDetails = 0x0002,
		CheckIfMemoryIsCacheable = 0x0004,
		CheckMemoryProtectionLevel = 0x0008,
		CheckSecurityPrivileges = 0x0010
	}

	#region MemoryCapabilityCapturedStateFlags
	[FlagsAttribute()]
	public enum EnumMemoryCapabilities
	{
		ReadEnabled = 0x0001,
		WriteEnabled = 0x0002,
		CanBeBypassed = 0x0004,
		SimulatorSupportsConsistencyChecking = 0x0008
	};

	//Enumerations used to describe memory attributes.
	// These attributes come from a static configuration space, incorporating XML
	[FlagsAttribute]
	public enum EnumMemoryCapabilityFlags
	{
		None = 0x0000,
		CanBeBypassed = 0x0001,
		SimulatorSupportsConsistencyChecking = 0x0002,
		CanBeLocked = 0x0004
	}

	[FlagsAttribute]
	public enum EnumMemoryProtectionFlags
	{
		None = 0x0000,
		ReadProtected = 0x0001,
		WriteProtected = 0x0002,
		EmulationAccessDisabled = 0x0004,
		UserModeProtection = 0x0008,
		SupervisorModeProtection = 0x0010,
		SecureMode = 0x0020
	}
	#endregion

	//an enumeration of the results of a memory access request, either performed at the CCS layer, or the 
	// debug server layer.  Note that the callback at the target interface level doesn't provide for detail analysis, so this enumeration is really only from the CCS layer.
	public enum EnumGtiMemResult
	{
		// debug server enumerations
		MemAccessOK            =  0x00,
		MemAccessFailed        =  0x01,
		MemAccessSecurityViolation =  0x02,
		MemNotPresent          =  0x03,
		MemAccessInvalid =0x04,
		MemAccessNotAttempted =  0x05,
	
		UndefinedMemAccessErrorCode= 0x80,
		MemRegionDspMemoryObjectNull = 0x100,
		DebugServerErrorInvalidIndexIntoMemoryObject = 0x10000,
		DebugServerErrorNotInMemoryMap = 0x100000,
		DebugServerErrorAccessNotAttempted = 0x200000,
		DebugServerErrorTargetAccessFailed = 0x1000000,
		NoError = MemAccessOK, CCS_MEMACCESSSERVER_OK = MemAccessOK
	};

	public enum EnumSpecialDisplayStrings
	{
		None,
		ErrorReadingMemory,
		NonEmulatableSecureMemory,
		NoDataAvailable,
		DataNotRequested,
		MemoryDoesNotExist
	}


	public enum EnumMemoryRequestErrorCodes : short
	{
		OK,
		StartAddressLessThanDeviceMinAdrs,
		EndAddressExceedsDeviceMaxAdrs,
		InvalidBlocksize,
		InvalidMemoryPageNumber,
		MemoryAccessRequestCreationFailed,
		TargetDisconnected,
		AttemptToWriteIntoWriteProtectedMemory,
		SUCCESS = OK, EnumMemReqErr_NoError = OK, EnumMemReqErr_Reserved = MemoryAccessRequestCreationFailed
	}

	public enum EnumCcsMemoryRequestErrorCodes : short
	{
		NoError = 0,
		UnexpectedFormat = 1,
		MemRequestAborted2 = 2,
		TargetReportedRequestIncompleteOrFailure4 = 4
	}

	[FlagsAttribute]
	public enum EnumMemoryRegionStatus
	{
		Free = 0x0001,
		Uninitialized = 0x0002,
		Configured = 0x0004,
		MemoryRequestPending = 0x0008,
		AbortPending = 0x0010,
		MemoryRequestFailed = 0x0020,
		ReadyForUse = 0x0040,
		ReadyForUseOld = 0x0080
	}

	public enum EnumTargetType
	{
		Emulator,
		Simulator,
		DSK
	}

	[FlagsAttribute()]
	public enum EnumCacheLineDescriptorChanges : byte
	{
		None = 0x00,
		LineAdrs = 0x01,
		CacheSetId = 0x02,
		ValidBit = 0x04,
		DirtyBit = 0x08,
		LruWay = 0x10,
		WayNumber = 0x20,
		// spellings of the cache tag RAM viewer
		CacheLineDescriptorChanged_LineAdrs = LineAdrs, CacheLineDescriptorChanged_ValidBit = ValidBit,
		LineAdrsChanged = LineAdrs, ValidBitChanged = ValidBit, DirtyBitChanged = DirtyBit, LruWayChanged = LruWay
	}

	#region Enumerations used in reading data from the target, and translating that data to virtual memory locations
	//enumeration of the ways in which memory accesses can be issued
	public enum EnumCcsMemoryRequestTypes
	{
		None,
		Read,
		Write,
		CExpressionEvaluation,
		AdrsTranslation,
		CcsMemoryRequestTypeRead = Read, CcsMemoryRequestTypeWrite = Write
	}

	public enum EnumCcsAdrsTranslationStates
	{
		Created,
		MasterPageTableRequestPending,
		SecondLevelPageTableRequestPending
	}

	public enum EnumCcsMemoryServerInitializationStates
	{
		NotStarted,
		GenericInitComplete,
		WaitingForTargetConnect,
		XmlInitComplete
	}
	#endregion


	public enum EnumSymbolSortOptions
	{
		SortByAdrs,
		SortByName
	}


	public enum EnumSymbolType
	{
		Global,
		Function,
		Label
	}

	public enum EnumBackgroundColoringOptions
	{
		None = 0,
		Cache = 0x01,
		MemoryLevel = 0x02,
		NoPerVariableEnabledColors = None, OnlyPerVariableEnabledColors = Cache, OnlyPerEntryFixedFunctionColors = MemoryLevel
	}

	public enum EnumTestTargetProcessorIds : uint
	{
		TMS320C6416 = 1342279808,
		TMS320C645X = 1342280521,
		TMS320C64XX = 1342280700,
		TMS320C5510 = 1342264400,
		TMS320C5410 = 1342263376,
		TMS320C5502 = 1342264337,
		TMS470C2XX  = 1971325948,
		TMS470C3XX  = 1971326204,
	}
}
