/*
 * Links the cache tag RAM viewer to the host: CtrvPluginAdaptor forwards connect and shutdown to a
 * CtrvConnectionMgr, opens the property page only once a CtrvPropertyMgr is assigned, and writes
 * messages to the host task's output window. CtrvLogMgr writes a core's displayable cache lines
 * through its task's memory server while open, and CtrvMemoryWindowMgr has the host's debug window
 * create a memory-window control and start a read at an address.
 */
using System;
using System.Collections;
using System.Drawing;
using CodeComposer;
using CacheTagRamViewer;
using CacheTagRamViewer.Properties;

namespace CtrvAdaptor
{
	/// <summary>What the viewer offers its adaptor and the host (the members of FormCacheView's ICtrvTargetObserver region).</summary>
	public interface ICtrvTargetObserver
	{
		void GetTargetAdaptor(out ICtrvTargetAdaptor adaptor);
		void SetScrollingRange(uint max);
		void RefreshMemoryLegend(bool bMemColoringEnabled);
		void StartReadSequence(Int64 startAddress, string strExpression, string strTitle, int nPage, int bitSize, int displayFormat, int qValue, bool bTrackExpression, bool bBypassCache, bool bHighlightCacheDiffs);
		void MoveViewOneLine(bool linedown);
		void RefreshDisplay(bool setScrollToMin);
		void AdjustColsAndRefresh();
		void StartReadSequence(Int64 startAddress, bool resetCurrentCell);
		void ReadComplete(bool bReplace);
		void InitialzeDisplay(object memTable);
		void RefreshMemoryRegions();
		void SetCPUNames(ArrayList tasks, ArrayList pages, int currentTaskInd);
		void ExpressionEvaluated(Int64 val, string valStr);
		void ExpressionFailed(string error);
		void OnEnterKeyDown();
		bool ProcessKeys(uint key);
		void ScrollDown(int offset);
		void ScrollUp(int offset);
		void MoveViewToLine(int line);
	}

	/// <summary>What the host calls on the viewer's target adaptor (from GetTargetAdaptor).</summary>
	public interface ICtrvTargetAdaptor
	{
		bool ConnectToCcs(DspTask dspTask);
		void Shutdown();
		void ViewProperties(bool bCreateWindow);
	}

	/// <summary>Connects the viewer to the memory servers of the host's task and opens its property page.</summary>
	public class CtrvPluginAdaptor : ICtrvTargetAdaptor
	{
		/// <summary>
		/// Dereferenced without a null check in ConnectToCcs, Shutdown and
		/// SendMessageToOutputWindow.
		/// </summary>
		private CtrvConnectionMgr connectionMgr = null;
		/// <summary>
		/// Null until the PropertyHdlr setter runs; ViewProperties does nothing while it is null.
		/// </summary>
		private CtrvPropertyMgr propertyHdlr = null;

		public CtrvPluginAdaptor(CtrvConnectionMgr connectionMgr)
		{
			this.connectionMgr = connectionMgr;
		}

		public CtrvPropertyMgr PropertyHdlr
		{
			get { return propertyHdlr; }
			set { propertyHdlr = value; }
		}

		public bool ConnectToCcs(DspTask dspTask)
		{
			// Success means only that the connection manager returned a non-null object.
			return connectionMgr.ConnectToCcs(dspTask) != null;
		}

		public void Shutdown()
		{
			connectionMgr.Disconnect();
		}

		public void ViewProperties(bool bCreateWindow)
		{
			if (propertyHdlr != null)
			{
				// The page opens for the handler's own HostDspTaskItem, not for a task passed in.
				propertyHdlr.SetPropertyManager(propertyHdlr.HostDspTaskItem, bCreateWindow);
			}
		}

		public void SendMessageToOutputWindow(string message, Color color)
		{
			if (connectionMgr.HostDspTaskItem != null)
			{
				// Color.Name gives a known color's name, such as "Red", or the ARGB value in hex
				// for other colors.
				connectionMgr.HostDspTaskItem.CcsDspTask.DebugControlWindow.OutputMessage(message, color.Name);
			}
		}
	}

	/// <summary>Writes the cache lines of a core to the host's output window each time it halts.</summary>
	public class CtrvLogMgr
	{
		private CtrvDspTaskItem dspTaskItem = null;
		/// <summary>
		/// Starts open, so logging works before any call to Open.
		/// </summary>
		private bool isOpen = true;

		public CtrvLogMgr(CtrvDspTaskItem dspTaskItem)
		{
			this.dspTaskItem = dspTaskItem;
		}

		public void Open() { isOpen = true; }
		public void Close() { isOpen = false; }

		public void LogStringToOutputWindow(CtrvListOfCacheLineHdlrs listOfCacheLineHdlrs, string strCoreId, UInt64 pc)
		{
			if (!isOpen) return;
			// X8 pads to eight uppercase hex digits: a PC of 0x1F0 prints as 0x000001F0, and
			// values above 32 bits print more digits.
			Write("Cache Tag RAM, Core " + strCoreId + " halted at PC = 0x" + pc.ToString("X8") + ":");
			foreach (CtrvCacheLineHdlr cacheLine in listOfCacheLineHdlrs)
			{
				if (cacheLine.IsDisplayable) Write(cacheLine.GetChangeLogString());
			}
		}

		private void Write(string text)
		{
			dspTaskItem.MemoryServer.OuputWindowHdlr.Write(text);
		}
	}

	/// <summary>Has the host open a memory window (its plug-in control) at an address, showing cache differences.</summary>
	public class CtrvMemoryWindowMgr
	{
		private const string MemoryWindowPluginClsid = "{EE41A9F7-4294-4E79-A737-07D25C3181DA}";

		public void OpenMemoryWindow(UInt64 adrs, CtrvDspTaskItem dspTaskItem)
		{
			MEMORYWINDOWPLUGINLib._DMemoryWindowPlugin memoryWindow =
				dspTaskItem.CcsDspTask.DebugControlWindow.CreateActiveXControl(MemoryWindowPluginClsid, 0, null) as MEMORYWINDOWPLUGINLib._DMemoryWindowPlugin;
			if (memoryWindow != null)
			{
				string strAdrs = "0x" + adrs.ToString("X8");
				// Casting to int in an unchecked context keeps only the low 32 bits of the
				// address, while the expression and title text show the full value.
				memoryWindow.StartReadSequence((int)adrs, strAdrs, "Memory (" + strAdrs + ")", 0, 32, 0, 0, false, false, true);
			}
		}
	}
}
