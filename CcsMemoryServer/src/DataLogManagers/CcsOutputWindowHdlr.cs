/*
 * Implements the CCS output-window listener by forwarding written text, in black, to the debug
 * control window of the DspTask held by a CcsTargetHandler. Clearing, help and selection do
 * nothing, and the help and selection callbacks report that nothing was handled.
 */
namespace CcsMemoryServer.DataLogManagers
{

using System;
using CodeComposer;

    public class CcsOutputWindowHdlr : IOutputWindowListener, IDisposable
    {
        private CcsTargetHandler target = null;

        public CcsOutputWindowHdlr(CcsTargetHandler target)
        {
            this.target = target;
        }

        public CcsTargetHandler Target {
            get {return target;}
        }

        public void Write(string text)
        {
            // Text is dropped when the target, its DspTask or its DebugControlWindow is null, or
            // after Dispose has cleared the target. Any exception from the output call is caught
            // and discarded.
            try {
                if (target != null) {
                    if (target.DspTask != null &&
                        target.DspTask.DebugControlWindow != null) {
                        target.DspTask.DebugControlWindow.OutputMessage(text, "Black");
                    }
                }
            } catch (Exception ex) {
                string msg = ex.Message;
            }
        }

        public void Clear()
        {
        }

        public bool OnHelp(
            OutputParagraph pParagraph,
            out string strHelpPath,
            out int nId
            )
        {
            strHelpPath = null;
            nId = 0;
            return false;
        }
        public bool OnSelect(OutputParagraph pParagraph)
        {
            return false;
        }
        #region IDisposable Members

        public void Dispose()
        {
            target = null;
        }

        #endregion
    }
}
