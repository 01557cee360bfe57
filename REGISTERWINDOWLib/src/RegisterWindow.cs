/*
 * Declares the COM interop types that let managed code create a register-view control, call it,
 * and receive its events. RegisterWindowClass is a creatable COM class. Each extern method has no
 * managed body: the runtime forwards the call to the underlying COM object through
 * _DRegisterWindow, matching the method by its DispId. The event provider casts the control to a
 * connection point container. Its Init method finds the connection point for the events interface
 * and sets up the list that holds sink helpers. Each sink helper keeps the cookie that identifies
 * its connection.
 */
namespace REGISTERWINDOWLib
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because the class is ComImport and FCanCreate, `new RegisterWindowClass()` creates the COM
    /// object from this GUID. The ComSourceInterfaces string is a null-separated list of event
    /// interface names and ends with two nulls. With ClassInterface None, no class interface is
    /// generated for this type.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("REGISTERWINDOWLib._DRegisterWindowEvents\0\0"), Guid("36DE5CBD-FEC8-478B-AA74-D4DD4CEAB71E")]
    public class RegisterWindowClass : _DRegisterWindow, RegisterWindow, _DRegisterWindowEvents_Event
    {
        [DispId(1)]
        public virtual extern int TargetFamilyId { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2)]
        public virtual extern int TargetSubFamilyId { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(3)]
        public virtual extern string WindowTitle { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(17)]
        public virtual extern sbyte MemoryRequestEmpty { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(18)]
        public virtual extern sbyte RegisterRequestEmpty { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(19)]
        public virtual extern sbyte GELRegisterRequestEmpty { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Each DispId here must equal the DispId of the same member on _DRegisterWindow, because
        /// calls are resolved by DispId and not by name or position.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetSelectedObject();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void OnContextMenuCommand(short index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern int ContextMenuFlags(short index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ContextMenuName(short index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern sbyte TargetConnectionStatus();
        /// <summary>
        /// Address and length are signed 32-bit. An address above 0x7FFFFFFF must be passed as a
        /// negative value; for example, 0x80000000 is passed as unchecked((int)0x80000000), which
        /// is -2147483648.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void RequestMemoryRead(int address, int length, short page);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void RequestRegisterRead([MarshalAs(UnmanagedType.BStr)] string name, short page);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern void RequestMemoryWrite(int address, int length, short page, int value);
        /// <summary>
        /// DispIds mix hex and decimal but form one numbering. 0x10 is 16, 0x18 to 0x1b are 24 to
        /// 27, 0x1d is 29, and the next member uses 30. Numbers in the gaps are not used here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void RequestRegisterWrite([MarshalAs(UnmanagedType.BStr)] string name, short page, int value);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x18)]
        public virtual extern void OpenMemoryWindow(int address, short page);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x19)]
        public virtual extern void OpenMemoryWindowByValue([MarshalAs(UnmanagedType.BStr)] string reg, short page);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1a)]
        public virtual extern void GELRequestRegisterRead([MarshalAs(UnmanagedType.BStr)] string reg);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1b)]
        public virtual extern void GELRequestRegisterWrite([MarshalAs(UnmanagedType.BStr)] string reg, [MarshalAs(UnmanagedType.BStr)] string value);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1d)]
        public virtual extern int ShowRegisterGroup([MarshalAs(UnmanagedType.BStr)] string group_name);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(30)]
        public virtual extern int ShowRegisterGroupWithID([MarshalAs(UnmanagedType.BStr)] string group_name, [MarshalAs(UnmanagedType.BStr)] string register_id);
        /// <summary>
        /// -552 is the standard OLE dispatch ID for a control's About box.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        public virtual extern void AboutBox();
    }

    /// <summary>
    /// The sink helper implements the events interface so it can be handed to the connection point.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DRegisterWindowEvents_SinkHelper : _DRegisterWindowEvents
    {
        /// <summary>
        /// Starts at 0 and holds the cookie that identifies this sink's connection to the
        /// connection point.
        /// </summary>
        public int m_dwCookie;

        internal _DRegisterWindowEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    /// <summary>
    /// The provider stores the container at construction. The connection point and the sink list
    /// stay null until Init runs.
    /// </summary>
    internal sealed class _DRegisterWindowEvents_EventProvider : _DRegisterWindowEvents_Event, IDisposable
    {
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            UCOMIConnectionPoint point = null;
            // The Guid(byte[]) constructor needs exactly 16 bytes, or it throws ArgumentException.
            // These bytes form the IID of the events interface to look up.
            byte[] iidBytes = new byte[] { 177, 88, 85, 238, 163, 194, 176, 68, 171, 172, 247, 10, 179, 188, 129, 45 };
            Guid refiid = new Guid(iidBytes);
            // A failing HRESULT from FindConnectionPoint surfaces as an exception, which leaves
            // m_ConnectionPoint and the sink list unset.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref refiid, out point);
            this.m_ConnectionPoint = point;
            // The list of sink helpers is created only here, so it is null until Init has run.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public _DRegisterWindowEvents_EventProvider(object A_0)
        {
            // The cast throws InvalidCastException if the object passed in does not implement
            // UCOMIConnectionPointContainer.
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) A_0;
        }

        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// The interface is declared with an IUnknown-based layout, so slot order matters: get_Handle
    /// is the first vtable entry after the three IUnknown methods. Reordering or inserting members
    /// would call the wrong slot.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("458AB8A2-A1EA-4D7B-8EBE-DEE5D3D9442C")]
    public interface IWin32Window
    {
        /// <summary>
        /// The handle is returned as a 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_Handle();
    }

    /// <summary>
    /// This interface derives from IDispatch, so every call goes through IDispatch::Invoke using
    /// the member's DispId. The order of members does not matter, but each DispId must match the
    /// control's.
    /// </summary>
    [Guid("F2926050-F9F9-48D1-87C3-F31B56422EAC"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _DRegisterWindow
    {
        [DispId(1)]
        int TargetFamilyId { get; }
        [DispId(2)]
        int TargetSubFamilyId { get; }
        [DispId(3)]
        string WindowTitle { get; set; }
        [DispId(17)]
        sbyte MemoryRequestEmpty { get; }
        [DispId(18)]
        sbyte RegisterRequestEmpty { get; }
        [DispId(19)]
        sbyte GELRegisterRequestEmpty { get; }
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetSelectedObject();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(7)]
        void OnContextMenuCommand(short index);
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ContextMenuFlags(short index);
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ContextMenuName(short index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12)]
        sbyte TargetConnectionStatus();
        [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RequestMemoryRead(int address, int length, short page);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(14)]
        void RequestRegisterRead([MarshalAs(UnmanagedType.BStr)] string name, short page);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(15)]
        void RequestMemoryWrite(int address, int length, short page, int value);
        [DispId(0x10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RequestRegisterWrite([MarshalAs(UnmanagedType.BStr)] string name, short page, int value);
        [DispId(0x18), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OpenMemoryWindow(int address, short page);
        [DispId(0x19), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OpenMemoryWindowByValue([MarshalAs(UnmanagedType.BStr)] string reg, short page);
        [DispId(0x1a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GELRequestRegisterRead([MarshalAs(UnmanagedType.BStr)] string reg);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1b)]
        void GELRequestRegisterWrite([MarshalAs(UnmanagedType.BStr)] string reg, [MarshalAs(UnmanagedType.BStr)] string value);
        [DispId(0x1d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ShowRegisterGroup([MarshalAs(UnmanagedType.BStr)] string group_name);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(30)]
        int ShowRegisterGroupWithID([MarshalAs(UnmanagedType.BStr)] string group_name, [MarshalAs(UnmanagedType.BStr)] string register_id);
        [DispId(-552), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AboutBox();
    }
}
