/*
 * Integer codes for a tree node that is opened, closed or has no children; they are mutable static
 * fields, not constants.
 */
namespace SyncfusionEx
{
  /// <summary>
  /// Summary description for TreeNodeState.
  /// </summary>
  public class TreeNodeState
  {
    public static int Opened = 0;
    public static int Closed = 1;
    public static int NoChildren = 2;

    public TreeNodeState()
    {
    }
  }
}
