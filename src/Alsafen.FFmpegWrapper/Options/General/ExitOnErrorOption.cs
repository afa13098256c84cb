/*
 * Flag option with prefix "xerror", which makes FFmpeg stop on error.
 */
namespace Alsafen.FFmpegWrapper.Options.General
{
    public sealed class ExitOnErrorOption : Option, IOutputOption
    {
        public ExitOnErrorOption() : base("xerror") { }
    }
}
