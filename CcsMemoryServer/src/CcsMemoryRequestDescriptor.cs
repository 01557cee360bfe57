/*
 * Describes one memory read or write against a DSP target: the address range, page, format, GUI
 * properties, completion client and lifecycle state. Config fills a descriptor and marks it
 * pending, the server moves it through states via RequestStatus, and NotifyClient passes it to the
 * registered client when the request finishes. Release removes it from its queue, negates or
 * resets its id, drops COM references and clears its fields. It then raises OnRelease, so a
 * CcsRequestDescriptorFactory can move it back to its free pool for reuse. Start and end addresses
 * are kept ordered, and the length is derived from them through the target device info.
 */
using System;
using System.Diagnostics;
using System.Resources;
using System.Runtime.InteropServices;
using CodeComposer;

namespace CcsMemoryServer
{
	public class CcsMemoryRequestDescriptor: CcsRequestDescriptorBaseClass
	{
        /// <summary>
        /// The device info is used on every get and set of LengthInMAUs to convert between an
        /// address range and a MAU count.
        /// </summary>
        public CcsMemoryRequestDescriptor(CcsTargetDeviceInfo targetDeviceInfo)
        {
			targetInfo = targetDeviceInfo;
        }

        /// <summary>
        /// A descriptor that was never released is released here, so its queue entry, COM
        /// references and OnRelease subscribers are still handled. An already released one is left
        /// alone.
        /// </summary>
        ~CcsMemoryRequestDescriptor()
        {
            if (this.requestStatus != EnumCcsMemoryRequestStates.RequestObjectReleased)
            {
                Release();
            }
        }

		/* ---------------------------------------------------------------------
		* Accessors
		* ---------------------------------------------------------------------
		*/
        public object Owner
        {
            get
            {
                return owner;
            }
        }

        public DspMemory DspMemoryObj
        {
            get
            {
                return dspMemoryObj;
            }
            set
            {
                dspMemoryObj = value;
            }
        }

        public DSP_VALUE_FMT FormatStyle
        {
            get
            {
                return formatStyle;
            }
            set
            {
                formatStyle = value;
            }
        }

        public enumDspValueType FormatDataType
        {
            get
            {
                return formatDataType;
            }
            set
            {
                formatDataType = value;
            }
        }

        public override bool IsFloatingPointDataType
        {
            get
            {
                // True only for float, double and long double; every other value type gives false.
                bool isFloatType = false;
                switch (formatDataType)
                {
                    case enumDspValueType.DSP_VALUE_TYPE_FLOAT: //DSP_VALUE_TYPE_FLOAT	= 0x20, // float
                    case enumDspValueType.DSP_VALUE_TYPE_DOUBLE: //DSP_VALUE_TYPE_DOUBLE	= 0x22, // double
                    case enumDspValueType.DSP_VALUE_TYPE_LONGDOUBLE: //DSP_VALUE_TYPE_LONGDOUBLE	= 0x26, // long double
                        isFloatType = true;
                        break;
                }

                return isFloatType;
            }
        }

        public short FloatingPointQ
        {
            get
            {
                return this.floatingPointQ;
            }
            set
            {
                this.floatingPointQ = value;
            }
        }

		public override CcsMemoryServerCOMInterface.EnumMemoryViews MemoryView
		{
            get
            {
                return memoryView;
            }
            set
            {
                memoryView = value;
            }
		}

        public CcsDspUserEvents1Handler.MemoryUpdateArgs MemoryUpdateInfo
        {
            get
            {
                return memoryUpdateInfo;
            }
            set
            {
                memoryUpdateInfo = value;
            }
        }

        /// <summary>
        /// Counts the NotifyClient calls that reached a client since the last Release.
        /// </summary>
        public int NumTimesNotifyCalled
        {
            get
            {
                return numTimesNotifyCalled;
            }
        }

		public CcsMemoryServerCOMInterface.ICcsMemoryRequestClient ClientToNotifyOnRequestComplete
		{
			get
			{
				return clientToNotifyOnRequestComplete;
			}
			set
			{
				if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo && CcsMemoryServerMgr.TraceRequestDescriptorLifecycle)
				{
					// Tracing only: logs a client being cleared before it was ever notified,
					// because NotifyClient will then have no one to call for this request.
					if ((clientToNotifyOnRequestComplete != null) && (value == null) && numTimesNotifyCalled == 0)
					{
						CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "***ClientToNotifyOnRequestComplete set to NULL (numTimesNotifyCalled == 0): " + this.ToString(), "CcsMemoryRequestDescriptor.ClientToNotifyOnRequestComplete", null, "");
					}
                    if (value != null)
                    {
                        CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "ClientToNotifyOnRequestComplete set to " + value.ToString(),
                            "CcsMemoryRequestDescriptor.ClientToNotifyOnRequestComplete", null, "");
                    }
				}
				this.clientToNotifyOnRequestComplete = value;
			}
		}

		/// <summary>
		/// Goes through the property setter, so clearing before any notification is traced. The
		/// factory calls this on every descriptor it sees released.
		/// </summary>
		public override void DisableNotification()
		{
			if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo && CcsMemoryServerMgr.TraceRequestDescriptorLifecycle)
			{
				CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "***DisableNotification: " + this.ToString(), "CcsMemoryRequestDescriptor.DisableNotification", null, "");
			}
			this.ClientToNotifyOnRequestComplete = null;
		}

        /// <summary>
        /// With no client set, as after DisableNotification or Release, this only traces. Otherwise
        /// it counts the call and hands this descriptor, its start address and its MAU count to the
        /// client's handler. Anything the handler throws is logged, not rethrown.
        /// </summary>
        public override void NotifyClient()
        {
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo && CcsMemoryServerMgr.TraceRequestDescriptorLifecycle)
            {
                string temp = "Id " + this.RequestIdStr + " NotifyClient() ";
                if (ClientToNotifyOnRequestComplete != null)
                {
                    temp = temp + " calling " + ClientToNotifyOnRequestComplete.ToString();
                }
                else
                {
                    temp += " onNotifyCallback == null";
                }
                temp = temp + ": " + RequestQueueName + "[MemRequest]" + this.RequestType + " " + requestStatus + " Id " 
                    + requestId.ToString("X");
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, temp, "CcsMemoryRequestDescriptor.NotifyClient", null, "");
            }

            if (this.ClientToNotifyOnRequestComplete != null)
            {
                numTimesNotifyCalled += 1;
                // A repeat call is logged as an error, but the client is still invoked; the count
                // only returns to zero in Release.
                if (numTimesNotifyCalled > 1)
                {
                    CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "Error: Memory RequestDescriptor.NotifyClient called more than once (" + numTimesNotifyCalled + " times). " + ToString(), "CcsMemoryRequestDescriptor.NotifyClient", null, "");
                }
                try
                {
                    ClientToNotifyOnRequestComplete.OnCcsMemoryRequestCompleteHandler(this, this.StartAdrs, (long) this.LengthInMAUs);
                }
                catch (Exception e)
                {
                    CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "EXCEPTION: CcsMemoryRequestDescriptor.NotifyClient() within ClientToNotifyOnRequestComplete method\n" + this.ToString(), "CcsMemoryRequestDescriptor.NotifyClient", e, "");
                }
            }
        }
        
		public long StartAdrs
		{
			get
			{
				return startAdrs;
			}
			set
			{
                // Example: a value of -1 becomes 0xFFFFFFFF (4294967295). Pushing endAdrs up keeps
                // start <= end: with end 0x100, a new start of 0x200 leaves both at 0x200.
                startAdrs = value;
                // Force lower 32 bits if we get a signed address
                if (startAdrs < 0L)
                {
                    startAdrs = startAdrs & 0xFFFFFFFF;
                }
                // Update end address, if necessary
                if (endAdrs < startAdrs)
                {
                    endAdrs = startAdrs;
                }
			}
		}

		public long EndAdrs
		{
			get
			{
				return endAdrs;
			}
			set
			{
                // Uses the same masking as StartAdrs, but here the start is pulled down instead:
                // with start 0x200, a new end of 0x100 leaves both at 0x100.
                endAdrs = value;
                // Force lower 32 bits if we get a signed address
                if (endAdrs < 0L)
                {
                    endAdrs = endAdrs & 0xFFFFFFFF;
                }
                // Update start address, if necessary
                if (startAdrs > endAdrs)
                {
                    startAdrs = endAdrs;
                }
			}
		}

		public ulong LengthInMAUs
		{
			get
			{
				// The length is not stored. It is recomputed from the current range and page by
				// the target device info on each read, so it follows any later change to
				// StartAdrs, EndAdrs or the page.
				return (targetInfo.GetNumMausInAddressRange((ulong)startAdrs, (ulong)endAdrs, targetMemoryPageNumber));
			}
			set
			{
                // Only moves the end of the range, computed from the current start and page, so
                // StartAdrs and TargetMemoryPageNumber must be set first. It writes the field
                // directly, so the masking and start clamping in EndAdrs do not run here.
                endAdrs = (long) targetInfo.GetEndAdrsInRange((ulong)startAdrs, value, targetMemoryPageNumber);
			}
		}

		public override short TargetMemoryPageNumber
		{
			get
			{
				return targetMemoryPageNumber;
			}
			set
			{
				targetMemoryPageNumber = value;
			}
		}

		public override ushort TargetMemoryLevelEnableFlags
		{
			get
			{
				return targetMemoryLevelEnableFlags;
			}
			set
			{
				this.targetMemoryLevelEnableFlags = value;
			}
		}
		
		public EnumAttributeTypeFlags TargetMemoryAttributeFlags
		{
			get
			{
				// Each read refreshes the cached flags from the GUI properties when they are
				// present, so the result follows later GUI changes.
				if (this.clientOwnedGuiProperties != null)
				{
					this.targetMemoryAttributeFlags = this.clientOwnedGuiProperties.GetAttributeFlags();
				}
				else
				{
					// If there is no GUI asssociated with this RequestDescriptor, at least request the
					// "Structure View Location" attribute. The formatter will tell us that this attribute
					// is of type string, and will return the full hierarchy name of the variable.
					targetMemoryAttributeFlags = EnumAttributeTypeFlags.LocationInMemoryHierarchy;
				}
				return this.targetMemoryAttributeFlags;
			}
		}
		
		public override EnumCcsMemoryRequestTypes RequestType
		{
			get
			{
				return requestType;
			}
			set
			{
				requestType = value;
			}
		}

		public long PendingWriteData
		{
			get
			{
				return pendingWriteData;
			}
			set
			{
				pendingWriteData = value;
			}
		}

		public string PendingWriteString
		{
			get
			{
				return pendingWriteString;
			}
			set
			{
				pendingWriteString = value;
			}
		}

		public double PendingWriteFloatingPointData
		{
			get
			{
				return this.pendingWriteFloatingPointData;
			}
			set
			{
				this.pendingWriteFloatingPointData = value;
			}
		}

		public override string RequestQueueName
		{
			get
			{
				return requestQueueName;
			}
			set
			{
				requestQueueName = value;
			}
		}

		public override CcsRequestDescriptorQueue RequestQueue
		{
			get
			{
				return requestQueue;
			}
			set
			{
				requestQueue = value;
			}
		}

		public override long RequestId
		{
			get
			{
				return this.requestId;
			}
			set
			{
				requestId = value;
			}
        }

		public override EnumCcsMemoryRequestStates RequestStatus
		{
			get
			{
				return this.requestStatus;
			}
			set
			{
				this.requestStatus = value;
				// Entering RequestPending restarts timing with both stamps equal, which
				// GetElapsedTimeInSeconds reads as still running. Any state ordered at or after
				// RequestFailed stamps completion.
				if (this.requestStatus == EnumCcsMemoryRequestStates.RequestPending)
				{
					this.timeStampCreated = System.DateTime.Now;
					this.timeStampCompleted = this.TimeStampCreated;
				}
				else if (this.requestStatus >= EnumCcsMemoryRequestStates.RequestFailed)
				{
					this.timeStampCompleted = System.DateTime.Now;
				}
				// A descriptor with a negative id (released or never configured) is traced only at
				// verbose level. It is traced only when its range overlaps the VerboseTraceMinAdrs
				// to VerboseTraceMaxAdrs window.
				if (this.RequestId >= 0)
				{
					if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo && CcsMemoryServerMgr.TraceRequestDescriptorLifecycle)
					{
						CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, this.ToString(), "CcsMemoryRequestDescriptor.RequestStatus", null, "");
					}
				}
				else if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose && CcsMemoryServerMgr.TraceRequestDescriptorLifecycle)
				{
					// If we're tracing all the time, we should limit this to certain address ranges that we are interested in.
					if (this.StartAdrs <= CcsMemoryServerMgr.VerboseTraceMaxAdrs && this.EndAdrs >= CcsMemoryServerMgr.VerboseTraceMinAdrs)
					{
						CcsMemoryServerMgr.TraceLog(false, TraceLevel.Verbose, false, this.ToString(), "CcsMemoryRequestDescriptor.RequestStatus", null, "");
					}
				}
			}
		}

		public override System.DateTime TimeStampCreated
		{
			get
			{
				return timeStampCreated;
			}
		}
		public override System.DateTime TimeStampCompleted
		{
			get
			{
				return timeStampCompleted;
			}
		}

		public override object ClientTagObject
		{
			get
			{
				return clientTagObject;
			}
			set
			{
				clientTagObject = value;
			}
		}

		public override string ErrorInfoString
		{
			get
			{
				return errorInfoString;
			}
			set
			{
				errorInfoString = value;
			}
		}

		public override short ErrorCode
		{
			get
			{
				return errorCode;
			}
			set
			{
				errorCode = value;
			}
		}
		public override bool Discard
		{
			get 
			{ 
				return discard;
			}
			set 
			{
				discard = value;
			}
		}
		
		public GuiConfiguration.CcsClientOwnedGuiProperties ClientOwnedGuiProperties
		{
			get
			{
				return this.clientOwnedGuiProperties;
			}
			set
			{
				this.clientOwnedGuiProperties = value;
			}
		}

		public GuiConfiguration.CcsSelectedAdrsGuiProperties SelectedAdrsGuiProperties
		{
			get
			{
				return this.selectedAdrsGuiProperties;
			}
			set
			{
				this.selectedAdrsGuiProperties = value;
			}
		}


		/* ---------------------------------------------------------------------
		* Configuration Methods
		* ---------------------------------------------------------------------
		*/
		public void Config(object ownerObj, CcsMemoryServerCOMInterface.ICcsMemoryRequestClient clientToNotifyOnRequestComplete, CcsMemoryRequestDescriptor clientRequest)
        {
            // Copies a client's request into this descriptor and keeps that request as the tag
            // object. StartAdrs and the page are set before LengthInMAUs because the length setter
            // derives the end address from them. RequestPending is set last, which stamps the
            // creation time.
            this.owner = ownerObj;
            this.RequestType = clientRequest.RequestType;
            this.formatStyle = clientRequest.FormatStyle;
            this.formatDataType = clientRequest.FormatDataType;
            this.FloatingPointQ = clientRequest.FloatingPointQ;
            this.StartAdrs = clientRequest.StartAdrs;
            this.TargetMemoryPageNumber = clientRequest.TargetMemoryPageNumber;
            this.LengthInMAUs = clientRequest.LengthInMAUs;
            this.MemoryView = clientRequest.MemoryView;
            this.TargetMemoryLevelEnableFlags = clientRequest.TargetMemoryLevelEnableFlags;
            this.ClientOwnedGuiProperties = clientRequest.ClientOwnedGuiProperties;
			this.SelectedAdrsGuiProperties = clientRequest.SelectedAdrsGuiProperties;
            this.ClientToNotifyOnRequestComplete = clientToNotifyOnRequestComplete;
            this.clientTagObject = clientRequest;
            this.RequestStatus = EnumCcsMemoryRequestStates.RequestPending;
		}
        public void Config(object ownerObj, EnumCcsMemoryRequestTypes typeOfRequest, DSP_VALUE_FMT stringFormat, enumDspValueType dataType, short memoryPageNumber, ushort memoryLevelEnableFlags, short floatingPointQFactor, GuiConfiguration.CcsClientOwnedGuiProperties clientOwnedGuiProperties, GuiConfiguration.CcsSelectedAdrsGuiProperties selectedAdrsGuiProperties, long startAdrs, long numMAUsToRead, CcsMemoryServerCOMInterface.EnumMemoryViews memoryView, CcsMemoryServerCOMInterface.ICcsMemoryRequestClient clientToNotifyOnRequestComplete, object clientTagObj)
		{
			// The same order rule holds here: start and page come before length. numMAUsToRead is
			// cast to ulong, so a negative count turns into a very large one.
			this.owner = ownerObj;
			this.RequestType = typeOfRequest;
			this.formatStyle = stringFormat;
			this.formatDataType = dataType;
            this.StartAdrs = startAdrs;
			this.TargetMemoryPageNumber = memoryPageNumber;
			this.LengthInMAUs = (ulong) (numMAUsToRead);
            this.MemoryView = memoryView;
			this.TargetMemoryLevelEnableFlags = memoryLevelEnableFlags;
			this.FloatingPointQ = floatingPointQFactor;
            this.RequestStatus = EnumCcsMemoryRequestStates.RequestPending;
            this.ClientToNotifyOnRequestComplete = clientToNotifyOnRequestComplete;
            this.clientTagObject = clientTagObj;
			this.ClientOwnedGuiProperties = clientOwnedGuiProperties;
			this.SelectedAdrsGuiProperties = selectedAdrsGuiProperties;
		}

		public string GetElapsedTimeInSeconds()
		{
			TimeSpan elapsedTime;
			// Pending sets both stamps equal, so an unfinished request is measured up to now.
			// Example: a request created 2.5 s ago and not yet completed returns about 2.5.
			if (timeStampCompleted <= timeStampCreated)
			{
                elapsedTime = System.DateTime.Now - this.TimeStampCreated;
			}
            else
            {
				elapsedTime = this.TimeStampCompleted - this.TimeStampCreated;
            }
			return (elapsedTime.TotalSeconds.ToString());
		}

		public override string RequestIdStr
		{
			get
			{
                // Prepend a 1-character descriptor to the RequestID string,
                // so we can tell if the RequestID was generated by the server
                // or client. This makes it simpler to trace things later.
                string reqIdString = "";
                // A queue name starting with Target marks a server-generated id, and one starting
                // with Client marks a client id. Any other name, or no queue, gives no prefix.
                if (this.RequestQueue != null)
                {
                    if (this.RequestQueue.Name.StartsWith("Target"))
                    {
                        reqIdString = "Server_";
                    }
                    else if (this.RequestQueue.Name.StartsWith("Client"))
                    {
                        reqIdString = "Client_";
                    }
                }
                // A negative id is shown as "-" plus the hex of its magnitude. Example: id 26 in a
                // Client queue gives Client_1A, and -26 gives Client_-1A.
                if (this.requestId < 0L)
                {
                    long reqId = (-1L * this.requestId);
                    reqIdString = reqIdString + "-" + reqId.ToString("X");
                }
                else
                {
                    reqIdString = reqIdString + this.requestId.ToString("X");
                } 
                return (reqIdString);
			}
		}
        public override string ToString()
        {
            string ownerString = "null";
            string clientNotificationHandlerString = "null";
            // A null owner or client is printed as the word null.
            if (this.Owner != null)
            {
                ownerString = this.Owner.ToString();
            }
            if (this.ClientToNotifyOnRequestComplete != null)
            {
                clientNotificationHandlerString = this.ClientToNotifyOnRequestComplete.ToString();
            }
            string s;
            s = "MemRequest(" + this.RequestType + "): Id " + RequestIdStr 
                + " Adrs: 0x" + this.StartAdrs.ToString("X") 
                + " MemoryView: " + this.MemoryView
                + " #MAUs: 0x" + this.LengthInMAUs.ToString("X") + " Status: " + this.RequestStatus 
                + " Queue: " + RequestQueueName + "[MemRequest]"
                + " Owner: " + ownerString + " ClientToNotify: " 
                + clientNotificationHandlerString;
            // Relies on the state ordering. States up to RequestCompleted get the current clock
            // time; later states get the data type, format, level flags and elapsed time.
            if (this.RequestStatus <= EnumCcsMemoryRequestStates.RequestCompleted)
            {
                s = s + ", Time = " + System.DateTime.Now.ToLongTimeString();
            }
            else
            {
                s = s + ", DataType=" + this.FormatDataType + ", FormatStyle=" + this.FormatStyle
                      + ", MemoryLevelEnableFlags=0x" + this.TargetMemoryLevelEnableFlags.ToString("X") 
                      + ", ElapsedTime=" + this.GetElapsedTimeInSeconds() + "s";
            }
            return (s);
		}

		public override void Release()
		{
            if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo && CcsMemoryServerMgr.TraceRequestDescriptorLifecycle)
            {
                CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false, "Releasing " + ToString(), "CcsMemoryRequestDescriptor.Release", null, "");
            }
            // Dequeued first, while the queue reference and id are still intact.
            if (this.RequestQueue != null)
            {
                this.RequestQueue.DeleteRequest(this, false);
            }
            // The status is set while the id is still positive, so the release is traced at info
            // level rather than through the address-filtered verbose path.
            this.RequestStatus = EnumCcsMemoryRequestStates.RequestObjectReleased;
            // Negating keeps the old id recognisable in traces as released. A zero or negative id
            // is reset to the unconfigured value instead.
            if (this.RequestId > 0L)
            {
                this.requestId = (-1L * this.requestId);
            }
            else
            {
                this.RequestId = UnconfiguredRequestDescriptorRequestIdValue;
            }
			this.numTimesNotifyCalled = 0;
			if (clientToNotifyOnRequestComplete != null)
			{
				// A COM client's wrapper is released, so the client object is not held by a
				// descriptor that is about to be recycled.
				if (Marshal.IsComObject(this.clientToNotifyOnRequestComplete))
				{
         			Marshal.ReleaseComObject(this.clientToNotifyOnRequestComplete);
				}
			}
			this.ClientToNotifyOnRequestComplete = null;
            this.ClientOwnedGuiProperties = null;
            this.owner = null;
            this.errorCode = 0;
            this.MemoryView = CcsMemoryServerCOMInterface.EnumMemoryViews.NoView;
            this.pendingWriteData = 0;
            this.pendingWriteString = "";
            this.ErrorInfoString = "";
            this.requestQueueName = "NotInQueue"; // Request is no longer in a queue
            this.clientTagObject = null;
            this.StartAdrs = 0;
            this.LengthInMAUs = 0;
			if (this.dspMemoryObj != null)
			{
                // The DspMemory COM object is released only for Write requests; for other request
                // types the reference is just dropped.
                if (this.RequestType == EnumCcsMemoryRequestTypes.Write)
                {
                    if (Marshal.IsComObject(this.dspMemoryObj)) Marshal.ReleaseComObject(this.dspMemoryObj);
                }
				if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceVerbose && CcsMemoryServerMgr.TraceRequestDescriptorLifecycle)
				{
					CcsMemoryServerMgr.TraceLog(false, TraceLevel.Info, false,
						this.ToString() + ": released DspMemory COM Object",
						"CcsMemoryRequestDescriptor.Release", null,"");
				}
				this.dspMemoryObj = null;
			}
			// Raised last, so subscribers such as the factory's recycle handler see a fully
			// cleared descriptor.
			this.OnReleased(EventArgs.Empty);

		}

		public override void ReleaseAndDequeue()
		{
			// Release already removes the descriptor from its queue, so nothing more is needed
			// here.
			this.Release();
        }

        public void StoreEvaluationResult(EnumCcsMemoryRequestStates reqStatus, short errorCode, string strErrorInfo)
        {
            // The status is stored first, so the setter's timestamping and tracing run before the
            // error details change.
            this.RequestStatus = reqStatus;
            this.ErrorCode = errorCode;
            this.ErrorInfoString = strErrorInfo;
        }
        public void MoveEvaluationResult(CcsMemoryRequestDescriptor destinationRequest)
        {
            // Goes through StoreEvaluationResult, so the destination's RequestStatus setter stamps
            // its completion time and traces as usual.
            destinationRequest.StoreEvaluationResult(this.RequestStatus, this.ErrorCode, this.ErrorInfoString);
        }
        
        public bool Compare(object dspMemoryObj, CcsDspUserEvents1Handler.MemoryUpdateArgs args)
        {
            bool match = false;
            // A match needs the same start address and MAU count as the update. The page is also
            // compared unless the passed object, the parameter rather than the field, is a
            // register class.
            if (this.StartAdrs == args.Address && (long)this.LengthInMAUs == args.NumMAUs)
            {
                // If it is a register variable, the reference page number will nearly always be -1.
                // so don't compare it. If it is NOT a register, then also compare the page number.
                if ((dspMemoryObj is RegisterClass) || (dspMemoryObj is DspRegisterClass))
                {
                    match = true;
                }
                else if (this.TargetMemoryPageNumber == args.Page)
                {
                    match = true;
                }
            }
            return (match);
        }

        public override event EventHandler OnRelease;
        /// <summary>
        /// Does nothing when there are no subscribers.
        /// </summary>
        protected virtual void OnReleased(EventArgs e) 		{
			if(OnRelease != null)
			{ 
				OnRelease(this, e);
			}
		}
        private object owner;
		private CodeComposer.DspMemory dspMemoryObj;
        private CodeComposer.DSP_VALUE_FMT formatStyle;
        private CodeComposer.enumDspValueType formatDataType;
		CcsDspUserEvents1Handler.MemoryUpdateArgs memoryUpdateInfo;
		private long endAdrs;
        private CcsTargetDeviceInfo targetInfo = null;
		/// <summary>
		/// The Q factor defaults to 15 until Config overwrites it.
		/// </summary>
		private short floatingPointQ = 15;
		private CcsMemoryServerCOMInterface.EnumMemoryViews memoryView = CcsMemoryServerCOMInterface.EnumMemoryViews.NoView;
        private EnumCcsMemoryRequestTypes requestType;
        private string requestQueueName;
        private System.DateTime timeStampCreated;
		private System.DateTime timeStampCompleted;
        private int numTimesNotifyCalled = 0;
        private CcsMemoryServerCOMInterface.ICcsMemoryRequestClient clientToNotifyOnRequestComplete = null;
        private long startAdrs = 0;
        private short targetMemoryPageNumber = (short) 0;
		private ushort targetMemoryLevelEnableFlags = (ushort) 0;
		private EnumAttributeTypeFlags targetMemoryAttributeFlags = EnumAttributeTypeFlags.None;
        private long pendingWriteData = 0;
        private string pendingWriteString = "";
		private double pendingWriteFloatingPointData = 0.0;
		private CcsRequestDescriptorQueue requestQueue = null;
		/// <summary>
		/// Starts unconfigured; Release negates or resets it, and RequestIdStr shows the sign.
		/// </summary>
		private long requestId = UnconfiguredRequestDescriptorRequestIdValue;
		private EnumCcsMemoryRequestStates requestStatus = EnumCcsMemoryRequestStates.Created;
        private object clientTagObject = null;
        private string errorInfoString = null;
        private short errorCode = 0;
		private bool discard = false;
		public GuiConfiguration.CcsClientOwnedGuiProperties clientOwnedGuiProperties = null;
		private GuiConfiguration.CcsSelectedAdrsGuiProperties selectedAdrsGuiProperties = null;
	}
}
