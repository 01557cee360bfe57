/*
 * Links the plugin's event connection point to managed code. The constructor only casts the
 * control to a connection point container and keeps it; an explicit cast throws if the object
 * lacks that interface. Init later looks up the event connection point and creates the list of
 * sink helpers.
 */
namespace MEMORYWINDOWPLUGINLib {
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    
    internal sealed partial class _DMemoryWindowPluginEvents_EventProvider : _DMemoryWindowPluginEvents_Event, IDisposable {
        
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        private ArrayList m_aEventSinkHelpers;
        
        private UCOMIConnectionPoint m_ConnectionPoint;
        
        private void Init() {
            UCOMIConnectionPoint tmpConnectionPoint = null;
            System.Guid tmpUCOMIConnectionPoint;
            // The byte array builds the interface ID passed to FindConnectionPoint, which selects
            // the outgoing interface whose connection point is fetched.
            tmpUCOMIConnectionPoint = new System.Guid(new byte[] {
                        35,
                        69,
                        251,
                        157,
                        243,
                        130,
                        206,
                        68,
                        181,
                        233,
                        11,
                        207,
                        101,
                        66,
                        184,
                        145});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpUCOMIConnectionPoint, out tmpConnectionPoint);
            this.m_ConnectionPoint = ((UCOMIConnectionPoint)(tmpConnectionPoint));
            this.m_aEventSinkHelpers = new ArrayList();
        }
        
        public _DMemoryWindowPluginEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((UCOMIConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Only tells the garbage collector not to finalize this provider; no sink is unadvised and
        /// the connection point is not released.
        /// </summary>
        public void Dispose() {
            System.GC.SuppressFinalize(this);
        }
    }
}
