/*
 * Output option for the audio bitrate with prefix "ab"; the overridden setter rejects zero with
 * ArgumentException, and the constructor assigns through it, so a zero bitrate fails at
 * construction.
 */
using System;

namespace Alsafen.FFmpegWrapper.Options.Audio
{
    public sealed class AudioBitrateOption : ValueOption<uint>, IOutputOption
    {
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

        public AudioBitrateOption(uint bitrate)
            : base("ab")
        {
            Value = bitrate;
        }
    }
}
