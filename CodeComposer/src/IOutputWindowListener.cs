// The output window listener interface the memory server's CcsOutputWindowHdlr implements (nothing calls through it).
namespace CodeComposer
{
    public interface IOutputWindowListener { }
}
