/*
 * Reads a block of target memory into a MemoryTable through an event-driven request.
 * SetReadVariables aligns the start address and clamps it to the page, and it must run before
 * Execute. Execute subscribes to the shared RequestMemoryEvent, switches the controller to
 * READING_MEMORY and sends the request. OnRequestComplete matches the reply by request id, retries
 * blocked requests, and then replaces, appends to or prepends to the table. It restores the
 * previous controller state and unsubscribes when the command ends.
 */
namespace MemoryWindow
{
  using System;
  
  public class ReadCmd : TargetCmd
  {
    private long m_startAddress = 0;
    private int  m_readSize = 0;
    private CCSAdaptor.RequestMemoryDelegate m_requestDelegate = null;
    private MemoryTable m_memTable = null;
    private bool m_replace = true;
    private bool m_resetCurrentCell = true;
    private bool m_appendToEnd = true;
    private int m_numCols = 0;
    private string m_errorString;
    private MemWinController.STATE_MACHINE m_stateBeforeRead;
    /// <summary>
    /// Id of the outstanding request; while it is 0, OnRequestComplete accepts any reply.
    /// </summary>
    private long m_requestId = 0;
    /// <summary>
    /// Number of blocked replies tolerated; the command gives up when the count reaches zero.
    /// </summary>
    private int m_retryCount = 3;
    
    public MemoryTable MemTable
    {
      get {return m_memTable;}
      set {m_memTable = value;}
    }
    
    public ReadCmd(MemWinController controller) : base(controller)
    {
    }

    /// <summary>
    /// Returns false for a null table or a negative size. m_appendToEnd is only updated when
    /// replace is false: a start below the table's current start means the new block is prepended.
    /// </summary>
    public bool SetReadVariables(MemoryTable table, long startAddress, int size, int numCols,bool replace, bool resetCurrentCell)
    {
      if (table == null || size < 0) return false;
      
      if (!replace)
      {
        if (startAddress < table.StartAddress)
          m_appendToEnd = false;
        else
          m_appendToEnd = true;
      }
        
      m_readSize = size;
      m_memTable = table;
      m_startAddress = AlignStartAddress(startAddress, m_memTable.BitSizeOfChar, m_memTable.AddressesPerCell * 8);  
      if (AdjustBlockSize())
      {
      // The table receives the caller's start address, not the aligned and clamped m_startAddress.
      m_memTable.StartAddress = startAddress;
      m_numCols = numCols;
      m_replace = replace;
      m_resetCurrentCell = resetCurrentCell;
        return true;
      }
      return false;
    }
    

    public MemWinController.STATE_MACHINE StateBeforeRead
    {
      get{ return m_stateBeforeRead;}
      set{m_stateBeforeRead = value;}
    }

    public override void Execute()
    {
      try
      {
        m_requestDelegate = new CCSAdaptor.RequestMemoryDelegate(OnRequestComplete);
        // The handler is attached before the request is sent, so a reply that arrives during
        // RequestRead is still caught.
        m_targetMemory.RequestMemoryEvent += m_requestDelegate;
        m_stateBeforeRead = m_controller.CurrentState;
        m_controller.CurrentState = MemWinController.STATE_MACHINE.READING_MEMORY;
        m_controller.AddToActiveCmds(this);
        // If the request cannot be issued, the command is undone at once: it unsubscribes, shows
        // the error, completes and restores the state.
        if (!m_targetMemory.RequestRead(m_startAddress, m_readSize, out m_requestId, out m_errorString))
        {
          m_targetMemory.RequestMemoryEvent -= m_requestDelegate;
          m_itargetObserver.DisplayMessage(m_errorString, CCSAdaptor.MemoryWindowDisplayIcon.Error);
          m_controller.CommandSequenceComplete(this);
          m_controller.CurrentState = m_stateBeforeRead;
        }
      }
      catch(System.Exception ex)
      {
        throw ex;
      }
    }

    public void OnRequestComplete(object sender, CCSAdaptor.MemoryReadRequestArgs args)
    {
      // RequestMemoryEvent is shared, so replies that belong to other requests are ignored.
      if ((args != null) && (m_requestId != args.RequestDescriptor.RequestId) && (m_requestId != 0))
      {
        return;
      }   
      
      m_controller.CurrentState = m_stateBeforeRead;

      // A null reply only restores the state; the handler stays subscribed.
      if (args == null)
      {
        m_controller.CurrentState = m_stateBeforeRead;
        return;

      }
      
      CcsMemoryServer.CcsMemoryRequestDescriptor memDescriptor = args.RequestDescriptor;

      if (args.RequestDescriptor.RequestStatus == CcsMemoryServer.EnumCcsMemoryRequestStates.CcsMemoryRequestStatusBlocked)
      {
        // Starting from 3, the third blocked reply ends the command without loading data. Earlier
        // blocked replies send the request again and store the new id.
        m_retryCount--;
        if (m_retryCount == 0)
        {
          m_itargetObserver.ReadComplete(m_resetCurrentCell);
          m_controller.CommandSequenceComplete(this);
          m_targetMemory.RequestMemoryEvent -= m_requestDelegate;
        }
        else
        {
          if (!m_targetMemory.RequestRead(m_startAddress, m_readSize, out m_requestId, out m_errorString))
          {
            m_targetMemory.RequestMemoryEvent -= m_requestDelegate;
            m_itargetObserver.DisplayMessage(m_errorString, CCSAdaptor.MemoryWindowDisplayIcon.Error);
            m_controller.CommandSequenceComplete(this);
            m_controller.CurrentState = m_stateBeforeRead;
          }
        }
        return;
      }


      try
      {
        if ((memDescriptor != null) && (memDescriptor.RequestType == CcsMemoryServer.EnumCcsMemoryRequestTypes.CcsMemoryRequestTypeRead))
        {
          
          if (m_replace)
          {
            bool scrolled = m_memTable.AddNewMemory(m_targetMemory.CCSMemoryServer, args.MemoryObject.Target.Info.GetDspUser(), memDescriptor);
            ((MemWindow)m_itargetObserver).m_memGrid.Selections.Clear();
            if (scrolled)
            {
              m_memTable.SetupTableArray(m_memTable.Cols);
              m_itargetObserver.RefreshDisplay(true);
            }
          }
          else
          {
            if (m_appendToEnd)
            {
              m_memTable.AppendMemory(m_targetMemory.CCSMemoryServer, args.MemoryObject.Target.Info.GetDspUser(), memDescriptor, MemoryTable.MemoryBlockEnd.BACK);
              m_memTable.SetupTableArray(m_numCols);
              m_itargetObserver.RefreshDisplay(false);
              m_itargetObserver.MoveViewOneLine(true);
            }
            else
            {
              // Remembers the address shown in the top-left cell, so the view can be moved back to
              // it after new rows are inserted above.
              long origCellAddress = m_memTable.GetCellAddress(0,0);
              int row = 0;
              int col = 0;

              m_memTable.AppendMemory(m_targetMemory.CCSMemoryServer, args.MemoryObject.Target.Info.GetDspUser(), memDescriptor, MemoryTable.MemoryBlockEnd.FRONT);
              m_memTable.SetupTableArray(m_numCols);
              ((MemWindow)m_itargetObserver).m_memGrid.BeginUpdate(Syncfusion.Windows.Forms.BeginUpdateOptions.VRedraw 
                                               | Syncfusion.Windows.Forms.BeginUpdateOptions.HRedraw
                                               | Syncfusion.Windows.Forms.BeginUpdateOptions.Invalidate);
              m_itargetObserver.RefreshDisplay(true);
              // Looks up the row where the remembered address now sits, so the visible content
              // does not jump.
              m_memTable.FindCell(origCellAddress, ref row, ref col);
              m_itargetObserver.MoveViewToLine(row);
              ((MemWindow)m_itargetObserver).m_memGrid.EndUpdate();
            }
            
          }
        }
      }
      catch (System.Exception ex)
      {
        // An error here is only displayed, and the completion steps below still run.
        m_itargetObserver.DisplayMessage(ex.Message, CCSAdaptor.MemoryWindowDisplayIcon.Error);
      }
      
      m_itargetObserver.ReadComplete(m_resetCurrentCell);
      m_targetMemory.RequestMemoryEvent -= m_requestDelegate;
      m_controller.CurrentState = m_stateBeforeRead;
      m_controller.CommandSequenceComplete(this);
    }
    /// <summary>
    /// If start + size is past the page's maximum address, the start is moved back. For example,
    /// with a maximum of 1000, size 100 and start 950, the end of 1050 moves the start to 901. It
    /// currently always returns true.
    /// </summary>
    System.Boolean AdjustBlockSize()
    {
      bool adjust = true;
      long maxAdrss = (long)m_controller.Properties.ClientOwnedProperties.MaxAdrsInDeviceMemoryPage;
      long endAddress = m_startAddress + m_readSize;
      
      if (endAddress > maxAdrss)
      {
        m_startAddress = maxAdrss - m_readSize + 1;
      }
      return adjust;
    }

    /// <summary>
    /// Aligns the address only when the page supports cache tag RAM decoding. It rounds down to a
    /// multiple of formatSizeInBits / bitSizeOfChar. For example, with 4 addresses per cell (32
    /// bits) and 8-bit chars, 1027 becomes 1024.
    /// </summary>
    private long AlignStartAddress(long startAddress, int bitSizeOfChar, int formatSizeInBits)
    {
      long alignedStartAddress = 0;
      
      if (m_targetMemory.CCSMemoryServer.IsCacheTagRamDecodingSupported(m_controller.Properties.PageNumber)
      )
      {
        long remainderAddress = startAddress % (formatSizeInBits/bitSizeOfChar);
        alignedStartAddress = startAddress - remainderAddress;
        }
      else
      {
        alignedStartAddress = startAddress;
	}
	return alignedStartAddress;
    }
    
    
    
  }
}
