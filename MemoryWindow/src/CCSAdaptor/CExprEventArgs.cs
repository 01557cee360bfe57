/*
 * Carries a finished C-expression evaluation to event subscribers by pairing the DSP user object
 * with the evaluation request descriptor; TargetMemory builds it in its evaluation-complete
 * handler and raises CExprEvaluatedEvent with it.
 */
using System;
using CodeComposer;
using CcsMemoryServer;

namespace CCSAdaptor
{
    public class CExprEventArgs : EventArgs
    {
        private CodeComposer.DspUser m_dspUser;

        private CcsCExprEvalRequestDescriptor m_evalRequestDescriptor;
        public CodeComposer.DspUser DSPUser
        {
            get
            {
                return m_dspUser;
            }
            set
            {
                // A null assignment is ignored and the old user is kept, but the constructor does
                // not check, so it can store null.
                if (value != null)
                {
                    m_dspUser = value;
                }
            }
        }

        public CcsCExprEvalRequestDescriptor EvalRequestDescriptor
        {
            get
            {
                return m_evalRequestDescriptor;
            }
            set
            {
                m_evalRequestDescriptor = value;
            }
        }

        public CExprEventArgs(CodeComposer.DspUser dspUser, CcsCExprEvalRequestDescriptor evalRequestDescriptor)
        {
            m_dspUser = dspUser;
            m_evalRequestDescriptor = evalRequestDescriptor;
        }
    }
}
