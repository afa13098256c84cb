/*
 * Output option bt with an unchecked tolerance; zero is accepted, unlike the frame-count option.
 */
using Alsafen.FFmpegWrapper.Options;

namespace Alsafen.FFmpegWrapper.Options.Video
{
	public sealed class VideoBitrateToleranceOption : ValueOption<uint>, IOutputOption
	{
		#region Constructors

		public VideoBitrateToleranceOption(uint tolerance)
			: base("bt")
		{
			Value = tolerance;
		}

		#endregion
	}
}
