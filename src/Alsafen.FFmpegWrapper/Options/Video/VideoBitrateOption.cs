/*
 * Output option for the video bitrate with prefix "b"; the overridden setter rejects zero with
 * ArgumentException, and the constructor assigns through it, so a zero bitrate fails at
 * construction.
 */
using System;

namespace Alsafen.FFmpegWrapper.Options.Video
{
    public sealed class VideoBitrateOption : ValueOption<uint>, IOutputOption
    {
        public override uint Value
        {
            get { return base.Value; }
            set
            {
                if (value == 0)
                    throw new ArgumentException("Bitrate must be higher than 0", "Value");

                base.Value = value;
            }
        }

        public VideoBitrateOption(uint bitrate)
            : base("b")
        {
            Value = bitrate;
        }
    }
}
