/*
 * Video codecs the wrapper can name: raw video, H.264, Motion JPEG and PNG.
 */
namespace Alsafen.FFmpegWrapper.Options.Video
{
    public enum VideoCodec
    {
        Rawvideo,
        H264,
        MotionJPEG,
        PortableNetworkGraphics
    }
}
