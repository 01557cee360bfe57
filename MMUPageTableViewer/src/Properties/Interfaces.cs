using SeltaRia;

namespace MMUPageTableViewer.Properties
{
	internal interface IPageTableEntryOwner
	{
		MMUPageTableViewer.MMUHandlers.MptvPageTableEntryHdlr		
			PteHdlr {get; set;}
	}

	public interface IUserConfigurableProperty
	{
		bool IsEventNotificationDisabled { get; set; }

		/// <summary>
		/// This is the category name used for categorizing this property.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// This is the text which will be used as the tool tip for this property.
		/// </summary>
		string Tooltip { get; }

		/// <summary>
		/// This description will be added to the property grid.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// This is the SeltaRia specification which this property will be
		///  bound to.
		/// </summary>
		CcsPropertySpec Spec { get; }

		/// <summary>
		/// This is a properly formatted xml-specific string which will be used to 
		///  associate a value with the xml name for this property.
		/// </summary>
		string XmlValue { get; set; }

		/// <summary>
		/// This is an xml-friendly string name associated with this property.
		/// </summary>
		string XmlName { get; }

		void AddToPropertyBag(
			CcsPropertyBag		propertyBag,
			byte				rank, 
			string				categoryName,
			bool				readOnly);

		// Event for when there is a change to a property's value.
		event System.EventHandler	OnPropertyChanged;

		// Event for when a property requires that the grid control it is displayed in
		//  be refreshed.
		event System.EventHandler	OnPropertyGridRefreshRequired;
	}

}
