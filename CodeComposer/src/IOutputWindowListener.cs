// Added for 007: the output window listener interface 007's CcsOutputWindowHdlr implements (nothing calls through it).
namespace CodeComposer
{
    public interface IOutputWindowListener { }
}
