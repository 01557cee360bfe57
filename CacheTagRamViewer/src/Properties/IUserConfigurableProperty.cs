using System;
using SeltaRia;

namespace CacheTagRamViewer.Properties
{
    /// <summary>
    /// Defines properties and methods to support adding and syncing User Controlled Properties.
    /// </summary>
    public interface IUserConfigurableProperty
    {
        /// <summary>
        /// When set to true, property changed events will be disabled to avoid system errors.
        /// This is useful when restoring properties from an Xml and setting property values
        /// that need to behave in a design oriented way.
        /// </summary>
        bool IsEventNotificationDisabled { get; set; }

        /// <summary>
        /// Gets the user controlled property name.
        /// </summary>
        string Name { get; }

        string Tooltip { get; }
        
        string Description { get; }

        /// <summary>
        /// Gets metadata for a user controlled property.
        /// </summary>
        CcsPropertySpec Spec { get; }

        /// <summary>
        /// Gets a string representation of the user controlled property's Xml name value pair.
        /// </summary>
        string XmlValue { get; set; }
        /// <summary>
        /// Gets the Xml representation of the user controlled property's name that can be used
        /// when creating a .Xml settings file that will be used to restore the property's value
        /// on the next tool load-time.
        /// 
        /// <configuration>
        ///     <myproperty1>10</myproperty1>
        ///     <myproperty2>Four</myproperty2>
        /// </configuration>
        /// 
        /// </summary>
        string XmlName { get; }

        /// <summary>
        /// Adds a copy of the instance to a given property bag.
        /// </summary>
        void AddToPropertyBag(CcsPropertyBag propertyBag, byte rank, string categoryName, bool readOnly);

        /// <summary>
        /// Called on property value changed.
        /// </summary>
        event EventHandler OnPropertyChanged;
        /// <summary>
        /// Called when the property has been updated and an optional refresh of the
        /// property grid is required.
        /// </summary>
        event EventHandler OnPropertyGridRefreshRequired;
    }
}
