/*
 * Reads FFmpeg's closing size summary into MediaData.OutputResult: video, audio and global header
 * sizes in kB plus the muxing overhead percentage.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Alsafen.FFmpegWrapper.Data;

namespace Alsafen.FFmpegWrapper.Parsing
{
    public class OutputResultDataParser : ADataSingleParser<MediaData>
    {
        private const string MINUS_INFINITY = "-inf";

        protected override string Search
        {
            get
            {
                // The overhead must be a signed decimal or "-inf"; a plain integer percentage does
                // not match.
                return string.Format(
                    @"video:(\d+)kB audio:(\d+)kB global headers:(\d+)kB muxing overhead (-?\d+\.\d+|{0})%",
                    MINUS_INFINITY);
            }
        }

        protected override void UpdateData(GroupCollection groups)
        {
            // Sizes go from kB to bytes by multiplying by 1024 and the percentage becomes a
            // fraction by dividing by 100, so "video:10kB" with "muxing overhead 2.5%" gives 10240
            // bytes and 0.025; "-inf" becomes 0.
            Data.OutputResult = new OutputResultData(
                ulong.Parse(groups[1].Value, CultureInfo.InvariantCulture) * 1024,
                ulong.Parse(groups[2].Value, CultureInfo.InvariantCulture) * 1024,
                ulong.Parse(groups[3].Value, CultureInfo.InvariantCulture) * 1024,
                groups[4].Value == MINUS_INFINITY ? 0 : float.Parse(
                    groups[4].Value,
                    NumberStyles.Float,
                    CultureInfo.InvariantCulture) / 100);
        }
    }
}
