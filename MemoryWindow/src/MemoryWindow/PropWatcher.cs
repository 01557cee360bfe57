/*
 * Keeps a memory window in step with its settings for as long as the target stays the same.
 * Execute attaches handlers to the window's property changes, to the client-owned and server-owned
 * property refresh requests, to the scroll control's overview bounds and to the memory-analysis
 * enable setting, then registers the command as active. Each property change is routed by its type
 * to a handler that re-reads, re-lays out or redraws the window. A target shutdown or target
 * change runs ShutdownSequence, which detaches those handlers, reports the command complete and
 * drops the table. Table has to be set before Execute, because several handlers use it.
 */
namespace MemoryWindow
{
  using System;
  
  public class PropWatcher : TargetCmd
  {
    /// <summary>
    /// Each handler is kept in a field so that ShutdownSequence can remove the same delegate
    /// instance that Execute added.
    /// </summary>
    private PropertyChangeDelegate m_changeDelegate = null;
    private MemoryTable m_table = null;
    private CCSAdaptor.TargetChangeDelegate m_targetChangedDelegate = null;
    private SeltaRia.CcsPropertySpec.OnValueChangedHandler m_clientPropsChangedHandler = null;
    private SeltaRia.CcsPropertySpec.OnValueChangedHandler m_serverPropsChangedHandler = null;
    private SeltaRia.CcsPropertySpec.OnValueChangingHandler m_MASguiPropsChangedHandler = null;
    private OverviewController.OverviewEventHandler m_overControlBoundsChangedHandler = null;
    /// <summary>
    /// Set only while the track-expression property is on; it is shut down and cleared when the
    /// property is turned off.
    /// </summary>
    private TrackExpression m_trackExprCmd = null;
  
    public MemoryTable Table
    {
      get {return m_table;}
      set {m_table = value;}
    }
    
    public PropWatcher(MemWinController controller) : base(controller)
    {
    }
    
    public override void Execute()
    {
      // Without an observer or target memory, nothing is subscribed and the command is not
      // registered as active.
      if ((m_itargetObserver == null) || (m_targetMemory == null))
        return;
      
      m_changeDelegate = new PropertyChangeDelegate(On_PropChanged);
      m_controller.Properties.PropertyChanged += m_changeDelegate;
      
      // This delegate is not stored. ShutdownSequence removes it with a new delegate for the same
      // instance and method, which delegate equality treats as the same handler.
      m_targetMemory.ShudownEvent += new CCSAdaptor.ShutdownDelegate(m_targetMemory_ShudownEvent);
      
      m_targetChangedDelegate = new CCSAdaptor.TargetChangeDelegate(m_targetMemory_TargetChangeEvent);
      m_targetMemory.TargetChangeEvent += m_targetChangedDelegate;
      
      m_clientPropsChangedHandler = new SeltaRia.CcsPropertySpec.OnValueChangedHandler(CCSClientOwnedProps_RefreshRequired);
      m_controller.Properties.PropertyFactory.CCSClientOwnedProps.RefreshRequired += m_clientPropsChangedHandler;

      m_serverPropsChangedHandler = new SeltaRia.CcsPropertySpec.OnValueChangedHandler(CCSServerOwnedProps_RefreshRequired);
      m_controller.Properties.PropertyFactory.CCSServerOwnedProps.RefreshRequired += m_serverPropsChangedHandler;

      
      MemWindow win = (MemWindow)m_itargetObserver;
      m_overControlBoundsChangedHandler = new OverviewController.OverviewEventHandler(ScrollControl_OverviewChanged);
      // Start and end changes share one handler, which reads both bounds again each time.
      win.ScrollControl.OverviewStartChanged += m_overControlBoundsChangedHandler;
      win.ScrollControl.OverviewEndChanged += m_overControlBoundsChangedHandler;
      
      CcsMemoryServer.GuiConfiguration.CcsServerOwnedGuiProperties serverGuiProps = m_controller.Properties.CCSServerOwnedProps;
      // Server-owned GUI properties may be absent; then no memory-analysis handler is attached,
      // and ShutdownSequence makes the same check before detaching.
      if (serverGuiProps != null)
      {
          m_MASguiPropsChangedHandler = new SeltaRia.CcsPropertySpec.OnValueChangingHandler(MASguiProps_OnMemoryAnalysisEnableChangedEvent);
          serverGuiProps.OnMemoryAnalysisEnableChangingEvent += m_MASguiPropsChangedHandler;
      }

      // Registered last, once every handler is attached.
      m_controller.AddToActiveCmds(this);
    }

    public void On_PropChanged(object sender, PropertyChangeArgs args)
    {
      // Event types without a case are ignored. The three colour types share one handler, and so
      // do the two control-bar types.
      switch (args.Type)
      {
        case PropertyChangeArgs.EventType.QValue:          HandleQValueChange();              break;
	      case PropertyChangeArgs.EventType.TrackExpression:  
	    HandleTrackExpressionChange();   break;
        case PropertyChangeArgs.EventType.MemoryDisplayFormat:
	    HandleMemDisplayChange();        break;
        case PropertyChangeArgs.EventType.CacheDisplay:
	    HandleCacheDisplayChange();      break;
        case PropertyChangeArgs.EventType.CacheCoherencyDisplay:
	    HandleCacheCoherencyChange();    break;
        case PropertyChangeArgs.EventType.SymbolDisplay:
	    HandleSymbolDisplay();           break;
        case PropertyChangeArgs.EventType.Font:
	    HandleFontChange();              break;
	    case PropertyChangeArgs.EventType.BackgroundColor:
	    case PropertyChangeArgs.EventType.LabelColor:
	    case PropertyChangeArgs.EventType.ForegroundColor:
        HandleColorChange();           break;
	      case PropertyChangeArgs.EventType.WindowTitle:
	    HandleWindowTitleChange();       break;
	      case PropertyChangeArgs.EventType.BottomControlBarVisibility:
        case PropertyChangeArgs.EventType.TopControlBarVisibility:
	    HandleControlBarVisibilityChange();      break;
        
      }
    }
    

    private void HandleQValueChange()
    {
      MemWinProperties.MemoryDisplayFormat memFormat = m_controller.Properties.DisplayFormatEnum;

      // The four floating-point and exponential formats skip the refresh on a QValue change; every
      // other format calls RefreshWindow(false).
      switch (memFormat)
      {
        case MemWinProperties.MemoryDisplayFormat.FloatingPoint_32Bit:
        case MemWinProperties.MemoryDisplayFormat.FloatingPoint_64Bit:
	  case MemWinProperties.MemoryDisplayFormat.ExponentialFloat_32Bit:
	  case MemWinProperties.MemoryDisplayFormat.ExponentialFloat_64Bit:
	      break;
        default:
	      m_itargetObserver.RefreshWindow(false);
	      break;
      }
    }

    private void HandleMemDisplayChange()
    {
      MemWindow win = m_itargetObserver as MemWindow;
      
      // The re-read is skipped while the window is opening from GEL or while the address is
      // invalid; the format selector below is updated in either case.
      if (m_controller.CurrentState != MemWinController.STATE_MACHINE.OPENING_FROM_GEL && m_controller.IsAddressValid())
      {
         MemWinProperties.MemoryDisplayFormat memFormat = m_controller.Properties.DisplayFormatEnum;
         long startAddress = 0;
         int size = win.GetBlockSize();

         // Difference checking is off for the re-read in the new format and is turned back on once
         // the view has been repositioned.
         m_table.PerformDifferenceChecking = false;

         // The first visible row's address is taken as hex text from grid column 1. For example,
         // "0x00001000" loses its "0x" and parses to 4096, so the block is re-read from the row
         // that was on top.
         string strStartAddress = (string)win.m_memGrid[win.FirstVisibleRow,1].CellValue;
         long start = Int64.Parse(strStartAddress.Replace("0x", ""), System.Globalization.NumberStyles.HexNumber);
         startAddress = start;
          
        m_controller.ReadBlock(m_table, startAddress, size, m_table.Cols, true, true);
        win.AdjustColsAndRefresh();

        int row = -1;
        int col = -1;

        // FindCell leaves col at -1 when the start address is not in the re-read table, and the
        // view then stays where it is.
        m_table.FindCell(start, ref row, ref col);
        if (col > -1)
          m_itargetObserver.MoveViewToLine(row);
        
        
        m_table.PerformDifferenceChecking = true;
      }

      win.BottomControl.UpdateFormatSelector();
    }

   private void HandleCacheDisplayChange()
    {
      bool display = m_controller.Properties.CacheDisplay;
      MemWindow win = null;
      
      // A direct cast throws for an observer that is not a MemWindow rather than giving null, so
      // this check only catches a null observer.
      win = (MemWindow) m_itargetObserver;
      if (win == null)
        return;
        
      if (display)
      {
        win.BottomControl.EnableCacheLayers();
      }
      else
      {
        win.BottomControl.DisableCacheLayers();
      }

      m_itargetObserver.RefreshWindow(false);

    }
    
    private void HandleCacheCoherencyChange()
    {
      
    }
            
    private void HandleSymbolDisplay()
    {
      // The table array is rebuilt at its current column count before the display is redrawn.
      m_table.SetupTableArray(m_table.Cols);
      m_itargetObserver.RefreshDisplay(false);
    }

    private void HandleFontChange()
    {
      m_itargetObserver.AdjustColsAndRefresh();
      m_itargetObserver.RefreshWindow(false);
    }
    
    private void HandleColorChange()
    {
      // Cell colours are updated in the table before the columns are adjusted and redrawn.
      m_table.UpdateCellColors();
      m_itargetObserver.AdjustColsAndRefresh();
    }
    
    private void HandleWindowTitleChange()
    {
      m_itargetObserver.SetTitle(m_controller.Properties.WindowTitle);
      m_targetMemory.SetProperties();
    }
    
    private void HandleControlBarVisibilityChange()
    {
      // Both bars are set again, whichever of the two changed.
      m_itargetObserver.SetTopControlBarVisibility(m_controller.Properties.TopControlBarVisibility);
      m_itargetObserver.SetBottomControlBarVisibility(m_controller.Properties.BottomControlBarVisibility);
    }
    
    private void HandleTrackExpressionChange()
    {
      // Turning tracking on creates a new TrackExpression whose Execute subscribes to track
      // events. Turning it off shuts that command down and clears the field, and does nothing if
      // there is no command.
      if (m_controller.Properties.TrackExpression)
      {
        m_trackExprCmd = new TrackExpression(m_controller);
        m_trackExprCmd.Execute();    
      }
      else
      {
        if (m_trackExprCmd != null)
        {
          m_trackExprCmd.Shutdown();
          m_trackExprCmd = null;
        }
      }
    }
    
    private void m_targetMemory_ShudownEvent(object sender)
    {
      ShutdownSequence();
    }

    /// <summary>
    /// A target change ends the watcher just as a shutdown does; the new task name is not used.
    /// </summary>
    private void m_targetMemory_TargetChangeEvent(object sender, string newTask)
    {
      ShutdownSequence();
    }

    /// <summary>
    /// Detaches each handler that Execute attached, reports completion to the controller and drops
    /// the table. Any exception is caught and ignored, so the steps after the failing one do not
    /// run.
    /// </summary>
    private void ShutdownSequence()
    {
      try
      {
        m_controller.Properties.PropertyChanged -= m_changeDelegate;
        m_changeDelegate = null;
      
        m_targetMemory.TargetChangeEvent -= m_targetChangedDelegate;
        m_targetChangedDelegate = null;

        m_targetMemory.ShudownEvent -= new CCSAdaptor.ShutdownDelegate(m_targetMemory_ShudownEvent);

        m_controller.Properties.PropertyFactory.CCSClientOwnedProps.RefreshRequired -= m_clientPropsChangedHandler;
        m_clientPropsChangedHandler = null;
        
        m_controller.Properties.PropertyFactory.CCSServerOwnedProps.RefreshRequired -= m_serverPropsChangedHandler;
        m_serverPropsChangedHandler = null;

        MemWindow win = (MemWindow)m_itargetObserver;
        win.ScrollControl.OverviewStartChanged -= m_overControlBoundsChangedHandler;
        win.ScrollControl.OverviewEndChanged -= m_overControlBoundsChangedHandler;
        m_overControlBoundsChangedHandler = null;

        CcsMemoryServer.GuiConfiguration.CcsServerOwnedGuiProperties serverOwnedProps = m_controller.Properties.CCSServerOwnedProps;
        if (serverOwnedProps != null)
        {
            serverOwnedProps.OnMemoryAnalysisEnableChangingEvent -= m_MASguiPropsChangedHandler;
            m_MASguiPropsChangedHandler = null;
        }
        
        m_controller.CommandSequenceComplete(this);
        m_table = null;
        
      }
      catch
      {
      }
    }

    private void CCSClientOwnedProps_RefreshRequired(object sender, SeltaRia.CcsPropertyValueChangedEventArgs e)
    {
        // Refresh requests that arrive while memory is being read are ignored. The client-owned
        // path calls RefreshWindow(true) and passes the memory-level colouring flag to the legend,
        // whereas the server-owned path calls RefreshWindow(false) and passes true.
        if (m_controller.CurrentState != MemWinController.STATE_MACHINE.READING_MEMORY)
        {
            bool isMemoryLevelColoringEnabled = m_controller.Properties.ClientOwnedProperties.IsMemoryLevelColoringEnabled;
            m_itargetObserver.RefreshWindow(true);
            m_itargetObserver.RefreshMemoryLegend(isMemoryLevelColoringEnabled);
        }
    }

    private void CCSServerOwnedProps_RefreshRequired(object sender, SeltaRia.CcsPropertyValueChangedEventArgs e)
    {
        if (m_controller.CurrentState != MemWinController.STATE_MACHINE.READING_MEMORY)
        {
            m_itargetObserver.RefreshWindow(false);
            m_itargetObserver.RefreshMemoryLegend(true);
        }
    }

    private void ScrollControl_OverviewChanged(object sender, OverviewController.OverviewEventArgs e)
    {
        MemWindow win = (MemWindow)m_itargetObserver;
        // The overview end becomes the maximum scrollable range and the overview start the
        // minimum; both are then sent on through the target memory's SetProperties.
        m_controller.Properties.MaximumScrollableRange = win.ScrollControl.OverviewEnd;
        m_controller.Properties.MinimumScrollableRange = win.ScrollControl.OverviewStart;
        m_controller.TargetMemory.SetProperties();
    }

    private void MASguiProps_OnMemoryAnalysisEnableChangedEvent(object sender, bool setValue, SeltaRia.CcsPropertyValueEventArgs e)
    {
        // Runs while the memory-analysis enable setting is changing, and flushes the target
        // memory's host caches whichever way the value goes.
        m_targetMemory.CCSMemoryServer.FlushAllHostCachesOfTargetMemory(0);
    }

  }      
}
