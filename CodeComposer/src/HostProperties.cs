/*
 * Declares dispatch members for the host's breakpoint, breakpoint-manager, task, board, symbol,
 * memory and register objects. Each interface block is matched by a class block whose extern
 * members carry the same DispIds, so a call through either one reaches the same dispatch member.
 * The class members have no managed body: InternalCall passes each get, set or method call to the
 * runtime instead of managed code. Callers move between objects by chaining, for example from a
 * board to its task collections, or from a breakpoint to its property collection and then to one
 * property's parent and sub-properties.
 */
namespace CodeComposer
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    // Properties of the host interfaces that the windows read and write, with their coclasses' accessors
    // (DispIds from the gaps the interfaces leave).
    public partial interface IBreakpointIntegerProperty
    {
        /// <summary>
        /// The result and pUpperBits both come back typed as object, so a caller has to cast each
        /// one. It is declared as a method because a C# property cannot have an out parameter.
        /// </summary>
        [DispId(9)]
        object get_AllowedValues(out object pUpperBits);
    }

    public partial class BreakpointIntegerPropertyClass
    {
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2)]
        public virtual extern string Description { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(3)]
        public virtual extern bool Editable { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(4)]
        public virtual extern bool Disabled { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(5)]
        public virtual extern BreakpointProperty ParentProperty { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(6)]
        public virtual extern BreakpointProperties SubProperties { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Uses DispId 9, the same as the interface member, so both resolve to one dispatch member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern object get_AllowedValues(out object pUpperBits);
    }

    public partial interface IBreakpoint
    {
        /// <summary>
        /// The names enabled and page are lowercase here and must stay that way to match the
        /// interface declarations.
        /// </summary>
        [DispId(1)]
        bool enabled { get; set; }
        [DispId(2)]
        BreakpointProperties Properties { get; set; }
        [DispId(4)]
        bool System { get; }
        [DispId(5)]
        uint Type { get; }
        [DispId(6)]
        string Group { get; }
        [DispId(13)]
        uint Identifier { get; }
    }

    public partial class BreakpointClass
    {
        [DispId(1)]
        public virtual extern bool enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(2)]
        public virtual extern BreakpointProperties Properties { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Because this is an explicit implementation, System can only be read through an
        /// IBreakpoint reference, not through a BreakpointClass variable.
        /// </summary>
        [DispId(4)]
        // Explicit, as a member named System would hide the namespace that BreakpointClass.cs names.
        extern bool IBreakpoint.System { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(5)]
        public virtual extern uint Type { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(6)]
        public virtual extern string Group { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(13)]
        public virtual extern uint Identifier { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    public partial interface IBreakpoints
    {
        /// <summary>
        /// Collection Count properties are int, while the manager's NumBreakpointTypes and
        /// NumGroups are uint, so comparing one with the other needs a cast.
        /// </summary>
        [DispId(1)]
        int Count { get; }
    }

    public partial class BreakpointsClass
    {
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    public partial interface IBreakpointProperties
    {
        [DispId(1)]
        int Count { get; }
        /// <summary>
        /// DispId 0 is the dispatch default member, so a late-bound caller that indexes the
        /// collection directly reaches get_Item. UnmanagedType.Struct on an object parameter
        /// marshals nIndex as a VARIANT, whatever type is boxed in it.
        /// </summary>
        [DispId(0)]
        BreakpointProperty get_Item([In, MarshalAs(UnmanagedType.Struct)] object nIndex);
    }

    public partial class BreakpointPropertiesClass
    {
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
        public virtual extern BreakpointProperty get_Item([In, MarshalAs(UnmanagedType.Struct)] object nIndex);
    }

    public partial interface IBreakpointLocation
    {
        /// <summary>
        /// AddressLocation is read-only, while SymbolicLocation and page also have setters.
        /// </summary>
        [DispId(7)]
        uint AddressLocation { get; }
        [DispId(8)]
        string SymbolicLocation { get; set; }
        [DispId(12)]
        uint page { get; set; }
    }

    public partial class BreakpointLocationClass
    {
        [DispId(7)]
        public virtual extern uint AddressLocation { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(8)]
        public virtual extern string SymbolicLocation { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(12)]
        public virtual extern uint page { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    public partial interface IBreakpointManager
    {
        [DispId(5)]
        uint NumBreakpointTypes { get; }
        [DispId(12)]
        uint NumGroups { get; }
    }

    public partial class CCSBreakpointManagerClass
    {
        [DispId(5)]
        public virtual extern uint NumBreakpointTypes { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(12)]
        public virtual extern uint NumGroups { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    public partial interface IDspTask
    {
        [DispId(2)]
        string Name { get; }
        [DispId(3)]
        string FullPathName { get; }
        /// <summary>
        /// This member is typed with the interface IDebugControlWindow, while the other sub-object
        /// members here use class-like type names.
        /// </summary>
        [DispId(4)]
        IDebugControlWindow DebugControlWindow { get; }
        [DispId(21)]
        bool CapableMemoryAccess { get; }
    }

    public partial class DspTaskClass
    {
        [DispId(2)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(3)]
        public virtual extern string FullPathName { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(4)]
        public virtual extern IDebugControlWindow DebugControlWindow { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(21)]
        public virtual extern bool CapableMemoryAccess { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    public partial interface IDspTasks
    {
        [DispId(1)]
        int Count { get; }
    }

    public partial class DspTasksClass
    {
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    public partial interface IDspBoard
    {
        [DispId(5)]
        string Name { get; }
        /// <summary>
        /// DspTasks and NonDebugTasks return the same collection type but have separate DispIds, 6
        /// and 9.
        /// </summary>
        [DispId(6)]
        DspTasks DspTasks { get; }
        [DispId(9)]
        DspTasks NonDebugTasks { get; }
    }

    public partial class DspBoardClass
    {
        [DispId(5)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(6)]
        public virtual extern DspTasks DspTasks { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(9)]
        public virtual extern DspTasks NonDebugTasks { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    public partial interface IDspBoards
    {
        [DispId(1)]
        int Count { get; }
    }

    public partial class DspBoardsClass
    {
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    public partial interface ISymbol
    {
        [DispId(1)]
        string Name { get; }
        /// <summary>
        /// PageNumber is a short here and on the memory and register objects, while Length is an
        /// int.
        /// </summary>
        [DispId(3)]
        short PageNumber { get; }
    }

    public partial class symbolClass
    {
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(3)]
        public virtual extern short PageNumber { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    public partial interface IDspMemory
    {
        [DispId(14)]
        int Length { get; set; }
        [DispId(15)]
        short PageNumber { get; set; }
    }

    public partial class DspMemoryClass
    {
        [DispId(14)]
        public virtual extern int Length { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(15)]
        public virtual extern short PageNumber { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// 0x13 is DispId 19. Unlike Length and PageNumber, this member has no counterpart in the
        /// IDspMemory block above.
        /// </summary>
        [DispId(0x13)]
        public virtual extern int MemoryAccessLevel { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    public partial interface IDspRegister
    {
        /// <summary>
        /// get_Mem and set_Mem share DispId 5 as the get and put halves of one indexed dispatch
        /// property. They are written as methods because C# cannot declare a named indexed
        /// property, and index selects the element read or written.
        /// </summary>
        [DispId(5)]
        int get_Mem([In] int index);
        [DispId(5)]
        void set_Mem([In] int index, [In] int val);
    }

    public partial class DspRegisterClass
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern int get_Mem([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void set_Mem([In] int index, [In] int val);
        /// <summary>
        /// DspRegisterClass has Length and PageNumber with the same DispIds and types as
        /// DspMemoryClass, so code written against one shape reads the other in the same way.
        /// </summary>
        [DispId(14)]
        public virtual extern int Length { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(15)]
        public virtual extern short PageNumber { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
