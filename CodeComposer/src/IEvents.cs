/*
 * Connects .NET delegates to three COM event source interfaces through connection points, one
 * provider class per interface. Each provider keeps the container object passed to its
 * constructor, and its first add_ call looks up the connection point for one fixed interface ID.
 * Every add_ call creates a new sink helper, advises it on that connection point, and stores the
 * cookie and the caller's delegate on the sink. The sink then goes into a list shared by all
 * events of that interface. A remove_ call finds the first sink with an equal delegate for the
 * same event and unadvises it by its cookie; when the list's last sink goes, it releases the
 * connection point so the next add_ starts over. All add_ and remove_ calls on one provider lock
 * on the provider itself.
 */
namespace CodeComposer {
    /// <summary>
    /// Class implementing the IRtdxExEvents_Event interface and IRtdxExEvents event sink
    /// </summary>
    internal sealed partial class IRtdxExEvents_EventProvider : IRtdxExEvents_Event, System.IDisposable {
        /// <summary>
        /// Private connection point container object to the connectable object
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Array of event helper objects; need to keep track of the helpers since you aren't 
        /// allowed to instantiate multiple sinks for the same event interface on the same object.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Connection point object used to Advise/Unadvise on the eventsource object
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Connection point init method; called by each method on the event interface in order to
        /// initialize object before using.
        /// </summary>
        private void Init() {
            // Init is reached only from an add_ method, under the provider's lock, and only while
            // m_ConnectionPoint is null: before the first subscription and again after the last
            // one has been removed.
            System.Runtime.InteropServices.UCOMIConnectionPoint tempConnectionPoint = null;
            {
                // Get the connection point using the IID for the default source interface
                System.Guid tempGuid;
                // These sixteen bytes are the ID of the source interface whose connection point is
                // requested; the Guid(byte[]) constructor reads bytes 0 to 3, 4 to 5 and 6 to 7 as
                // little-endian fields and the last eight as they stand, so their order matters.
                byte[] tempByteArray = new byte[16];
                tempByteArray[0] = (byte)104;
                tempByteArray[1] = (byte)80;
                tempByteArray[2] = (byte)157;
                tempByteArray[3] = (byte)97;
                tempByteArray[4] = (byte)23;
                tempByteArray[5] = (byte)131;
                tempByteArray[6] = (byte)211;
                tempByteArray[7] = (byte)17;
                tempByteArray[8] = (byte)176;
                tempByteArray[9] = (byte)154;
                tempByteArray[10] = (byte)0;
                tempByteArray[11] = (byte)16;
                tempByteArray[12] = (byte)90;
                tempByteArray[13] = (byte)158;
                tempByteArray[14] = (byte)27;
                tempByteArray[15] = (byte)193;
                // Guid(byte[]) requires exactly 16 bytes and throws ArgumentException for any
                // other length.
                tempGuid = new System.Guid(tempByteArray);

                // If FindConnectionPoint throws, both m_ConnectionPoint and the sink list keep the
                // null values they had, so the add_ call fails without subscribing and the next
                // add_ call repeats the lookup.
                m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);

                // Storing the connection point is what marks the provider as initialized, since
                // every add_ method calls Init only when this field is null.
                m_ConnectionPoint = ((System.Runtime.InteropServices.UCOMIConnectionPoint)(tempConnectionPoint));

                // The list starts empty and collects every sink advised through this connection
                // point for any of the six events, so its Count is the total number of live
                // subscriptions across the whole interface.
                m_aEventSinkHelpers = new System.Collections.ArrayList();
            }
        }

        /// <summary>
        /// Implementation of OnRtdxConfigured for IRtdxExEvents_Event interface
        /// </summary>
        public void add_OnRtdxConfigured(IRtdxExEvents_OnRtdxConfiguredEventHandler eventHandler) {
            // Locking on the provider serializes this method with every other add_ and remove_ on
            // the same instance, so the Init check, the Advise and the list append are not
            // interleaved with another thread's changes.
            System.Threading.Monitor.Enter(this);
            // The try/finally keeps the lock from staying held when Init, FindConnectionPoint or
            // Advise throws.
            try {
                // Init
                if ((m_ConnectionPoint == null)) {
                    // Only the first subscription, or the first one after the list emptied and the
                    // connection point was released, performs the lookup.
                    Init();
                }

                // Create a new instance of our event sink helper class
                // NOTE: Can't create more than one event sink per event 
                // interface per source object.
                IRtdxExEvents_SinkHelper eventSink = new IRtdxExEvents_SinkHelper();

                // Call Advise on our event sink helper
                int cookie = 0;
                // Every add_ call advises its own new sink, so adding the same delegate twice
                // gives two advised sinks with two cookies; if Advise throws, the sink gets no
                // delegate and is never added to the list.
                m_ConnectionPoint.Advise(eventSink, out cookie);

                // Save the return cookie
                eventSink.m_dwCookie = cookie;

                // Save the eventHandler delegate
                eventSink.m_OnRtdxConfiguredDelegate = eventHandler;

                // Add this eventSink to our array-Can't add more than one event sink per 
                // event interface per source object.
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally {
                // Matches the Enter at the top of the method on every exit path, normal or
                // exceptional.
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Implementation of OnRtdxConfigured for IRtdxExEvents_Event interface
        /// </summary>
        public void remove_OnRtdxConfigured(IRtdxExEvents_OnRtdxConfiguredEventHandler eventHandler) {
            // The lock is held across the search, the RemoveAt and the Unadvise, so an add_ on
            // another thread cannot change the list or reinitialize the connection point in the
            // middle of a removal.
            System.Threading.Monitor.Enter(this);
            try {
                // Locals			
                int len = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                // len is read once before the loop; indexing never runs past the shrunken list
                // because the loop breaks right after the only RemoveAt.
                int index;

                // Check to see whether there are any delegates registered for this event
                if ((0 < len)) {
                    // Loop over the event sink array to see if we can find our eventHandler set
                    // NOTE: we could have used the Array type, but the delegate cast is
                    // more convenient.
                    for (index = 0; (index < len); index = (index + 1)) {
                        // The add_ methods of this class append only IRtdxExEvents_SinkHelper
                        // objects, each carrying one delegate in the field for the event it was
                        // added for.
                        IRtdxExEvents_SinkHelper eventSink = ((IRtdxExEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Sinks added for other events hold null here and are skipped; Equals
                        // matches delegates with the same target and method, so a new delegate
                        // built from the same method still finds its sink. Example: list
                        // [OnRtdxEnabled sink, OnRtdxConfigured sink with h]; removing h skips
                        // index 0 and removes index 1.
                        if (((null != eventSink.m_OnRtdxConfiguredDelegate) 
                                    && ((bool)(eventSink.m_OnRtdxConfiguredDelegate.Equals(eventHandler) == true)))) {
                            // Remove this eventHandler from our delegate array
                            m_aEventSinkHelpers.RemoveAt(index);

                            // Unadvise this event
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

                            // If this was our last delegate, release the connection point
                            if ((len <= 1)) {
                                // len is the count before RemoveAt, so len <= 1 means the list is
                                // now empty. Example: with one OnRtdxConfigured sink and one
                                // OnChannelOpen sink, removing the first sees len 2 and keeps the
                                // connection point; removing the second then sees len 1 and
                                // releases it.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                // Nulling the field makes the next add_ call run Init and fetch a
                                // new connection point instead of using the released wrapper.
                                m_ConnectionPoint = null;
                                // The list is discarded with the connection point and recreated by
                                // Init, so after this both fields are null together.
                                m_aEventSinkHelpers = null;
                            }

                            // We're done, so break out of our loop
                            break;
                        }
                    }
                }
            }
            finally {
                // Releases the lock whether or not a matching sink was found.
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Implementation of OnRtdxDisabled for IRtdxExEvents_Event interface
        /// </summary>
        public void add_OnRtdxDisabled(IRtdxExEvents_OnRtdxDisabledEventHandler eventHandler) {
            // A handler for OnRtdxDisabled shares this lock, this connection point and this sink
            // list with the handlers of the other five events of the interface.
            System.Threading.Monitor.Enter(this);
            try {
                // Init
                if ((m_ConnectionPoint == null)) {
                    // Init is skipped while any sink for any event of this interface is still
                    // advised, because the connection point stays set until the last one is
                    // removed.
                    Init();
                }

                // Create a new instance of our event sink helper class
                // NOTE: Can't create more than one event sink per event 
                // interface per source object.
                IRtdxExEvents_SinkHelper eventSink = new IRtdxExEvents_SinkHelper();

                // Call Advise on our event sink helper
                int cookie = 0;
                // The cookie returned here identifies this single sink to the connection point;
                // remove_OnRtdxDisabled later passes it to Unadvise to end only this subscription.
                m_ConnectionPoint.Advise(eventSink, out cookie);

                // Save the return cookie
                eventSink.m_dwCookie = cookie;

                // Save the eventHandler delegate
                eventSink.m_OnRtdxDisabledDelegate = eventHandler;

                // Add this eventSink to our array-Can't add more than one event sink per 
                // event interface per source object.
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally {
                // Releasing in finally leaves the provider usable by other threads even if the COM
                // call above failed.
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Implementation of OnRtdxDisabled for IRtdxExEvents_Event interface
        /// </summary>
        public void remove_OnRtdxDisabled(IRtdxExEvents_OnRtdxDisabledEventHandler eventHandler) {
            // Removing a handler that was never added, or was already removed, finds no matching
            // sink and leaves the list and the connection point unchanged.
            System.Threading.Monitor.Enter(this);
            try {
                // Locals			
                int len = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                int index;

                // Check to see whether there are any delegates registered for this event
                if ((0 < len)) {
                    // Loop over the event sink array to see if we can find our eventHandler set
                    // NOTE: we could have used the Array type, but the delegate cast is
                    // more convenient.
                    for (index = 0; (index < len); index = (index + 1)) {
                        // The search runs from index 0, so when one handler was added twice, the
                        // sink added earlier is removed and unadvised first.
                        IRtdxExEvents_SinkHelper eventSink = ((IRtdxExEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Only the OnRtdxDisabled field is compared, so the same delegate object
                        // added for another event of this interface is not touched by this method.
                        if (((null != eventSink.m_OnRtdxDisabledDelegate) 
                                    && ((bool)(eventSink.m_OnRtdxDisabledDelegate.Equals(eventHandler) == true)))) {
                            // Remove this eventHandler from our delegate array
                            m_aEventSinkHelpers.RemoveAt(index);

                            // Unadvise this event
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

                            // If this was our last delegate, release the connection point
                            if ((len <= 1)) {
                                // ReleaseComObject drops the managed wrapper's reference to the
                                // connection point, which is why the field is cleared right after
                                // and not used again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Together with the line above, this returns the provider to its
                                // state before the first add_, apart from the container, which is
                                // kept.
                                m_aEventSinkHelpers = null;
                            }

                            // We're done, so break out of our loop
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Implementation of OnRtdxEnabled for IRtdxExEvents_Event interface
        /// </summary>
        public void add_OnRtdxEnabled(IRtdxExEvents_OnRtdxEnabledEventHandler eventHandler) {
            // The lock is held across the COM Advise call, so other threads subscribing or
            // unsubscribing on this provider wait until it returns.
            System.Threading.Monitor.Enter(this);
            try {
                // Init
                if ((m_ConnectionPoint == null)) {
                    // Before the first subscription the list is also null, and this Init call is
                    // what creates it.
                    Init();
                }

                // Create a new instance of our event sink helper class
                // NOTE: Can't create more than one event sink per event 
                // interface per source object.
                IRtdxExEvents_SinkHelper eventSink = new IRtdxExEvents_SinkHelper();

                // Call Advise on our event sink helper
                int cookie = 0;
                // After a successful Advise the sink is reachable from the IDE through the
                // connection point and from managed code through the list; the list entry is what
                // lets the matching remove_ find the cookie.
                m_ConnectionPoint.Advise(eventSink, out cookie);

                // Save the return cookie
                eventSink.m_dwCookie = cookie;

                // Save the eventHandler delegate
                eventSink.m_OnRtdxEnabledDelegate = eventHandler;

                // Add this eventSink to our array-Can't add more than one event sink per 
                // event interface per source object.
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Implementation of OnRtdxEnabled for IRtdxExEvents_Event interface
        /// </summary>
        public void remove_OnRtdxEnabled(IRtdxExEvents_OnRtdxEnabledEventHandler eventHandler) {
            // Unsubscribing looks only at sinks whose OnRtdxEnabled field is set; sinks for other
            // events stay advised.
            System.Threading.Monitor.Enter(this);
            try {
                // Locals			
                int len = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                int index;

                // Check to see whether there are any delegates registered for this event
                if ((0 < len)) {
                    // Loop over the event sink array to see if we can find our eventHandler set
                    // NOTE: we could have used the Array type, but the delegate cast is
                    // more convenient.
                    for (index = 0; (index < len); index = (index + 1)) {
                        IRtdxExEvents_SinkHelper eventSink = ((IRtdxExEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Example: after add_OnRtdxEnabled(h) twice with no other subscriptions,
                        // the list holds two sinks with h; the first remove takes index 0 with len
                        // 2 and keeps the connection point, and the second sees len 1 and releases
                        // it.
                        if (((null != eventSink.m_OnRtdxEnabledDelegate) 
                                    && ((bool)(eventSink.m_OnRtdxEnabledDelegate.Equals(eventHandler) == true)))) {
                            // Remove this eventHandler from our delegate array
                            m_aEventSinkHelpers.RemoveAt(index);

                            // Unadvise this event
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

                            // If this was our last delegate, release the connection point
                            if ((len <= 1)) {
                                // Reached only when this removal emptied the shared list, not
                                // merely because the last OnRtdxEnabled handler went away while
                                // other events still have sinks.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            // We're done, so break out of our loop
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Implementation of OnChannelDisabled for IRtdxExEvents_Event interface
        /// </summary>
        public void add_OnChannelDisabled(IRtdxExEvents_OnChannelDisabledEventHandler eventHandler) {
            // Like every add_ here, this subscribes the caller's delegate through a fresh sink
            // rather than combining it into one existing delegate.
            System.Threading.Monitor.Enter(this);
            try {
                // Init
                if ((m_ConnectionPoint == null)) {
                    Init();
                }

                // Create a new instance of our event sink helper class
                // NOTE: Can't create more than one event sink per event 
                // interface per source object.
                IRtdxExEvents_SinkHelper eventSink = new IRtdxExEvents_SinkHelper();

                // Call Advise on our event sink helper
                int cookie = 0;
                // Advise registers the sink with the connection point obtained by Init; the sink's
                // delegate is set only after Advise returns, so the list never holds a sink whose
                // Advise failed.
                m_ConnectionPoint.Advise(eventSink, out cookie);

                // Save the return cookie
                eventSink.m_dwCookie = cookie;

                // Save the eventHandler delegate
                eventSink.m_OnChannelDisabledDelegate = eventHandler;

                // Add this eventSink to our array-Can't add more than one event sink per 
                // event interface per source object.
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Implementation of OnChannelDisabled for IRtdxExEvents_Event interface
        /// </summary>
        public void remove_OnChannelDisabled(IRtdxExEvents_OnChannelDisabledEventHandler eventHandler) {
            // Uses the same lock as the add_ methods, so a removal never sees a sink that is
            // advised but not yet in the list.
            System.Threading.Monitor.Enter(this);
            try {
                // Locals			
                int len = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                int index;

                // Check to see whether there are any delegates registered for this event
                if ((0 < len)) {
                    // Loop over the event sink array to see if we can find our eventHandler set
                    // NOTE: we could have used the Array type, but the delegate cast is
                    // more convenient.
                    for (index = 0; (index < len); index = (index + 1)) {
                        IRtdxExEvents_SinkHelper eventSink = ((IRtdxExEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // The null check comes first because most sinks in the shared list were
                        // added for other events and leave this field null.
                        if (((null != eventSink.m_OnChannelDisabledDelegate) 
                                    && ((bool)(eventSink.m_OnChannelDisabledDelegate.Equals(eventHandler) == true)))) {
                            // Remove this eventHandler from our delegate array
                            m_aEventSinkHelpers.RemoveAt(index);

                            // Unadvise this event
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

                            // If this was our last delegate, release the connection point
                            if ((len <= 1)) {
                                // After this release the next subscription obtains a new
                                // connection point through FindConnectionPoint rather than reusing
                                // this one.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            // We're done, so break out of our loop
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Implementation of OnChannelEnabled for IRtdxExEvents_Event interface
        /// </summary>
        public void add_OnChannelEnabled(IRtdxExEvents_OnChannelEnabledEventHandler eventHandler) {
            // Each successful call adds exactly one sink to the list and one advise on the
            // connection point.
            System.Threading.Monitor.Enter(this);
            try {
                // Init
                if ((m_ConnectionPoint == null)) {
                    Init();
                }

                // Create a new instance of our event sink helper class
                // NOTE: Can't create more than one event sink per event 
                // interface per source object.
                IRtdxExEvents_SinkHelper eventSink = new IRtdxExEvents_SinkHelper();

                // Call Advise on our event sink helper
                int cookie = 0;
                // Giving each sink its own cookie lets several OnChannelEnabled handlers be
                // unadvised one at a time.
                m_ConnectionPoint.Advise(eventSink, out cookie);

                // Save the return cookie
                eventSink.m_dwCookie = cookie;

                // Save the eventHandler delegate
                eventSink.m_OnChannelEnabledDelegate = eventHandler;

                // Add this eventSink to our array-Can't add more than one event sink per 
                // event interface per source object.
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Implementation of OnChannelEnabled for IRtdxExEvents_Event interface
        /// </summary>
        public void remove_OnChannelEnabled(IRtdxExEvents_OnChannelEnabledEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                // Locals			
                int len = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                int index;

                // Check to see whether there are any delegates registered for this event
                if ((0 < len)) {
                    // Loop over the event sink array to see if we can find our eventHandler set
                    // NOTE: we could have used the Array type, but the delegate cast is
                    // more convenient.
                    for (index = 0; (index < len); index = (index + 1)) {
                        // Indexing by position works because entries stay in the order they were
                        // added; RemoveAt shifts later entries down by one.
                        IRtdxExEvents_SinkHelper eventSink = ((IRtdxExEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Example: with sinks [OnChannelEnabled h1, OnChannelEnabled h2], removing
                        // h2 skips index 0 because h1 does not equal h2, then removes index 1.
                        if (((null != eventSink.m_OnChannelEnabledDelegate) 
                                    && ((bool)(eventSink.m_OnChannelEnabledDelegate.Equals(eventHandler) == true)))) {
                            // Remove this eventHandler from our delegate array
                            m_aEventSinkHelpers.RemoveAt(index);

                            // Unadvise this event
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

                            // If this was our last delegate, release the connection point
                            if ((len <= 1)) {
                                // With len at 1 here, the removed sink was the only one left, so
                                // nothing still needs the connection point.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            // We're done, so break out of our loop
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Implementation of OnChannelClose for IRtdxExEvents_Event interface
        /// </summary>
        public void add_OnChannelClose(IRtdxExEvents_OnChannelCloseEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                // Init
                if ((m_ConnectionPoint == null)) {
                    // If the previous subscriptions were all removed, this call starts over with a
                    // fresh connection point and an empty list.
                    Init();
                }

                // Create a new instance of our event sink helper class
                // NOTE: Can't create more than one event sink per event 
                // interface per source object.
                IRtdxExEvents_SinkHelper eventSink = new IRtdxExEvents_SinkHelper();

                // Call Advise on our event sink helper
                int cookie = 0;
                // Advise is called before the sink is appended, so a failed Advise leaves the list
                // count, and with it the release rule in the remove_ methods, unaffected.
                m_ConnectionPoint.Advise(eventSink, out cookie);

                // Save the return cookie
                eventSink.m_dwCookie = cookie;

                // Save the eventHandler delegate
                eventSink.m_OnChannelCloseDelegate = eventHandler;

                // Add this eventSink to our array-Can't add more than one event sink per 
                // event interface per source object.
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Implementation of OnChannelClose for IRtdxExEvents_Event interface
        /// </summary>
        public void remove_OnChannelClose(IRtdxExEvents_OnChannelCloseEventHandler eventHandler) {
            // Only the first matching sink is removed per call, so each add_ of a handler needs
            // its own remove_.
            System.Threading.Monitor.Enter(this);
            try {
                // Locals			
                int len = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                int index;

                // Check to see whether there are any delegates registered for this event
                if ((0 < len)) {
                    // Loop over the event sink array to see if we can find our eventHandler set
                    // NOTE: we could have used the Array type, but the delegate cast is
                    // more convenient.
                    for (index = 0; (index < len); index = (index + 1)) {
                        IRtdxExEvents_SinkHelper eventSink = ((IRtdxExEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // A handler added for OnChannelOpen does not match here even if it is the
                        // same delegate, since that sink's OnChannelClose field is null.
                        if (((null != eventSink.m_OnChannelCloseDelegate) 
                                    && ((bool)(eventSink.m_OnChannelCloseDelegate.Equals(eventHandler) == true)))) {
                            // Remove this eventHandler from our delegate array
                            m_aEventSinkHelpers.RemoveAt(index);

                            // Unadvise this event
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

                            // If this was our last delegate, release the connection point
                            if ((len <= 1)) {
                                // Example: with sinks for OnChannelOpen and OnChannelClose,
                                // removing the OnChannelClose handler sees len 2, so the
                                // connection point stays for the OnChannelOpen sink.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            // We're done, so break out of our loop
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Implementation of OnChannelOpen for IRtdxExEvents_Event interface
        /// </summary>
        public void add_OnChannelOpen(IRtdxExEvents_OnChannelOpenEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                // Init
                if ((m_ConnectionPoint == null)) {
                    Init();
                }

                // Create a new instance of our event sink helper class
                // NOTE: Can't create more than one event sink per event 
                // interface per source object.
                IRtdxExEvents_SinkHelper eventSink = new IRtdxExEvents_SinkHelper();

                // Call Advise on our event sink helper
                int cookie = 0;
                // The new sink is advised on the same connection point that all other sinks of
                // this provider share.
                m_ConnectionPoint.Advise(eventSink, out cookie);

                // Save the return cookie
                eventSink.m_dwCookie = cookie;

                // Save the eventHandler delegate
                eventSink.m_OnChannelOpenDelegate = eventHandler;

                // Add this eventSink to our array-Can't add more than one event sink per 
                // event interface per source object.
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Implementation of OnChannelOpen for IRtdxExEvents_Event interface
        /// </summary>
        public void remove_OnChannelOpen(IRtdxExEvents_OnChannelOpenEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                // Locals			
                int len = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                int index;

                // Check to see whether there are any delegates registered for this event
                if ((0 < len)) {
                    // Loop over the event sink array to see if we can find our eventHandler set
                    // NOTE: we could have used the Array type, but the delegate cast is
                    // more convenient.
                    for (index = 0; (index < len); index = (index + 1)) {
                        IRtdxExEvents_SinkHelper eventSink = ((IRtdxExEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // If no sink holds an equal OnChannelOpen delegate, the loop runs to len
                        // and the method returns without unadvising anything.
                        if (((null != eventSink.m_OnChannelOpenDelegate) 
                                    && ((bool)(eventSink.m_OnChannelOpenDelegate.Equals(eventHandler) == true)))) {
                            // Remove this eventHandler from our delegate array
                            m_aEventSinkHelpers.RemoveAt(index);

                            // Unadvise this event
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

                            // If this was our last delegate, release the connection point
                            if ((len <= 1)) {
                                // Both nulls below follow the release so that the connection point
                                // and the list are either both set or both null.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            // We're done, so break out of our loop
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Constructor for the event provider object
        /// </summary>
        public IRtdxExEvents_EventProvider(object container) {
            // Only casts and stores the container; the connection point is not looked up until the
            // first add_, and an object that does not implement the container interface makes this
            // cast throw InvalidCastException.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }

        /// <summary>
        /// Only tells the garbage collector not to finalize this provider; no sink is unadvised and
        /// the connection point is not released.
        /// </summary>
        public void Dispose() {
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Class implementing the IProfPropertiesEvents_Event interface and IProfPropertiesEvents event sink
    /// </summary>
    internal sealed partial class IProfPropertiesEvents_EventProvider : IProfPropertiesEvents_Event, System.IDisposable {
        /// <summary>
        /// Private connection point container object to the connectable object
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Array of event helper objects; need to keep track of the helpers since you aren't 
        /// allowed to instantiate multiple sinks for the same event interface on the same object.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Connection point object used to Advise/Unadvise on the eventsource object
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Connection point init method; called by each method on the event interface in order to
        /// initialize object before using.
        /// </summary>
        private void Init() {
            // The same lazy lookup as the other providers, for a different source interface; here
            // it runs only from add_OnPropNodeChange.
            System.Runtime.InteropServices.UCOMIConnectionPoint tempConnectionPoint = null;
            {
                // Get the connection point using the IID for the default source interface
                System.Guid tempGuid;
                // These sixteen bytes give this provider's source interface ID, laid out for
                // Guid(byte[]) with the first three fields little-endian.
                byte[] tempByteArray = new byte[16];
                tempByteArray[0] = (byte)25;
                tempByteArray[1] = (byte)254;
                tempByteArray[2] = (byte)150;
                tempByteArray[3] = (byte)108;
                tempByteArray[4] = (byte)25;
                tempByteArray[5] = (byte)86;
                tempByteArray[6] = (byte)83;
                tempByteArray[7] = (byte)65;
                tempByteArray[8] = (byte)165;
                tempByteArray[9] = (byte)169;
                tempByteArray[10] = (byte)201;
                tempByteArray[11] = (byte)58;
                tempByteArray[12] = (byte)144;
                tempByteArray[13] = (byte)101;
                tempByteArray[14] = (byte)223;
                tempByteArray[15] = (byte)81;
                // A different ID here would make FindConnectionPoint look for another interface on
                // the same container.
                tempGuid = new System.Guid(tempByteArray);

                // The container is the object passed to the constructor; the lookup is put off
                // until this point, the first subscription.
                m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);

                m_ConnectionPoint = ((System.Runtime.InteropServices.UCOMIConnectionPoint)(tempConnectionPoint));

                // This interface has one event, so every entry in this list is a sink for
                // OnPropNodeChange.
                m_aEventSinkHelpers = new System.Collections.ArrayList();
            }
        }

        /// <summary>
        /// Implementation of OnPropNodeChange for IProfPropertiesEvents_Event interface
        /// </summary>
        public void add_OnPropNodeChange(IProfPropertiesEvents_OnPropNodeChangeEventHandler eventHandler) {
            // Locks the provider so the lazy Init and the list append happen together for this
            // single-event interface.
            System.Threading.Monitor.Enter(this);
            try {
                // Init
                if ((m_ConnectionPoint == null)) {
                    // A second handler reuses the existing connection point, because this check
                    // then finds it set.
                    Init();
                }

                // Create a new instance of our event sink helper class
                // NOTE: Can't create more than one event sink per event 
                // interface per source object.
                IProfPropertiesEvents_SinkHelper eventSink = new IProfPropertiesEvents_SinkHelper();

                // Call Advise on our event sink helper
                int cookie = 0;
                // Each OnPropNodeChange handler gets its own advised sink and cookie, so the IDE
                // holds one advise per handler.
                m_ConnectionPoint.Advise(eventSink, out cookie);

                // Save the return cookie
                eventSink.m_dwCookie = cookie;

                // Save the eventHandler delegate
                eventSink.m_OnPropNodeChangeDelegate = eventHandler;

                // Add this eventSink to our array-Can't add more than one event sink per 
                // event interface per source object.
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Implementation of OnPropNodeChange for IProfPropertiesEvents_Event interface
        /// </summary>
        public void remove_OnPropNodeChange(IProfPropertiesEvents_OnPropNodeChangeEventHandler eventHandler) {
            // Since every sink here belongs to OnPropNodeChange, len is simply the number of
            // handlers still subscribed.
            System.Threading.Monitor.Enter(this);
            try {
                // Locals			
                int len = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                int index;

                // Check to see whether there are any delegates registered for this event
                if ((0 < len)) {
                    // Loop over the event sink array to see if we can find our eventHandler set
                    // NOTE: we could have used the Array type, but the delegate cast is
                    // more convenient.
                    for (index = 0; (index < len); index = (index + 1)) {
                        IProfPropertiesEvents_SinkHelper eventSink = ((IProfPropertiesEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // The null test fails only for a sink that was given a null delegate;
                        // otherwise Equals picks the first sink holding an equal handler.
                        if (((null != eventSink.m_OnPropNodeChangeDelegate) 
                                    && ((bool)(eventSink.m_OnPropNodeChangeDelegate.Equals(eventHandler) == true)))) {
                            // Remove this eventHandler from our delegate array
                            m_aEventSinkHelpers.RemoveAt(index);

                            // Unadvise this event
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

                            // If this was our last delegate, release the connection point
                            if ((len <= 1)) {
                                // For this interface, len <= 1 means the last OnPropNodeChange
                                // handler is going away. Example: two handlers give len 2 on the
                                // first removal and len 1 on the second, which releases the
                                // connection point.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            // We're done, so break out of our loop
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Constructor for the event provider object
        /// </summary>
        public IProfPropertiesEvents_EventProvider(object container) {
            // The container is cast once and kept for the provider's lifetime; the remove_ method
            // does not release it.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }

        /// <summary>
        /// Dispose does not itself unadvise sinks or release the connection point; it only tells the
        /// garbage collector not to finalize this provider.
        /// </summary>
        public void Dispose() {
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Class implementing the ICodeComposerAppEvents_Event interface and ICodeComposerAppEvents event sink
    /// </summary>
    internal sealed partial class ICodeComposerAppEvents_EventProvider : ICodeComposerAppEvents_Event, System.IDisposable {
        /// <summary>
        /// Private connection point container object to the connectable object
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Array of event helper objects; need to keep track of the helpers since you aren't 
        /// allowed to instantiate multiple sinks for the same event interface on the same object.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Connection point object used to Advise/Unadvise on the eventsource object
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Connection point init method; called by each method on the event interface in order to
        /// initialize object before using.
        /// </summary>
        private void Init() {
            // Lazy lookup for the application event interface, which is shared by the workspace
            // open, workspace close, startup and exit events.
            System.Runtime.InteropServices.UCOMIConnectionPoint tempConnectionPoint = null;
            {
                // Get the connection point using the IID for the default source interface
                System.Guid tempGuid;
                // The same 16-byte Guid layout as in the other providers, here with the ID of the
                // application event interface.
                byte[] tempByteArray = new byte[16];
                tempByteArray[0] = (byte)32;
                tempByteArray[1] = (byte)157;
                tempByteArray[2] = (byte)41;
                tempByteArray[3] = (byte)252;
                tempByteArray[4] = (byte)192;
                tempByteArray[5] = (byte)221;
                tempByteArray[6] = (byte)209;
                tempByteArray[7] = (byte)17;
                tempByteArray[8] = (byte)183;
                tempByteArray[9] = (byte)145;
                tempByteArray[10] = (byte)0;
                tempByteArray[11] = (byte)0;
                tempByteArray[12] = (byte)180;
                tempByteArray[13] = (byte)62;
                tempByteArray[14] = (byte)78;
                tempByteArray[15] = (byte)226;
                tempGuid = new System.Guid(tempByteArray);

                // One connection point serves all four application events of this provider.
                m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);

                m_ConnectionPoint = ((System.Runtime.InteropServices.UCOMIConnectionPoint)(tempConnectionPoint));

                // The list is created only here and cleared only together with m_ConnectionPoint,
                // so it exists exactly while the connection point is set.
                m_aEventSinkHelpers = new System.Collections.ArrayList();
            }
        }

        /// <summary>
        /// Implementation of OnWorkspaceAfterOpen for ICodeComposerAppEvents_Event interface
        /// </summary>
        public void add_OnWorkspaceAfterOpen(ICodeComposerAppEvents_OnWorkspaceAfterOpenEventHandler eventHandler) {
            // Subscribing to OnWorkspaceAfterOpen takes the same lock used by the other three
            // application events.
            System.Threading.Monitor.Enter(this);
            try {
                // Init
                if ((m_ConnectionPoint == null)) {
                    // Init relies on the caller's lock, because it replaces both fields without
                    // synchronizing itself.
                    Init();
                }

                // Create a new instance of our event sink helper class
                // NOTE: Can't create more than one event sink per event 
                // interface per source object.
                ICodeComposerAppEvents_SinkHelper eventSink = new ICodeComposerAppEvents_SinkHelper();

                // Call Advise on our event sink helper
                int cookie = 0;
                // Advise returns the cookie through an out parameter; the sink's own field keeps
                // it for the Unadvise call in remove_OnWorkspaceAfterOpen.
                m_ConnectionPoint.Advise(eventSink, out cookie);

                // Save the return cookie
                eventSink.m_dwCookie = cookie;

                // Save the eventHandler delegate
                eventSink.m_OnWorkspaceAfterOpenDelegate = eventHandler;

                // Add this eventSink to our array-Can't add more than one event sink per 
                // event interface per source object.
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Implementation of OnWorkspaceAfterOpen for ICodeComposerAppEvents_Event interface
        /// </summary>
        public void remove_OnWorkspaceAfterOpen(ICodeComposerAppEvents_OnWorkspaceAfterOpenEventHandler eventHandler) {
            // An unmatched handler leaves everything unchanged, and a matched one is removed and
            // unadvised even if other sinks remain.
            System.Threading.Monitor.Enter(this);
            try {
                // Locals			
                int len = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                int index;

                // Check to see whether there are any delegates registered for this event
                if ((0 < len)) {
                    // Loop over the event sink array to see if we can find our eventHandler set
                    // NOTE: we could have used the Array type, but the delegate cast is
                    // more convenient.
                    for (index = 0; (index < len); index = (index + 1)) {
                        ICodeComposerAppEvents_SinkHelper eventSink = ((ICodeComposerAppEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Example: list [OnAppStartup sink with h, OnWorkspaceAfterOpen sink with
                        // h]; removing h here skips index 0, whose OnWorkspaceAfterOpen field is
                        // null, and removes index 1.
                        if (((null != eventSink.m_OnWorkspaceAfterOpenDelegate) 
                                    && ((bool)(eventSink.m_OnWorkspaceAfterOpenDelegate.Equals(eventHandler) == true)))) {
                            // Remove this eventHandler from our delegate array
                            m_aEventSinkHelpers.RemoveAt(index);

                            // Unadvise this event
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

                            // If this was our last delegate, release the connection point
                            if ((len <= 1)) {
                                // Released only when this was the last sink of any of the four
                                // application events.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            // We're done, so break out of our loop
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Implementation of OnWorkspaceBeforeClose for ICodeComposerAppEvents_Event interface
        /// </summary>
        public void add_OnWorkspaceBeforeClose(ICodeComposerAppEvents_OnWorkspaceBeforeCloseEventHandler eventHandler) {
            // Follows the same pattern as the other add_ methods; the before-close handler is
            // stored on its own sink.
            System.Threading.Monitor.Enter(this);
            try {
                // Init
                if ((m_ConnectionPoint == null)) {
                    Init();
                }

                // Create a new instance of our event sink helper class
                // NOTE: Can't create more than one event sink per event 
                // interface per source object.
                ICodeComposerAppEvents_SinkHelper eventSink = new ICodeComposerAppEvents_SinkHelper();

                // Call Advise on our event sink helper
                int cookie = 0;
                // If Advise throws, the exception leaves this method after the finally releases
                // the lock, and no sink is tracked.
                m_ConnectionPoint.Advise(eventSink, out cookie);

                // Save the return cookie
                eventSink.m_dwCookie = cookie;

                // Save the eventHandler delegate
                eventSink.m_OnWorkspaceBeforeCloseDelegate = eventHandler;

                // Add this eventSink to our array-Can't add more than one event sink per 
                // event interface per source object.
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Implementation of OnWorkspaceBeforeClose for ICodeComposerAppEvents_Event interface
        /// </summary>
        public void remove_OnWorkspaceBeforeClose(ICodeComposerAppEvents_OnWorkspaceBeforeCloseEventHandler eventHandler) {
            // A handler for OnWorkspaceBeforeClose is found only among sinks added through
            // add_OnWorkspaceBeforeClose.
            System.Threading.Monitor.Enter(this);
            try {
                // Locals			
                int len = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                int index;

                // Check to see whether there are any delegates registered for this event
                if ((0 < len)) {
                    // Loop over the event sink array to see if we can find our eventHandler set
                    // NOTE: we could have used the Array type, but the delegate cast is
                    // more convenient.
                    for (index = 0; (index < len); index = (index + 1)) {
                        ICodeComposerAppEvents_SinkHelper eventSink = ((ICodeComposerAppEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Delegate Equals also compares invocation lists, so a combined delegate
                        // matches only an equal combined delegate, not one of its parts.
                        if (((null != eventSink.m_OnWorkspaceBeforeCloseDelegate) 
                                    && ((bool)(eventSink.m_OnWorkspaceBeforeCloseDelegate.Equals(eventHandler) == true)))) {
                            // Remove this eventHandler from our delegate array
                            m_aEventSinkHelpers.RemoveAt(index);

                            // Unadvise this event
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

                            // If this was our last delegate, release the connection point
                            if ((len <= 1)) {
                                // Example: subscribed handlers for OnWorkspaceBeforeClose and
                                // OnAppExit give len 2 here, so removing the first keeps the
                                // connection point for the OnAppExit sink.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            // We're done, so break out of our loop
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Implementation of OnAppStartup for ICodeComposerAppEvents_Event interface
        /// </summary>
        public void add_OnAppStartup(ICodeComposerAppEvents_OnAppStartupEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                // Init
                if ((m_ConnectionPoint == null)) {
                    // The check reads m_ConnectionPoint under the lock, so two threads adding
                    // their first handlers at once cannot both run Init.
                    Init();
                }

                // Create a new instance of our event sink helper class
                // NOTE: Can't create more than one event sink per event 
                // interface per source object.
                ICodeComposerAppEvents_SinkHelper eventSink = new ICodeComposerAppEvents_SinkHelper();

                // Call Advise on our event sink helper
                int cookie = 0;
                // The startup handler's sink is advised before it is appended, which keeps every
                // list entry paired with a cookie from a successful Advise.
                m_ConnectionPoint.Advise(eventSink, out cookie);

                // Save the return cookie
                eventSink.m_dwCookie = cookie;

                // Save the eventHandler delegate
                eventSink.m_OnAppStartupDelegate = eventHandler;

                // Add this eventSink to our array-Can't add more than one event sink per 
                // event interface per source object.
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Implementation of OnAppStartup for ICodeComposerAppEvents_Event interface
        /// </summary>
        public void remove_OnAppStartup(ICodeComposerAppEvents_OnAppStartupEventHandler eventHandler) {
            System.Threading.Monitor.Enter(this);
            try {
                // Locals			
                int len = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                int index;

                // Check to see whether there are any delegates registered for this event
                if ((0 < len)) {
                    // Loop over the event sink array to see if we can find our eventHandler set
                    // NOTE: we could have used the Array type, but the delegate cast is
                    // more convenient.
                    for (index = 0; (index < len); index = (index + 1)) {
                        // Entries are cast back from object because ArrayList stores untyped
                        // references.
                        ICodeComposerAppEvents_SinkHelper eventSink = ((ICodeComposerAppEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Only the OnAppStartup field decides a match here.
                        if (((null != eventSink.m_OnAppStartupDelegate) 
                                    && ((bool)(eventSink.m_OnAppStartupDelegate.Equals(eventHandler) == true)))) {
                            // Remove this eventHandler from our delegate array
                            m_aEventSinkHelpers.RemoveAt(index);

                            // Unadvise this event
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

                            // If this was our last delegate, release the connection point
                            if ((len <= 1)) {
                                // After the last sink goes, the provider keeps only the container,
                                // and the next add_ for any application event repeats the lookup.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            // We're done, so break out of our loop
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Implementation of OnAppExit for ICodeComposerAppEvents_Event interface
        /// </summary>
        public void add_OnAppExit(ICodeComposerAppEvents_OnAppExitEventHandler eventHandler) {
            // The exit handler follows the same path: lazy Init, Advise on a new sink, store the
            // cookie and delegate, then append to the shared list.
            System.Threading.Monitor.Enter(this);
            try {
                // Init
                if ((m_ConnectionPoint == null)) {
                    Init();
                }

                // Create a new instance of our event sink helper class
                // NOTE: Can't create more than one event sink per event 
                // interface per source object.
                ICodeComposerAppEvents_SinkHelper eventSink = new ICodeComposerAppEvents_SinkHelper();

                // Call Advise on our event sink helper
                int cookie = 0;
                m_ConnectionPoint.Advise(eventSink, out cookie);

                // Save the return cookie
                eventSink.m_dwCookie = cookie;

                // Save the eventHandler delegate
                eventSink.m_OnAppExitDelegate = eventHandler;

                // Add this eventSink to our array-Can't add more than one event sink per 
                // event interface per source object.
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Implementation of OnAppExit for ICodeComposerAppEvents_Event interface
        /// </summary>
        public void remove_OnAppExit(ICodeComposerAppEvents_OnAppExitEventHandler eventHandler) {
            // Unadvise uses the cookie saved when this sink was advised, so only this handler's
            // advise is ended.
            System.Threading.Monitor.Enter(this);
            try {
                // Locals			
                int len = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                int index;

                // Check to see whether there are any delegates registered for this event
                if ((0 < len)) {
                    // Loop over the event sink array to see if we can find our eventHandler set
                    // NOTE: we could have used the Array type, but the delegate cast is
                    // more convenient.
                    for (index = 0; (index < len); index = (index + 1)) {
                        ICodeComposerAppEvents_SinkHelper eventSink = ((ICodeComposerAppEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Matching stops at the first equal OnAppExit delegate, so one call undoes
                        // exactly one add_OnAppExit.
                        if (((null != eventSink.m_OnAppExitDelegate) 
                                    && ((bool)(eventSink.m_OnAppExitDelegate.Equals(eventHandler) == true)))) {
                            // Remove this eventHandler from our delegate array
                            m_aEventSinkHelpers.RemoveAt(index);

                            // Unadvise this event
                            m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);

                            // If this was our last delegate, release the connection point
                            if ((len <= 1)) {
                                // len is the count taken before RemoveAt; a value of 1 means this
                                // exit sink was the only one left for the whole interface.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            // We're done, so break out of our loop
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Constructor for the event provider object
        /// </summary>
        public ICodeComposerAppEvents_EventProvider(object container) {
            // Stores the container for this provider's later lookups; the constructor advises
            // nothing, so no sink is registered until an add_ method runs.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }

        /// <summary>
        /// Only tells the garbage collector not to finalize this provider; no sink is unadvised and
        /// the connection point is not released.
        /// </summary>
        public void Dispose() {
            System.GC.SuppressFinalize(this);
        }
    }
}
