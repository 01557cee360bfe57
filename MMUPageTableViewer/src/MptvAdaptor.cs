/*
 * Declares the contract between the page table viewer, its target adaptor and the host, and
 * provides two small helpers. MptvPluginAdaptor forwards connect and shutdown to the connection
 * manager, opens the property page through its property manager, and writes text to the host's
 * output window. MptvMemoryWindowMgr asks the host to create a memory window control and starts it
 * reading at a given address.
 */
using System;
using System.Collections;
using System.Drawing;
using CodeComposer;
using MMUPageTableViewer;
using MMUPageTableViewer.Properties;

namespace MptvAdaptor
{
	/// <summary>What the viewer offers its adaptor and the host (the members of FormPageTableView's adaptor region).</summary>
	public interface IMptvTargetObserver
	{
		void GetTargetAdaptor(out IMptvTargetAdaptor adaptor);
		void SetScrollingRange(uint max);
		void RefreshMemoryLegend(bool one);
		void StartReadSequence(uint one, string two, int three, int four, int five, int six, bool seven, bool eight, bool nine);
		void MoveViewOneLine(bool linedown);
		void RefreshDisplay(bool setScrollToMin);
		void AdjustColsAndRefresh();
		void StartReadSequence(uint startAdrs);
		void ReadComplete(bool bReplace);
		void InitialzeDisplay(object memTable);
		void RefreshMemoryRegions();
		void SetCPUNames(ArrayList tasks, ArrayList pages, int currentTaskInd);
		void ExpressionEvaluated(long val, string valStr);
		void ExpressionFailed(string error);
		void OnEnterKeyDown();
		bool ProcessKeys(uint key);
		void ScrollDown(int offset);
		void ScrollUp(int offset);
		void MoveViewToLine(int line);
	}

	/// <summary>What the host calls on the viewer's target adaptor (from GetTargetAdaptor).</summary>
	public interface IMptvTargetAdaptor
	{
		bool ConnectToCcs(DspTask dspTask);
		void Shutdown();
		void ViewProperties(bool bCreateWindow);
	}

	/// <summary>Connects the viewer to the memory servers of the host's task and opens its property page.</summary>
	public class MptvPluginAdaptor : IMptvTargetAdaptor
	{
		private MptvConnectionMgr connectionMgr = null;
		private MptvPropertyMgr propertyHdlr = null;

		public MptvPluginAdaptor(MptvConnectionMgr connectionMgr)
		{
			this.connectionMgr = connectionMgr;
		}

		public MptvPropertyMgr PropertyHdlr
		{
			get { return propertyHdlr; }
			set { propertyHdlr = value; }
		}

		/// <summary>
		/// Reports success only when the connection manager returns a non-null result for the task.
		/// </summary>
		public bool ConnectToCcs(DspTask dspTask)
		{
			return connectionMgr.ConnectToCcs(dspTask) != null;
		}

		public void Shutdown()
		{
			connectionMgr.Disconnect();
		}

		/// <summary>
		/// Does nothing until PropertyHdlr has been set, and reuses that manager's own host task
		/// item instead of taking one from the caller.
		/// </summary>
		public void ViewProperties(bool bCreateWindow)
		{
			if (propertyHdlr != null)
			{
				propertyHdlr.SetPropertyManager(propertyHdlr.HostDspTaskItem, bCreateWindow);
			}
		}

		/// <summary>
		/// The message is dropped while there is no host task item; the color travels by name, so
		/// Color.Red is sent as "Red".
		/// </summary>
		public void SendMessageToOutputWindow(string message, Color color)
		{
			if (connectionMgr.HostDspTaskItem != null)
			{
				connectionMgr.HostDspTaskItem.CcsDspTask.DebugControlWindow.OutputMessage(message, color.Name);
			}
		}
	}

	/// <summary>Has the host open a memory window at an address.</summary>
	public class MptvMemoryWindowMgr
	{
		/// <summary>
		/// When the created control does not implement the expected interface, the as-cast yields
		/// null and no window is started.
		/// </summary>
		public void OpenMemoryWindow(UInt64 adrs, MptvDspTaskItem dspTaskItem)
		{
			MEMORYWINDOWPLUGINLib._DMemoryWindowPlugin memoryWindow = dspTaskItem.CcsDspTask.DebugControlWindow.CreateActiveXControl(
				"{EE41A9F7-4294-4E79-A737-07D25C3181DA}", 0, null) as MEMORYWINDOWPLUGINLib._DMemoryWindowPlugin;
			if (memoryWindow != null)
			{
				// The address is printed with at least eight hex digits, so 0x1000 becomes
				// "0x00001000" and the caption becomes "MMU Page Table 0x00001000".
				memoryWindow.StartReadSequence((int)adrs, "0x" + adrs.ToString("X8"), "MMU Page Table 0x" + adrs.ToString("X8"), 0, 32, 0, 0, false, false, false);
			}
		}
	}
}
