/*
 * Writes messages and exception details to the Windows Application event log through one shared
 * instance. The first GetInstance call builds it and registers the event source. Every entry takes
 * the next value of a shared counter as its event ID.
 */
using System;
using System.Diagnostics;

namespace CcsEventLog
{
	public class CcsEventLogClass
	{
		private CcsEventLogClass()
		{
			eventLogName = "CodeComposerStudio";

			if (!EventLog.SourceExists(this.eventLogName))
			{
				EventLog.CreateEventSource(this.eventLogName, "Application");
			}
		}

		/// <summary>
		/// Only the first call creates the instance, so all callers share one event-ID counter.
		/// </summary>
		public static CcsEventLogClass GetInstance()
		{
			if (instance == null)
			{
				instance = new CcsEventLogClass();
			}

			return instance;
		}
		
		public string EventLogName
		{
			get { return eventLogName; }
		}

		public void LogEvent(EventLogEntryType eventType, string processorId, string messageText)
		{
			string logMessageText = messageText;
			// An empty processor ID adds no line; "P1" appends "\nProcessor:P1".
			if (processorId.Length > 0)
			{
				logMessageText += "\nProcessor:" + processorId;
			}
			// Post-increment gives the first entry ID 0, the next 1.
			EventLog.WriteEntry(eventLogName, logMessageText, eventType, eventId++ & 0xFFFF);
		}

		public void LogException(Exception ex, string processorId)
		{
			// Get most of the exception information and add the processor.
			string exceptionInfo = this.GetExceptionInfo(ex) + "\nProcessor:" + processorId;
			// Write the complete exception information to the event log.
			EventLog.WriteEntry(eventLogName, exceptionInfo, EventLogEntryType.Error, eventId++ & 0xFFFF);
		}

		public string GetExceptionInfo(Exception ex)
		{
			// Each field starts with a newline, so the returned text does too.
			string exceptionInfo = "\nMessage: " + ex.Message;
			exceptionInfo += "\nSource: " + ex.Source;
			exceptionInfo += "\nStackTrace: " + ex.StackTrace;
			exceptionInfo += "\nTargetSite: " + ex.TargetSite;
			exceptionInfo += "\nHelpLink: " + ex.HelpLink;
			
			return exceptionInfo;
		}	
		private static CcsEventLogClass instance = null;
		private string eventLogName;
		private int eventId = 0;
	}
}
