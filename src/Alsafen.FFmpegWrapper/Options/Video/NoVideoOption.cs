/*
 * Output flag with prefix "vn", which tells FFmpeg to leave video out.
 */
namespace Alsafen.FFmpegWrapper.Options.Video
{
    public sealed class NoVideoOption : Option, IOutputOption
    {
        public NoVideoOption() : base("vn") { }
    }
}
