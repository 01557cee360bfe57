// Declared nowhere in the tree; written from its implementation and the host's calls: the breakpoint property page.
namespace CCSBreakpointProperty
{
    public interface CCSBreakpointPropertyInterface
    {
        void Initialize(object CommandObj, object PropertyManager, object BreakpointManager, short AddressSizeInBits);
        void Uninitialize();
        void EditBreakpoint(object Breakpoint, string Title, bool TargetConnected, bool SetVisible);
        void OnExpressionEvaluated(bool Error, string Expression, object lValue, string ErrorMsg);
        void OnTargetConnected();
        void OnTargetDisconnected();
        void OnBreakpointRemoved(object RemovedBreakpoint);
    }
}
