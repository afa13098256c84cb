/*
 * Represents ffmpeg's -r frame rate option, holding a whole frames-per-second value that must be
 * above zero.
 */
using System;
using Alsafen.FFmpegWrapper.Options.Audio;

namespace Alsafen.FFmpegWrapper.Options.Video
{
    /// <summary>
    /// Frame rate of the video file.
    /// </summary>
    public sealed class VideoFrameRateOption : ValueOption<uint>, IOutputOption
    {
        #region Properties
        public override uint Value
        {
            get { return base.Value; }
            set
            {
                if (value == 0)
                    throw new ArgumentException("Value must be higher than 0", "Value");

                base.Value = value;
            }
        }
        #endregion

        #region Constructors
        public VideoFrameRateOption(uint frameRate)
            : base("r")
        {
            // Assigning through the overridden setter means a frame rate of 0 already throws
            // ArgumentException in the constructor.
            Value = frameRate;
        }
        #endregion
    }
}
