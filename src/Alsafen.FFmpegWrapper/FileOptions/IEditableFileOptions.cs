/*
 * Extends the read-only file option interfaces with Add, so input and output option sets can be
 * built up; the constraint keeps every element an IOption reference type.
 */
using System.Collections.Generic;
using Alsafen.FFmpegWrapper.Options;

namespace Alsafen.FFmpegWrapper.FileOptions
{
    public interface IEditableFileOptions<T> : IFileOptions<T>, IEnumerable<T> where T : class, IOption
    {
        void Add(T option);
    }

    public interface IEditableOutputFileOptions : IOutputFileOptions, IEditableFileOptions<IOutputOption>
    {
    }

    public interface IEditableInputFileOptions : IInputFileOptions, IEditableFileOptions<IInputOption>
    {
    }
}
