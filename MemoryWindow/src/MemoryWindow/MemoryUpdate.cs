using System;
using CCSAdaptor;
using CcsMemoryServer;

namespace MemoryWindow
{
    /// <summary>
    /// Summary description for MemUpdateCmd.
    /// </summary>
    public class MemoryUpdate : TargetCmd
    {
        public MemoryTable MemTable
        {
            get { return m_memTable; }
            set { m_memTable = value; }
        }
        private MemoryTable m_memTable = null;
        private MemoryUpdateDelegate m_updateDelegate = null;
        private RequestMemoryDelegate m_memRequestDelegate = null;
        private TargetChangeDelegate m_targetChangeDelegate = null;
        private long m_requestId = 0;
        private string m_errorString;

        public MemoryUpdate(MemWinController controller) : base(controller)
        {
        }

        public override void Execute()
        {
            if(m_memTable == null)
            {
                return; // memtable must be set.
            }

            m_updateDelegate = new MemoryUpdateDelegate(this.OnMemUpdate);
            m_targetMemory.MemoryUpdateEvent += m_updateDelegate;
            m_targetMemory.ShudownEvent += new ShutdownDelegate(this.m_targetMemory_ShudownEvent);

            m_targetChangeDelegate = new TargetChangeDelegate(this.m_targetMemory_TargetChangeEvent);
            m_targetMemory.TargetChangeEvent += m_targetChangeDelegate;

            m_memRequestDelegate = new RequestMemoryDelegate(this.m_targetMemory_RequestMemoryEvent);
            m_controller.AddToActiveCmds( this );
        }

        public void OnMemUpdate(object sender, CcsRefreshRequiredEventArgs args)
        {
            try
            {
                if( (m_controller.CurrentState == MemWinController.STATE_MACHINE.ACTIVE)
                    && (args.Page == m_controller.Properties.PageNumber) && this.UpdateWithinMemTable( args ) )
                {
                    long MAUsToUpdate = args.NumMAUs;
                    if( MAUsToUpdate < m_memTable.AddressesPerCell )
                    {
                        // mau update address 
                        long mauUpdateAddress = this.GetUpdateAddress( args );
                        MemoryCell cell = null;
                        cell = m_memTable.GetCellContainingAddress( (uint)mauUpdateAddress );
                        if (cell != null)
                        {
                            m_targetMemory.RequestMemoryEvent -= m_memRequestDelegate;
                            m_targetMemory.RequestMemoryEvent += m_memRequestDelegate;
                            if( !m_targetMemory.RequestRead( cell.Address, m_memTable.AddressesPerCell, out m_requestId, out m_errorString ) )
                           {
                                this.UnableToReadUpdatedCell( cell );
                           }
                        }
                    }
                    else if( MAUsToUpdate == m_memTable.AddressesPerCell )
                    {
                        MemoryCell updatedCell = m_memTable.GetCellContainingAddress( (uint)args.Address );
                        if( (updatedCell != null) && (updatedCell.Address == args.Address) )
                        {
                            MemoryCell tempCell = new MemoryCell( m_controller.Properties );
                            long addressToUpdate = this.GetUpdateAddress( args );
                            
                            m_targetMemory.RequestMemoryEvent -= m_memRequestDelegate;
                            m_targetMemory.RequestMemoryEvent += m_memRequestDelegate;
                            if( !m_targetMemory.RequestRead( (uint)addressToUpdate, (int)args.NumMAUs, out m_requestId, out m_errorString ) )
                            {
                                this.UnableToReadUpdatedCell( updatedCell );
                            }
                        }
                        else
                        {
                            // The MAUs to update is equal to the number of MAUs that the user
                            // is displaying but the address is not in the display, so we refresh
                            // the entire display.
                            long startAddress = m_memTable.StartAddress;
                            int blockSize = m_itargetObserver.GetBlockSize() * m_memTable.AddressesPerCell;
                        
                            m_targetMemory.RequestMemoryEvent -= m_memRequestDelegate;
                            m_targetMemory.RequestMemoryEvent += m_memRequestDelegate;
                            if( !m_targetMemory.RequestRead( startAddress, blockSize, out m_requestId, out m_errorString ) )
                            {
                                m_targetMemory.RequestMemoryEvent -= m_memRequestDelegate;
                                m_itargetObserver.DisplayMessage( m_errorString, MemoryWindowDisplayIcon.Error );
                            }
                        }
                    }
                    else
                    {
                        // Don't know how many will be updated, should never get to this point, but if so
                        // we read the entire memory display and move on.
                        long addressToUpdate = this.GetUpdateAddress( args );

                        int blockSize = m_itargetObserver.GetBlockSize() * m_memTable.AddressesPerCell;
                        m_targetMemory.RequestMemoryEvent -= m_memRequestDelegate;
                        m_targetMemory.RequestMemoryEvent += m_memRequestDelegate;
                        if( !m_targetMemory.RequestRead( addressToUpdate, blockSize, out m_requestId, out m_errorString ) )
                        {
                            m_targetMemory.RequestMemoryEvent -= m_memRequestDelegate;
                            m_itargetObserver.DisplayMessage( m_errorString, MemoryWindowDisplayIcon.Error );
                        }
                    }
                }
            }
            catch( Exception ex )
            {
                m_itargetObserver.DisplayMessage( ex.Message, MemoryWindowDisplayIcon.Error );
            }
        }

        protected bool UpdateWithinMemTable( CcsRefreshRequiredEventArgs args )
        {
            long updateAddress = GetUpdateAddress( args );
            long memTableStartAdress = m_memTable.StartAddress;
            long memTableEndAddress = m_memTable.EndAddress;

            return ( (updateAddress >= memTableStartAdress) && !(updateAddress > memTableEndAddress) );
        }

        protected long GetUpdateAddress( CcsRefreshRequiredEventArgs args )
        {
            return args.Address;
        }

        private void m_targetMemory_RequestMemoryEvent(object sender, MemoryReadRequestArgs args)
        {
            // Check to make sure this MemoryUpdate is handling
            // the memory read.
            if (m_requestId != args.RequestDescriptor.RequestId && m_requestId != 0)
            {
                 return;
            }

            if( m_memTable.ReplaceMemory( m_targetMemory.CCSMemoryServer, args.MemoryObject.Target.Info.GetDspUser(), args.RequestDescriptor, true ) )
            {
                m_memTable.SetupTableArray( m_memTable.Cols );
                m_itargetObserver.RefreshDisplay( false );
				// Refresh the Selected Address Properties. This will only occur if the ViewMemoryProperty
				// dialog is visible.
				m_targetMemory.UpdateSelectedAddressProperties( args.RequestDescriptor.StartAdrs );
				
				// Refresh the memory pages for the currently selected address since the update
				// applies to one of more displayed MAUs
				m_targetMemory.UpdateSelectedAddressProperties( args.RequestDescriptor.StartAdrs );
            }
            m_targetMemory.RequestMemoryEvent -= m_memRequestDelegate;
        }

        private void m_targetMemory_ShudownEvent(object sender)
        {
            // This was needed because C# seems to want to mark this as a failed COM call.
            ShutdownSequence();
        }

        private void m_targetMemory_TargetChangeEvent( object sender, string newTask )
        {
            // This is a required call back function because this command is 
            // queried when the target is being changed. We always assume that 
            // the command fulfills its lifecycle regardless of whether the target
            // is changing.
            ShutdownSequence();
        }

        private void ShutdownSequence()
        {
             // Perform clean up for Memory Update stuff. For some reason if
            // this command was registered as an event sink and it is deleted
            // before the Event Sink has been removed, TMS throws an Access
            // Violation.
            m_targetMemory.TargetChangeEvent -= m_targetChangeDelegate;
            m_targetMemory.MemoryUpdateEvent -= m_updateDelegate;
            m_targetMemory.ShudownEvent -= new ShutdownDelegate(this.m_targetMemory_ShudownEvent);
            m_targetMemory.RequestMemoryEvent -= m_memRequestDelegate;
            m_updateDelegate = null;
            m_memRequestDelegate = null;
            if( m_memTable != null )
            {
                m_memTable.ClearCachedData();
            }
            if((m_controller != null) && (m_controller.TargetObserver != null) )
            {
                (m_controller.TargetObserver as MemWindow).ResetDisplay();
            }
            m_memTable = null;
            m_controller.CommandSequenceComplete( this );
        }

        private void UnableToReadUpdatedCell( MemoryCell updatedCell)
        {
            m_targetMemory.RequestMemoryEvent -= m_memRequestDelegate;
            updatedCell.Value = "???";
        }
    }
}
