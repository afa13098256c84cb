/*
 * Runs one of four demos picked by the first argument: grabbing a frame or doing a two-pass encode
 * through the ffmpeg wrapper, listing people through PersonGateway, or writing and reading log
 * entries. Main returns 0 on success and 1 after printing an exception's type and message. It
 * returns 2 after printing USAGE when the command is unknown or has too few arguments. Both ffmpeg
 * demos go through Execute, which takes the ffmpeg path from App.config and sends each progress
 * change to a caller-supplied callback.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using Alsafen.Data;
using Alsafen.FFmpegWrapper.Data;
using Alsafen.FFmpegWrapper.FileOptions;
using Alsafen.FFmpegWrapper.FileOptions.Presets;
using Alsafen.Logging;
using Wrapper = Alsafen.FFmpegWrapper.FFmpegWrapper;

namespace Alsafen.Example
{
	/// <summary>
	/// Uses the Alsafen libraries as a caller would; run with mono from the project root.
	/// </summary>
	internal static class Program
	{
		private const string USAGE = @"Usage: mono example/bin/Debug/net48/Example.exe
  frame <input> <seconds> <output.png> [width height]
  encode <input> <output.mp4> <video bitrate> <audio bitrate> [width height]
  people [name]
  log <Xml|EventLog> <logName> <Information|Warning|Error> <message>";

		private static int Main(string[] args)
		{
			try
			{
				// With no arguments the command is "", which matches no case and falls through to
				// the usage text.
				switch (args.Length > 0 ? args[0] : "")
				{
					case "frame":
						// args[0] is the command, so frame needs input, seconds and output, four
						// entries in all; width and height are read only when there are at least
						// six.
						if (args.Length < 4)
							break;
						Frame(args);
						return 0;
					case "encode":
						if (args.Length < 5)
							break;
						Encode(args);
						return 0;
					// The name is optional, so no length check is made.
					case "people":
						People(args);
						return 0;
					case "log":
						if (args.Length < 5)
							break;
						WriteLog(args);
						return 0;
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.GetType().FullName + ": " + ex.Message);
				return 1;
			}
			// Reached when a case breaks because it has too few arguments, or when no case
			// matches.
			Console.WriteLine(USAGE);
			return 2;
		}

		#region FFmpeg

		/// <summary>
		/// Runs the ffmpeg of App.config on the input in the current directory, printing each progress change.
		/// </summary>
		private static Wrapper Execute(InputFileOptions input, OutputFileOptions output, Action<Wrapper> printProgress)
		{
			using (var wrapper = new Wrapper())
			{
				wrapper.FFmpegExecutablePath = Path.GetFullPath(ConfigurationManager.AppSettings["FFmpegExecutablePath"]);
				wrapper.AddInputFileOptions(input);
				wrapper.OutputFileOptions = output;
				// The handler passes the wrapper itself to printProgress, so the callback can read
				// ProgressData or CompletionProgress at each change.
				wrapper.ProgressDataChanged += (sender, eventargs) => printProgress(wrapper);
				wrapper.Execute();
				return wrapper;
			}
		}

		private static void Frame(string[] args)
		{
			var input = new InputFileOptions { FilePath = args[1] };
			var output = new OutputFileOptions { FilePath = args[3] };
			// Parsing with the invariant culture reads "1.5" as 1.5 seconds whatever the machine's
			// locale; "90" gives 00:01:30.
			TimeSpan position = TimeSpan.FromSeconds(double.Parse(args[2], CultureInfo.InvariantCulture));
			if (args.Length >= 6)
				AlsafenPresets.ApplyCutVideoFramePreset(input, output, position, uint.Parse(args[4]), uint.Parse(args[5]));
			else
				AlsafenPresets.ApplyCutVideoFramePreset(input, output, position);

			Execute(input, output, wrapper => Console.WriteLine("frame {0}, time {1}", wrapper.ProgressData.Frame, wrapper.ProgressData.Time));
			Console.WriteLine("The frame at {0} went to {1}", position, output.FilePath);
		}

		private static void Encode(string[] args)
		{
			uint videoBitrate = uint.Parse(args[3]);
			uint audioBitrate = uint.Parse(args[4]);
			var firstPass = new OutputFileOptions();
			var secondPass = new OutputFileOptions { FilePath = args[2] };
			// Width and height sit at args[5] and args[6], so they need seven entries, and both
			// passes get the same size.
			if (args.Length >= 7)
			{
				AlsafenPresets.ApplyHighQualityFirstPassPreset(firstPass, videoBitrate, uint.Parse(args[5]), uint.Parse(args[6]));
				AlsafenPresets.ApplyHighQualitySecondPassPreset(secondPass, videoBitrate, audioBitrate, uint.Parse(args[5]), uint.Parse(args[6]));
			}
			else
			{
				AlsafenPresets.ApplyHighQualityFirstPassPreset(firstPass, videoBitrate);
				AlsafenPresets.ApplyHighQualitySecondPassPreset(secondPass, videoBitrate, audioBitrate);
			}

			// -1 is never equal to the first progress value, so the first value of a pass is
			// always printed.
			double progress = -1;
			Action<Wrapper> printProgress = wrapper =>
			{
				// Only changes are printed; {0:P0} shows 0.5 as 50 %.
				if (wrapper.CompletionProgress == progress)
					return;
				progress = wrapper.CompletionProgress;
				Console.WriteLine("{0:P0}", progress);
			};
			Console.WriteLine("First pass");
			Execute(new InputFileOptions { FilePath = args[1] }, firstPass, printProgress);
			Console.WriteLine("Second pass");
			// Resetting lets the second pass print its first value even if it equals the last
			// value of the first pass.
			progress = -1;
			MediaData media = Execute(new InputFileOptions { FilePath = args[1] }, secondPass, printProgress).MediaData;

			// Only one input was added, so the first entry is the one to report.
			InputData inputData = media.Inputs[0];
			Console.WriteLine("Input {0}: duration {1}", inputData.Path, inputData.Duration);
			foreach (var stream in inputData.Streams)
				Console.WriteLine("  stream {0}: {1}: {2}", stream.Key, stream.Value.Type, stream.Value.Data);
			OutputResultData result = media.OutputResult;
			if (result == null)
				Console.WriteLine("ffmpeg gave no output result for {0}", secondPass.FilePath);
			else
				Console.WriteLine("Output {0}: video {1} bytes, audio {2} bytes, global headers {3} bytes, muxing overhead {4:P2}",
					secondPass.FilePath, result.VideoSize, result.AudioSize, result.GlobalHeadersSize, result.MuxingOverheadRatio);
		}

		#endregion

		#region Data

		private static void People(string[] args)
		{
			var gateway = new PersonGateway();
			Console.WriteLine("People:");
			foreach (Person person in gateway.GetAll())
				Print(person);
			Console.WriteLine("Primary key: " + string.Join(", ", gateway.EntryModelPrimaryFields.Select(field => field.Name)));
			if (args.Length < 2)
				return;

			Console.WriteLine("{0} by the stored procedure PersonByName:", args[1]);
			// A missing name raises EntryNotFoundException, which prints "nobody" here instead of
			// reaching Main and giving exit code 1.
			try
			{
				Print(gateway.GetByNameProcedure(args[1]));
			}
			catch (EntryNotFoundException)
			{
				Console.WriteLine("  nobody");
			}
			Console.WriteLine("{0} by a where constraint on Name:", args[1]);
			// GetByName returns an array, so an unknown name just prints no rows.
			foreach (Person person in gateway.GetByName(args[1]))
				Print(person);
		}

		private static void Print(Person person)
		{
			Console.WriteLine("  {0} {1} {2}", person.ID, person.Name, person.Email);
		}

		#endregion

		#region Logging

		private static void WriteLog(string[] args)
		{
			// Enum.Parse is case-sensitive here, so "xml" throws and Main returns 1.
			LogTarget target = (LogTarget)Enum.Parse(typeof(LogTarget), args[1]);
			string logName = args[2];
			// args[4] is the message and args[3] its type; the returned id is used below to read
			// the same entry back.
			int id = Log.Write(args[4], (LogType)Enum.Parse(typeof(LogType), args[3]), target, logName, "Alsafen.Example");
			Console.WriteLine("Written as entry {0}", id);

			Console.WriteLine("Entries of {0}:", logName);
			foreach (ILogEntry entry in Log.Read(target, logName))
				Console.WriteLine("  {0}: {1}", entry.EventLogType, entry.Message);

			// A null result means no entry with that id was found in the log.
			ILogEntry written = Log.Read(id, target, logName);
			if (written == null)
				Console.WriteLine("Entry {0} not found", id);
			else
				Console.WriteLine("Entry {0}: {1}: {2}", id, written.EventLogType, written.Message);
		}

		#endregion
	}
}
