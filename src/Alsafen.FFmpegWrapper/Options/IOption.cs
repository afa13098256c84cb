/*
 * Minimal option contract: an OptionPrefix and the OptionString it renders to.
 */
namespace Alsafen.FFmpegWrapper.Options
{
    public interface IOption
    {
        string OptionPrefix { get; }
        string OptionString { get; }
    }
}
