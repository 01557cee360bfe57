/*
 * Holds one request to evaluate a C expression, with its format settings and its result. One of
 * the two Config overloads fills it and moves it to RequestPending, which stamps the created time.
 * The result arrives through StoreEvaluationResult or MoveEvaluationResult into the owned
 * CcsDataValueFormatter, and the Get methods read it back using this descriptor's format style,
 * data type and Q. NotifyClient then hands the descriptor to the registered client. Release resets
 * the fields, negates the request id, releases a COM client and raises OnRelease last, and
 * ReleaseAndDequeue first removes the descriptor from its queue.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using CcsMemoryServerCOMInterface;

namespace CcsMemoryServer
{
	/// <summary>
	/// Contains all information associated with a CExpression memory request 
    /// including the actual data.
	/// </summary>
	public class CcsCExprEvalRequestDescriptor : CcsRequestDescriptorBaseClass
	{
		private object owner;
		private string strCExpression;
		private string requestQueueName;
		private CodeComposer.DSP_VALUE_FMT formatStyle;
		private CodeComposer.enumDspValueType formatDataType;
        private DateTime timeStampCreated; 
        private DateTime timeStampCompleted; 
		private EventHandler evOnRelease;
		/// <summary>
		/// Counts the NotifyClient calls made while a client is set; Release resets it to zero, and
		/// any count above one is logged as an error.
		/// </summary>
		private long numTimesNotifyCalled = 0;
		/// <summary>
		/// Holds the evaluated value together with ErrorCode and ErrorInfoString, which this class
		/// only forwards; it is created in the constructor and released only by the finalizer.
		/// </summary>
		private CcsDataValueFormatter dataValueFormatter = null;
		private object clientTagObject = null;
        private ICcsMemoryRequestClient clientToNotifyOnRequestComplete = null;
		private long adrs = 0;
		private CcsMemoryServerCOMInterface.EnumMemoryViews memoryView = CcsMemoryServerCOMInterface.EnumMemoryViews.mmUnDefined;
        private CcsRequestDescriptorQueue requestQueue = null;
        /// <summary>
        /// Starts at -1 (UnconfiguredRequestDescriptorRequestIdValue); a released descriptor holds
        /// its negated id, so a negative value marks it as unconfigured or released.
        /// </summary>
        private long requestId = UnconfiguredRequestDescriptorRequestIdValue;
        private Int16 targetMemoryPageNumber = 0;
        private UInt16 targetMemoryLevelEnableFlags = 0;  // Stores flags which indicate which levels are enabled. LSB is Level1 ... MSB is Level16.
        /// <summary>
        /// Default Q used by GetLong and GetString; only the Config overload that copies a client
        /// request overwrites it, and the other overload leaves the current value.
        /// </summary>
        private Int16 floatingPointQ = 15;
		private EnumCcsMemoryRequestStates requestStatus = EnumCcsMemoryRequestStates.Created;
		/// <summary>
		/// Optional formatter separate from dataValueFormatter; Release releases it and clears the
		/// field.
		/// </summary>
		private CcsDataValueFormatter resultHandler = null;
        private bool discard = false;

        public CcsCExprEvalRequestDescriptor(CcsTargetDeviceInfo deviceInfo)
		{
			this.dataValueFormatter = new CcsDataValueFormatter(deviceInfo);
		}

        /// <summary>
        /// Runs Release unless that already happened, so OnRelease still fires and a COM client is
        /// released; the owned formatter is released here and not in Release.
        /// </summary>
        ~CcsCExprEvalRequestDescriptor()
		{
			if (requestStatus != EnumCcsMemoryRequestStates.RequestObjectReleased)
			{
				Release();
			}
            dataValueFormatter.Release();
			dataValueFormatter = null;
		}

        public object Owner
		{
			get
			{
				return this.owner;
			}
		}
		protected CcsDataValueFormatter DataValueFormatter
		{
			get{ return dataValueFormatter;}
			set{ dataValueFormatter = value;}
		}

        public override object ClientTagObject
		{
			get{ return this.clientTagObject;}
			set{ this.clientTagObject = value;}
		}

        public override string ErrorInfoString
		{
			get{ return this.dataValueFormatter.ErrorString;}
			set{ this.dataValueFormatter.ErrorString = value;}
		}

        public ICcsMemoryRequestClient ClientToNotifyOnRequestComplete
		{
			get{ return this.clientToNotifyOnRequestComplete;}
			set{ this.clientToNotifyOnRequestComplete = value;}
		}

        public override Int16 ErrorCode
		{
			get{ return this.dataValueFormatter.ErrorCode;}
			set{ this.dataValueFormatter.ErrorCode = value;}
		}

        public long Adrs
		{
			get{ return this.adrs;}
			set{ this.adrs = value;}
		}

		public string StrCExpression
		{
			get{ return this.strCExpression;}
			set{ this.strCExpression = value;}
		}

        public override CcsMemoryServerCOMInterface.EnumMemoryViews MemoryView
		{
			get{ return this.memoryView;}
			set{ this.memoryView = value;}
		}

        public override string RequestQueueName
		{
			get{ return this.requestQueueName;}
			set{ this.requestQueueName = value;}
		}

        public override CcsRequestDescriptorQueue RequestQueue
        {
            get 
            {
                return requestQueue;
            }

            set 
            {
                this.requestQueue = value;
            }
        }
        public override long RequestId
		{
			get{ return this.requestId;}
			set{ this.requestId = value;}
		}

        public override Int16 TargetMemoryPageNumber
        {
            get { return this.targetMemoryPageNumber; }
            set { this.targetMemoryPageNumber = value; }
        }

        public override UInt16 TargetMemoryLevelEnableFlags
        {
            get { return this.targetMemoryLevelEnableFlags; }
            set { this.targetMemoryLevelEnableFlags = value; }
        }

        /// <summary>
        /// The setter discards its value, so the type always reads CExpressionEvaluation.
        /// </summary>
        public override EnumCcsMemoryRequestTypes RequestType
		{
            get { return EnumCcsMemoryRequestTypes.CExpressionEvaluation; }
            set { }
		}

        // Specify the format that the request will use to return read values.

        public CodeComposer.DSP_VALUE_FMT FormatStyle
		{
			get{ return formatStyle;}
			set{ formatStyle = value;}
		}

        // Specify the data type to be used when formatting the value read.

        public CodeComposer.enumDspValueType FormatDataType
		{
			get{ return formatDataType;}
			set{ formatDataType = value;}
		}

        /// <summary>
        /// True only for float, double and long double; DSP_VT_INT or any other type gives false.
        /// </summary>
        public override bool IsFloatingPointDataType
		{
			get
			{
				bool bResult = false;
				switch (formatDataType)
				{
					case CodeComposer.enumDspValueType.DSP_VT_FLOAT:
					case CodeComposer.enumDspValueType.DSP_VT_DOUBLE:
					case CodeComposer.enumDspValueType.DSP_VT_LONG_DOUBLE:
						bResult = true;
						break;
				}
				return bResult;
			}
		}
        // Specify the Q to be used when formatting a value as a string. Only applicable for integer types.

		public Int16 FloatingPointQ
		{
			get{ return floatingPointQ; }
			set{ floatingPointQ = value; }
		}

        /* 
          Possible values for RequestStatus
            EnumCcsMemoryRequestStates.Created,
            EnumCcsMemoryRequestStates.RequestPending,
            EnumCcsMemoryRequestStates.RequestComplete,
            EnumCcsMemoryRequestStates.ErrorInProcessingRequest,
            EnumCcsMemoryRequestStates.RequestTimedOut,
        */
        public override EnumCcsMemoryRequestStates RequestStatus
		{
			get{ return this.requestStatus;}
			// Entering RequestPending stamps created and completed with the same time, which
			// GetElapsedTimeInSeconds treats as still running; any state whose enum value is
			// greater than RequestPending restamps only the completed time.
			set
			{
				requestStatus = value;
				if (requestStatus == EnumCcsMemoryRequestStates.RequestPending)
				{
					this.timeStampCreated = System.DateTime.Now;
					this.timeStampCompleted = this.timeStampCreated;
				}
                else if (requestStatus > EnumCcsMemoryRequestStates.RequestPending) // any completion state
                {
                    this.timeStampCompleted = System.DateTime.Now;
                }
				// Every status change is traced through ToString when both the info trace switch
				// and lifecycle tracing are on.
				if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo && CcsMemoryServerMgr.TraceRequestDescriptorLifecycle)
                {
                    CcsMemoryServerMgr.TraceLog(
                        false, TraceLevel.Info, false, this.ToString(), "CcsCExprEvalRequestDescriptor.RequestStatus");
                }
			}
		}

        public override DateTime TimeStampCreated
        {
            get { return this.timeStampCreated; }
        }

        public override DateTime TimeStampCompleted
        {
            get { return this.timeStampCompleted; }
        }

		public override event EventHandler OnRelease
		{
			// Synchronized makes add and remove run one at a time per instance.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { evOnRelease += value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { evOnRelease -= value;}
		}
	
		/// <summary>
		/// Raises OnRelease with this descriptor as sender, and does nothing when no handler is
		/// attached.
		/// </summary>
		protected void OnReleased(EventArgs e)
		{
			if (evOnRelease != null)
			{
				evOnRelease(this, e);
			}
		}
		/// <summary>
		/// Property ResultHandler which holds an optional CcsDataValueFormatter supplied by the caller.
		/// It is released together with this request descriptor.
		/// </summary>
		public CcsDataValueFormatter ResultHandler
		{
			get{ return this.resultHandler;}
			set{ this.resultHandler = value;}
		}

		/// <summary>
		/// Overloaded function to supply memory data formatting information to this request descriptor.
		/// </summary>
        public virtual void Config(
            object ownerObj, ICcsMemoryRequestClient clientToNotifyOnRequestComplete, CcsCExprEvalRequestDescriptor clientRequest)
		{
			// Copies the expression, format, address, view, Q, page and level flags from
			// clientRequest and moves to RequestPending. It then stores clientRequest itself as
			// ClientTagObject, so a completion handler that gets this descriptor can reach the
			// request it was copied from.
			this.owner = ownerObj;
			this.strCExpression = clientRequest.StrCExpression;
            this.FormatStyle = clientRequest.FormatStyle;
			this.FormatDataType = clientRequest.FormatDataType;
			this.adrs = clientRequest.Adrs;
			this.memoryView = clientRequest.MemoryView;
            this.floatingPointQ = clientRequest.FloatingPointQ;
            this.targetMemoryPageNumber = clientRequest.TargetMemoryPageNumber;
			this.TargetMemoryLevelEnableFlags = clientRequest.TargetMemoryLevelEnableFlags;
			// Status is set before the client is stored, so the trace printed by the setter shows
			// the client held before this call.
			this.RequestStatus = EnumCcsMemoryRequestStates.RequestPending;
			this.ClientToNotifyOnRequestComplete = clientToNotifyOnRequestComplete;
			this.clientTagObject = clientRequest;
		}
		/// <summary>
		/// Function to supply memory data formatting information to this request descriptor.
		/// </summary>
        public virtual void Config(
            object ownerObj, long address, string expressionToEvaluate, CcsMemoryServerCOMInterface.EnumMemoryViews memoryView,
            CodeComposer.DSP_VALUE_FMT stringFormat, CodeComposer.enumDspValueType dataType, Int16 memoryPageNumber,
            UInt16 memoryLevelEnableFlags, ICcsMemoryRequestClient clientToNotifyOnRequestComplete, object clientTagObj)
		{
			// Sets every setting from the arguments except FloatingPointQ, which keeps its current
			// value; status is set last, so its trace shows the new owner and client.
			this.owner = ownerObj;
			this.Adrs = address;
			this.strCExpression = expressionToEvaluate;
			this.formatStyle = stringFormat;
			this.formatDataType = dataType;
			this.memoryView = memoryView;
			this.TargetMemoryPageNumber = memoryPageNumber;
			this.TargetMemoryLevelEnableFlags = memoryLevelEnableFlags;
			this.ClientToNotifyOnRequestComplete = clientToNotifyOnRequestComplete;
			this.clientTagObject = clientTagObj;
			this.RequestStatus = EnumCcsMemoryRequestStates.RequestPending;
		}

		/// <summary>
		/// Once the request has finished, uses the span from created to completed. While completed
		/// is not after created, as Config leaves it, it measures up to now instead. For example, a
		/// pending request created 2.5 s ago returns "2.5", in the current culture's number format.
		/// </summary>
		public string GetElapsedTimeInSeconds()
		{
            TimeSpan timeSpan;

            // Check for boundary case where timeStampCompleted <= timeStampCreated
            if (timeStampCompleted <= timeStampCreated)
            {
                timeSpan = System.DateTime.Now - this.TimeStampCreated;
            }
            else
            {
                timeSpan = TimeStampCompleted - this.TimeStampCreated;
            }
            return timeSpan.TotalSeconds.ToString();
		}

        public override bool Discard
        {
            get { return this.discard; }
            set { this.discard = value; }
        }

        public override string RequestIdStr
        {
            get
            {
                // The prefix comes from the queue name: "Target..." gives "Server_", "Client..."
                // gives "Client_", and any other name or no queue gives none. The id is shown in
                // hex with its sign in front: id 26 in a target queue gives "Server_1A", after
                // Release "Server_-1A", and an unconfigured id gives "-1".
                string idStr = "";
                if (RequestQueue != null)
                {
                    if (RequestQueue.Name.StartsWith("Target"))
                    {
                        idStr = "Server_";
                    }
                    else if (RequestQueue.Name.StartsWith("Client"))
                    {
                        idStr = "Client_";
                    }
                }
                if (this.requestId < 0)
                {
                    long releasedId = -1 * this.requestId;
                    idStr = idStr + "-" + releasedId.ToString("X");
                }
                else
                {
                    idStr += this.requestId.ToString("X");
                }
                return idStr;
            }
        }

        /// <summary>
        /// Used by the lifecycle and notification traces; a null owner or client prints as "null".
        /// </summary>
        public override string ToString()
        {
            string ownerStr = "null";
            string clientStr = "null";
            if (this.Owner != null)
            {
                ownerStr = this.Owner.ToString();
            }
            if (this.ClientToNotifyOnRequestComplete != null)
            {
                clientStr = this.ClientToNotifyOnRequestComplete.ToString();
            }
            return "CExprRequest:  Id " + this.RequestIdStr
                + " Status: " + this.requestStatus.ToString()
                + " Queue: " + this.RequestQueueName
                + "[MemRequest] Owner: " + ownerStr
                + " ClientToNotify: " + clientStr;
        }

        /// <summary>
        /// Release a CExpRequestDescriptor object. Member methods are also called
        /// to release fields within the CExpRequestDescriptor object as follows:
        /// Release()
        /// 1) ResultHandler.Release()
        /// 2) ClientToNotifyOnRequestComplete - release COM Interface
        /// 3) OnReleased - Fire OnRelease event
        /// </summary>
        public override void Release()
        {
            // Status changes first, so the setter's trace runs before any field is reset.
            RequestStatus = EnumCcsMemoryRequestStates.RequestObjectReleased;
            if (resultHandler !=  null)
            {
                resultHandler.Release();
            }

            this.resultHandler = null;
            this.strCExpression = "";
            this.Adrs = 0;
            this.MemoryView = CcsMemoryServerCOMInterface.EnumMemoryViews.mmUnDefined;
            numTimesNotifyCalled = 0;

            // Mark CExpRequestDescriptor as Released by negating request Id
            if (this.RequestId > 0)
            {
                // A positive id is negated, for example 26 becomes -26, which RequestIdStr prints
                // as "-1A".
                this.requestId = -1 * this.requestId;
            }
            else
            {
                // Zero or a negative id, including one negated by an earlier Release, is replaced
                // by -1.
                this.RequestId = UnconfiguredRequestDescriptorRequestIdValue;
            }

            // Only a COM client has its runtime wrapper released; a managed client is just
            // dropped.
            if ((this.clientToNotifyOnRequestComplete != null) && Marshal.IsComObject(this.clientToNotifyOnRequestComplete))
            {
                Marshal.ReleaseComObject(this.clientToNotifyOnRequestComplete);
            }
            this.clientToNotifyOnRequestComplete = null;
            // RequestQueue itself stays set and only the name changes, which ToString shows.
            this.RequestQueueName = "NotInQueue";
            // Raised last, so handlers see the negated id and the reset fields.
            OnReleased(EventArgs.Empty);
        }

        public override void ReleaseAndDequeue()
        {
            // Note: this descriptor may have been dequeued, and need to check for null
            if (RequestQueue != null)
            {
                // Removes the descriptor from its queue before Release, since Release leaves
                // RequestQueue set.
                RequestQueue.DeleteRequest(this, false);
            }
            this.Release();
        }

		public void StoreEvaluationResult(Int16 errorCode, CodeComposer.DspValue dspValueObj)
		{
			// Both the error code and the value end up in dataValueFormatter, because the
			// ErrorCode setter also writes there.
			this.ErrorCode = errorCode;
			this.dataValueFormatter.StoreEvaluationResult(errorCode, dspValueObj);
		}

        /// <summary>
        /// Copies the status, error text, error code and value into destinationRequest, then clears
        /// this descriptor's value so only the destination keeps the DspValue object.
        /// </summary>
        public void MoveEvaluationResult(CcsCExprEvalRequestDescriptor destinationRequest)
        {
            destinationRequest.RequestStatus = this.RequestStatus;
            destinationRequest.ErrorInfoString = this.ErrorInfoString;
            destinationRequest.StoreEvaluationResult(this.ErrorCode, this.DataValueFormatter.DspValue);
            this.DataValueFormatter.DspValue = null;
        }
        public void RequestInfoFromTarget()
        {
            this.dataValueFormatter.RequestInfoFromTarget(this.strCExpression);
        }
		/// <summary>
		/// The conversion depends on FormatDataType and FloatingPointQ; GetFloat uses neither, and
		/// GetString also uses FormatStyle.
		/// </summary>
		public long GetLong()
		{
			return this.dataValueFormatter.GetLong(formatDataType, this.FloatingPointQ);
		}
		public double GetFloat()
		{
			return this.dataValueFormatter.GetFloat();
		}

		public string GetString()
		{
			return this.dataValueFormatter.GetString(this.FormatStyle, this.formatDataType, this.FloatingPointQ);
		}
		public CodeComposer.DspValue GetDspValue()
		{
			return this.dataValueFormatter.DspValue;
		}

        /// <summary>
		/// Disables external notification of Request Complete
        /// </summary>
		public override void DisableNotification()
        {
			// Drops the client reference without Marshal.ReleaseComObject, so Release no longer
			// releases it and NotifyClient does nothing.
			clientToNotifyOnRequestComplete = null;
        }

		public override void NotifyClient()
		{
			// Does nothing without a client. A second or later call is logged as an error, but the
			// client is still called; exceptions from the client's handler are logged and not
			// rethrown.
			if (this.ClientToNotifyOnRequestComplete != null)
			{
                            numTimesNotifyCalled++;
                            if (numTimesNotifyCalled > 1)
                            {
                                CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, "CExprEval RequestDescriptor.NotifyClient called more than once. " + this.ToString(), "CcsCExprEvalRequestDescriptor.NotifyClient");
                            }
                            else if (CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
                            {
                                CcsMemoryServerMgr.TraceLog(
                                    false, TraceLevel.Info, false,
                                    "numTimesNotifyCalled = " + numTimesNotifyCalled.ToString(), "CcsCExprEvalRequestDescriptor.NotifyClient");
                            }

			    try
			    {
                                this.ClientToNotifyOnRequestComplete.OnCcsCExpressionEvaluationCompleteHandler(this);
			    }
			    catch (Exception exception)
			    {
                                CcsMemoryServerMgr.TraceLog(true, TraceLevel.Error, false, exception.Message, "CcsCExprEvalRequestDescriptor.NotifyClient", exception);
			    }
            }
		}
    }
}
