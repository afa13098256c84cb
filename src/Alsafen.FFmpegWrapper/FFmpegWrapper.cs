/*
 * Runs the FFmpeg executable as a child process and turns its console output into typed events and
 * data snapshots. Execute builds one argument string from the input options, in the order they
 * were added, followed by the output options. It then starts the process and streams every stdout
 * and stderr line into a parser container, whose events this class re-raises with itself as the
 * sender. An error reported by a parser is stored and signals the shared wait handle, so Execute
 * can stop the process and rethrow that exception to its caller.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Alsafen.Events.EventHandlers;
using Alsafen.FFmpegWrapper.Data;
using Alsafen.FFmpegWrapper.FileOptions;
using Alsafen.FFmpegWrapper.Parsing;

#endregion

namespace Alsafen.FFmpegWrapper
{
    public class FFmpegWrapper : IFFmpegWrapper, IDisposable
    {
        #region Defenitions

        /// <summary>
        /// Relative name, so with UseShellExecute off the process start resolves it like any bare
        /// file name, unless FFmpegExecutablePath is set to a full path.
        /// </summary>
        public const string DEFAULT_FFMPEG_EXECUTABLE_PATH = "ffmpeg.exe";
        public const int WAIT_FOR_OUTPUT_TIME = 10000;

        #endregion

        #region Fields

        private string _FFmpegExecutablePath;
        /// <summary>
        /// Null means the current directory at the moment Execute runs.
        /// </summary>
        private string _WorkingDirectory;
        /// <summary>
        /// Holds the parsers and the accumulated FFmpeg, media and progress data that the public
        /// properties read.
        /// </summary>
        private readonly IParserContainer _ParserContainer;
        /// <summary>
        /// Released by process exit, by a parser error or by Dispose; being auto-reset, the single
        /// WaitOne in Execute consumes the signal.
        /// </summary>
        private readonly AutoResetEvent _WaitForFFmpeg;

        /// <summary>
        /// Written by the error handler on the output-reading thread and read by Execute after the
        /// wait is released.
        /// </summary>
        private Exception _FFmpegException;
        private IOutputFileOptions _OutputFileOptions;
        /// <summary>
        /// Kept as a list so the arguments appear in the same order as AddInputFileOptions calls.
        /// </summary>
        private readonly IList<IInputFileOptions> _InputFilesOptions;

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the FFmpeg data is changed.
        /// </summary>
        public event ObjectEventHandler<FFmpegData> FFmpegDataChanged = (sender, eventargs) => { };

        /// <summary>
        /// Occurs when the media data is changed.
        /// </summary>
        public event ObjectEventHandler<MediaData> MediaDataChanged = (sender, eventargs) => { };

        /// <summary>
        /// Occurs when the progress data is changed.
        /// </summary>
        public event ObjectEventHandler<ProgressData> ProgressDataChanged = (sender, eventargs) => { };

        /// <summary>
        /// Occursed when an error is occured.
        /// </summary>
        public event ObjectEventHandler<Exception> ErrorOccurred = (sender, eventargs) => { };

        /// <summary>
        /// Occurs when a warning occurs.
        /// </summary>
        public event ObjectEventHandler<WarningData> WarningOccurred = (sender, eventargs) => { };

        /// <summary>
        /// Occurs when a none importaint output occurs
        /// </summary>
        public event ObjectEventHandler<NoneImportantOutputData> NonImportantOutputOccurred = (sender, eventargs) => { };

        /// <summary>
        /// Occurs when a library output occurs.
        /// </summary>
        public event ObjectEventHandler<LibraryOutput> LibraryOutputOccured = (sender, eventargs) => { };

        /// <summary>
        /// Occurs when some output was unparsed.
        /// </summary>
        public event ObjectEventHandler<string> UnparsedOutputOccurred = (sender, eventargs) => { };

        /// <summary>
        /// Occurs when raw output was provided by FFmpeg.
        /// </summary>
        public event ObjectEventHandler<string> RawOutputOccurred = (sender, eventargs) => { };

        #endregion

        #region Properties

        /// <summary>
        /// Gets the FFmpeg data.
        /// </summary>
        public FFmpegData FFmpegData
        {
            get { return _ParserContainer.FFmpegData; }
        }

        /// <summary>
        /// Gets the media data.
        /// </summary>
        public MediaData MediaData
        {
            get { return _ParserContainer.MediaData; }
        }

        /// <summary>
        /// Gets the progress data.
        /// </summary>
        public ProgressData ProgressData
        {
            get { return _ParserContainer.ProgressData; }
        }

        /// <summary>
        /// Gets the progress of the transforming of the media (from 0 to 1).
        /// </summary>
        public double CompletionProgress
        {
            get
            {
                // Before any input has been parsed there is no duration to divide by.
                if (MediaData.Inputs.Count == 0)
                    return 0;

                if (MediaData.Inputs.Count == 1)
                {
                    InputData inputData = MediaData.Inputs[0];
                    // Processed time over input duration, for example 30 s of a 120 s input gives
                    // 0.25; a zero duration yields 0 rather than dividing by zero.
                    return inputData.Duration.TotalMilliseconds == 0
                        ? 0
                        : ProgressData.Time.TotalMilliseconds/inputData.Duration.TotalMilliseconds;
                }

                // Reading this property while MediaData holds two or more inputs throws.
                throw new NotImplementedException(
                    "CompletionProgress not implmented when transcoding with more than 1 input");
            }
        }

        /// <summary>
        /// Gets or sets the FFmpeg executable path.
        /// </summary>
        public string FFmpegExecutablePath
        {
            get { return _FFmpegExecutablePath; }
            set
            {
                // A null path is rejected here, so Execute never receives a null file name.
                if (value == null)
                    throw new ArgumentNullException("FFmpegExecutablePath");

                _FFmpegExecutablePath = value;
            }
        }

        /// <summary>
        /// Gets or sets working directory.
        /// </summary>
        public string WorkingDirectory
        {
            get { return _WorkingDirectory; }
            set { _WorkingDirectory = value; }
        }

        /// <summary>
        /// Gets or sets the output options.
        /// </summary>
        public IOutputFileOptions OutputFileOptions
        {
            get { return _OutputFileOptions; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("OutputFileOptions");

                _OutputFileOptions = value;
            }
        }

        /// <summary>
        /// Gets input files options.
        /// </summary>
        public IEnumerable<IInputFileOptions> InputFilesOptions
        {
            get { return _InputFilesOptions; }
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Every event below starts with an empty handler, so raising one never needs a null check.
        /// </summary>
        public FFmpegWrapper()
        {
            FFmpegExecutablePath = DEFAULT_FFMPEG_EXECUTABLE_PATH;

            _InputFilesOptions = new List<IInputFileOptions>();

            _WaitForFFmpeg = new AutoResetEvent(false);

            _ParserContainer = new ParserContainer();
            // Parsers are registered before the container events are hooked, in the order listed
            // in AddStandardParsers.
            AddStandardParsers(_ParserContainer);

            // Each handler re-raises the container event with this wrapper as sender; the error
            // handler also records the exception and releases Execute.
            _ParserContainer.FFmpegDataChanged += ParserContainerFFmpegDataChanged;
            _ParserContainer.MediaDataChanged += ParserContainerMediaDataChanged;
            _ParserContainer.ProgressDataChanged += ParserContainerProgressDataChanged;
            _ParserContainer.ErrorOccurred += ParserContainerErrorOccurred;
            _ParserContainer.WarningOccurred += ParserContainerWarningOccurred;
            _ParserContainer.NonImportantOutputOccurred += ParserContainerNonImportantOutputOccurred;
            _ParserContainer.LibraryOutputOccured += ParserContainerLibraryOutputOccured;
            _ParserContainer.UnparsedOutputOccurred += ParserContainerUnparsedOutputOccurred;
        }

        /// <summary>
        /// Registers progress, error, warning, version, media, mapping and filler-line parsers with
        /// the container.
        /// </summary>
        private static void AddStandardParsers(IParserContainer parserContainer)
        {
            parserContainer.AddParser(new ProgressParser());

            parserContainer.AddParser(new FileAlreadyExistErrorParser());
            parserContainer.AddParser(new FileOrDirectoryNotFoundErrorParser());
            parserContainer.AddParser(new PresetFileNotFoundErrorParser());
            parserContainer.AddParser(new IncorrectPassNumberErrorParser());
            parserContainer.AddParser(new InvalidDurationErrorParser());
            parserContainer.AddParser(new InvalidPictureSizeErrorParser());
            parserContainer.AddParser(new CannotAllocateTemporaryPictureErrorParser());
            parserContainer.AddParser(new CouldNotOpenFileErrorParser());

            parserContainer.AddParser(new StreamFrameRateDifferenceWarningParser());
            parserContainer.AddParser(new BitrateTooLowWaringParser());

            parserContainer.AddParser(new FFmpegDataParser());

            parserContainer.AddParser(new InputMediaParser());
            parserContainer.AddParser(new OutputMediaParser());
            parserContainer.AddParser(new OutputResultDataParser());
            parserContainer.AddParser(new MappingParser());

            parserContainer.AddParser(new PressQToStopEncodingParser());
            parserContainer.AddParser(new WhiteSpaceParser());
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds input file options.
        /// </summary>
        public void AddInputFileOptions(IInputFileOptions fileOption)
        {
            // Null is rejected so CreateOptions can read Options from every entry without checks.
            if (fileOption == null)
                throw new ArgumentNullException("fileOption");

            _InputFilesOptions.Add(fileOption);
        }

        /// <summary>
        /// Creates the options string.
        /// </summary>
        private string CreateOptions()
        {
            var stringBuilder = new StringBuilder();
            // Each input part is followed by a space, for example inputs "-i a.avi" and "-i b.wav"
            // with output "out.mp4" give "-i a.avi -i b.wav out.mp4".
            foreach (var inputFilesOption in InputFilesOptions)
                stringBuilder.AppendFormat("{0} ", inputFilesOption.Options);

            // OutputFileOptions has to be set before Execute, because its Options are read here
            // with no null check.
            stringBuilder.Append(OutputFileOptions.Options);

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Executes the operation defined in the options.
        /// </summary>
        public void Execute()
        {
            // A run starts without the error and the exit signal that an earlier run left.
            _FFmpegException = null;
            // Clears a signal left by an earlier run, so WaitOne below cannot return at once.
            _WaitForFFmpeg.Reset();

            using (var ffmpegProcess = new Process())
            {
                // Arguments are built and the working directory resolved before the try block, so
                // failures here reach the caller unwrapped.
                InitializeProcess(ffmpegProcess,
                    FFmpegExecutablePath,
                    CreateOptions(),
                    Path.GetFullPath(WorkingDirectory ?? Directory.GetCurrentDirectory()));

                // Both streams go to one handler because FFmpeg writes its log to stderr while the
                // parsers accept lines from either stream.
                ffmpegProcess.OutputDataReceived += ProcessOutputDataReceived;
                ffmpegProcess.ErrorDataReceived += ProcessOutputDataReceived;
                ffmpegProcess.Exited += ProcessExited;

                try
                {
                    ffmpegProcess.Start();

                    // Asynchronous reading must start after Start; the lines then arrive on other
                    // threads while this thread waits.
                    ffmpegProcess.BeginOutputReadLine();
                    ffmpegProcess.BeginErrorReadLine();

                    // Blocks until the process exits, a parser reports an error, or Dispose is
                    // called.
                    _WaitForFFmpeg.WaitOne();

                    // The parameterless WaitForExit also waits for the redirected streams to reach
                    // end of data, so every line is parsed before returning.
                    if (_FFmpegException == null)
                        ffmpegProcess.WaitForExit();

                    // After an error, FFmpeg gets 5000 ms to exit by itself and print its failure
                    // details before being asked to quit.
                    if (_FFmpegException != null && !WaitForOutput(ffmpegProcess, 5000))
                    {
                        // Writing "q" to standard input asks FFmpeg to stop encoding; input was
                        // redirected in InitializeProcess for this.
                        ffmpegProcess.StandardInput.Write("q");
                        ffmpegProcess.StandardInput.Flush();

                        WaitForOutput(ffmpegProcess, 5000);
                    }
                }
                catch (Exception ex)
                {
                    // Failures in starting, waiting or writing are wrapped with the original kept
                    // as the inner exception.
                    throw new Exception("FFmpeg process failed", ex);
                }
                finally
                {
                    // Cleanup errors are swallowed so they cannot replace an exception already
                    // leaving the try block.
                    try
                    {
                        ffmpegProcess.CancelOutputRead();
                        ffmpegProcess.CancelErrorRead();
                    }
                    catch {}

                    try
                    {
                        ffmpegProcess.OutputDataReceived -= ProcessOutputDataReceived;
                        ffmpegProcess.ErrorDataReceived -= ProcessOutputDataReceived;
                        ffmpegProcess.Exited -= ProcessExited;

                        // A process still running after the waits, or left after a failure, is
                        // killed before the handle is closed.
                        if (!ffmpegProcess.HasExited)
                            ffmpegProcess.Kill();

                        ffmpegProcess.Close();
                    }
                    catch {}
                }

                // Thrown outside the try, so the parser exception reaches the caller as is and not
                // wrapped as "FFmpeg process failed".
                if (_FFmpegException != null)
                    throw _FFmpegException;
            }
        }

        /// <summary>
        /// Waits until the FFmpeg process has printed failure information.
        /// </summary>
        /// <param name="ffmpegProcess">FFmpeg process</param>
        /// <param name="waitForOutputTime">milliseconds to wait for the FFmpeg process to print error info</param>
        /// <returns>was last output recived</returns>
        private bool WaitForOutput(Process ffmpegProcess, int waitForOutputTime)
        {
            // Set by the worker thread so the caller can abort it if the wait times out.
            Thread threadToKill = null;
            Action wrappedAction = () =>
                                       {
                                           threadToKill = Thread.CurrentThread;
                                           ffmpegProcess.WaitForExit();
                                       };

            // Runs the unbounded WaitForExit on another thread, so this method can limit the wait
            // with a timeout.
            IAsyncResult asyncResult = wrappedAction.BeginInvoke(null, null);

            // True means the process exited within the given time, for example within 5000 ms as
            // Execute passes.
            if (asyncResult.AsyncWaitHandle.WaitOne(waitForOutputTime))
            {
                wrappedAction.EndInvoke(asyncResult);
                return true;
            }
            else
            {
                // On timeout the worker thread is aborted so it does not stay blocked in
                // WaitForExit.
                threadToKill.Abort();
                return false;
            }
        }

        /// <summary>
        /// Initializes ffmpeg process.
        /// </summary>
        private void InitializeProcess(Process ffmpegProcess, string ffmpegExecutablePath, string arguments,
                                       string workingDirectory)
        {
            ffmpegProcess.StartInfo.FileName = ffmpegExecutablePath;
            ffmpegProcess.StartInfo.Arguments = arguments;
            ffmpegProcess.StartInfo.CreateNoWindow = true;
            // Shell execution must be off for the three stream redirections below to work.
            ffmpegProcess.StartInfo.UseShellExecute = false;
            ffmpegProcess.StartInfo.RedirectStandardInput = true;
            ffmpegProcess.StartInfo.RedirectStandardOutput = true;
            ffmpegProcess.StartInfo.RedirectStandardError = true;
            ffmpegProcess.StartInfo.ErrorDialog = false;
            ffmpegProcess.StartInfo.WorkingDirectory = workingDirectory;
            // Without this the Exited event never fires and Execute would wait only for an error
            // or Dispose.
            ffmpegProcess.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Occurs when ffmpeg process outputs data.
        /// </summary>
        private void ProcessOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Check is FFmpeg reporting end of output.
            if (e.Data == null || _FFmpegException != null)
                return;

            // Each line goes to the parsers first, so data and error events fire before the raw
            // line is raised; lines arriving after an error has been recorded are neither parsed
            // nor raised.
            _ParserContainer.TryParse(e.Data);
            RawOutputOccurred(this, new ObjectEventArgs<string>(e.Data));
        }

        /// <summary>
        /// Occurs whens ffmpeg process ends.
        /// </summary>
        private void ProcessExited(object sender, EventArgs e)
        {
            // Releases the WaitOne in Execute on normal completion.
            _WaitForFFmpeg.Set();
        }

        private void ParserContainerFFmpegDataChanged(object sender, ObjectEventArgs<FFmpegData> eventargs)
        {
            FFmpegDataChanged(this, eventargs);
        }

        private void ParserContainerMediaDataChanged(object sender, ObjectEventArgs<MediaData> eventargs)
        {
            MediaDataChanged(this, eventargs);
        }

        private void ParserContainerProgressDataChanged(object sender, ObjectEventArgs<ProgressData> eventargs)
        {
            ProgressDataChanged(this, eventargs);
        }

        private void ParserContainerErrorOccurred(object sender, ObjectEventArgs<Exception> eventargs)
        {
            // The exception is stored before the signal, so Execute finds it as soon as its wait
            // returns.
            _FFmpegException = eventargs.EventObject;
            _WaitForFFmpeg.Set();
            ErrorOccurred(this, eventargs);
        }

        private void ParserContainerWarningOccurred(object sender, ObjectEventArgs<WarningData> eventargs)
        {
            WarningOccurred(this, eventargs);
        }

        private void ParserContainerNonImportantOutputOccurred(object sender, ObjectEventArgs<NoneImportantOutputData> eventargs)
        {
            NonImportantOutputOccurred(this, eventargs);
        }

        private void ParserContainerLibraryOutputOccured(object sender, ObjectEventArgs<LibraryOutput> eventargs)
        {
            LibraryOutputOccured(this, eventargs);
        }

        private void ParserContainerUnparsedOutputOccurred(object sender, ObjectEventArgs<string> eventargs)
        {
            UnparsedOutputOccurred(this, eventargs);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose of the system resources used by the Ffmpeg wrapper object.
        /// </summary>
        public void Dispose()
        {
            // Releases any Execute still blocked on the handle before it is closed; the wrapper
            // cannot run Execute again afterwards, since Reset would hit the closed handle.
            _WaitForFFmpeg.Set();
            _WaitForFFmpeg.Close();
        }

        #endregion
    }
}
