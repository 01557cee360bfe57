/*
 * Declares the managed interop types for an ActiveX viewer control: a creatable class, its
 * dispatch interface, an event sink, an event provider and a window-handle interface. A caller
 * creates CacheTagRAMViewerClass and calls its methods, which go to the native control by dispatch
 * ID. For events, the provider casts the control to a connection point container. It then finds
 * the connection point for the events interface and keeps a list of sink helpers.
 */
namespace CACHETAGRAMVIEWERLib
  {
    /// <summary>
    /// With ClassInterfaceType value 0, no class interface is generated, so COM sees this object
    /// only through _DCacheTagRAMViewerEvents.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute((global::System.Runtime.InteropServices.ClassInterfaceType) 0)]
    public sealed class _DCacheTagRAMViewerEvents_SinkHelper : _DCacheTagRAMViewerEvents
    {
      /// <summary>
      /// Public so code outside the class can read and store it; the constructor starts it at zero.
      /// </summary>
      public int m_dwCookie;

      internal _DCacheTagRAMViewerEvents_SinkHelper()
      {
        this.m_dwCookie = 0;
      }
    }

    /// <summary>
    /// Links the control's connection point to managed sinks; the constructor stores only the
    /// container, and the connection point and sink list are set later by Init.
    /// </summary>
    internal sealed class _DCacheTagRAMViewerEvents_EventProvider : _DCacheTagRAMViewerEvents_Event, global::System.IDisposable
    {
      /// <summary>
      /// Holds the control object cast in the constructor, which FindConnectionPoint is called on.
      /// </summary>
      private global::System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
      /// <summary>
      /// Holds the sink helpers; it is null until Init runs.
      /// </summary>
      private global::System.Collections.ArrayList m_aEventSinkHelpers;
      private global::System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

      /// <summary>
      /// Looks up the connection point by the events interface ID, then creates an empty sink list.
      /// </summary>
      private void Init()
      {
        global::System.Runtime.InteropServices.UCOMIConnectionPoint connectionPoint;
        // The sixteen bytes form the events interface ID that the connection point is looked up
        // by.
        global::System.Guid eventsGuid = new global::System.Guid(new byte[16]
        {
          62,
          136,
          167,
          186,
          228,
          239,
          214,
          67,
          139,
          75,
          217,
          22,
          233,
          57,
          247,
          235
        });
        // If the container has no connection point for this ID, the COM call fails and the rest of
        // Init does not run.
        this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
        this.m_ConnectionPoint = connectionPoint;
        this.m_aEventSinkHelpers = new global::System.Collections.ArrayList();
      }

      /// <summary>
      /// The cast happens at once, so a container without IConnectionPointContainer throws
      /// InvalidCastException here, not later.
      /// </summary>
      public _DCacheTagRAMViewerEvents_EventProvider(object container)
      {
        this.m_ConnectionPointContainer = (global::System.Runtime.InteropServices.UCOMIConnectionPointContainer) container;
      }

      public void Dispose()
      {
        typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
        // Stops the garbage collector from running the finalizer again once Dispose has run.
        global::System.GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// ComImport with this Guid makes new CacheTagRAMViewerClass() create the native control, and
    /// ComSourceInterfaces names its event interface in a null-terminated list.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType((short) 34)]
    [global::System.Runtime.InteropServices.ComSourceInterfaces("CACHETAGRAMVIEWERLib._DCacheTagRAMViewerEvents\0\0")]
    [global::System.Runtime.InteropServices.Guid("7D941C2A-3670-46D9-8B40-E969139D1250")]
    [global::System.Runtime.InteropServices.ClassInterface((short) 0)]
    public class CacheTagRAMViewerClass : _DCacheTagRAMViewer, CacheTagRAMViewer, _DCacheTagRAMViewerEvents_Event
    {
      [global::System.Runtime.InteropServices.DispId(1)]
      public virtual extern string Title { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
      /// <summary>
      /// The return value is marshalled as IUnknown, so the caller gets a runtime callable wrapper
      /// around the native object, not a copy of its data.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [global::System.Runtime.InteropServices.DispId(8)]
      [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
      public virtual extern object GetSelectedObject();

      /// <summary>
      /// The argument is marshalled as a VARIANT, so the caller may pass any object that can be
      /// converted to one.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [global::System.Runtime.InteropServices.DispId(9)]
      public virtual extern void SetSelelectedObject([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object obj);

      /// <summary>
      /// The index is a 16-bit value; it picks which context menu entry the control runs.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [global::System.Runtime.InteropServices.DispId(10)]
      public virtual extern void OnContextMenuCommand(short index);

      /// <summary>
      /// SpecialName marks this as the getter of the indexed ContextMenuName property, and the BSTR
      /// it returns becomes a managed string.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Runtime.InteropServices.DispId(12)]
      [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
      public virtual extern string get_ContextMenuName(short index);

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [global::System.Runtime.InteropServices.DispId(-552)]
      public virtual extern void AboutBox();
    }

    /// <summary>
    /// InterfaceType value 1 means calls go through the vtable of an IUnknown-based interface, not
    /// through IDispatch.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.InterfaceType((short) 1)]
    [global::System.Runtime.InteropServices.Guid("458AB8A2-A1EA-4D7B-8EBE-DEE5D3D9442C")]
    public interface IWin32Window
    {
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      int get_Handle();
    }

    /// <summary>
    /// InterfaceType value 2 makes this a pure dispatch interface, so every call is made by the
    /// DispId on each member; these match the ones on CacheTagRAMViewerClass.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.InterfaceType((short) 2)]
    [global::System.Runtime.InteropServices.Guid("B4751399-67E4-465F-8AAF-28EA94EB8300")]
    [global::System.Runtime.InteropServices.TypeLibType((short) 4112)]
    public interface _DCacheTagRAMViewer
    {
      [global::System.Runtime.InteropServices.DispId(1)]
      string Title { get; set; }
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [global::System.Runtime.InteropServices.DispId(8)]
      [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
      object GetSelectedObject();

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [global::System.Runtime.InteropServices.DispId(9)]
      void SetSelelectedObject([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object obj);

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [global::System.Runtime.InteropServices.DispId(10)]
      void OnContextMenuCommand(short index);

      /// <summary>
      /// Dispatch ID 12 is the same one the class uses for this getter; the two must agree or the
      /// call goes to a different member.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Runtime.InteropServices.DispId(12)]
      [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
      string get_ContextMenuName(short index);

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [global::System.Runtime.InteropServices.DispId(-552)]
      void AboutBox();
    }
  }
