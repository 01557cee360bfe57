/*
 * Two sealed sink classes implement COM event interfaces and forward each incoming event to a
 * public delegate field. A sink does nothing for an event whose delegate field is null. Their
 * constructors are internal, so only code in this assembly creates them, and it must set the
 * delegate fields afterward. ClassInterfaceType.None exposes only the implemented event interfaces
 * to COM.
 */
namespace CodeComposer {
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IOnChipAnalysisEvents_SinkHelper : IOnChipAnalysisEvents {
        
        public IOnChipAnalysisEvents_OnCountersResetEventHandler m_OnCountersResetDelegate;
        
        public IOnChipAnalysisEvents_OnConfigChangeEventHandler m_OnConfigChangeDelegate;
        
        /// <summary>
        /// The constructor sets this to zero, and nothing in this class reads it.
        /// </summary>
        public int m_dwCookie;
        
        public void OnCountersReset() {
            // Without this null check, an event with no handler assigned would throw a
            // NullReferenceException.
            if ((this.m_OnCountersResetDelegate != null)) {
                this.m_OnCountersResetDelegate();
            }
        }
        
        public void OnConfigChange() {
            if ((this.m_OnConfigChangeDelegate != null)) {
                this.m_OnConfigChangeDelegate();
            }
        }
        
        internal IOnChipAnalysisEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnCountersResetDelegate = null;
            this.m_OnConfigChangeDelegate = null;
        }
    }
    
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IDebugControlWindowEvents_SinkHelper : IDebugControlWindowEvents {
        
        public IDebugControlWindowEvents_OnLayoutSwitchCompletedEventHandler m_OnLayoutSwitchCompletedDelegate;
        
        public int m_dwCookie;
        
        public void OnLayoutSwitchCompleted(string layoutName) {
            // The layoutName is handed on unchanged, even when it is null.
            if ((this.m_OnLayoutSwitchCompletedDelegate != null)) {
                this.m_OnLayoutSwitchCompletedDelegate(layoutName);
            }
        }
        
        internal IDebugControlWindowEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnLayoutSwitchCompletedDelegate = null;
        }
    }
}
