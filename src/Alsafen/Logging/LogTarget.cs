namespace Alsafen.Logging
{
	/// <summary>
	/// Where a log is kept.
	/// </summary>
	public enum LogTarget
	{
		/// <summary>
		/// Names the two stores: the system event log and an XML file.
		/// </summary>
		EventLog,
		Xml
	}
}
