/*
 * Output option aspect whose text comes from VideoAspectRatioString, so only 4:3 and 16:9 render;
 * any other value throws when ValueString is read, not at construction.
 */
using System.Text;

namespace Alsafen.FFmpegWrapper.Options.Video
{
	public sealed class VideoAspectRatioOption : ValueOption<VideoAspectRatio>, IOutputOption
	{
		public override string ValueString
		{
			get
			{
				return VideoAspectRatioString.GetString(Value);
			}
		}
		
		#region Constructors

		public VideoAspectRatioOption(VideoAspectRatio aspectRatio)
			: base("aspect")
		{
			Value = aspectRatio;
		}

		#endregion
	}
}
