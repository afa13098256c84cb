/*
 * Maps a video codec to the name used in the command, throwing ArgumentException for any unlisted
 * value.
 */
using System;

namespace Alsafen.FFmpegWrapper.Options.Video
{
	internal static class VideoCodecString
	{
		internal static string GetString(VideoCodec codec, bool isInputVideo)
		{
			switch (codec)
			{
				case VideoCodec.Rawvideo:
					return "rawvideo";
				case VideoCodec.H264:
					// H264 is the only codec whose name depends on direction: H264 for input,
					// libx264 otherwise.
					return isInputVideo ? "H264" : "libx264";
				case VideoCodec.MotionJPEG:
					return "mjpeg";
				case VideoCodec.PortableNetworkGraphics:
					return "png";
				default:
					throw new ArgumentException("Invalid value: " + codec, "codec");
			}
		}
	}
}
