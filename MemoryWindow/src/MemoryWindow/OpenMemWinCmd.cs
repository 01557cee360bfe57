using System;
using CCSAdaptor;
using CodeComposer;
using SeltaRia;

namespace MemoryWindow
{
	/// <summary>
	/// Summary description for OpenMemWinCmd.
	/// </summary>
	public class OpenMemWinCmd : TargetCmd
	{
		private string m_strTitle = null;
		private MemWinProperties m_props = null;
		private CCSAdaptor.RequestMemoryDelegate m_requestMemDelegate = null;
		
		public bool Active
		{
			get { return m_bIsActive; }
		}
		private bool m_bIsActive = false;
		private MemoryTable m_table;
		private long m_startAddress;
		private int m_nPage;
		private int m_bitSize;
		private int m_displayFormat;
		private int m_qValue;
		private bool m_bTrackExpression;
		private bool m_bBypassCache;
		private bool m_bHighlightCacheDiffs;


		public OpenMemWinCmd(MemWinController controller) : base(controller)
		{
		}

		public void SetProperties(
            MemoryTable table, 
            long startAddress, 
            string strTitle, int nPage,
            int bitSize, 
            int displayFormat, 
            int qValue, 
            bool bTrackExpression, 
            bool bBypassCache, 
            bool bHighlightCacheDiffs)
		{
			m_props = m_controller.Properties;

			if( (displayFormat >= 0) && (displayFormat <= (int)MemWinProperties.MemoryDisplayFormat.MemoryDisplayFormat_LAST) && (qValue >= 0) && (qValue <= 32) )
			{
				m_table = table;
				m_startAddress = startAddress;
				if( strTitle.Length == 0 )
				{
					// no title set from GEL... use window's instance #
					strTitle = m_props.WindowTitle;
				}
				m_strTitle = strTitle;
				m_nPage = nPage;
				m_bitSize = bitSize;
				m_displayFormat = displayFormat;
				m_qValue = qValue;
				m_bTrackExpression = bTrackExpression;
				m_bBypassCache = bBypassCache;
				m_bHighlightCacheDiffs = bHighlightCacheDiffs;

                // NOTE:
                // This assignment is currently being made here because we are unable to
                // specify the start adresesss the MemoryTable is to be initialized to when
                // invoking the FillGlobal method of the MemoryTable from GUIPlugin_Connected
                // method in clsmacros.cs. This fuction guarentees that initialization occurs before
                // the process of opening the memory table via script occurs. The 
                // m_controller.StartAddressForGELCommand property is used to easily
                // specify a starting address for initialization of the MemoryTable under
                // the InitialzationCMd
				m_controller.StartAddressForGELCommand = startAddress;
				m_controller.AddToActiveCmds( this );
			}
		}
		
		public override void Execute()
		{
			m_controller.CommandSequenceComplete( this );
			MemWinController.STATE_MACHINE oldState = m_controller.CurrentState;
			m_controller.CurrentState = MemWinController.STATE_MACHINE.OPENING_FROM_GEL;

			// stuff that would normally be handled by Memory Propery page
            if(m_strTitle == null)
			    m_strTitle = "Memory Window - " + m_controller.MemoryWindowInstanceNum;
			m_props.SetWindowTitle(m_strTitle, false);
			m_props.NewCPUSelected( m_targetMemory.CCSMemoryServer );
            m_props.SetWindowTitle(m_strTitle, true);

			// set properties
			m_props.PageNumber = (short)m_nPage;

			MemWindow winView = m_itargetObserver as MemWindow;
			winView.BottomControl.ChangePageSelection();
			
			m_props.QValue = (short)m_qValue;
			m_props.TrackExpression = m_bTrackExpression;
			DSP_VALUE_FMT theFormat = (DSP_VALUE_FMT)m_displayFormat;
			m_props.DisplayFormatEnum = MemWinProperties.GetDispFormatEnum( theFormat, m_bitSize );
			m_props.ClientOwnedProperties.SetPropertyValue( "Memory Level Coloring", m_bHighlightCacheDiffs );
			m_controller.CurrentState = oldState;

			// fill memory in memory table
			// Do not call FillGlobalMemoryBuffer here because the memory properties
			// haven't been setup are ready to use, i.e. the call to FillGlobalMemoryBuffer
			// Will use the default properties instead of the properties set in the
			// Memory Window Properties file passed into the GEL function.
			m_table.PerformDifferenceChecking = false;
			m_controller.ReadBlock( m_table, m_startAddress, m_itargetObserver.GetBlockSize(), m_table.Cols, true, true );
			m_table.PerformDifferenceChecking = true;
		
			// refresh (resize cols, calc locations, paint)
			m_itargetObserver.AdjustColsAndRefresh();
			
			m_requestMemDelegate = new RequestMemoryDelegate(this.TargetMemory_RequestMemoryEvent);
			m_targetMemory.RequestMemoryEvent += m_requestMemDelegate;
			m_bIsActive = true;
		}
		
		private RequestMemoryDelegate m_readDelegate = null;

		private void TargetMemory_RequestMemoryEvent(object sender, MemoryReadRequestArgs args)
		{
			m_controller.TargetMemory.RequestMemoryEvent -= m_readDelegate;
			m_readDelegate = null;
		    
			m_targetMemory.RequestMemoryEvent -= m_requestMemDelegate;
			m_bIsActive = false;
		
		}
	}
}
