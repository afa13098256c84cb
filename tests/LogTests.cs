using System;
using System.IO;
using System.Linq;
using Alsafen.Logging;
using Xunit;

namespace Alsafen.Tests
{
    /// <summary>
    /// Log on an XML file and on Mono's event log, kept in a folder of the test's own.
    /// </summary>
    public class LogTests : IDisposable
    {
        /// <summary>
        /// A random log name keeps runs from reading each other's entries.
        /// </summary>
        private readonly string _LogName = "AlsafenTest" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly string _EventLogFolder = Path.Combine(Path.GetTempPath(), "alsafen-eventlog-" + Guid.NewGuid().ToString("N"));

        public LogTests()
        {
            // Mono reads MONO_EVENTLOG_TYPE, and "local:" keeps the event log as files in this
            // folder. It must be set before any Log call.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + _EventLogFolder);
        }

        public void Dispose()
        {
            // The XML target writes its name plus ".xml" in the working directory.
            File.Delete(_LogName + ".xml");
            if (Directory.Exists(_EventLogFolder))
                Directory.Delete(_EventLogFolder, true);
        }

        [Theory]
        [InlineData(LogTarget.Xml)]
        [InlineData(LogTarget.EventLog)]
        public void WriteThenReadAllAndOne(LogTarget target)
        {
            int first = Log.Write("started", LogType.Information, target, _LogName, "AlsafenTests");
            int second = Log.Write("disk almost full", LogType.Warning, target, _LogName, "AlsafenTests");

            // The ids must not be -1 and must differ between entries.
            Assert.NotEqual(-1, first);
            Assert.NotEqual(first, second);

            var entries = Log.Read(target, _LogName);
            Assert.Equal(new[] { "started", "disk almost full" }, entries.Select(e => e.Message));
            Assert.Equal(new[] { "Information", "Warning" }, entries.Select(e => e.EventLogType.ToString()));

            var entry = Log.Read(second, target, _LogName);
            Assert.Equal("disk almost full", entry.Message);
            Assert.Equal(LogType.Warning, entry.EventLogType);
            Assert.Equal("AlsafenTests", entry.EventSource);
            // An id with no entry gives null rather than an exception.
            Assert.Null(Log.Read(second + 100, target, _LogName));
        }
    }
}
