using System;
using System.Diagnostics;

using CCSAdaptor;
using CcsMemoryServer;

namespace MemoryWindow
{
	/// <summary>
	/// Summary description for CExprEvalCmd.
	/// </summary>
	public class CExprEvalCmd : TargetCmd
	{
		private string m_expression;

		public string Expression
		{
			get { return m_expression; }
			set { m_expression = value; }
		}

		private bool m_error = false;
		public bool Error
		{
			get { return m_error; }
		}
		
		private EvalCExprDelegate m_exprDelegate = null;

		public CExprEvalCmd(MemWinController controller) : base(controller)
		{
		}

		public override void Execute()
		{
			if( (m_targetMemory != null) && (m_itargetObserver != null) )
			{
				try
				{
					m_targetMemory.EvaluateExpression( m_expression );

					m_exprDelegate = new EvalCExprDelegate( OnExpressionEvaluated );
					m_targetMemory.CExprEvaluatedEvent += m_exprDelegate;
				}
				catch(Exception ex)
				{
					throw ex;
				}
			}
			else
			{
				StackTrace stackTrace = new StackTrace( 0, true );
				StackFrame stackFrame = new StackFrame();
				stackFrame = stackTrace.GetFrame(0);

				string msg = "Internal Error! ";
				msg += stackFrame.GetFileName() + "::" + stackFrame.GetMethod().ToString();
				Exception ex = new Exception( msg );
				throw ex;
			}
		}

		public void OnExpressionEvaluated( object sender, CExprEventArgs args )
		{
			// Results of other pending evaluations (initial fill, tracking) reach every subscriber.
			if( args.EvalRequestDescriptor.StrCExpression != m_expression )
				return;

			if( args.EvalRequestDescriptor.ErrorCode != 0 )
			{
				// Indicate error so that the communication with the calling script can
				// be shut down.  If not, then the script will not be able to do anything
				// after an error has occurred.
				m_error = true;
			}
			
			Cleanup();

			if( args.EvalRequestDescriptor.ErrorCode == 0 )
			{
				long startAddress = (long) args.EvalRequestDescriptor.GetFloat();
				if( startAddress < 0 )
				{
					m_itargetObserver.DisplayMessage( "Unable to evaluate a negative address.", MemoryWindowDisplayIcon.Error );
					return;
				}
				m_itargetObserver.ExpressionEvaluated( startAddress, m_expression );
			}
			else
			{
				try
				{
					string errString = args.EvalRequestDescriptor.ErrorInfoString;
					m_itargetObserver.ExpressionFailed( errString );
				}
				catch(Exception ex)
				{
					m_itargetObserver.DisplayMessage( ex.Message, MemoryWindowDisplayIcon.Error );
				}
			}
		}

		private void Cleanup()
		{
			m_targetMemory.CExprEvaluatedEvent -= m_exprDelegate;
			m_controller.CommandSequenceComplete( this );
		}
	}
}
