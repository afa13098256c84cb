using System.Diagnostics;

namespace Alsafen.Logging
{
	/// <summary>
	/// The kind of a log entry, valued as the event log's entry type.
	/// </summary>
	public enum LogType
	{
		/// <summary>
		/// Each value is the matching EventLogEntryType, so direct casts between the two enums keep
		/// their meaning.
		/// </summary>
		Error = EventLogEntryType.Error,
		Warning = EventLogEntryType.Warning,
		Information = EventLogEntryType.Information
	}
}
