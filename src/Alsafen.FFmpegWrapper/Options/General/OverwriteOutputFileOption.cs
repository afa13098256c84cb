/*
 * Flag option with prefix "y", FFmpeg's switch to overwrite an existing output file.
 */
namespace Alsafen.FFmpegWrapper.Options.General
{
    public sealed class OverwriteOutputFileOption : Option, IOutputOption
    {
        public OverwriteOutputFileOption() : base("y") { }
    }
}
