/*
 * Output option vframes holding a frame count; zero is rejected, even from the constructor,
 * because it assigns through the checked setter.
 */
using System;
using Alsafen.FFmpegWrapper.Options;

namespace Alsafen.FFmpegWrapper.Options.Video
{
	public class NumberOfVideoFramesOption : ValueOption<uint>, IOutputOption
	{
		#region Properties

		public override uint Value
		{
			get
			{
				return base.Value;
			}
			set
			{
				if (value == 0)
					throw new ArgumentException("Number of video frames must be higher than 0", "Value");

				base.Value = value;
			}
		}

		#endregion

		public NumberOfVideoFramesOption(uint numberOfVideoFrames)
			: base("vframes")
		{
			this.Value = numberOfVideoFrames;
		}
	}
}
