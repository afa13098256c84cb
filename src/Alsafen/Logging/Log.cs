using System.Collections.Generic;

namespace Alsafen.Logging
{
	/// <summary>
	/// The static list has functions to write and read logs.
	/// </summary>
	public class Log
	{
		#region Functions

		/// <summary>
		/// Writes the log and returns the ID of the entry or -1 in case of an error.
		/// </summary>
		/// <param name="logEntry">LogEntry.</param>
		public static int Write(ILogEntry logEntry)
		{
			// logEntry must not be null, since Write is called on it directly.
			return logEntry.Write();
		}

		/// <summary>
		/// Writes the log and returns the ID of the entry or -1 in case of an error.
		/// </summary>
		/// <param name="message">Message.</param>
		/// <param name="logType">LogType.</param>
		/// <param name="logTarget">LogTarget.</param>
		/// <param name="logName">LogName.</param>
		/// <param name="source">Source.</param>
		public static int Write(string message, LogType logType, LogTarget logTarget, string logName, string source)
		{
			ILogEntry logEntry = null;
			switch (logTarget)
			{
				case LogTarget.EventLog:
					logEntry = new EventLogEntry();
					break;
				case LogTarget.Xml:
					logEntry = new XmlLogEntry();
					break;
			}

			// Only EventLog and Xml targets get an entry; any other LogTarget value returns -1
			// without writing anything.
			if (logEntry != null)
			{
				logEntry.Message = message;
				logEntry.EventLogType = logType;
				logEntry.EventLogName = logName;
				logEntry.EventSource = source;

				return Write(logEntry);
			}
			else
				return -1;
		}

		/// <summary>
		/// Reads the log entries in the defined target.
		/// </summary>
		/// <returns>A list of log entries or an empty list in case of a failure.</returns>
		/// <param name="logTarget">LogTarget.</param>
		/// <param name="logName">LogName.</param>
		public static List<ILogEntry> Read(LogTarget logTarget, string logName)
		{
			// Kept as the result for a LogTarget with no case, so callers get an empty list rather
			// than null.
			List<ILogEntry> logEntries = new List<ILogEntry>();

			switch (logTarget)
			{
				case LogTarget.EventLog:
					logEntries = EventLogEntry.Read(logName);
					break;
				case LogTarget.Xml:
					logEntries = XmlLogEntry.Read(logName);
					break;
			}

			return logEntries;
		}

		/// <summary>
		/// Reads the specified log entry in the defined target.
		/// </summary>
		/// <returns>The log entry or null in case the entry could not be found or an error.</returns>
		/// <param name="logID">LogID.</param>
		/// <param name="logTarget">LogTarget.</param>
		/// <param name="logName">LogName.</param>
		public static ILogEntry Read(int logID, LogTarget logTarget, string logName)
		{
			// The new instance carries no data; it only selects which implementation's Read looks
			// up logID.
			ILogEntry logEntry = null;

			switch (logTarget)
			{
				case LogTarget.EventLog:
					logEntry = new EventLogEntry();
					break;
				case LogTarget.Xml:
					logEntry = new XmlLogEntry();
					break;
			}

			if (logEntry != null)
				return logEntry.Read(logID, logName);
			else
				return null;
		}

		#endregion // Functions
	}
}
