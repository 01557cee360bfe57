using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RegisterWindow
{
	// Replays a left mouse click at a client point of a control through its own mouse handlers
	public class ActiveXSnapshot
	{
		public static void FakeLeftMouseClick(Control Ctrl, Point ClientPoint)
		{
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, ClientPoint.X, ClientPoint.Y, 0);
			foreach (string Handler in new string[] { "OnMouseDown", "OnMouseUp" })
				typeof(Control).GetMethod(Handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Ctrl, new object[] { e });
		}
	}
}
