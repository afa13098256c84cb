/*
 * Container formats the wrapper can select, from raw video and MP4 to Matroska, ASF and image
 * sequences.
 */
namespace Alsafen.FFmpegWrapper.Options.General
{
    public enum ContainerFormat
    {
        Rawvideo,
        MPEG4Part14,
        IpodMPEG4Part14,
        FlashVideo,
        AudioVideoInterleave,
        Matroska,
        MPEG1AudioLayer3,
        AdvancedSystemsFormat,
        Image2Sequence
    }
}
