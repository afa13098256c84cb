/*
 * Output option for frame size with prefix "s"; the setter rejects null, and both constructors go
 * through it, the width-and-height one first wrapping the numbers in a Size.
 */
using System;
using Alsafen.FFmpegWrapper.Data;

namespace Alsafen.FFmpegWrapper.Options.Video
{
    public sealed class VideoResolutionOption : ValueOption<Size>, IOutputOption
    {
        public override Size Value
        {
            get { return base.Value; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("Value");

                base.Value = value;
            }
        }

        /// <summary>
        /// Width and height are joined by "x", so 1280 by 720 renders as "1280x720".
        /// </summary>
        public override string ValueString { get { return Value.Width + "x" + Value.Height; } }

        public VideoResolutionOption(uint width, uint height)
            : this(new Size(width, height)) { }

        public VideoResolutionOption(Size size)
            : base("s")
        {
            Value = size;
        }
    }
}
