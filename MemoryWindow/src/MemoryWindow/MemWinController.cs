using System;
using System.Collections;
using System.IO;

namespace MemoryWindow
{
	/// <summary>
	/// MemWindController - This is the main component of the memory window client
	///	The memory window client is constructed in the following pattern.
	///		- Front end (The users view of the memory window) communicates with the controller for any request processing
	///		- The controller talks to CCSAdaptor through the interface ITargetObserver
	///		- The memory window bridge proxy acts as a single point of contact between the memory client and the MemoryWindowBridge
	///		- The memory window bridge sends the all the memory client requests to the Windows memory window server.
	///	This is the communication path for any system in the windows memory window client.
	/// </summary>
	public class MemWinController
	{
		public enum	STATE_MACHINE
		{
			DISCONNECTED,	// This is the initial state.
			INITIALIZED,	// Enters this state when the memory window is connected to the CCSAdaptor /
			ACTIVE,			// This is when the target is halted and is ready to accept any read/write requests.
			READING_MEMORY, // When this state is set, a read is in progress.
			RUNNING,		// This is when the target is running.
			WRITING,		// This is when the memory window has writen back the
			TARGET_CHANGING,// This is when the target is being changed.
			SERIALIZING,	// This is when the memory window is serializing memory window properties.
			OPENING_FROM_GEL,// This is when the memory window is opened via GEL/Scripting
			FREEZED,		// This is when the memory window update is frozen; it will not be read until unfreezed
			IDLE,			// This is when the memory window shows its contents but does not read or edit them
			INACTIVE		// This is when the target is not accessible; a restore makes the window ACTIVE again
		};

		public void AddToActiveCmds(TargetCmd commandHandler)
		{
			if (commandHandler != null)
			{
				m_activeCmds.Add(commandHandler);
				InitiateOpenMemWinCommand();
			}
		}

		public void CommandSequenceComplete(TargetCmd command)
		{
			if (m_exprEvalCmd == command)
			{
				if (!m_exprEvalCmd.Error)
				{
					m_bValidAddress = true;
				}
			}
			else if (command is OpenMemWinCmd)
				m_bValidAddress = true;
			
			m_activeCmds.Remove(command);

			InitiateOpenMemWinCommand();
		}
		
		// This will walk the command queue to see if a read command is being executed.  If it detects
		// a read command, it means that no client callbacks were received during a read command and therefore
		// we can execute a pended OpenMemoryWindow command.  If a read command is being executed and a pended OpenMemoryWindow
		// command exists, the pended OpenMemoryWindow command will get executed as the last command in the sequence.
		public void InitiateOpenMemWinCommand()
		{
			bool	readCmdNotExecuting = true;
			bool    openMemWinPending = false;
			OpenMemWinCmd	openCmd = null;
			foreach (TargetCmd tCmd in m_activeCmds)
			{
				if (tCmd is ReadCmd)
				{
					readCmdNotExecuting = false;
				}
				else if (tCmd is OpenMemWinCmd)
				{
					m_bOpenedFromGEL = true;
					openMemWinPending = true;
					openCmd = tCmd as OpenMemWinCmd;
				}
			}
			if (readCmdNotExecuting)
			{
				if (openMemWinPending && CurrentState != STATE_MACHINE.READING_MEMORY &&
					openCmd.Active == false)
					openCmd.Execute();
			}
		}

		#region Memory Window properties
		public TargetMemory		TargetMemory
		{
			get{return m_targetMemory;}
		}

		public CodeComposer.DspUser DSPUser
		{
			get
			{
				if (m_targetMemory == null)
					return null;
				return m_targetMemory.DSPUser;
			}
		}

		public CCSAdaptor.ITargetObserver	TargetObserver
		{
			get {return m_targetObserver;}
			set {if (value != null) m_targetObserver = value;}
		}

		public STATE_MACHINE	CurrentState
		{
			get
			{
				return m_currentState;
			}

			set
			{
				STATE_MACHINE oldState = CurrentState;
				m_currentState = value;
				if ( (m_currentState == STATE_MACHINE.RUNNING) || (m_currentState == STATE_MACHINE.ACTIVE) )
				{
					MemWindow memWin = m_targetObserver as MemWindow;
					switch (m_currentState)
					{
						case STATE_MACHINE.RUNNING:
							memWin.BottomControl.TargetRunning();
							break;
						case STATE_MACHINE.ACTIVE:
							memWin.BottomControl.TargetHalted();
							break;
					}
				}
				if (CcsMemoryServer.CcsMemoryServerMgr.TraceSwitchForMemoryServer.TraceInfo)
					CcsMemoryServer.CcsMemoryServerMgr.TraceLog(false, System.Diagnostics.TraceLevel.Info, true, "State = " + m_currentState.ToString() + " [was " + oldState.ToString() + "]", "MemoryWindow [" + m_properties.WindowTitle + "]", null, m_targetMemory.CCSMemoryServer.Target.Info.StrTargetProcessorId);
			}
		}

		public MemWinProperties	Properties
		{
			get {return m_properties;}
		}

		public int	MemoryWindowInstancesCount
		{
			get
			{
				return m_memWindowsCount;
			}
		}

		public int MemoryWindowInstanceNum
		{
			get
			{
				return m_memWindowInstance;
			}
		}

		public bool FontSetFromWorkspace
		{
			get{return m_bFontSetFromWorkspace; }
			set { m_bFontSetFromWorkspace = value; }
		}

		public long StartAddressForGELCommand
		{
			get { return m_startAddressForGELCmd; }
			set {m_startAddressForGELCmd = value;}
		}

		#endregion

		public MemWinController()
		{
			InitializeStructure();
			m_freezeCmd =new FreezeCmd(this);
		}



		public bool	IsAddressValid()
		{
			return m_bValidAddress;
		}

		public void	InvalidateAddress()
		{
			m_bValidAddress = false;
		}

		public void	ValidateAddress()
		{
			m_bValidAddress = true;
		}

		public bool	CanReadMemory()
		{
			return ((m_currentState == STATE_MACHINE.ACTIVE) || (m_currentState == STATE_MACHINE.RUNNING));
		}

		public bool OpenedFromGEL
		{
			get {return m_bOpenedFromGEL;}
		}

		#region Formatter functions
		public bool	ReadBlock(MemoryTable table, long startAddress, int size, int numCols, bool replace, bool resetCurrentCell)
		{
			bool	bRes = false;
			try 
			{
				ReadCmd	readCommand = new ReadCmd(this);
				if (readCommand.SetReadVariables(table, startAddress, size, numCols, replace, resetCurrentCell))
				{
					readCommand.Execute();
					bRes = true;
				}
			}
			catch (Exception)
			{
				if (m_currentState == STATE_MACHINE.READING_MEMORY)
					m_currentState = STATE_MACHINE.ACTIVE;
			}
			return bRes;
		}

		public void		WriteBlock(MemoryTable table, long address, string newValue)
		{
			WriteCmd	writeCommand = null;
			try 
			{
				writeCommand = new WriteCmd(this);
				if (writeCommand != null) 
				{
					writeCommand.Address = address;
					writeCommand.Table = table;
					writeCommand.NewMemoryValue = newValue;

				
					writeCommand.Execute();
				}

			}
			catch (Exception e)
			{
				m_targetObserver.DisplayMessage(e.Message, CCSAdaptor.MemoryWindowDisplayIcon.Error);
			}
		}
		#endregion

		public bool		EvaluateCExpression(string expression)
		{
			m_bValidAddress = false;
			bool bRes = false;
			try
			{
				m_exprEvalCmd = new CExprEvalCmd(this);
				m_exprEvalCmd.Expression = expression;
				m_exprEvalCmd.Execute();  
				bRes = true;
			}
			catch (Exception e)
			{
				m_targetObserver.DisplayMessage(e.Message, CCSAdaptor.MemoryWindowDisplayIcon.Error);
				bRes = false;
			}

			return  bRes;
		}

		public bool		ChangeTarget(string newTarget)
		{
			bool bRes = false;
			if ( (m_targetMemory == null) || 
				 (CurrentState == STATE_MACHINE.RUNNING) || 
				 (CurrentState == STATE_MACHINE.WRITING) || 
				 (CurrentState == STATE_MACHINE.READING_MEMORY) )
				return bRes;
			m_currentState = STATE_MACHINE.TARGET_CHANGING;
			m_bOpenedFromGEL = false;	// on another CPU a script's address means nothing; it opens as any window does
			bRes = m_targetMemory.ChangeTarget(newTarget, true);

			return bRes;
		}



		public string		GetMemoryWindowProperties()
		{
			SerializeCmd	serializeCmd = new SerializeCmd(this);
			serializeCmd.Serialization_State = SerializeCmd.SERIALIZE_STATE.SERIALIZE;
			serializeCmd.Execute();  // Execute serialization
			return serializeCmd.SerializeXML;

		}

		public void			SetMemoryWindowProperties(string xmlProps)
		{
			SerializeCmd	serializeCmd = new SerializeCmd(this);
			serializeCmd.Serialization_State = SerializeCmd.SERIALIZE_STATE.DESERIALIZE;
			serializeCmd.SerializeXML = xmlProps;
			serializeCmd.Execute();
			EvaluateCExpression(Properties.ClientOwnedProperties.StartAddressContext);
		}

		#region Logging functions
		public void WriteLogLine(string callerName, string logFolder, long callerInstance, string logLine)
		{
			lock(this)
			{
				try
				{
					string	logFileName;
					logFileName = string.Format("{0}_{1:yyyy_MM_dd}_{2:00}.log", callerName, DateTime.Now, callerInstance);
					StreamWriter	tmpServerLog;
					tmpServerLog = new StreamWriter(logFolder + logFileName, true);

					tmpServerLog.WriteLine(string.Format("[{0:T}]{1}", DateTime.Now, logLine));


					tmpServerLog.Flush();
					tmpServerLog.Close();
				}
				catch 
				{
				}
			}
		}
		private static int m_memWindowsCount = 0;   // This holds track to which MemWindow instance this is, because, we can have many MemWindows opened at the same time
		int	m_memWindowInstance = 0;
		StreamWriter	m_swServerLog = null;

		public bool OpenLogFile(string callerName, string logFolder)
		{
			bool  bRes = false;
			lock(this)
			{
				try
				{
					if (m_swServerLog == null)
					{
						string logFileName = string.Format("{0}_{1:yyyy_MM_dd}.log", callerName, DateTime.Now);
						if (logFolder == "")
							m_swServerLog = new StreamWriter(logFileName, true);
						else
							m_swServerLog = new StreamWriter(logFolder + logFileName, true);

						if (m_swServerLog != null)
							bRes = true;
					}
				}
				catch (Exception)
				{
				}
			}
			return bRes;
		}

		public void CloseLogFile()
		{
			lock(this)
			{
				try 
				{
					if (m_swServerLog != null)
					{
						m_swServerLog.Close();
						m_swServerLog = null;
					}

				}
				catch (Exception)
				{
				}
			}

		}

		public void WriteLogLine(string logLine)
		{
			lock(this)
			{
				if (m_swServerLog != null)
				{
					m_swServerLog.WriteLine(string.Format("[{0:hh:mm:ss:fffff}]{1}", DateTime.Now, logLine));
					m_swServerLog.Flush();
				}
			}
		}
		#endregion
		public void FreezeMemoryWindow()
		{
			m_freezeCmd.Freeze = true;
			m_freezeCmd.Execute();

		}

		public void UnfreezeMemoryWindow()
		{
			m_freezeCmd.Freeze = false;
			m_freezeCmd.Execute();
		}

		public void DisplayUserMessage(string message, CCSAdaptor.MemoryWindowDisplayIcon icon)
		{
			m_targetObserver.DisplayMessage(message, icon);
		}

		public void SetReadCompleteState(STATE_MACHINE state)
		{
			foreach (TargetCmd tCmd in m_activeCmds)
			{
				if (tCmd is ReadCmd)
					(tCmd as ReadCmd).StateBeforeRead = state;
			}
		}
		#region Initialization functions
		protected void		InitializeStructure()
		{
			if (m_targetMemory == null)
			{
				m_targetMemory = new TargetMemory(this);
				if (m_targetMemory != null)
				{
					m_targetMemory.InitializationEvent += new CCSAdaptor.InitializationDelegate(m_targetMemory_InitializationEvent);
					m_properties  = new MemWinProperties(this);

					if (m_properties != null)
					{
						m_currentState = STATE_MACHINE.INITIALIZED;
					}
				}
			}
		}
		private void m_targetMemory_ShudownEvent(object sender)
		{
			m_activeCmds.Clear();
			m_targetMemory = null;
			m_targetObserver = null;
			m_properties = null;
			m_currentState = STATE_MACHINE.DISCONNECTED;
		}

		private void m_targetMemory_InitializationEvent(object sender, CCSAdaptor.InitializationEventArgs args)
		{
			try 
			{
				// Have to increment the MemoryWindow instance, only if we are not changing target for the MemWindow
				if (m_currentState != STATE_MACHINE.TARGET_CHANGING && args.IncrementIndex)
				{
					m_memWindowsCount++;
					m_memWindowInstance = m_memWindowsCount;
				}

				InitializationCmd	initCommand = new InitializationCmd(this);
				initCommand.EventArgs = args;
				initCommand.Execute();
				if (m_currentState != STATE_MACHINE.TARGET_CHANGING)
					m_targetMemory.ShudownEvent += new CCSAdaptor.ShutdownDelegate(m_targetMemory_ShudownEvent);
			}
			catch (Exception e)
			{
				m_targetObserver.DisplayMessage(e.Message,CCSAdaptor.MemoryWindowDisplayIcon.Error);
			}
		}
		#endregion

		// Private data
		private ArrayList			m_activeCmds = new ArrayList();
		private TargetMemory		m_targetMemory = null;
		private CCSAdaptor.ITargetObserver	m_targetObserver = null;
		private STATE_MACHINE		m_currentState = STATE_MACHINE.DISCONNECTED;
		private MemWinProperties	m_properties = null;
		private bool				m_bFontSetFromWorkspace = false;
		private long				m_startAddressForGELCmd = 0;
		private FreezeCmd			m_freezeCmd = null;

		private bool				m_bValidAddress = false;
		CExprEvalCmd				m_exprEvalCmd = null;
		private bool                m_bOpenedFromGEL = false;
	}
}
