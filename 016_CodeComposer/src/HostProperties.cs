namespace CodeComposer
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    // Properties of the host interfaces that the windows read and write, with their coclasses' accessors
    // (DispIds from the gaps the interfaces leave).
    public partial interface IBreakpointIntegerProperty
    {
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
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern object get_AllowedValues(out object pUpperBits);
    }
}
