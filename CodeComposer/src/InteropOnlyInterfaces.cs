/*
 * Declares empty interfaces in the CodeComposer namespace. None has members, a GUID or a COM
 * import attribute, so each is an ordinary managed type name that other declarations can use as a
 * parameter or return type, and an implementer needs no methods.
 */
namespace CodeComposer {
    // Interfaces that only the declarations of this library name; none of their members is called.
    public interface IArrayLocation { }
    public interface IEditorButton { }
    public interface IExecObj { }
    public interface IFileInfo { }
    public interface IParallelDebugManager { }
    public interface IPDMProcessorGroups { }
    public interface PDMProcessorGroup { }
    public interface IPinConnect { }
    public interface IPipeLine { }
    public interface IPortConnect { }
    public interface IPrimitiveLocation { }
    public interface IProfCollector { }
    public interface IProfCollectorServer { }
    public interface IProfileManager { }
    public interface IProfileSession { }
    public interface IType { }
    public interface IEnumType { }
    public interface IPointerType { }
    public interface IPointerValue { }
    public interface IProject { }
    public interface StatusBarUser { }
}
