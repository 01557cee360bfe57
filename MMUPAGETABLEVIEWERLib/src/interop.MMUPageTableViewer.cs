/*
 * Wraps a native ActiveX control for managed callers. MMUPageTableViewerClass is the creatable
 * control, and its calls reach the native object through the dispatch interface
 * _DMMUPageTableViewer, whose members carry the same dispatch IDs. Events flow the other way: the
 * event provider holds the control's connection point container, looks up the connection point for
 * the event interface, and keeps a list of sink helpers that each carry one connection cookie. The
 * provider's constructor only stores the container, so Init must run before the connection point
 * or the sink list is used.
 */
namespace MMUPAGETABLEVIEWERLib {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    /// <summary>
    /// With no class interface generated, COM sees this sink only through the event interface it
    /// implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DMMUPageTableViewerEvents_SinkHelper : _DMMUPageTableViewerEvents {
        // Cookie to this event
        public int m_dwCookie;
        
        internal _DMMUPageTableViewerEvents_SinkHelper() {
            // A new sink starts with cookie zero. The internal constructor means only this
            // assembly creates sinks.
            m_dwCookie = 0;
        }
    }
    
    /// <summary>
    /// An event provider converts native events into .NET events.
    /// User code registers for events by adding delegates to the public
    /// events and the event provider ensures that delegates are called
    /// when the native event fires.
    /// </summary>
    internal sealed partial class _DMMUPageTableViewerEvents_EventProvider : _DMMUPageTableViewerEvents_Event, IDisposable {
        // The native COM connection point container.
        UCOMIConnectionPointContainer m_ConnectionPointContainer;
        // Array of event sink helpers - each sink helper handles
        // connections from one native connection point to multiple managed
        // delegates.
        System.Collections.ArrayList m_aEventSinkHelpers;
        // The connection point for this event interface.
        UCOMIConnectionPoint m_ConnectionPoint;
        private void Init () {
            // FindConnectionPoint fills this out parameter with the connection point it finds for
            // the requested interface.
            UCOMIConnectionPoint tmp = null;
            Guid g;
            // These 16 bytes form the ID of the event interface to look up. Guid(byte[]) needs
            // exactly 16 bytes and reads its first three fields little-endian.
            byte[] tmp2 = new byte[16];
            tmp2[0] = 195;
            tmp2[1] = 236;
            tmp2[2] = 77;
            tmp2[3] = 115;
            tmp2[4] = 59;
            tmp2[5] = 190;
            tmp2[6] = 167;
            tmp2[7] = 72;
            tmp2[8] = 133;
            tmp2[9] = 69;
            tmp2[10] = 62;
            tmp2[11] = 102;
            tmp2[12] = 99;
            tmp2[13] = 149;
            tmp2[14] = 31;
            tmp2[15] = 144;
            g = new Guid(tmp2);
            // Asks the container for the connection point of that event interface. The point comes
            // back in tmp, and a failing lookup surfaces as an exception.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            // Native connection point
            m_ConnectionPoint = ((UCOMIConnectionPoint)(tmp));
            // The sink list is created empty only here, so it stays null until Init has run.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public _DMMUPageTableViewerEvents_EventProvider (object source) {
            // Casting a COM object to the container interface queries it for that interface and
            // throws InvalidCastException if the object lacks it. Init is not called here.
            m_ConnectionPointContainer = ((UCOMIConnectionPointContainer)(source));
        }
        
        /// <summary>
        /// Release the native COM objects that the event provider is holding.
        /// </summary>
        public void Dispose () {
            // Runs the release first. SuppressFinalize then stops the garbage collector from
            // running the finalizer again for this object.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// An IUnknown-based interface is called through its vtable, so its method order must match the
    /// native layout. get_Handle returns its value as an int.
    /// </summary>
    [ComImport()]
    [InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [GuidAttribute("458AB8A2-A1EA-4D7B-8EBE-DEE5D3D9442C")]
    public interface IWin32Window {
        // Methods
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int get_Handle ();
    }
    
    /// <summary>
    /// 'MMUPageTableViewerClass' is the C# class that represents the
    /// coclass 'MMUPageTableViewer'.
    /// All functionality of the COM coclass is exposed on the 
    /// 'MMUPageTableViewerClass' class as methods. 
    /// In addition this
    /// class exposes the source interface(s) implemented by the 
    /// coclass as events.
    /// </summary>
    [ComImport()]
    [TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    [GuidAttribute("FD88BAEB-425F-4064-A913-2851A358041F")]
    [ComSourceInterfacesAttribute("MMUPAGETABLEVIEWERLib._DMMUPageTableViewerEvents\0\0")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class MMUPageTableViewerClass : _DMMUPageTableViewer, MMUPageTableViewer, _DMMUPageTableViewerEvents_Event {
        
        
        /// <summary>
        /// Dispatch ID 8 matches the same member on _DMMUPageTableViewer. The native IUnknown
        /// pointer that comes back is wrapped in a managed object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetSelectedObject();
        
        /// <summary>
        /// The argument is marshaled as a VARIANT, so any value a VARIANT can hold may be passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetSelelectedObject([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object obj);

        /// <summary>
        /// The index is a 16-bit short and is handed to the control unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void OnContextMenuCommand(short index);

        /// <summary>
        /// The returned BSTR is converted into a managed string. The index is the same short kind
        /// that OnContextMenuCommand takes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string get_ContextMenuName(short index);

        /// <summary>
        /// -552 is the standard dispatch ID that OLE controls use for their about box.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AboutBox();
    }
    
    /// <summary>
    /// Calls on this interface go through IDispatch by dispatch ID. The IDs, not the member order,
    /// must therefore match the control.
    /// </summary>
    [ComImport()]
    [InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [GuidAttribute("A997B705-46F4-4100-A3C7-74E5C0EE32B1")]
    public interface _DMMUPageTableViewer {
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        object GetSelectedObject();
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetSelelectedObject([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object obj);
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnContextMenuCommand(short index);
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        string get_ContextMenuName(short index);
        
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AboutBox();
    }
}
