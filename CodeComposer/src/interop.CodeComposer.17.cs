/*
 * Declares the managed side of a COM server for profiling and target inspection: a collector and
 * its server, a profile manager and its sessions, registers, raw memory ranges and primitive
 * locations, plus the int enums their methods use. Each class carries ComImport and a CLSID, so
 * `new` asks COM to create the object, and every extern InternalCall member runs no managed code:
 * the runtime forwards it to the same-named method of the COM interface the class implements.
 * Values cross the boundary according to each MarshalAs: BStr for strings, Interface or IDispatch
 * for object pointers, and Struct for VARIANTs held in `object`. Collector methods report results
 * through an `out int status`, while other methods only surface a failing HRESULT as a
 * COMException.
 */
namespace CodeComposer {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ClassInterfaceType.None means no class interface is exposed, so members are reached only
    /// through the interfaces listed on the class. The ComSourceInterfaces string is a
    /// null-separated list of event interface names, and the trailing double null ends that list.
    /// FCanCreate marks the coclass as creatable with `new`.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("CE4C0333-A9E8-11D4-8151-0050DA92BD5A")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("CodeComposer.IPrimitiveLocationEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class PrimitiveLocationClass : CodeComposer.IPrimitiveLocation, CodeComposer.PrimitiveLocation {
        
        /// <summary>
        /// The declaration hides System.Object.GetType with a different return type. A call through
        /// a variable typed as PrimitiveLocationClass therefore reaches this COM method and gets a
        /// CodeComposer.Type. The same call through an `object` reference still returns the CLR
        /// runtime type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.Type GetType();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetString();
        
        /// <summary>
        /// The result is marshalled as an interface pointer and wrapped as ICoroutine. If the
        /// server hands back a null pointer, the caller receives null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.ICoroutine GetValue();
        
        /// <summary>
        /// [In] marshals pIValue into the call only. The argument crosses as a COM interface
        /// pointer, and the result comes back as an ICoroutine wrapper in the same way GetValue
        /// returns its result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.ICoroutine SetValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.value pIValue);
    }
    
    /// <summary>
    /// The members run from 1 to 6 with no zero member. default(ProfCollectorChangeType), or an
    /// uninitialised field of this type, is therefore 0 and matches no named value.
    /// </summary>
    public enum ProfCollectorChangeType : int {
        COLLECTOR_ADD = 1,
        COLLECTOR_SET = 2,
        COLLECTOR_DELETE = 3,
        COLLECTOR_ENABLE = 4,
        COLLECTOR_DISABLE = 5,
        COLLECTOR_MULTI = 6,
    }
    
    /// <summary>
    /// Every method here besides the two configuration methods pairs its return value with an `out
    /// int status`. The status is assigned on every completed call, so read it before trusting the
    /// return. The ComSourceInterfaces entry links this class to an event interface, so callers can
    /// subscribe to its events.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("E2FD850C-1903-4C0A-B90F-45C5DC0FAC42")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("CodeComposer.IProfCollectorEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class ProfCollectorClass : CodeComposer.IProfCollector, CodeComposer.ProfCollector {
        
        /// <summary>
        /// The result is marshalled as IDispatch, so the caller gets an untyped object that can
        /// only be driven by late binding, such as `dynamic` or reflection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object get_Properties(out int status);
        
        /// <summary>
        /// b_enable is a plain int, not a bool. Whatever integer is passed goes to the server
        /// unchanged, with no conversion to VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void Enable([System.Runtime.InteropServices.InAttribute()] int b_enable, out int status);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void End(out int status);
        
        /// <summary>
        /// event_list is marshalled as a VARIANT, so a managed array passed here crosses as a
        /// SAFEARRAY wrapped in that VARIANT. ModifyProfileEvents takes its list in the same
        /// marshalled form, so one list can be tested here before it is applied there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern int IsProfileEventSetValid([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object event_list, out int status);
        
        /// <summary>
        /// The result comes back as a VARIANT unpacked into `object`. The caller has to cast it to
        /// the concrete type it holds, often an array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_ProfileEvents(out int status);
        
        /// <summary>
        /// action chooses how event_list is applied, using ProfModifyAction. Those values are
        /// separate codes and must not be OR-ed together.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void ModifyProfileEvents([System.Runtime.InteropServices.InAttribute()] CodeComposer.ProfModifyAction action, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object event_list, out int status);
        
        /// <summary>
        /// dataclass is sent as a BStr and selects which set of ranges the server returns. The
        /// result is a VARIANT, like get_ProfileEvents.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Ranges([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string dataclass, out int status);
        
        /// <summary>
        /// The method follows the same pattern as ModifyProfileEvents, but within the range set
        /// named by dataclass. That set is the one get_Ranges reads for the same string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void ModifyRanges([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string dataclass, [System.Runtime.InteropServices.InAttribute()] CodeComposer.ProfModifyAction action, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object range_list, out int status);
        
        /// <summary>
        /// This is the read half of the control-event pair, and ModifyControlEvents is the write
        /// half. The result is a VARIANT that must be cast by the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_ControlEvents(out int status);
        
        /// <summary>
        /// control_list crosses as a VARIANT, and action takes one ProfModifyAction code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern void ModifyControlEvents([System.Runtime.InteropServices.InAttribute()] CodeComposer.ProfModifyAction action, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object control_list, out int status);
        
        /// <summary>
        /// Despite the name, the return is marshalled as a VARIANT into `object`, not as a BStr.
        /// Callers must convert it before using it as text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetErrorString(out int status);
        
        /// <summary>
        /// Unlike the other collector methods, this one has no status output. Any error text comes
        /// back in sError, which is assigned on every completed call because it is an out
        /// parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern void SaveProfileConfiguration([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sFileName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string sError);
        
        /// <summary>
        /// This is the counterpart of SaveProfileConfiguration, with the same error reporting
        /// through sError.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void LoadProfileConfiguration([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sFileName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] out string sError);
    }
    
    /// <summary>
    /// This class declares no event source, so it raises no events. It acts as the factory for
    /// collector connections through OpenConnection.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("ABDE1B5C-050E-446D-A8E4-7E9C329F3219")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ProfCollectorServerClass : CodeComposer.IProfCollectorServer, CodeComposer.ProfCollectorServer {
        
        /// <summary>
        /// mode is sent as its int value, and CONFIG_SHARED (0) is also the enum's default. The
        /// connection comes back as IDispatch, so it is late-bound like get_Properties.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object OpenConnection([System.Runtime.InteropServices.InAttribute()] CodeComposer.ProfConfigMode mode, out int status);
        
        /// <summary>
        /// error is marshalled as UnmanagedType.Error, so the int crosses the boundary as an
        /// HRESULT. The text comes back as a BStr, and status is written as in the other collector
        /// calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ErrorStringFromError([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Error)] int error, out int status);
    }
    
    /// <summary>
    /// The values are distinct powers of two, so a status word can combine them. For example, 1 | 4
    /// | 8 = 13 means collecting, enabled and connected, and (s &amp; COLLECTOR_LOCKED) != 0 tests
    /// one bit. The enum lacks [Flags], so ToString() on 13 yields "13", not the member names.
    /// </summary>
    public enum ProfCollectorServerStatus : int {
        COLLECTOR_COLLECTING = 1,
        COLLECTOR_LOCKED = 2,
        COLLECTOR_ENABLED = 4,
        COLLECTOR_CONNECTED = 8,
    }
    
    /// <summary>
    /// CONFIG_SHARED is 0, so an unset ProfConfigMode field already means shared mode.
    /// </summary>
    public enum ProfConfigMode : int {
        CONFIG_SHARED = 0,
        CONFIG_EXCLUSIVE = 1,
    }
    
    /// <summary>
    /// These are codes, not bit flags. MODIFY_ENABLE | MODIFY_DELETE is 8 | 1 = 9, which equals
    /// MODIFY_DISABLE, so combining values silently turns into a different action.
    /// </summary>
    public enum ProfModifyAction : int {
        MODIFY_MERGE = 0,
        MODIFY_DELETE = 1,
        MODIFY_SET = 2,
        MODIFY_ENABLE = 8,
        MODIFY_DISABLE = 9,
    }
    
    /// <summary>
    /// The numbering jumps from 0 to 8. As with ProfModifyAction, OR-ing members collides with
    /// other codes (8 | 1 = 9 = PROP_TYPE), so pass exactly one member.
    /// </summary>
    public enum ProfPropAction : int {
        PROP_NODES = 0,
        PROP_VAL = 8,
        PROP_TYPE = 9,
        PROP_DESC = 10,
        PROP_VALID = 11,
        PROP_NODES_DESC = 12,
    }
    
    /// <summary>
    /// The values are consecutive from 0 to 5, with PROP_MULTI_FIELD as the last one.
    /// </summary>
    public enum ProfPropertyChangeField : int {
        PROP_FIELD_VAL = 0,
        PROP_FIELD_TYPE = 1,
        PROP_FIELD_DESC = 2,
        PROP_FIELD_VALID = 3,
        PROP_FIELD_NODES_DESC = 4,
        PROP_MULTI_FIELD = 5,
    }
    
    /// <summary>
    /// The values are consecutive from 0 to 5. PROP_ADD_KEY is 0 and therefore the default value.
    /// </summary>
    public enum ProfPropertyChangeType : int {
        PROP_ADD_KEY = 0,
        PROP_ADD_NODE = 1,
        PROP_DELETE_KEY = 2,
        PROP_DELETE_NODE = 3,
        PROP_SET_KEY = 4,
        PROP_MULTI_CHANGE = 5,
    }
    
    /// <summary>
    /// None of these methods has a status output. A failing HRESULT from the server surfaces in
    /// .NET as a COMException, so wrap calls where failure must be handled. No event source is
    /// declared for this class.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("757C21A5-66C7-11D3-BE20-0080ADC9C0EB")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class ProfileManagerClass : CodeComposer.IProfileManager, CodeComposer.ProfileManager {
        
        /// <summary>
        /// The method takes no arguments and returns nothing. RestoreAllBreakpoints is the other
        /// method of this pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void DisableAllBreakpoints();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void RestoreAllBreakpoints();
        
        /// <summary>
        /// The method returns a ProfileSession interface wrapper, and strTitle is sent as a BStr.
        /// CreateSession has the same shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.ProfileSession CreateAFSession([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strTitle);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CodeComposer.ProfileSession CreateSession([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strTitle);
        
        /// <summary>
        /// The bool has no MarshalAs, so COM interop's default applies and it crosses as a
        /// VARIANT_BOOL (-1 or 0).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void EnableClock([System.Runtime.InteropServices.InAttribute()] bool Flag);
        
        /// <summary>
        /// The clock reading is returned through an out VARIANT unpacked into `object`. The caller
        /// casts it to whatever the VARIANT held, often an array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void GetClock([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] out object pArr);
        
        /// <summary>
        /// The adjustment is a plain int, and SetClockAdjustment writes the same value type back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern int GetClockAdjustment();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void SetClockAdjustment([System.Runtime.InteropServices.InAttribute()] int val);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern int GetCurrentClockType();
        
        /// <summary>
        /// The method returns a bool result as well as taking the new type. Check that result,
        /// because no exception is implied when the server declines the value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern bool SetCurrentClockType([System.Runtime.InteropServices.InAttribute()] int val);
        
        /// <summary>
        /// The count comes from the same object that GetClockTypeName and SetCurrentClockType are
        /// called on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern int GetNumClockTypes();
        
        /// <summary>
        /// val is passed as a plain int, and the server decides which values it accepts. The name
        /// comes back as a BStr.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetClockTypeName([System.Runtime.InteropServices.InAttribute()] int val);
    }
    
    /// <summary>
    /// This class has an event source interface, so callers can subscribe to its events.
    /// AddProfileArea returns the int handle that EnableProfileArea, GetPAResults and SetPAResults
    /// take as PAHandle.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("CodeComposer.IProfileSessionEvents\0\0")]
    [System.Runtime.InteropServices.GuidAttribute("CCA56126-71CA-11D3-BE26-0080ADC9C0EB")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ProfileSessionClass : CodeComposer.IProfileSession, CodeComposer.ProfileSession {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void Start();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void End();
        
        /// <summary>
        /// addr crosses as a DspValue interface pointer, and AddEndAddr takes its argument in the
        /// same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void AddStartAddr([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue addr);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void AddEndAddr([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue addr);
        
        /// <summary>
        /// Names and descriptions go as BStrs, the two addresses as DspValue interface pointers,
        /// and Type and Flags as raw ints. The returned int is the PAHandle passed to the other
        /// profile-area methods of this session.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern int AddProfileArea([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strDescription, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue StartAddr, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CodeComposer.DspValue EndAddr, [System.Runtime.InteropServices.InAttribute()] int Type, [System.Runtime.InteropServices.InAttribute()] int Flags);
        
        /// <summary>
        /// Flag has no [In], but a by-value bool is still marshalled in only. By default in COM
        /// interop it crosses as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void EnableProfileArea([System.Runtime.InteropServices.InAttribute()] int PAHandle, bool Flag);
        
        /// <summary>
        /// The results come back through an out VARIANT that the caller must cast. PAHandle is the
        /// value AddProfileArea returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void GetPAResults([System.Runtime.InteropServices.InAttribute()] int PAHandle, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] out object pArr);
        
        /// <summary>
        /// pArr is by reference, but [In] tells the marshaller to pass the VARIANT into the call
        /// only. The bool return is the only result to check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern bool SetPAResults([System.Runtime.InteropServices.InAttribute()] int PAHandle, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pArr);
        
        /// <summary>
        /// This is the session-wide switch, separate from the per-area EnableProfileArea. The bool
        /// crosses as a VARIANT_BOOL by default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void Enable(bool Flag);
    }
    
    /// <summary>
    /// RTDX_CHANNEL_ENABLED is 0, so a default or zeroed value of this type reads as enabled.
    /// </summary>
    public enum RTDX_CHAN_STATUS : int {
        RTDX_CHANNEL_ENABLED = 0,
        RTDX_CHANNEL_DISABLED = 1,
    }
    
    /// <summary>
    /// DISCARD is 0 and is therefore the default value.
    /// </summary>
    public enum RTDX_FILE_FULL_MODE : int {
        DISCARD = 0,
        CIRCULAR = 1,
    }
    
    /// <summary>
    /// RTDX_READ_ONLY is 0 and is therefore the default value.
    /// </summary>
    public enum RTDX_FILE_OPEN_MODE : int {
        RTDX_READ_ONLY = 0,
        RTDX_APPEND = 1,
        RTDX_OVER_WRITE = 2,
    }
    
    /// <summary>
    /// NON_CONTINUOUS is 0 and is therefore the default value.
    /// </summary>
    public enum RTDX_MODE : int {
        NON_CONTINUOUS = 0,
        CONTINUOUS = 1,
    }
    
    /// <summary>
    /// The first member is spelled Start in mixed case, unlike STOP and GETRESULT. C# names are
    /// case-sensitive, so code must write RTDX_TEST_MODE.Start.
    /// </summary>
    public enum RTDX_TEST_MODE : int {
        Start = 0,
        STOP = 1,
        GETRESULT = 2,
    }
    
    /// <summary>
    /// TEST_SUCCESS is 0, so a zeroed result reads as success.
    /// </summary>
    public enum RTDX_TEST_RESULT : int {
        TEST_SUCCESS = 0,
        TEST_FAILURE = 1,
        TEST_TIMEOUT = 2,
    }
    
    /// <summary>
    /// The values are consecutive codes from 0 to 2.
    /// </summary>
    public enum RTDX_TEST_TYPE : int {
        INTERNAL_TEST = 0,
        TARGET2HOST_TEST = 1,
        HOST2TARGET_TEST = 2,
    }
    
    /// <summary>
    /// Every member returns a plain int and takes no arguments. No event source is declared for
    /// this class.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C9EB2342-A1BC-11D3-8A13-0080ADC9C0C7")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class RawMemoryRangeClass : CodeComposer.IRawMemoryRange, CodeComposer.RawMemoryRange {
        
        /// <summary>
        /// The address is a signed 32-bit int, so values at or above 0x80000000 come back negative.
        /// For example, 0x80000000 reads as -2147483648, and unchecked((uint)x) recovers
        /// 2147483648.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int GetAddress();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int GetAddressSize();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int GetPage();
        
        /// <summary>
        /// GetBitSize and GetBitOffset are reported as separate ints from the address.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern int GetBitSize();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern int GetBitOffset();
    }
    
    /// <summary>
    /// Strings come back as BStrs and numbers as plain ints. Bitfield queries take nBitfieldIndex,
    /// and enum queries add a second index, nBitfieldEnumIndex.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("9F8AD265-263D-46FE-974E-B7D8FE8BD9BC")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class RegisterClass : CodeComposer.IRegister, CodeComposer.Register {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetName();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetDescription();
        
        /// <summary>
        /// The int address has the same sign behaviour as RawMemoryRangeClass.GetAddress for values
        /// with the top bit set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int GetAddress();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern int GetPage();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern bool IsReadable();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern bool IsWriteable();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern int GetBitLength();
        
        /// <summary>
        /// The count comes from the same register object that the indexed bitfield methods below
        /// are called on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern int GetNumBitfields();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetBitfieldName([System.Runtime.InteropServices.InAttribute()] int nBitfieldIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetBitfieldDescription([System.Runtime.InteropServices.InAttribute()] int nBitfieldIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern int GetBitfieldLength([System.Runtime.InteropServices.InAttribute()] int nBitfieldIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern bool IsBitfieldReadable([System.Runtime.InteropServices.InAttribute()] int nBitfieldIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern bool IsBitfieldWriteable([System.Runtime.InteropServices.InAttribute()] int nBitfieldIndex);
        
        /// <summary>
        /// The enum count is per bitfield, so a full listing nests two loops: one over bitfields
        /// and, inside it, one over each bitfield's enums.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern int GetNumBitfieldEnums([System.Runtime.InteropServices.InAttribute()] int nBitfieldIndex);
        
        /// <summary>
        /// Both indices are sent as plain ints. The first selects the bitfield, and the second
        /// selects an entry within that bitfield's enums.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern int GetBitfieldEnumValue([System.Runtime.InteropServices.InAttribute()] int nBitfieldIndex, [System.Runtime.InteropServices.InAttribute()] int nBitfieldEnumIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetBitfieldEnumName([System.Runtime.InteropServices.InAttribute()] int nBitfieldIndex, [System.Runtime.InteropServices.InAttribute()] int nBitfieldEnumIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetBitfieldEnumDescription([System.Runtime.InteropServices.InAttribute()] int nBitfieldIndex, [System.Runtime.InteropServices.InAttribute()] int nBitfieldEnumIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetAlias();
        
        /// <summary>
        /// GetBitfieldEndBit has the same signature. The two ints come straight from the server,
        /// alongside the separate GetBitfieldLength.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern int GetBitfieldStartBit([System.Runtime.InteropServices.InAttribute()] int nBitfieldIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern int GetBitfieldEndBit([System.Runtime.InteropServices.InAttribute()] int nBitfieldIndex);
    }
}
