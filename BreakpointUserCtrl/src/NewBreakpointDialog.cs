/*
 * Base form for creating a new breakpoint. It keeps the breakpoint manager, a GEL evaluation
 * requester delegate and the ActiveX control handed in by the caller, and it exposes a virtual
 * callback through which derived dialogs receive evaluation results.
 */
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.GridHelperClasses;
using CodeComposer;
using System.Windows.Forms;
using BreakpointGUIInterface;
using BREAKPOINTGUILib;

namespace BreakpointUserCtrl
{
    public class NewBreakpointDialog : System.Windows.Forms.Form
    {
        protected CodeComposer.IBreakpointManager                               m_BreakpointManager = null;
        protected NewBreakpointRequestGELEvaluateDelegate                       m_GELRequester = null;
        protected BREAKPOINTGUILib.BreakpointGUI                                m_ActiveXCtrl = null;

        /// <summary>
        /// Leaves all three references null for derived classes that set them themselves.
        /// </summary>
        protected NewBreakpointDialog()
        {
        }

        /// <summary>
        /// The manager is passed by ref but only read, and the dialog keeps the reference it
        /// received.
        /// </summary>
        public NewBreakpointDialog(ref CodeComposer.IBreakpointManager BreakpointManager, NewBreakpointRequestGELEvaluateDelegate GELRequester, BREAKPOINTGUILib.BreakpointGUI ActiveXCtrl)
        {
            m_BreakpointManager = BreakpointManager;
            m_GELRequester = GELRequester;
            m_ActiveXCtrl = ActiveXCtrl;
        }

        /// <summary>
        /// Does nothing in this base class, so a subclass overrides it to act on the result or on
        /// RequestAborted.
        /// </summary>
        public virtual void OnGELEvaluated(LValue lValue, string Expression, bool RequestAborted)
        {

        }
    }
}
