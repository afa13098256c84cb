using System;
using Alsafen.FFmpegWrapper.Options.Audio;

namespace Alsafen.FFmpegWrapper.Options.Video
{
    /// <summary>
    /// Set two-pass logfile name prefix to prefix, the default is "ffmpeg2pass". The complete file name will be PREFIX-N.log, where N is a number specific to the output stream
    /// </summary>
    public sealed class FirstPassLogFilePrefixOption : ValueOption<string>, IOutputOption
    {
        #region Properties
        public override string Value
        {
            get { return base.Value; }
            set
            {
                // Null is checked first so that it raises ArgumentNullException rather than the
                // ArgumentException below.
                if (value == null)
                    throw new ArgumentNullException("Value");

                // Only the empty string is left to reject here.
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentException("Value can not be set empty or whitespace", "Value");

                base.Value = value;
            }
        }

        public override string ValueString
        {
            // The quotes wrap only the output string; Value itself is stored without them.
            get { return QUOTE + base.ValueString + QUOTE; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates the option for an output file.
        /// </summary>
        public FirstPassLogFilePrefixOption(string prefix)
            : base("passlogfile")
        {
            // This goes through the setter, so a null or empty prefix makes the constructor throw.
            Value = prefix;
        }
        #endregion
    }
}
