/*
 * Routes COM event callbacks into managed delegates and declares a COM-imported listener class
 * whose calls go to an unmanaged object. Each sink helper implements one event interface, and
 * every callback method forwards its arguments unchanged to the delegate field stored for that
 * event, or does nothing when that field is null. The two helpers share no state; each keeps its
 * own delegates and an int cookie, and the shown code only ever sets the cookie to zero. The
 * listener class has no managed bodies: the runtime dispatches its three methods to the COM object
 * identified by the class GUID.
 */
namespace CodeComposer {
    
    
    /// <summary>
    /// ClassInterfaceType.None keeps COM from generating a class interface, so COM clients see this
    /// sink only through ISourceFileDocumentsEvents.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ISourceFileDocumentsEvents_SinkHelper : ISourceFileDocumentsEvents {
        
        /// <summary>
        /// Subscribers are attached by assigning these public fields directly; a null field means
        /// the matching callback is dropped.
        /// </summary>
        public ISourceFileDocumentsEvents_OnFileSavedEventHandler m_OnFileSavedDelegate;
        
        public ISourceFileDocumentsEvents_OnFileNewEventHandler m_OnFileNewDelegate;
        
        public ISourceFileDocumentsEvents_OnFileBeforeCloseEventHandler m_OnFileBeforeCloseDelegate;
        
        public ISourceFileDocumentsEvents_OnFileOpenedEventHandler m_OnFileOpenedDelegate;
        
        /// <summary>
        /// Cookie for this sink; the shown code only zeroes it in the constructor and never reads
        /// it.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Passes the document object through as received, with no type check; with no delegate
        /// set, the event source gets a normal return and no error.
        /// </summary>
        public void OnFileSaved(object document) {
            if ((this.m_OnFileSavedDelegate != null)) {
                this.m_OnFileSavedDelegate(document);
            }
            else {
                return;
            }
        }
        
        public void OnFileNew(object document) {
            if ((this.m_OnFileNewDelegate != null)) {
                this.m_OnFileNewDelegate(document);
            }
            else {
                return;
            }
        }
        
        public void OnFileBeforeClose(object document) {
            if ((this.m_OnFileBeforeCloseDelegate != null)) {
                this.m_OnFileBeforeCloseDelegate(document);
            }
            else {
                return;
            }
        }
        
        public void OnFileOpened(object document) {
            if ((this.m_OnFileOpenedDelegate != null)) {
                this.m_OnFileOpenedDelegate(document);
            }
            else {
                return;
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly can create a sink; it starts with every delegate
        /// null, so all four callbacks are no-ops until one is assigned.
        /// </summary>
        internal ISourceFileDocumentsEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnFileSavedDelegate = null;
            this.m_OnFileNewDelegate = null;
            this.m_OnFileBeforeCloseDelegate = null;
            this.m_OnFileOpenedDelegate = null;
        }
    }
    
    /// <summary>
    /// Same forwarding pattern as the document sink, over seven RTDX events: three carry only an
    /// int, four also carry a channel object by reference.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IRtdxEvents_SinkHelper : IRtdxEvents {
        
        public IRtdxEvents_OnRtdxConfiguredEventHandler m_OnRtdxConfiguredDelegate;
        
        public IRtdxEvents_OnRtdxDisabledOldEventHandler m_OnRtdxDisabledOldDelegate;
        
        public IRtdxEvents_OnRtdxEnabledOldEventHandler m_OnRtdxEnabledOldDelegate;
        
        public IRtdxEvents_OnChannelDisabledOldEventHandler m_OnChannelDisabledOldDelegate;
        
        public IRtdxEvents_OnChannelEnabledOldEventHandler m_OnChannelEnabledOldDelegate;
        
        public IRtdxEvents_OnChannelCloseOldEventHandler m_OnChannelCloseOldDelegate;
        
        public IRtdxEvents_OnChannelOpenOldEventHandler m_OnChannelOpenOldDelegate;
        
        /// <summary>
        /// Zeroed in the constructor and not otherwise used in the shown code.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The int is forwarded untouched; this method gives it no meaning.
        /// </summary>
        public void OnRtdxConfigured(int value) {
            if ((this.m_OnRtdxConfiguredDelegate != null)) {
                this.m_OnRtdxConfiguredDelegate(value);
            }
            else {
                return;
            }
        }
        
        public void OnRtdxDisabledOld(int value) {
            if ((this.m_OnRtdxDisabledOldDelegate != null)) {
                this.m_OnRtdxDisabledOldDelegate(value);
            }
            else {
                return;
            }
        }
        
        public void OnRtdxEnabledOld(int value) {
            if ((this.m_OnRtdxEnabledOldDelegate != null)) {
                this.m_OnRtdxEnabledOldDelegate(value);
            }
            else {
                return;
            }
        }
        
        /// <summary>
        /// Because channel is passed by ref through to the delegate, a handler that assigns a new
        /// object to it changes the reference seen by whoever raised the event.
        /// </summary>
        public void OnChannelDisabledOld(ref object channel, int value) {
            if ((this.m_OnChannelDisabledOldDelegate != null)) {
                this.m_OnChannelDisabledOldDelegate(ref channel, value);
            }
            else {
                return;
            }
        }
        
        public void OnChannelEnabledOld(ref object channel, int value) {
            if ((this.m_OnChannelEnabledOldDelegate != null)) {
                this.m_OnChannelEnabledOldDelegate(ref channel, value);
            }
            else {
                return;
            }
        }
        
        public void OnChannelCloseOld(ref object channel, int value) {
            if ((this.m_OnChannelCloseOldDelegate != null)) {
                this.m_OnChannelCloseOldDelegate(ref channel, value);
            }
            else {
                return;
            }
        }
        
        public void OnChannelOpenOld(ref object channel, int value) {
            if ((this.m_OnChannelOpenOldDelegate != null)) {
                this.m_OnChannelOpenOldDelegate(ref channel, value);
            }
            else {
                return;
            }
        }
        
        /// <summary>
        /// Starts with all seven delegates null and the cookie at zero, so events received before
        /// any assignment are ignored.
        /// </summary>
        internal IRtdxEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnRtdxConfiguredDelegate = null;
            this.m_OnRtdxDisabledOldDelegate = null;
            this.m_OnRtdxEnabledOldDelegate = null;
            this.m_OnChannelDisabledOldDelegate = null;
            this.m_OnChannelEnabledOldDelegate = null;
            this.m_OnChannelCloseOldDelegate = null;
            this.m_OnChannelOpenOldDelegate = null;
        }
    }
    
    /// <summary>
    /// ComImport with this GUID makes the runtime create and bind to the registered COM class
    /// instead of a managed object; FCanCreate marks the class as creatable.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("ADBCDB37-3C70-11D4-8120-0001023B96BF")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ActiveDocumentChangeListenerClass : IActiveDocumentChangeListener, ActiveDocumentChangeListener {
        
        /// <summary>
        /// InternalCall with extern means the runtime supplies the body by forwarding to the COM
        /// object; the verdict comes back through the out int, and the file list is marshalled as a
        /// BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void BeforeChange(out int bResult, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strAffectedFiles);

        
        /// <summary>
        /// Same dispatch as BeforeChange, with the file list passed in as a BSTR and no result
        /// returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void AfterChange([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strAffectedFiles);

        
        /// <summary>
        /// The modified flag is an int rather than a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void SetModified([System.Runtime.InteropServices.InAttribute()] int bModified);
    }
}
