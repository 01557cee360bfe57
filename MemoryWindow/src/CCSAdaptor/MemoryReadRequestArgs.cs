/*
 * Carries a completed memory request to subscribers of TargetMemory.RequestMemoryEvent: the
 * request descriptor handed to the completion handler, and the server item that holds the current
 * memory server.
 */
using System;
using CcsMemoryServer;

namespace CCSAdaptor
{
    public class MemoryReadRequestArgs : EventArgs
    {
        /// <summary>
        /// This is null when the completion handler receives an object that is not a
        /// CcsMemoryRequestDescriptor, because the handler converts it with "as".
        /// </summary>
        public CcsMemoryRequestDescriptor RequestDescriptor
        {
            get
            {
                return m_ccsMemoryRequestDescriptor;
            }
            set
            {
                m_ccsMemoryRequestDescriptor = value;
            }
        }

        public CcsMemoryServerItem MemoryObject
        {
            get
            {
                return m_ccsMemoryServerObject;
            }
            set
            {
                m_ccsMemoryServerObject = value;
            }
        }

        private CcsMemoryRequestDescriptor m_ccsMemoryRequestDescriptor = null;

        private CcsMemoryServerItem m_ccsMemoryServerObject = null;

        public MemoryReadRequestArgs(
            CcsMemoryRequestDescriptor descriptor,
            CcsMemoryServerItem memObject)
        {
            m_ccsMemoryRequestDescriptor = descriptor;
            m_ccsMemoryServerObject = memObject;

        }
    }
}
