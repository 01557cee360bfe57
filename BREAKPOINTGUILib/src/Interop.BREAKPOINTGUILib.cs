/*
 * Declares the COM interop surface for a debugger's breakpoint control: the control's coclass, its
 * dispatch interface, two IUnknown-based interfaces and the event plumbing. The runtime routes
 * calls on BreakpointGUIClass and _DBreakpointGUI to the native control, matched by dispatch ID,
 * and marshals strings as BSTRs. _DBreakpointGUIEvents_EventProvider treats the control's object
 * as a connection-point container. Once Init has run, it holds the event connection point and a
 * list of sink helpers. Each _DBreakpointGUIEvents_SinkHelper carries the cookie of one
 * connection, which stays zero until something sets it.
 */
namespace BREAKPOINTGUILib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Collections;

    /// <summary>
    /// An IUnknown-based interface reached through QueryInterface by the Guid below, so that Guid
    /// must match the native interface exactly. Its methods are bound in vtable order, so
    /// declaration order matters as much as signatures.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("ECFDD53B-308D-4421-81E5-BA396DDE7A31")]
    public interface IBreakpointUI
    {
        /// <summary>
        /// The expression crosses as a BSTR; the method returns nothing, so any result has to come
        /// back through other calls or events.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void EvaluateLocationHelper([MarshalAs(UnmanagedType.BStr)] string expression);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ModifyBreakpointWithPE([MarshalAs(UnmanagedType.IUnknown), In] object pBreakpoint);
        /// <summary>
        /// The size comes back through the out parameter rather than a return value, which differs
        /// from GetAddrSizeInBits on the control.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetAddressSize(short page, out int address_size);
    }

    /// <summary>
    /// Another vtable-bound interface; get_Handle returns the handle as a 32-bit int.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("458AB8A2-A1EA-4D7B-8EBE-DEE5D3D9442C")]
    public interface IWin32Window
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int get_Handle();
    }

    /// <summary>
    /// ClassInterfaceType.None means COM clients see only the implemented event interface and no
    /// generated class interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DBreakpointGUIEvents_SinkHelper : _DBreakpointGUIEvents
    {
        /// <summary>
        /// Connection cookie for this sink; zero means no connection has been recorded.
        /// </summary>
        public int m_dwCookie;
        internal _DBreakpointGUIEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    /// <summary>
    /// ComSourceInterfaces takes a null-separated list ending in a double null, naming here the
    /// single event interface the control fires. FControl plus FCanCreate mark the coclass as a
    /// creatable control, so new BreakpointGUIClass() activates the native object by its Guid.
    /// </summary>
    [ComSourceInterfaces("BREAKPOINTGUILib._DBreakpointGUIEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FControl | TypeLibTypeFlags.FCanCreate), Guid("AC074BC2-5BE7-45A1-ADEA-8D8124B3D69E")]
    [ComImport]
    public class BreakpointGUIClass : _DBreakpointGUI, BreakpointGUI, _DBreakpointGUIEvents_Event
    {
        /// <summary>
        /// All members are extern with InternalCall, so the runtime forwards each call to the COM
        /// object. PreserveSig hands back the native return value as declared instead of turning an
        /// HRESULT into an exception.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void OnContextMenuCommand(short __MIDL_0014);
        /// <summary>
        /// SpecialName marks this as an accessor-style member for the ContextMenuName property
        /// indexed by a short.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), SpecialName, DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ContextMenuName(short index);
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(10)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetSelectedObject();
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern int TargetConnected();
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void EvaluateCExpr([MarshalAs(UnmanagedType.BStr)] string expr);
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void OpenDisassemblyWindow(int address);
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern int OpenSourceWindow([MarshalAs(UnmanagedType.BStr)] string file, int line);
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern void OpenMemoryWindow(int address, short page);
        /// <summary>
        /// Dispatch IDs run contiguously from 12 (EvaluateCExpr) to 0x18 = 24 (GetMemoryPageName).
        /// Here 0x10 is 16.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern short GetAddrSizeInBits(short page);
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x11)]
        public virtual extern void OutputMsg([MarshalAs(UnmanagedType.BStr)] string msg, ushort error);
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x12)]
        public virtual extern void EvaluateLocation([MarshalAs(UnmanagedType.BStr)] string expression);
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x13)]
        public virtual extern int GetTargetFamilyId();
        /// <summary>
        /// 20 is written in decimal and equals 0x14, keeping the sequence between 0x13 and 0x15
        /// unbroken.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern int GetTargetSubFamilyId();
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x15)]
        public virtual extern int GetTargetRev();
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x16)]
        public virtual extern short GetTargetType();
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x17)]
        public virtual extern short GetNumMemoryPage();
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x18)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetMemoryPageName(short page);
        /// <summary>
        /// -552 is the standard stock dispatch ID reserved for AboutBox.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        public virtual extern void AboutBox();
    }

    /// <summary>
    /// Wraps the control's connection-point container to manage event sinks; disposable so the
    /// connection can be torn down deterministically.
    /// </summary>
    internal sealed class _DBreakpointGUIEvents_EventProvider : _DBreakpointGUIEvents_Event, IDisposable
    {
        // Fields
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Sink helpers for this provider; null until Init runs.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point for the event interface; null until Init runs.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;

        // Methods
        private void Init()
        {
            // Looks up the event connection point by interface ID and prepares an empty sink list.
            // The constructor does not call this, so it must run before either field is used.
            UCOMIConnectionPoint ppCP = null;
            // The interface ID is built from a 16-byte array in Guid's byte layout.
            Guid riid = new Guid(new byte[] { 
                0x6d, 0xea, 0x2c, 0x3b, 30, 170, 0x40, 0x48, 0x97, 0xb1, 160, 0x47, 0x47, 0x9a, 0xb2, 0xb2
             });
            // Without PreserveSig on this interop method, a failed lookup surfaces as an
            // exception, and the assignments below do not run.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = (UCOMIConnectionPoint)ppCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Only stores the container; the cast throws InvalidCastException if the object is not a
        /// connection-point container.
        /// </summary>
        public _DBreakpointGUIEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
        }

        /// <summary>
        /// Runs the Finalize cleanup directly, then SuppressFinalize keeps the garbage collector
        /// from running it a second time.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// Dispatch-only interface: calls go through IDispatch.Invoke by DispId, so each ID must match
    /// the control's and the class members above. FHidden keeps it out of browsers.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden), Guid("50C3DE91-B5B7-470A-86D3-9965495F1C50")]
    public interface _DBreakpointGUI
    {
        /// <summary>
        /// Each member repeats the coclass member with the same DispId and PreserveSig, so
        /// early-bound and late-bound callers reach the same native method.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(7)]
        void OnContextMenuCommand(short __MIDL_0014);
        [DispId(9), SpecialName, MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ContextMenuName(short index);
        [DispId(10), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetSelectedObject();
        [DispId(11), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int TargetConnected();
        [DispId(12), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EvaluateCExpr([MarshalAs(UnmanagedType.BStr)] string expr);
        [DispId(13), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OpenDisassemblyWindow(int address);
        [DispId(14), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int OpenSourceWindow([MarshalAs(UnmanagedType.BStr)] string file, int line);
        [DispId(15), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OpenMemoryWindow(int address, short page);
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x10)]
        short GetAddrSizeInBits(short page);
        [DispId(0x11), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OutputMsg([MarshalAs(UnmanagedType.BStr)] string msg, ushort error);
        [DispId(0x12), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EvaluateLocation([MarshalAs(UnmanagedType.BStr)] string expression);
        [DispId(0x13), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetTargetFamilyId();
        /// <summary>
        /// As on the class, decimal 20 fills the 0x14 slot.
        /// </summary>
        [DispId(20), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetTargetSubFamilyId();
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x15)]
        int GetTargetRev();
        [DispId(0x16), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short GetTargetType();
        [DispId(0x17), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short GetNumMemoryPage();
        [DispId(0x18), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMemoryPageName(short page);
        /// <summary>
        /// Stock about-box ID, identical to the class declaration.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        void AboutBox();
    }
}
