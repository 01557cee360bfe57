/*
 * Saves or restores a memory window's settings as a single XML string. Before calling Execute, the
 * caller sets Serialization_State and, for a restore, SerializeXML; after a save, SerializeXML
 * holds the result. While the command runs, the controller is in the SERIALIZING state. Its
 * previous state is put back on every path except the one where a restore switches the task.
 */
namespace MemoryWindow
{
  using System;
  using System.Xml;

  
  public class SerializeCmd : TargetCmd
  {
    public enum SERIALIZE_STATE {NOT_SET, SERIALIZE, DESERIALIZE};
    private SerializeCmd.SERIALIZE_STATE m_serializeState = SerializeCmd.SERIALIZE_STATE.NOT_SET;
    private string m_serializeXML = "";
    private MemWinController.STATE_MACHINE m_origControllerState;
    
    public SerializeCmd(MemWinController controller) : base(controller)
    {
    }

    public string SerializeXML
    {
      get{return m_serializeXML;}
      set{m_serializeXML = value;}
    }

    public SERIALIZE_STATE Serialization_State
    {
        get { return m_serializeState; }
        set { m_serializeState = value; }
    }

    public override void Execute()
    {
      // Unless the observer, target memory and controller all exist and a direction has been
      // chosen, nothing happens and the controller state is left untouched.
      if ((m_itargetObserver == null) || (m_targetMemory == null) || (m_controller == null) || (m_serializeState == SERIALIZE_STATE.NOT_SET))
        return;
      m_origControllerState = m_controller.CurrentState;
      m_controller.CurrentState = MemWinController.STATE_MACHINE.SERIALIZING;


      switch (m_serializeState)
      {
        case SERIALIZE_STATE.SERIALIZE:
	    Serialize(); 
	    break;
	  case SERIALIZE_STATE.DESERIALIZE:
	    Deserialize();
	    break;
      }

    }

     private void Serialize()
     {
       string xmlData = m_controller.Properties.CreateXMLFile();
       string masData = m_targetMemory.SerializeMASProperties();
       
       // The controller's property XML and the MAS property XML are joined inside one Properties
       // root element, which is the layout Deserialize reads.
       m_serializeXML = "<Properties>" + xmlData + masData + "</Properties>";
       
       m_controller.CurrentState = m_origControllerState;
     }

     private void Deserialize()
     {
       MemWindow memWin = m_itargetObserver as MemWindow;
       
       // An empty string means there is nothing to restore.
       if (m_serializeXML.Length == 0)
       {
         m_controller.CurrentState = m_origControllerState;
         return;
       }
       try
       {
         XmlDocument xmlDoc = new XmlDocument();
         // A null resolver keeps the parser from fetching external DTDs or entities while it
         // loads.
         xmlDoc.XmlResolver = null;
         
         xmlDoc.LoadXml(m_serializeXML);
         
         // Every MemoryWindowProperties element under the root is cloned into one wrapper, so
         // ProcessXMLFile receives all of them back to back as inner XML; if there are none, it
         // receives an empty string.
         XmlElement xEle = xmlDoc.CreateElement("MemoryWindowProperties");
         XmlNodeList nodes = xmlDoc.SelectNodes("/Properties/MemoryWindowProperties");
         foreach (XmlNode nd in nodes)
         {
           xEle.AppendChild(nd.Clone());
         }
         m_controller.Properties.ProcessXMLFile(xEle.InnerXml);
         
         // The MAS reader and the client-owned reader each get the whole document and pick out
         // their own parts.
         m_targetMemory.DeserializeMASProperties(m_serializeXML);
         
         m_controller.Properties.ProcessClientOwnedPropertiesXML(m_serializeXML);         
         
	       bool syncSelection = false;
         // If the saved task differs from the window's current task, the window switches task;
         // when that switch reports success, the synchronisation below is skipped.
         if (m_controller.Properties.SerializedTaskName != memWin.TopControl.TargetTask)
           syncSelection = memWin.TopControl.ChangeTaskSelection(m_controller.Properties.SerializedTaskName);
	        
        if (!syncSelection)
        {
	        m_controller.Properties.NewCPUSelected(m_controller.TargetMemory.CCSMemoryServer);
	        m_controller.FontSetFromWorkspace = true;
	        memWin.TopControl.SyncronizeAfterDeserialization();
          memWin.BottomControl.UpdateFormatSelector();
	        m_controller.CurrentState = m_origControllerState;    
	       
	        // Columns are adjusted and the window redrawn only if the restored state is ACTIVE.
	        if (m_controller.CurrentState == MemWinController.STATE_MACHINE.ACTIVE)
	        {
              memWin.AdjustColsAndRefresh();
	            memWin.RefreshWindow(false);
	        }
          memWin.SetTitle(m_controller.Properties.WindowTitle);
          memWin.RefreshMemoryLegend(true);
          m_controller.TargetMemory.SetProperties();
	    }
      }
      catch (System.Exception ex)
      {
          // On a parse or processing failure, the earlier state is restored and the exception
          // message is shown in the window.
          m_controller.CurrentState = m_origControllerState;
          memWin.DisplayMessage(ex.Message, CCSAdaptor.MemoryWindowDisplayIcon.Error);
      }



     }

  }
}
