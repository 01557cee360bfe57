using System;
using System.Collections;

using CCSAdaptor;
using CcsMemoryServer;
using SeltaRia;

namespace MemoryWindow
{
	/// <summary>
	/// Summary description for InitializationCmd.
	/// </summary>
	public class InitializationCmd : TargetCmd
	{
		public InitializationEventArgs EventArgs
		{
			set { m_eventArgs = value; }
		}

		private InitializationEventArgs m_eventArgs = null;
        private CCSAdaptor.EvalCExprDelegate m_exprDelegate = null;

		public InitializationCmd(MemWinController controller) : base(controller)
		{
		}

		public override void Execute()
		{
            if(m_eventArgs == null)
                return;
			
			//get tasks
			int taskInd = 0;
			ArrayList tasks = GetTasks( out taskInd );
            ArrayList memoryPageNames = m_eventArgs.MemServerObject.Target.Info.MemoryPageNames;
			m_itargetObserver.SetCPUNames( tasks, memoryPageNames, taskInd );

			MemWinProperties.MemoryDisplayFormat memDisplayFormat = MemWinProperties.MemoryDisplayFormat.MemoryDisplayFormat_FIRST;
			CcsMemoryServer.MemoryAttributeHandlers.CcsMemoryTypeDescriptor defaultPageTypeDescriptor
                            = m_targetMemory.CCSMemoryServer.GetMemoryTypeDescriptorForDefaultPage();

			if( defaultPageTypeDescriptor != null )
			{
                int defaultPageBitSize = defaultPageTypeDescriptor.DataWidth;
				if( (defaultPageBitSize >= 0) && (defaultPageBitSize <= 8) )
				{
					memDisplayFormat = MemWinProperties.MemoryDisplayFormat.Hex_8Bit_C_Style;
				}
				else if( (defaultPageBitSize >= 9) && (defaultPageBitSize <= 16) )
				{
					memDisplayFormat = MemWinProperties.MemoryDisplayFormat.Hex_16Bit_C_Style;
				}
				else if( (defaultPageBitSize >= 17) && (defaultPageBitSize <= 32) )
				{
					memDisplayFormat = MemWinProperties.MemoryDisplayFormat.MemoryDisplayFormat_FIRST;
				}
				else
				{
					memDisplayFormat = MemWinProperties.MemoryDisplayFormat.Hex_64Bit_C_Style;
				}

				// Default to the page of the default MAU type descriptor
				m_controller.Properties.PageNumber = defaultPageTypeDescriptor.MemoryPageNumber;
			}
		
            // Make sure the MemoryWindowProperty Dialog recieves the same initial format selection that we
            // just set above.
            m_controller.Properties.DisplayFormatEnum = memDisplayFormat;
			
			MemoryTable memTable = null;
			if(m_controller.CurrentState == MemWinController.STATE_MACHINE.TARGET_CHANGING)
			{
				memTable = (m_itargetObserver as MemWindow).Table ;
			}
			else
			{
				memTable = new MemoryTable( m_controller );
			}
			
			memTable.Initialize( m_eventArgs.MemServerObject, m_controller.Properties.PageNumber );
			(m_itargetObserver as MemWindow).InitialzeDisplay( memTable );
			m_itargetObserver.RefreshMemoryRegions();

			string windowTitle = "Memory Window - " + m_controller.MemoryWindowInstanceNum;
		
			m_controller.Properties.SetWindowTitle( windowTitle, false );

            // Make sure that the Property Dialog Sees the same initial configuation that was 
            // just set. This is important because, consider the case where we have just changed
            // CPUs. When perfoming an initailization following a change target, the MemoryServer 
            // has already been updated to the newly selected target.
            m_controller.Properties.NewCPUSelected( m_targetMemory.CCSMemoryServer );
			ulong maxRange = m_controller.Properties.ClientOwnedProperties.MaxAdrsInDeviceMemoryPage;
			m_controller.Properties.MaximumScrollableRange = (long)maxRange;
			m_itargetObserver.SetScrollingRange( (uint)maxRange );
            
            m_controller.CurrentState = MemWinController.STATE_MACHINE.ACTIVE;
			
			InitialMemoryFill();

			MemoryUpdate updateCmd = new MemoryUpdate( m_controller );
			updateCmd.MemTable = memTable;
			updateCmd.Execute();

			PropWatcher propWatchCmd = new PropWatcher( m_controller );
			propWatchCmd.Table = memTable;
			propWatchCmd.Execute();

			m_itargetObserver.SetTitle( m_controller.Properties.WindowTitle );
			m_itargetObserver.SetBottomControlBarVisibility( m_controller.Properties.BottomControlBarVisibility );
			m_itargetObserver.SetTopControlBarVisibility( m_controller.Properties.TopControlBarVisibility );
            (m_itargetObserver as MemWindow).UpdateTableSize();
		
			// Call ViewProperties to force the Memory Level Widgets to be updated.
			// This will only occur if the ViewMemoryProperty dialog is visible.
			m_controller.TargetMemory.ViewProperties( false );

            m_eventArgs = null; // Used to make sure we don't accidently get called again
		}

		private ArrayList GetTasks( out int taskInd )
		{
			taskInd = 0;
			return m_targetMemory.GetCPUNames( ref taskInd );
		}

		// Tries the default page's display address; the handler below opens the window there or at 0x00000000 (a window opened from a script at its own address)
		private void InitialMemoryFill()
        {
			CcsMemoryServer.MemoryAttributeHandlers.CcsMemoryTypeDescriptor desc = m_targetMemory.CCSMemoryServer.GetMemoryTypeDescriptorForDefaultPage();
			m_exprDelegate = new CCSAdaptor.EvalCExprDelegate( m_targetMemory_CExprEvaluatedEvent );
			m_targetMemory.CExprEvaluatedEvent += m_exprDelegate;
			m_targetMemory.EvaluateExpression( desc != null ? desc.DefaultDisplayAddressString : "0x00000000" );
        }

		private void m_targetMemory_CExprEvaluatedEvent(object sender, CExprEventArgs args)
		{
			m_targetMemory.CExprEvaluatedEvent -= m_exprDelegate;
            m_exprDelegate = null;
			
			string valueString = "0x00000000";
			if (args.EvalRequestDescriptor.ErrorCode == 0)
			{
                valueString = args.EvalRequestDescriptor.StrCExpression;
			}
			else if (m_targetMemory.CCSMemoryServer.Target.Disconnected)
			{
				m_controller.TargetObserver.RefreshWindow(false);
				m_controller.CurrentState = MemWinController.STATE_MACHINE.DISCONNECTED;
				m_controller.TargetObserver.RefreshDisplay(false);
            }

			if( !m_controller.OpenedFromGEL )
			{
				// Set the start address to it's initial value "0x00000000" and
				// request memory from the start of the page because the we may
				// switching to different page following a connection and the
				// previous start address for the page being connected to
				// will be invalid.
				m_controller.EvaluateCExpression( valueString );
			}
			else
			{
				// A window opened from a script or by the host reads again at the address it was opened at or last went to
				m_controller.ValidateAddress();
				(m_itargetObserver as MemWindow).StartReadSequence( m_controller.StartAddressForGELCommand, true );
			}
		}
	}
}
