// Declared nowhere in the tree; written from their callers: the breakpoint control's surface that its native shell
// calls, the order of the host context menu it offers, and the GEL-request delegate the New* dialogs take.
namespace BreakpointUserCtrl
{
	using System;

	public interface IBreakpointGUIInterface
	{
		void InitParentObject(Object Parent, string ModulePath);
		void InitPropertyManager(Object PropManager);
		void InitBreakpointServer(Object Server);
		bool ProcessKeys(uint Key);
		void SetBackgroundColor(byte Red, byte Green, byte Blue);
		void SetForegroundColor(byte Red, byte Green, byte Blue);
		void SetFont(string fFamily, int fSize, int fStyle);
		void OnWindowActivated();
		void OnWindowDeactivated();
		void OnTargetConnected();
		void OnTargetDisconnected();
		void OnExpressionEvaluated(bool Error, String Expression, Object lValue, String ErrorMsg);
		void OnTargetRun();
		void OnTargetHalt(long PCAddr);
		void OpenPropertyWindow();
		void OnBreakpointAdded(Object AddedBreakpoint);
		void OnBreakpointRemoved(Object RemovedBreakpoint);
		void OnBreakpointEnabled(Object EnabledBreakpoint);
		void OnBreakpointDisabled(Object DisabledBreakpoint);
		void OnBreakpointHit(Object TriggerBkpt, bool bActionTriggered);
		void OnGroupCreated(string GroupName);
		void OnGroupDeleted(string GroupName);
		void OnActionListenerAdded(object Listener);
		void OnActionListenerRemoved(object Listener);
		void OnBatchUpdateStarted();
		void OnBatchUpdateFinished();
		void CancelEditing();
		bool CanCopy();
		void CopyToClipboard();
		/// <summary>
		/// The four context-menu calls each take an nIndex, so a menu entry is addressed by
		/// position, with GetContextMenuCount giving how many there are.
		/// </summary>
		uint GetContextMenuCount();
		string GetContextMenuName(uint nIndex);
		uint GetContextMenuFlag(uint nIndex);
		void ExecuteContextMenu(uint nIndex);
		void NewBreakpointRequestGELEvaluate(string tag, string expression);
	}

	/// <summary>
	/// Values run from 0 in declaration order, so ePropertyWindow is 0, eReserved is 9 and
	/// eNumMenus is 15, the number of entries before it; inserting an entry shifts every later
	/// value.
	/// </summary>
	public enum ContextMenuEnum
	{
		ePropertyWindow, eSeparator, eNewWindow, eRemoveSelected, eEnableSelected, eDisableSelected, eRemoveAll,
		eEnableAll, eDisableAll, eReserved, eResetCounter, eGotoStartupSeparator, eGotoSrcWnd, eGotoDasmWnd,
		eGotoMemWnd, eNumMenus
	}

	/// <summary>
	/// Carries only the expression, unlike NewBreakpointRequestGELEvaluate on the interface, which
	/// also takes a tag.
	/// </summary>
	public delegate void NewBreakpointRequestGELEvaluateDelegate(string Expression);
}
// Namespaces the files name only in using lines.
namespace BreakpointUserCtrl.Properties { }
namespace CodeWarrior.SharedHelper { }
namespace CodeComposer.UIBuilder.Events { }
namespace BreakpointGUIInterface { }
namespace PROPMANAGERLib { }
namespace BreakpointGUILib { }
