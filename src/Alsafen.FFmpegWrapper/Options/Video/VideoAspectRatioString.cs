/*
 * Maps the aspect ratio enum to width:height text; any value outside the two listed cases,
 * including an out-of-range cast, throws ArgumentException.
 */
using System;

namespace Alsafen.FFmpegWrapper.Options.Video
{
	internal static class VideoAspectRatioString
	{
		internal static string GetString(VideoAspectRatio aspectRatio)
		{
			switch (aspectRatio)
			{
				case VideoAspectRatio.Aspect4To3:
					return "4:3";
				case VideoAspectRatio.Aspect16To9:
					return "16:9";
				default:
					throw new ArgumentException("Invalid value: " + aspectRatio, "aspectRatio");
			}
		}
	}
}
