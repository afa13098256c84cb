/*
 * Contract for running FFmpeg: callers set the executable path, working directory and the input
 * and output file options, then call Execute. Parsed output is exposed both as the latest
 * FFmpegData, MediaData and ProgressData and through change events, with separate events for
 * errors, warnings, unimportant lines, library messages, unparsed lines and raw output.
 * CompletionProgress gives overall progress, and the wrapper is disposable.
 */
using System;
using System.Collections.Generic;
using Alsafen.Events.EventHandlers;
using Alsafen.FFmpegWrapper.Data;
using Alsafen.FFmpegWrapper.FileOptions;

namespace Alsafen.FFmpegWrapper
{
    public interface IFFmpegWrapper : IDisposable
    {
        event ObjectEventHandler<FFmpegData> FFmpegDataChanged;
        event ObjectEventHandler<MediaData> MediaDataChanged;
        event ObjectEventHandler<ProgressData> ProgressDataChanged;
        event ObjectEventHandler<Exception> ErrorOccurred;
        event ObjectEventHandler<WarningData> WarningOccurred;
        event ObjectEventHandler<NoneImportantOutputData> NonImportantOutputOccurred;
        event ObjectEventHandler<LibraryOutput> LibraryOutputOccured;
        event ObjectEventHandler<string> UnparsedOutputOccurred;
        event ObjectEventHandler<string> RawOutputOccurred;

        FFmpegData FFmpegData { get; }
        MediaData MediaData { get; }
        ProgressData ProgressData { get; }
        double CompletionProgress { get; }
        string FFmpegExecutablePath { get; set; }
        string WorkingDirectory { get; set; }
        IOutputFileOptions OutputFileOptions { get; set; }
        IEnumerable<IInputFileOptions> InputFilesOptions { get; }

        void AddInputFileOptions(IInputFileOptions fileOption);
        void Execute();
    }
}
