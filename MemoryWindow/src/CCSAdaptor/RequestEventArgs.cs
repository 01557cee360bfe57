/*
 * Holds a DSP user, a DSP memory object and an aborted flag for a memory request event.
 */
using System;
using CodeComposer;

namespace CCSAdaptor
{
    public class RequestEventArgs : System.EventArgs
    {
        private DspUser m_dspUser;
		private DspMemory m_memory;
		private bool m_requestAborted = false;

		/// <summary>
		/// Both setters ignore null and keep the old value, so only the constructor can store null.
		/// </summary>
		public DspUser DSPUser { get {return m_dspUser;} set{ if(value != null) m_dspUser = value;} }
		public DspMemory DSPMemory { get { return m_memory;} set{ if(value != null) m_memory = value;}}
		public bool RequestAborted { get { return m_requestAborted;} set {m_requestAborted = value;}}

		public RequestEventArgs(DspUser dspUser, DspMemory dspMemory, bool requestAborted)
		{
			m_dspUser = dspUser;
			m_memory = dspMemory;
			m_requestAborted = requestAborted;
		}
    }
}
