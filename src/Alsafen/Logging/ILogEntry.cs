namespace Alsafen.Logging
{
	/// <summary>
	/// An entry of a log.
	/// </summary>
	public interface ILogEntry
	{
		string Message { get; set; }
		/// <summary>
		/// LogType values equal EventLogEntryType values, so a cast either way keeps the kind.
		/// </summary>
		LogType EventLogType { get; set; }
		string EventLogName { get; set; }
		string EventSource { get; set; }

		/// <summary>
		/// Writes the entry and returns its ID or -1 in case of an error.
		/// </summary>
		int Write();

		/// <summary>
		/// Reads the entry with the ID from the log, or null in case it could not be found or an error.
		/// </summary>
		ILogEntry Read(int logID, string logName);
	}
}
