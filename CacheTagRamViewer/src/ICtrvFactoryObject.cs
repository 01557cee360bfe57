/*
 * Defines factory-object lifecycle states and an interface with Id, Status, Release and an
 * OnRelease event raised through OnReleased.
 */
using System;

namespace CacheTagRamViewer
{
    public enum EnumFactoryObjectStates { Created, Recycled, Configured, Released }
}

namespace CacheTagRamViewer.Factories
{
    public interface ICtrvFactoryObject
    {
        long Id { get; set; }
        EnumFactoryObjectStates Status { get; set; }
        void Release();
        event EventHandler OnRelease;
        void OnReleased(EventArgs e);
    }
}
