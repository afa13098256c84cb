using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Alsafen.Logging
{
	/// <summary>
	/// A log entry in the event log; its ID is its index in the log.
	/// </summary>
	public class EventLogEntry : ILogEntry
	{
		#region Properties

		public string Message { get; set; }
		public LogType EventLogType { get; set; }
		public string EventLogName { get; set; }
		public string EventSource { get; set; }

		/// <summary>
		/// Only Read fills this. Write returns the index instead of storing it.
		/// </summary>
		private int index;

		#endregion // Properties

		#region Functions

		/// <summary>
		/// Writes the entry, making its source for the log when it doesn't exist, and returns its index or -1 in case of an error.
		/// </summary>
		public int Write()
		{
			try
			{
				// Both the source check and its creation can throw; any exception in this block
				// returns -1.
				if (!EventLog.SourceExists(EventSource))
					EventLog.CreateEventSource(EventSource, EventLogName);

				using (EventLog eventLog = new EventLog(EventLogName, ".", EventSource))
				{
					eventLog.WriteEntry(Message, (EventLogEntryType)EventLogType);
					// This returns the Index of the newest entry in the log, which Read(int,
					// string) later matches against.
					return eventLog.Entries[eventLog.Entries.Count - 1].Index;
				}
			}
			catch (Exception)
			{
				return -1;
			}
		}

		/// <summary>
		/// Reads the entries of the event log.
		/// </summary>
		/// <returns>A list of log entries or an empty list in case of a failure.</returns>
		public static List<ILogEntry> Read(string logName)
		{
			List<ILogEntry> logEntries = new List<ILogEntry>();
			try
			{
				using (EventLog eventLog = new EventLog(logName))
				{
					// Every entry in the log is loaded, even when only one is being looked up by
					// index.
					foreach (System.Diagnostics.EventLogEntry entry in eventLog.Entries)
						logEntries.Add(new EventLogEntry
						{
							Message = entry.Message,
							EventLogType = (LogType)entry.EntryType,
							EventLogName = logName,
							EventSource = entry.Source,
							index = entry.Index
						});
				}
			}
			catch (Exception)
			{
			}
			// Exceptions are swallowed, and entries read before a failure are still returned.
			return logEntries;
		}

		/// <summary>
		/// Reads the entry with the index from the event log, or null in case it could not be found or an error.
		/// </summary>
		public ILogEntry Read(int logID, string logName)
		{
			// The cast holds because the static Read only creates EventLogEntry objects. Find
			// returns null when no index matches.
			return Read(logName).Find(entry => ((EventLogEntry)entry).index == logID);
		}

		#endregion // Functions
	}
}
