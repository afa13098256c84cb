/*
 * Display aspect ratios the wrapper supports: 4:3 and 16:9.
 */
namespace Alsafen.FFmpegWrapper.Options.Video
{
    public enum VideoAspectRatio
    {
        Aspect4To3,
        Aspect16To9
    }
}
