namespace CodeComposer
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// <para>Generated from IDL: interface ICodeComposer.ICallStackEvents</para>
	/// </summary>
	[Guid("4B661231-B407-4647-8A2F-936F4370BCAA"), 
	 ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FOleAutomation)]
	public interface ICallStackEvents
	{
		/// <summary>
		/// <para>Generated from IDL: method ICodeComposer.ICallStackEvents.OnCallStackChanged</para>
		/// </summary>
		void OnCallStackChanged();
	}

	/// <summary>
	/// <para>Defines the event 'ICallStackEvents.OnCallStackChangedEventHandler'</para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void ICallStackEvents_OnCallStackChangedEventHandler();
}
