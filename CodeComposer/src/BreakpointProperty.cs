/*
 * Declares breakpoint property interfaces: a base carrying name, description, editable and
 * disabled flags, parent and sub-properties, and typed variants that each add a value at DispId 7,
 * some with an extra list at DispId 8. Each I-prefixed interface has an empty twin inheriting it,
 * which is the name used as a member type, as with ParentProperty.
 */
namespace CodeComposer
{
    using System.Runtime.InteropServices;

    // The breakpoint property family and the action listener, written from what the breakpoint window reads
    // and writes on them (IBreakpointIntegerProperty.cs derives from IBreakpointProperty and starts at DispId 7).
    public interface IBreakpointProperty
    {
        [DispId(1)]
        string Name { get; }
        [DispId(2)]
        string Description { get; }
        [DispId(3)]
        bool Editable { get; }
        [DispId(4)]
        bool Disabled { get; }
        /// <summary>
        /// ParentProperty and SubProperties link properties into a tree: a child points up to its
        /// parent, and a parent lists its children as a BreakpointProperties collection.
        /// </summary>
        [DispId(5)]
        BreakpointProperty ParentProperty { get; }
        [DispId(6)]
        BreakpointProperties SubProperties { get; }
    }

    public interface BreakpointProperty : IBreakpointProperty { }

    public interface IBreakpointStringProperty : IBreakpointProperty
    {
        /// <summary>
        /// Each typed variant puts value at DispId 7, so the type of value depends on which
        /// interface the object is read through.
        /// </summary>
        [DispId(7)]
        string value { get; set; }
        [DispId(8)]
        object AllowedValues { get; }
    }

    public interface BreakpointStringProperty : IBreakpointStringProperty { }

    public interface IBreakpointBooleanProperty : IBreakpointProperty
    {
        [DispId(7)]
        bool value { get; set; }
    }

    public interface BreakpointBooleanProperty : IBreakpointBooleanProperty { }

    public interface IBreakpointFileProperty : IBreakpointProperty
    {
        [DispId(7)]
        string value { get; set; }
        [DispId(8)]
        object Wildcards { get; }
    }

    public interface BreakpointFileProperty : IBreakpointFileProperty { }

    public interface IBreakpointLocationProperty : IBreakpointProperty
    {
        [DispId(7)]
        BreakpointLocation value { get; set; }
        [DispId(8)]
        object AllowedPages { get; }
    }

    public interface BreakpointLocationProperty : IBreakpointLocationProperty { }

    public interface IBreakpointActionListener
    {
        [DispId(1)]
        string Description { get; }
    }

    public interface BreakpointActionListener : IBreakpointActionListener { }
}
