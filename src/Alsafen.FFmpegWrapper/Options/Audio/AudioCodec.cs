/*
 * Audio codecs the wrapper can name; AudioCodecString maps each to FFmpeg's codec string.
 */
namespace Alsafen.FFmpegWrapper.Options.Audio
{
    public enum AudioCodec
    {
        AdvancedAudioCoding,
        AC3,
        MPEG1AudioLayer3
    }
}
