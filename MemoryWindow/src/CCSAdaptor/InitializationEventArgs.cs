/*
 * Packages what subscribers need after a target switch: the memory server class, the server item
 * that pairs that server with its target, and an increment-index flag. TargetMemory.ChangeTarget
 * builds it only after the new server is found and its events are attached, then raises
 * InitializationEvent with it.
 */
using System;
using CcsMemoryServer;

namespace CCSAdaptor
{
    public class InitializationEventArgs : EventArgs
    {
        public CcsMemoryServerClass MemServerClass
        {
            get
            {
                return m_memServerClass;
            }
            set
            {
                m_memServerClass = value;
            }
        }

        public CcsMemoryServerItem MemServerObject
        {
            get
            {
                return m_memServerObj;
            }
            set
            {
                m_memServerObj = value;
            }
        }

        /// <summary>
        /// The flag is read-only and fixed at construction. ConnectToCcs reaches ChangeTarget with
        /// true, while a memory hierarchy update re-runs ChangeTarget with false.
        /// </summary>
        public bool IncrementIndex
        {
            get
            {
                return m_IncrementIndex;
            }
        }

        private CcsMemoryServerItem m_memServerObj = null;
        private CcsMemoryServerClass m_memServerClass = null;
        private bool m_IncrementIndex = false;

        public InitializationEventArgs(
            CodeComposer.DspUser dspUser,
            CcsMemoryServerClass memServerClass,
            CcsMemoryServerItem memServerObj,
            bool incrementIndex)
        {
            m_memServerClass = memServerClass;
            m_memServerObj = memServerObj;
            m_IncrementIndex = incrementIndex;
        }
    }
}
