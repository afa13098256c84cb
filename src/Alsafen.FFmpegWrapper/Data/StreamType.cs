/*
 * Distinguishes audio streams from video streams.
 */
namespace Alsafen.FFmpegWrapper.Data
{
    public enum StreamType
    {
        Audio,
        Video
    }
}
