using System.Collections;
using CodeComposer;

namespace CCSAdaptor
{
	/// <summary>Status icons of the bottom bar; each value is an index into its image list.</summary>
	public enum MemoryWindowDisplayIcon { IconNoIcon, Ready, Working, Information, Warning, IconWarning, Alert, Error }

	/// <summary>What the controller and its commands call back on the memory window.</summary>
	public interface ITargetObserver
	{
		void GetTargetAdapter(out ITargetAdapter adapter);
		void AdjustColsAndRefresh();
		void DisplayMessage(string msg, MemoryWindowDisplayIcon icon);
		void ExpressionEvaluated(long val, string valStr);
		void ExpressionFailed(string error);
		int GetBlockSize();
		void MoveViewOneLine(bool linedown);
		void MoveViewToLine(int line);
		void ReadComplete(bool resetCurrentCell);
		void RefreshDisplay(bool setScrollToMin);
		void RefreshMemoryLegend(bool bMemColoringEnabled);
		void RefreshMemoryRegions();
		void RefreshWindow(bool flushMemoryCache);
		void SetTopControlBarVisibility(bool visible);
		void SetBottomControlBarVisibility(bool visible);
		void SetCPUNames(ArrayList tasks, ArrayList pages, int currentTaskInd);
		void SetScrollingRange(uint max);
		void SetTitle(string title);
	}

	/// <summary>What the host calls on the window's target adapter (from GetTargetAdapter).</summary>
	public interface ITargetAdapter
	{
		bool ConnectToCcs(DspTask dspTask);
		bool ChangeTarget(string newTask, bool incrementIndex);
		void Shutdown();
		void ViewProperties(bool bCreateWindow);
		void SetProperties();
	}
}
