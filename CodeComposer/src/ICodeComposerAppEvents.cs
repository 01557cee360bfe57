namespace CodeComposer
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// <para>Generated from IDL: interface ICodeComposer.ICodeComposerAppEvents</para>
	/// </summary>
	[Guid("FC299D20-DDC0-11D1-B791-0000B43E4EE2"), 
	 ComImport, 
	 TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
	public interface ICodeComposerAppEvents
	{
		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.ICodeComposerAppEvents.OnAppExit</para>
		/// </summary>
		void OnAppExit();

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.ICodeComposerAppEvents.OnAppStartup</para>
		/// </summary>
		void OnAppStartup();

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.ICodeComposerAppEvents.OnWorkspaceBeforeClose</para>
		/// </summary>
		void OnWorkspaceBeforeClose();

		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.ICodeComposerAppEvents.OnWorkspaceAfterOpen</para>
		/// </summary>
		void OnWorkspaceAfterOpen();
	}

	/// <summary>
	/// <para>Defines the event 'ICodeComposerAppEvents.OnAppExitEventHandler'</para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void ICodeComposerAppEvents_OnAppExitEventHandler();

	/// <summary>
	/// <para>Defines the event 'ICodeComposerAppEvents.OnAppStartupEventHandler'</para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void ICodeComposerAppEvents_OnAppStartupEventHandler();

	/// <summary>
	/// <para>Defines the event 'ICodeComposerAppEvents.OnWorkspaceBeforeCloseEventHandler'</para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void ICodeComposerAppEvents_OnWorkspaceBeforeCloseEventHandler();

	/// <summary>
	/// <para>Defines the event 'ICodeComposerAppEvents.OnWorkspaceAfterOpenEventHandler'</para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void ICodeComposerAppEvents_OnWorkspaceAfterOpenEventHandler();
}
