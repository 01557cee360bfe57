/*
 * Writes one value to target memory at a given address and shows the outcome in the window. Table,
 * Address and NewMemoryValue are set before Execute. Execute subscribes to memory request
 * completions, registers the command as active and issues the write. OnRequestComplete handles the
 * write's completion, then unregisters and unsubscribes.
 */
namespace MemoryWindow
{
  using System;
  
  public class WriteCmd : TargetCmd
  {
    private string m_newValue = "";
    private long m_addrs = 0;
    private MemoryTable m_table = null;

    private CCSAdaptor.RequestMemoryDelegate m_requestDelegate = null;

    public string NewMemoryValue
    {
      get{return m_newValue;}
      set{m_newValue = value;}
    }

    public long Address
    {
      get {return m_addrs;}
      set {m_addrs = value;}
    }
    
    public MemoryTable Table
    {
      get{return m_table;}
      set{m_table = value;}
    }
    public WriteCmd(MemWinController controller) : base(controller)
    {
    }

    public override void Execute()
    {
      // Without a table, the write is refused with an internal error message and nothing is
      // subscribed.
      if (m_table == null)
      {
        m_itargetObserver.DisplayMessage("Internal Error.", CCSAdaptor.MemoryWindowDisplayIcon.Error);
        return;
      }

      try
      {
        string errorString = "";
        
        // Subscribing and registering happen before the request, so a completion raised early
        // still finds the handler attached.
        m_requestDelegate = new CCSAdaptor.RequestMemoryDelegate(OnRequestComplete);
        m_targetMemory.RequestMemoryEvent += m_requestDelegate;
        m_controller.AddToActiveCmds(this);
        // A false return means the write was never started: registration and subscription are
        // undone and errorString is shown. Otherwise the controller stays in WRITING until the
        // completion arrives.
        if (!m_targetMemory.RequestWrite(m_addrs, m_newValue, ref errorString))
        {
          m_controller.CommandSequenceComplete(this);
          m_targetMemory.RequestMemoryEvent -= m_requestDelegate;
          m_itargetObserver.DisplayMessage(errorString, CCSAdaptor.MemoryWindowDisplayIcon.Error);
        }
        else
        {
          m_controller.CurrentState = MemWinController.STATE_MACHINE.WRITING;
        }
      }
      catch (System.Exception ex)
      {
        m_controller.CommandSequenceComplete(this);
        m_targetMemory.RequestMemoryEvent -= m_requestDelegate;
        m_itargetObserver.DisplayMessage(ex.Message, CCSAdaptor.MemoryWindowDisplayIcon.Error);
      }
    }
    
    public void OnRequestComplete(object sender, CCSAdaptor.MemoryReadRequestArgs args)
    {
      try
      {
        // Only write completions are handled; other request types on the same event are ignored,
        // and the command stays subscribed.
        if (args.RequestDescriptor.RequestType == CcsMemoryServer.EnumCcsMemoryRequestTypes.CcsMemoryRequestTypeWrite)
        {
          m_controller.CurrentState = MemWinController.STATE_MACHINE.ACTIVE;
          if (args.RequestDescriptor.ErrorCode != 0)
          {
            // On an error, the display is refreshed before the target's error text is shown.
            m_itargetObserver.RefreshDisplay(false);
            m_itargetObserver.DisplayMessage(args.RequestDescriptor.ErrorInfoString, CCSAdaptor.MemoryWindowDisplayIcon.Error);
          }
          else
          {
            m_itargetObserver.DisplayMessage("Write complete", CCSAdaptor.MemoryWindowDisplayIcon.Information);
          }
          m_controller.CommandSequenceComplete(this);
          m_targetMemory.RequestMemoryEvent -= m_requestDelegate;
        }
      }
      catch (System.Exception ex)
      {
        // If handling fails, the error is shown, ReadComplete(false) is called on the observer,
        // and the command is still completed and unsubscribed.
        m_itargetObserver.DisplayMessage(ex.Message, CCSAdaptor.MemoryWindowDisplayIcon.Error);
	      m_itargetObserver.ReadComplete(false);
	      m_controller.CommandSequenceComplete(this);
	      m_targetMemory.RequestMemoryEvent -= m_requestDelegate;
      }
      
    }

  }

}
