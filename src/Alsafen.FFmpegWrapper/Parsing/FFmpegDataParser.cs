/*
 * Reads FFmpeg's banner line by line into one FFmpegData: the "FFmpeg version SVN-r<n>" line
 * supplies the version, and while IsMultilinePosible is true, indented "built on",
 * "configuration:" and library-version lines fill the remaining fields. Each recognised line
 * updates Data and calls FireParseSuccessful(true) before returning true. The first line that
 * matches no pattern clears IsMultilinePosible.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Alsafen.FFmpegWrapper.Data;

namespace Alsafen.FFmpegWrapper.Parsing
{
    public class FFmpegDataParser : ADataMultilineParser<FFmpegData>
    {
        private const string SEARCH_START = @"^FFmpeg version SVN-r(\d+), (.*)$";
        private const string SEARCH_BUILT_DATE = @"^  built on (.*) with .*$";
        private const string SEARCH_CONFIGURATION = @"^  configuration: (.*)$";
        /// <summary>
        /// Matches a line such as "  libavcodec 52.20.0 / 52.20.0", with spaces allowed around the
        /// dots and slash; group 1 is the name and group 2 the whole version text.
        /// </summary>
        private const string SEARCH_LIBRARY_DATA = @"^  (\w+) *(\d+\. *\d+\. *\d+ */ *\d+\. *\d+\. *\d+)$";

        public override bool TryParse(string output)
        {
            Match match;

            if (IsMultilinePosible)
            {
                match = new Regex(SEARCH_BUILT_DATE).Match(output);
                if (match.Success)
                {
                    // The date is parsed with the invariant culture; text DateTime.Parse cannot
                    // read throws FormatException out of TryParse.
                    Data.BuiltDate = DateTime.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
                    FireParseSuccessful(true);

                    return true;
                }

                match = new Regex(SEARCH_CONFIGURATION).Match(output);
                if (match.Success)
                {
                    Data.Configuration = match.Groups[1].Value;
                    FireParseSuccessful(true);

                    return true;
                }

                match = new Regex(SEARCH_LIBRARY_DATA).Match(output);
                if (match.Success)
                {
                    // Indexer assignment lets a repeated library name overwrite the earlier
                    // version instead of throwing.
                    Data.Libraries[match.Groups[1].Value] = match.Groups[2].Value;
                    FireParseSuccessful(true);

                    return true;
                }
            }

            // Checked whether or not multiline mode is on, so a version line is recognised even
            // right after continuation lines.
            match = new Regex(SEARCH_START).Match(output);
            if (match.Success)
            {
                Data.Version = uint.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
                FireParseSuccessful(true);

                return true;
            }
            else
            {
                // Any other line ends the banner, so indented lines after it are not taken as
                // build or library data.
                IsMultilinePosible = false;
                return false;
            }
        }
    }
}
