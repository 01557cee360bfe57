/*
 * Declares the managed views of a COM property-page manager, so that .NET code can create it,
 * drive its editor window and be told when that window opens or closes. PropertyPageManagerClass
 * is the creatable object, and its methods are bound by DispId through the dispatch interface
 * _DPropertyPageManager. IPropMgr is a separate vtable interface with a wider set of calls,
 * including Register and UnRegister for an IPropertyPageManagerEventCallbacks client. The event
 * provider and the sink helper serve the connection-point route, and the provider must run Init
 * before it holds a connection point or a sink list.
 */
namespace PROPERTYPAGEMANAGERLib
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is produced, so COM sees the helper only
    /// through the event interface it implements.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DPropertyPageManagerEvents_SinkHelper : PROPERTYPAGEMANAGERLib._DPropertyPageManagerEvents
    {
        
        /// <summary>
        /// Is public and starts at 0, so a fresh helper carries no connection cookie until one is
        /// stored here.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Is internal, so only code in this assembly can create sink helpers.
        /// </summary>
        internal _DPropertyPageManagerEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
    
    internal sealed partial class _DPropertyPageManagerEvents_EventProvider : PROPERTYPAGEMANAGERLib._DPropertyPageManagerEvents_Event, System.IDisposable
    {
        
        /// <summary>
        /// Is the COM object's container, stored by the constructor, and the only source Init uses
        /// to look up the event connection point.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Stays null until Init runs, and Init always replaces it with a new, empty list.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Stays null until Init runs, because the constructor stores only the container.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Must run before the connection point or the sink list is used, since neither is set
        /// anywhere else in the code shown.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.UCOMIConnectionPoint tmp = null;
            // The sixteen bytes form the interface id that is passed to FindConnectionPoint, so
            // they must stay exactly as written or the lookup will ask for the wrong interface.
            System.Guid g = new System.Guid(new byte[]{
                    152, 
                    164, 
                    118, 54, 11, 11, 163, 74, 157, 73, 72, 88, 60, 130, 83, 200});
            // Asks the container for the connection point of that interface id. With the .NET COM
            // wrappers, a failing HRESULT here surfaces as an exception, so m_ConnectionPoint and
            // the list are not set in that case.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.UCOMIConnectionPoint)(tmp));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// The cast runs a COM QueryInterface, so a container object that lacks the
        /// connection-point interface throws InvalidCastException here rather than later.
        /// </summary>
        public _DPropertyPageManagerEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Runs the finalizer logic now, then keeps the garbage collector from running it a second
        /// time.
        /// </summary>
        public void Dispose()
        {
            // Finalize is looked up on object but invoked on this, and because it is virtual the
            // call reaches the most-derived override, not object's empty one.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Is bound by vtable slot, not by name, so the methods must stay in this exact order. Without
    /// PreserveSig, a failing HRESULT from any call is thrown as an exception.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("407611EA-6BAA-4252-B4F2-C55F5DD9A9F1")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPropMgr
    {
        
        /// <summary>
        /// Marshals obj as a VARIANT and title as a BSTR.
        /// </summary>
        void SetSelectedObject([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object obj, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string title);
        
        /// <summary>
        /// Visible is a plain int flag, matching the int used by the Get and Set visibility calls
        /// below.
        /// </summary>
        void SetSelectedObjectandVisibility([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object obj, [System.Runtime.InteropServices.In()] int Visible, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string title);
        
        /// <summary>
        /// Uses a ref parameter, so the caller passes a variable and reads the selected object back
        /// from it as an IUnknown.
        /// </summary>
        void GetSelectedObject([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] ref object ppSelectedObj);
        
        void OpenPropertyEditor();
        
        /// <summary>
        /// Hands back the editor through a ref parameter as an IDispatch pointer, so late-bound
        /// calls on it are expected.
        /// </summary>
        void GetPropertyEditor([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] ref object ppPropertyEditor);
        
        /// <summary>
        /// Register and UnRegister take the same callback interface; a client passes the same
        /// object to both calls to start and stop receiving the open and close notices.
        /// </summary>
        void Register([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PROPERTYPAGEMANAGERLib.IPropertyPageManagerEventCallbacks pClient);
        
        void UnRegister([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PROPERTYPAGEMANAGERLib.IPropertyPageManagerEventCallbacks pClient);
        
        /// <summary>
        /// The Get calls report through out int parameters instead of return values, so the HRESULT
        /// stays the method result.
        /// </summary>
        void GetVisible(out int pIsVisible);
        
        void SetVisible([System.Runtime.InteropServices.In()] int visibility);
        
        void GetSubmitButtonVisibility(out int pIsVisible);
        
        void SetSubmitButtonVisibility([System.Runtime.InteropServices.In()] int visibility);
        
        void GetHelpIconVisibility(out int pIsVisible);
        
        void SetHelpIconVisibility([System.Runtime.InteropServices.In()] HELPMODE visibility);
        
        /// <summary>
        /// Each button configuration and each removed button travels as a VARIANT, so the exact
        /// shape the component accepts is not fixed by this declaration.
        /// </summary>
        void AddDynamicButton([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object newButtonConfig);
        
        void RemoveDynamicButton([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object deadButton);
        
        void SetSelectedObjectAndButtons([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object obj, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object buttonConfig);
        
        void SelectPropertySpecInGrid([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object spec);
        
        /// <summary>
        /// Reports through an out int, while the dispatch form of the same check returns an sbyte.
        /// </summary>
        void IsSelectedObjectNull(out int pbIsNull);
    }
    
    /// <summary>
    /// Is a vtable interface whose members must keep their order; PropertyWindowOpened receives the
    /// manager as a raw IUnknown.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C049EC6A-4F3C-44B0-95D2-6F918357E122")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPropMgrController
    {
        
        void PropertyWindowOpened([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pPropertyPageManager);
        
        void PropertyWindowClosed();
    }
    
    /// <summary>
    /// Is the interface a client implements and passes to IPropMgr.Register; the two methods must
    /// stay in this order because COM calls them by slot.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5291FDE0-1EAE-4D5C-8503-171508B1C7CB")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPropertyPageManagerEventCallbacks
    {
        
        void WindowOpened();
        
        void WindowClosed();
    }
    
    /// <summary>
    /// Exposes the handle through a get_Handle method rather than a property, so the vtable holds
    /// exactly one slot.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("458AB8A2-A1EA-4D7B-8EBE-DEE5D3D9442C")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWin32Window
    {
        
        int get_Handle();
    }
    
    /// <summary>
    /// The Guid is the class id, so a new expression on this class creates the COM object. The
    /// ComSourceInterfaces string names the event source interface and ends with a double null.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("40EA375F-66C8-4616-B0AA-49B3FF3C4263")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("PROPERTYPAGEMANAGERLib._DPropertyPageManagerEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(34)))]
    public class PropertyPageManagerClass : PROPERTYPAGEMANAGERLib._DPropertyPageManager, PROPERTYPAGEMANAGERLib.PropertyPageManager, PROPERTYPAGEMANAGERLib._DPropertyPageManagerEvents_Event
    {
        
        /// <summary>
        /// Every extern method here is forwarded by the runtime to the COM object, and its DispId
        /// must equal the one on the same member of _DPropertyPageManager.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetSelectedObject();
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetSelectedObject([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object obj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string title);
        
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetPropertyEditor();
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddDynamicButton([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object newButtonConfig);
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveDynamicButton([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object deadButton);
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetSelectedObjectAndButtons([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object obj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object buttonConfig);
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SelectPropertySpecInGrid([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object spec);
        
        /// <summary>
        /// Returns an sbyte, where IPropMgr reports the same check through an out int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern sbyte IsSelectedObjectNull();
        
        /// <summary>
        /// Keeps the negative DispId used for the About box.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
    }
    
    /// <summary>
    /// Calls are made through IDispatch by DispId, so each method is bound by the number on it and
    /// not by its order or name. The DispIds here must match those on PropertyPageManagerClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("2B4AB828-9E75-4FB2-B10E-E0974ECFD11E")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4112)))]
    public interface _DPropertyPageManager
    {
        
        /// <summary>
        /// DispIds 9 to 16 run without a gap in the order declared below.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetSelectedObject();
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSelectedObject([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object obj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string title);
        
        /// <summary>
        /// Returns the editor as an IDispatch, matching the ref form in IPropMgr.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetPropertyEditor();
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddDynamicButton([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object newButtonConfig);
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveDynamicButton([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object deadButton);
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSelectedObjectAndButtons([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object obj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object buttonConfig);
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SelectPropertySpecInGrid([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object spec);
        
        /// <summary>
        /// Returns a one-byte value in place of the int used by IPropMgr, so code that moves
        /// between the two forms has to convert the type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        sbyte IsSelectedObjectNull();
        
        /// <summary>
        /// Shares the negative DispId with the class's AboutBox, so both resolve to the same
        /// dispatch member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AboutBox();
    }
}
