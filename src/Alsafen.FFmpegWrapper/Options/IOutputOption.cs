namespace Alsafen.FFmpegWrapper.Options
{
    /// <summary>
    /// Marker interface; it adds no members to IOption and only tags the option kind.
    /// </summary>
    public interface IOutputOption : IOption
    {
    }
}
