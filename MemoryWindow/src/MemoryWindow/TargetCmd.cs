/*
 * Base class for memory window commands. The constructor copies the controller's target memory and
 * observer into protected fields, so a subclass sees later controller changes only if it reads
 * them again.
 */
using System.Windows.Forms;

using CCSAdaptor;
using CcsMemoryServer;
using CcsMemoryServer.GuiConfiguration;
using CcsMemoryServerCOMInterface;

namespace MemoryWindow
{
	/// <summary>
	/// Summary description for TargetCmd.
	/// </summary>
	public abstract class TargetCmd
	{
		protected TargetMemory m_targetMemory = null;
		protected ITargetObserver m_itargetObserver = null;
		protected MemWinController m_controller = null;
				
		public TargetCmd(MemWinController controller)
		{
			m_controller = controller;
			m_targetMemory = controller.TargetMemory;
			m_itargetObserver = controller.TargetObserver;
		}

		public abstract void Execute();
	}
}
