using System;

namespace MMUPageTableViewer.Factories
{
	/// <summary>
	/// An object created and managed by a factory.
	/// </summary>
	public interface IMptvFactoryObject
	{
		/// <summary>
		/// The factory-assigned identifier of this object.
		/// </summary>
		long Id { get; set; }

		/// <summary>
		/// The current factory state of this object.
		/// </summary>
		EnumFactoryObjectStates Status { get; set; }

		/// <summary>
		/// Release this object back to its factory.
		/// </summary>
		void Release();

		/// <summary>
		/// Fired when this object has been released.
		/// </summary>
		event EventHandler OnRelease;

		void OnReleased(EventArgs e);
	}
}
