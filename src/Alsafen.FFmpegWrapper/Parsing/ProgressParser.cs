/*
 * Turns each matching ffmpeg progress line into the ProgressData held in Data, overwriting that
 * same instance. Sizes in kB become bytes, seconds become a TimeSpan and kbits/s become bits/s.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Alsafen.FFmpegWrapper.Data;

namespace Alsafen.FFmpegWrapper.Parsing
{
    /// <summary>
    /// Parses the progress report/note during execution (for example: frame= 1266 fps= 28 q=59.0 L size= 142493kB time=50.52 bitrate=23102.8kbits/s dup=0 drop=0).
    /// Events will be fired with the data if a match is found.
    /// </summary>
    public class ProgressParser : ADataSingleParser<ProgressData>
    {
        #region Constants
        /// <summary>
        /// Groups are 1 frame, 2 fps, 3 q, 4 the L marker of the final line, 5 size in kB, 6 time
        /// in seconds, 7 bitrate, and 8 dup and 9 drop, which are both optional.
        /// </summary>
        private const string SEARCH = @"^frame= *(\d+) fps= *(\d+) q= *(-?\d+\.\d+) (L)?size= *(-?\d+)kB time=(\d+\.\d+) bitrate= *(-?\d+\.\d+)kbits/s(?: dup= *(\d+))?(?: drop= *(\d+))? *$";
        /// <summary>
        /// When the time field is exactly this string, Time is set to zero instead of being parsed.
        /// </summary>
        private const string PROGRESS_NO_TIME_SECONDS = "10000000000.00";
        #endregion

        #region Properties
        protected override string Search
        {
            get { return SEARCH; }
        }
        #endregion

        #region Methods
        protected override void UpdateData(GroupCollection groups)
        {
            Data.Frame = ulong.Parse(groups[1].Value, CultureInfo.InvariantCulture);
            Data.FrameRate = uint.Parse(groups[2].Value, CultureInfo.InvariantCulture);
            Data.Quality = float.Parse(groups[3].Value, CultureInfo.InvariantCulture);
            Data.IsFinal = groups[4].Success;
            // For example, 142493 kB × 1024 gives 145,912,832 bytes.
            Data.Size = ulong.Parse(groups[5].Value, CultureInfo.InvariantCulture) * 1024;

            if (groups[6].Value == PROGRESS_NO_TIME_SECONDS)
            {
                Data.Time = new TimeSpan(0);
            }
            else
            {
                double time = double.Parse(groups[6].Value, CultureInfo.InvariantCulture);
                double floor = Math.Truncate(time);
                // For example, 50.52 gives 50 whole seconds plus (0.52 × 1000) cast to int, about
                // 520 ms; the cast truncates rather than rounds.
                Data.Time = new TimeSpan(0, 0, 0, (int)floor, (int)((time - floor) * 1000));
            }

            // For example, 23102.8 kbits/s × 1000 gives about 23,102,800 bits/s, truncated by the
            // uint cast.
            Data.Bitrate = (uint)(float.Parse(groups[7].Value, CultureInfo.InvariantCulture) * 1000);

            // When the dup or drop group is absent, the previous value stays in the reused Data
            // object.
            if (groups[8].Success)
            {
                Data.Dup = uint.Parse(groups[8].Value, CultureInfo.InvariantCulture);
            }

            if (groups[9].Success)
            {
                Data.Drop = uint.Parse(groups[9].Value, CultureInfo.InvariantCulture);
            }
        }
        #endregion
    }
}
