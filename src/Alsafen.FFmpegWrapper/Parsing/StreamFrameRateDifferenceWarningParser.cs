using System.Text.RegularExpressions;
using Alsafen.FFmpegWrapper.Data;

namespace Alsafen.FFmpegWrapper.Parsing
{
    /// <summary>
    /// Parses the warnings by FFmpeg when the frame rate of the container is different from the frame rate of a stream. 
    /// Events will be fired with the data if a match is found.
    /// </summary>
    public class StreamFrameRateDifferenceWarningParser : ASingleParser<WarningData>
    {
        #region Properties
        protected override string Search
        {
            // The fractions in parentheses are matched but not captured. Only the stream number
            // and the two decimal rates are kept.
            get { return @"^Seems stream (\d+) codec frame rate differs from container frame rate: (\d+(?:\.\d+)?) \(\d+/\d+\) -> (\d+(?:\.\d+)?) \(\d+/\d+\)$"; }
        }
        #endregion

        #region Methods
        protected override WarningData GetObject(GroupCollection groups)
        {
            // Group 3 is reported as the codec rate and group 2 as the container rate. For "25.00
            // (25/1) -> 29.97 (30000/1001)", the message gives codec 29.97 and container 25.00.
            return new WarningData(string.Format("Stream {0} codec frame rate ({1} frame/s) differs from container frame rate ({2} frame/s)", groups[1], groups[3], groups[2]));
        }
        #endregion
    }
}
