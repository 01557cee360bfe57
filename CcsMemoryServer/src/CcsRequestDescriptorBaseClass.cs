using System;
using System.Windows.Forms;
using CcsMemoryServerCOMInterface;

namespace CcsMemoryServer
{
    /// <summary>
	/// Abstract base class for all CCS Memory request objects.
	/// </summary>
	public abstract class CcsRequestDescriptorBaseClass
    {
        public const long UnconfiguredRequestDescriptorRequestIdValue = -1;

        private CcsMemoryServerCOMInterface.EnumMemoryViews memoryView = EnumMemoryViews.mmUnDefined;
        public abstract EnumCcsMemoryRequestStates RequestStatus { set;get;}
        public abstract string RequestQueueName { set; get; }
        public abstract CcsRequestDescriptorQueue RequestQueue {set;get;}
        public abstract long RequestId {set;get;}
        public abstract string RequestIdStr { get; }
        public abstract DateTime TimeStampCreated { get; }
        public abstract DateTime TimeStampCompleted { get; }
        public abstract string ErrorInfoString {set;get;}
        public abstract Int16 ErrorCode { set; get; }
        public abstract Int16 TargetMemoryPageNumber { set; get; }
        public abstract UInt16 TargetMemoryLevelEnableFlags { set; get; }
        public abstract EnumCcsMemoryRequestTypes RequestType { set; get; }
        public abstract CcsMemoryServerCOMInterface.EnumMemoryViews MemoryView { set; get; }
        public abstract bool IsFloatingPointDataType { get; }
        public abstract object ClientTagObject { set; get; }
		public abstract void DisableNotification();
        public abstract void NotifyClient();
        public abstract bool Discard { set; get; }
		
		/// <summary>
		/// Free all object resources.  Derived classes will have different methods to determine what a
		/// request object needs to release, override as appropriate.
		/// </summary>
		public abstract void Release();
        public abstract void ReleaseAndDequeue();
		public abstract event EventHandler OnRelease;
    }
}
