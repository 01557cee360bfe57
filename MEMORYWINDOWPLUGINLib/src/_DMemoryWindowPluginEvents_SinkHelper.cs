/*
 * Implements the plugin's event interface for connection-point use and carries only a public
 * integer cookie, which the internal constructor sets to zero.
 */
namespace MEMORYWINDOWPLUGINLib {
    
    
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DMemoryWindowPluginEvents_SinkHelper : _DMemoryWindowPluginEvents {
        
        public int m_dwCookie;
        
        internal _DMemoryWindowPluginEvents_SinkHelper() {
            this.m_dwCookie = 0;
        }
    }
}
