/*
 * Links input streams to output streams from ffmpeg's "Stream mapping:" block in the shared
 * MediaData. The header line only confirms the block. Each following mapping line finds or creates
 * the input, source stream, output and destination stream, then points the two streams at each
 * other. A line matching neither pattern turns multiline mode off.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Alsafen.FFmpegWrapper.Data;

namespace Alsafen.FFmpegWrapper.Parsing
{
    /// <summary>
    /// Parses the multiline FFmpeg mapping description. 
    /// Events will be fired with the data if a match is found.
    /// </summary>
    public class MappingParser : ADataMultilineParser<MediaData>
    {
        #region Constants
        private const string SEARCH_START = @"^Stream mapping:$";
        /// <summary>
        /// For example, "  Stream #0.1 -&gt; #0.0" maps input 0 stream 1 to output 0 stream 0.
        /// </summary>
        private const string SEARCH_MAPPING = @"^  Stream #(\d+)\.(\d+) -> #(\d+)\.(\d+)\s*$";
        #endregion

        #region Methods
        public override bool TryParse(string outputLine)
        {
            Match m;

            // if we are in multiline mode, check if a line matches
            if (IsMultilinePosible)
            {
                m = new Regex(SEARCH_MAPPING).Match(outputLine);
                if (m.Success)
                {
                    uint inputNum = uint.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
                    uint sourceStreamNum = uint.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
                    uint outputNum = uint.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture);
                    uint destinationStreamNum = uint.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture);

                    // Missing entries are created rather than assumed, so a mapping works whether
                    // or not InputMediaParser has seen that input; existing entries keep their
                    // parsed data.
                    if (!Data.Inputs.ContainsKey(inputNum))
                    {
                        Data.Inputs.Add(inputNum, new InputData());
                    }
                    InputData input = Data.Inputs[inputNum];

                    if (!input.Streams.ContainsKey(sourceStreamNum))
                    {
                        input.Streams.Add(sourceStreamNum, new StreamData());
                    }
                    StreamData source = input.Streams[sourceStreamNum];

                    if (!Data.Outputs.ContainsKey(outputNum))
                    {
                        Data.Outputs.Add(outputNum, new OutputData());
                    }
                    OutputData output = Data.Outputs[outputNum];

                    if (!output.Streams.ContainsKey(destinationStreamNum))
                    {
                        output.Streams.Add(destinationStreamNum, new StreamData());
                    }
                    StreamData destination = output.Streams[destinationStreamNum];

                    // do the actual mapping
                    source.Mapping = destination;
                    // The link goes both ways, so either stream can reach its counterpart through
                    // Mapping.
                    destination.Mapping = source;

                    FireParseSuccessful(true);
                    return true;
                }
            }

            // if not in multiline mode, check if a new mapping might start
            m = new Regex(SEARCH_START).Match(outputLine);
            // This check also runs in multiline mode after a mapping line fails, so a repeated
            // header still matches.
            if (m.Success)
            {
                FireParseSuccessful(true);
                return true;
            }

            IsMultilinePosible = false;
            return false;
        }
        #endregion
    }
}
