/*
 * Describes one file's command-line settings: a settable path, FileOption and Options strings, and
 * the options themselves; input files add a FileTypePrefix.
 */
using System.Collections.Generic;
using Alsafen.FFmpegWrapper.Options;

namespace Alsafen.FFmpegWrapper.FileOptions
{
    public interface IFileOptions<T> : IEnumerable<T> where T : class, IOption
    {
        string FilePath { get; set; }
        string FileOption { get; }
        string Options { get; }
    }

    public interface IInputFileOptions : IFileOptions<IInputOption>
    {
        string FileTypePrefix { get; }
    }

    public interface IOutputFileOptions : IFileOptions<IOutputOption>
    {
    }
}
