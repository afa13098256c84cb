using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Alsafen.Logging
{
	/// <summary>
	/// A log entry in an XML file named after the log (logName + ".xml" in the working directory).
	/// </summary>
	public class XmlLogEntry : ILogEntry
	{
		#region Properties

		public string Message { get; set; }
		public LogType EventLogType { get; set; }
		public string EventLogName { get; set; }
		public string EventSource { get; set; }

		private int id;

		#endregion // Properties

		#region Functions

		/// <summary>
		/// Appends the entry to the log's file with the next ID and returns that ID or -1 in case of an error.
		/// </summary>
		public int Write()
		{
			try
			{
				string path = EventLogName + ".xml";
				// When the file is missing, the log starts as an empty Log root; the file is only
				// created by Save.
				XDocument document = File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("Log"));
				// The new ID is the highest existing ID + 1: entries 1, 2, 5 give 6, and an empty
				// log gives 1. An Entry without an ID attribute makes the cast throw, so -1 is
				// returned.
				id = document.Root.Elements("Entry").Select(e => (int)e.Attribute("ID")).DefaultIfEmpty().Max() + 1;
				// Type is stored as the enum name, for example "Warning", which Read parses back.
				// A null source is stored as "".
				document.Root.Add(new XElement("Entry",
					new XAttribute("ID", id),
					new XAttribute("Type", EventLogType),
					new XAttribute("Source", EventSource ?? ""),
					Message));
				// The whole document is rewritten on every write.
				document.Save(path);
				return id;
			}
			catch (Exception)
			{
				return -1;
			}
		}

		/// <summary>
		/// Reads the entries of the log's file.
		/// </summary>
		/// <returns>A list of log entries or an empty list in case of a failure.</returns>
		public static List<ILogEntry> Read(string logName)
		{
			List<ILogEntry> logEntries = new List<ILogEntry>();
			try
			{
				foreach (XElement element in XDocument.Load(logName + ".xml").Root.Elements("Entry"))
					logEntries.Add(new XmlLogEntry
					{
						Message = element.Value,
						EventLogType = (LogType)Enum.Parse(typeof(LogType), (string)element.Attribute("Type")),
						EventLogName = logName,
						EventSource = (string)element.Attribute("Source"),
						id = (int)element.Attribute("ID")
					});
			}
			catch (Exception)
			{
			}
			// A missing file or a bad entry stops the reading; the entries read so far are still
			// returned.
			return logEntries;
		}

		/// <summary>
		/// Reads the entry with the ID from the log's file, or null in case it could not be found or an error.
		/// </summary>
		public ILogEntry Read(int logID, string logName)
		{
			// The cast holds because the static Read only creates XmlLogEntry objects. Find
			// returns null when no ID matches.
			return Read(logName).Find(entry => ((XmlLogEntry)entry).id == logID);
		}

		#endregion // Functions
	}
}
