/*
 * Subscribes and unsubscribes handlers for two notifications from a COM connection point
 * container: a port configuration change and an operating-system object refresh. Each provider
 * wraps the container given to its constructor and looks up its connection point only on the first
 * add. Each handler then gets its own advised sink helper, which keeps its cookie. When the last
 * handler is removed, the connection point is released and reset, so the next add starts over.
 * Adds and removes are serialized by locking on the instance.
 */
namespace CodeComposer {
	using System.Runtime.InteropServices;

	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class IPortConnectEvents_EventProvider : 
		IPortConnectEvents_Event, System.IDisposable
	{
		System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// One sink helper per subscribed handler; null before the first add and again after the
		/// last removal.
		/// </summary>
		System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null doubles as the not-initialized flag checked by the add method.
		/// </summary>
		System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

		private void Init() {
			System.Runtime.InteropServices.UCOMIConnectionPoint pCP;
			pCP = null;

			System.Guid guidConnectionPoint = new System.Guid(new byte[] {0xfa, 0xb6, 0x44, 0x32, 0x79, 0x72, 0xd2, 0x11, 0xbd, 0x8b, 0x00, 0x80, 0xad, 0xc9, 0xc0, 0xeb});
			// The GUID names the outgoing interface whose connection point is requested from the
			// container.
			this.m_ConnectionPointContainer.FindConnectionPoint(ref guidConnectionPoint, out pCP);

			this.m_ConnectionPoint = pCP;
			this.m_aEventSinkHelpers = new System.Collections.ArrayList();
	    
		}
		
		
		public void add_OnConfigChange(IPortConnectEvents_OnConfigChangeEventHandler handler) {
	
			// Locking on the instance keeps Init from running twice and keeps the list and
			// connection point consistent between concurrent adds and removes.
			System.Threading.Monitor.Enter(this);
			try {
	      
				// if this is the first event call, initialize
				if ((null == this.m_ConnectionPoint)) {
					this.Init();
				}

				IPortConnectEvents_SinkHelper sinkHelper = new IPortConnectEvents_SinkHelper();

				int cookie = 0;
				// The cookie returned by Advise is the only handle Unadvise accepts, so it is
				// stored on the helper before the helper is listed.
				this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
		
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_OnConfigChangeDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}
	
		public void remove_OnConfigChange(IPortConnectEvents_OnConfigChangeEventHandler handler) {

			System.Threading.Monitor.Enter(this);
			try {

				if (null == this.m_aEventSinkHelpers) {
					return;
				}
				// Only the first helper whose delegate equals the handler is removed, so a handler
				// added twice needs two removes.
				int count = this.m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++) {
					IPortConnectEvents_SinkHelper sinkHelper = ((IPortConnectEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
		    
					if ((null != sinkHelper.m_OnConfigChangeDelegate) && (sinkHelper.m_OnConfigChangeDelegate.Equals(handler))) {
						this.m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						
						// Count was taken before RemoveAt, so with one subscriber count is 1, the
						// list is now empty and the connection point is released.
						if (count <= 1) {
							// this is the last event delegate so we need to cleanup the
							// event provider resources.
							Marshal.ReleaseComObject(this.m_ConnectionPoint);

							// Resetting both fields makes the next add call Init again for a fresh
							// connection point and list.
							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}
    
		// ---------------------
		// END Event Provider Implementation

		public IPortConnectEvents_EventProvider(object pCPC) {
			// Only casts the container; nothing is looked up until the first subscription.
			m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(pCPC));
		}
		public void Dispose() {
			// Invokes the base Finalize through reflection, then tells the garbage collector not
			// to finalize this instance again.
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}
	}
	
	/// <summary>
	/// Same lazy connect, advise and release pattern, for OS object refresh notifications through a
	/// separate connection point.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	internal sealed class IOSAwareManagerEvents_EventProvider : 
		IOSAwareManagerEvents_Event, System.IDisposable
	{
		System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
		System.Collections.ArrayList m_aEventSinkHelpers;
		System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

		private void Init() {
			System.Runtime.InteropServices.UCOMIConnectionPoint pCP;
			pCP = null;

			System.Guid guidConnectionPoint = new System.Guid(new byte[] {0x49, 0x61, 0x4d, 0xf5, 0x34, 0x4c, 0x63, 0x44, 0x8a, 0x76, 0x54, 0xfc, 0xae, 0xcb, 0xe5, 0x21});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref guidConnectionPoint, out pCP);

			this.m_ConnectionPoint = pCP;
			this.m_aEventSinkHelpers = new System.Collections.ArrayList();
	    
		}
		
		
		public void add_OnOSObjectRefresh(IOSAwareManagerEvents_OnOSObjectRefreshEventHandler handler) {
	
			System.Threading.Monitor.Enter(this);
			try {
	      
				// if this is the first event call, initialize
				if ((null == this.m_ConnectionPoint)) {
					this.Init();
				}

				IOSAwareManagerEvents_SinkHelper sinkHelper = new IOSAwareManagerEvents_SinkHelper();

				int cookie = 0;
				this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
		
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_OnOSObjectRefreshDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}
	
		public void remove_OnOSObjectRefresh(IOSAwareManagerEvents_OnOSObjectRefreshEventHandler handler) {

			System.Threading.Monitor.Enter(this);
			try {

				if (null == this.m_aEventSinkHelpers) {
					return;
				}
				// The loop breaks right after RemoveAt, so the shifted indexes and the stale count
				// are never used.
				int count = this.m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++) {
					IOSAwareManagerEvents_SinkHelper sinkHelper = ((IOSAwareManagerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
		    
					if ((null != sinkHelper.m_OnOSObjectRefreshDelegate) && (sinkHelper.m_OnOSObjectRefreshDelegate.Equals(handler))) {
						this.m_aEventSinkHelpers.RemoveAt(i);
						this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						
						if (count <= 1) {
							// this is the last event delegate so we need to cleanup the
							// event provider resources.
							Marshal.ReleaseComObject(this.m_ConnectionPoint);

							this.m_ConnectionPoint = null;
							this.m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			} finally {
				System.Threading.Monitor.Exit(this);
			}
		}
    
		// ---------------------
		// END Event Provider Implementation

		public IOSAwareManagerEvents_EventProvider(object pCPC) {
			m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(pCPC));
		}
		public void Dispose() {
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}
	}
}
