/*
 * Moves the memory window to wherever its expression now evaluates, for refresh reasons such as a
 * breakpoint hit, halt, reset or step. Execute subscribes to the target's track-expression event
 * and Shutdown removes the same delegate. Each qualifying event asks the target to evaluate the
 * top control's expression. A one-shot result handler then starts a read at the new address and
 * adds it to the drop-down when it differs from the current address.
 */
namespace MemoryWindow
{
  using System;
  using CCSAdaptor;

  public class TrackExpression : TargetCmd
  {
    string m_expression;
    UInt32 m_expressionAdrs;
    CCSAdaptor.TrackExpressionDelegate m_trackExprDlgt = null;
    CCSAdaptor.EvalCExprDelegate m_exprDelegate = null;
    bool m_bExpressionTracked = false;

    public TrackExpression(MemWinController controller) : base(controller)
    {
      // Created once here, so that Shutdown removes exactly the delegate Execute added.
      m_trackExprDlgt = new CCSAdaptor.TrackExpressionDelegate(m_targetMemory_TrackExpressionEvent);
    }
    
    public override void Execute()
    {
      m_targetMemory.TrackExpressionEvent += m_trackExprDlgt;

    }
    
    public void Shutdown()
    {
      m_targetMemory.TrackExpressionEvent -= m_trackExprDlgt;
    }

    void m_targetMemory_TrackExpressionEvent(object sender, CcsMemoryServer.CcsRefreshRequiredEventArgs args, ref bool expressionTracked)
    {
      // The flag is cleared on every event; refresh reasons not listed leave the caller's
      // expressionTracked unchanged.
      m_bExpressionTracked = false;
      switch ((CcsMemoryServerCOMInterface.EnumReasonForRefresh)args.Reason)
      {
        case CcsMemoryServerCOMInterface.EnumReasonForRefresh.CcsMemoryRefreshBreakpointHit:
        case CcsMemoryServerCOMInterface.EnumReasonForRefresh.CcsMemoryRefreshExecCmdComplete:
        case CcsMemoryServerCOMInterface.EnumReasonForRefresh.CcsMemoryRefreshHaltProcessor:
	      case CcsMemoryServerCOMInterface.EnumReasonForRefresh.CcsMemoryRefreshReset:
        case CcsMemoryServerCOMInterface.EnumReasonForRefresh.CcsMemoryRefreshResetted:
	      case CcsMemoryServerCOMInterface.EnumReasonForRefresh.CcsMemoryRefreshRunLimitHit:
        case CcsMemoryServerCOMInterface.EnumReasonForRefresh.CcsMemoryRefreshRunTargetStepped:
          CheckpointExpression();
          // This is true only if OnExpressionEvaluated has already run before EvaluateExpression
          // returned. A result that arrives later still moves the view but is not reported here.
          expressionTracked = m_bExpressionTracked;
          break;
      }
    }

    private void CheckpointExpression()
    {
      try
      {
        MemWindow win = (MemWindow)m_itargetObserver;
    
        MemWindowTopControl top = win.TopControl;
        
        m_expression = top.Expression;
        m_expressionAdrs = top.ExpressionAddress;
        
        m_exprDelegate = new CCSAdaptor.EvalCExprDelegate(OnExpressionEvaluated );
        m_targetMemory.CExprEvaluatedEvent += m_exprDelegate;

        m_targetMemory.EvaluateExpression(m_expression);  
        
      }
      catch(System.Exception e)
      {
        // On failure, the result handler is detached, an error is shown and the exception is
        // rethrown to the caller.
        if (m_exprDelegate != null)
          m_targetMemory.CExprEvaluatedEvent -= m_exprDelegate;
        m_itargetObserver.DisplayMessage("Unable to track expressions at this time", CCSAdaptor.MemoryWindowDisplayIcon.Error);
        throw(e);
      }
      
    }

    void OnExpressionEvaluated(object sender, CCSAdaptor.CExprEventArgs args)
    {
      // Detached first, so each evaluation is handled once.
      m_targetMemory.CExprEvaluatedEvent -= m_exprDelegate;
      if (args.EvalRequestDescriptor.ErrorCode == 0)
      {
        // A result of 8192.0 becomes address 8192. A negative result, or one equal to the address
        // already shown, starts no read.
        Int64 addr = (Int64) args.EvalRequestDescriptor.GetFloat();
        if ((addr >= 0) && ((UInt32)addr != m_expressionAdrs ))
        {
          MemWindow win = (MemWindow)m_itargetObserver;
                    MemWindowTopControl top = win.TopControl;
                    win.StartReadSequence((UInt32) addr, false);
          top.AddAddressToDropDown(m_expression, (UInt32)addr);
	              m_bExpressionTracked = true;
        }
      }
    }

  }
}
