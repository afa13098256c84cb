/*
 * Reads ffmpeg's multiline description of each input into the MediaData held in Data. An "Input
 * #n" header opens a block by selecting or creating Data.Inputs[n] as _Input. The metadata,
 * duration, program and stream lines that follow update that entry. The first line matching none
 * of them closes the block and is then tested as a new header; if that also fails, the parser
 * leaves multiline mode.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;
using Alsafen.FFmpegWrapper.Data;

namespace Alsafen.FFmpegWrapper.Parsing
{
    /// <summary>
    /// Parses the mutliline FFmpeg input media description. 
    /// Events will be fired with the data if a match is found.
    /// </summary>
    public class InputMediaParser : ADataMultilineParser<MediaData>
    {
        #region Constants
        /// <summary>
        /// Captures the input index, container format and path; for example, "Input #0, avi, from
        /// 'movie.avi':" gives 0, avi and movie.avi.
        /// </summary>
        private const string SEARCH_START = @"^Input #(\d+), ([\w\-\.]+), from '(.*)':$";

        private const string SEARCH_METADATA_START = @"^  Metadata:$";
        private const string SEARCH_METADATA = @"^    ([\w\-\.]+) *: (.*)$";

        private const string SEARCH_DURATION = @"^  Duration: (\d\d:\d\d:\d\d\.\d\d), start: (.*), bitrate: (.*) kb/s$";
        private const string SEARCH_PROGRAM = @"^  Program (\d+) *$";
        private const string SEARCH_STREAM = @"^    Stream #\d+\.(\d+)(\[0x[0-9a-f]+\]|\(\w+\))?: (Audio|Video): (.*)$";
        #endregion

        #region Variables
        /// <summary>
        /// Input entry currently being filled; null means no block is open, so only a header line
        /// can match.
        /// </summary>
        private InputData _Input;
        /// <summary>
        /// True after an indented "Metadata:" line, while the key/value lines indented by four
        /// spaces follow.
        /// </summary>
        private bool _IsInMetadata;
        #endregion

        #region Methods
        public override bool TryParse(string output)
        {
            Match m;
            uint streamNum;

            // if we are in multiline mode, check if a line matches
            if (IsMultilinePosible && _Input != null)
            {
                // metadata
                if (_IsInMetadata)
                {
                    m = new Regex(SEARCH_METADATA).Match(output);
                    if (m.Success)
                    {
                        if (_Input.Metadata.ContainsKey(m.Groups[1].Value))
                            _Input.Metadata[m.Groups[1].Value] = m.Groups[2].Value;
                        else
                            _Input.Metadata.Add(m.Groups[1].Value, m.Groups[2].Value);

                        FireParseSuccessful(true);
                        return true;
                    }

                    // A line that is not metadata ends the metadata section but still falls
                    // through to the other patterns.
                    _IsInMetadata = false;
                }

                m = new Regex(SEARCH_METADATA_START).Match(output);
                if (m.Success)
                {
                    _IsInMetadata = true;

                    FireParseSuccessful(true);
                    return true;
                }

                // duration
                m = new Regex(SEARCH_DURATION).Match(output);
                if (m.Success)
                {
                    _Input.Duration = TimeSpan.Parse(m.Groups[1].Value);
                    _Input.Start = double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
                    // For example, "Duration: 00:01:30.50, start: 0.000000, bitrate: 1200 kb/s"
                    // gives 1 min 30.5 s, start 0 and a bitrate of 1200 × 1000 = 1,200,000 bits/s.
                    _Input.Bitrate = uint.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture) * 1000;

                    FireParseSuccessful(true);
                    return true;
                }

                // program
                m = new Regex(SEARCH_PROGRAM).Match(output);
                if (m.Success)
                {
                    FireParseSuccessful(true);
                    return true;
                }

                // stream
                m = new Regex(SEARCH_STREAM).Match(output);
                if (m.Success)
                {
                    streamNum = uint.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
                    if (!_Input.Streams.ContainsKey(streamNum))
                        _Input.Streams.Add(streamNum, new StreamData());

                    // Group 2 is the optional hex id in brackets or the tag in parentheses after
                    // the stream index; without it, the previous Name stays.
                    if (m.Groups[2].Success)
                        _Input.Streams[streamNum].Name = m.Groups[2].Value;

                    // The regex limits group 3 to Audio or Video, which Enum.Parse resolves by
                    // name; group 4 keeps the rest of the line as raw text.
                    _Input.Streams[streamNum].Type = (StreamType)Enum.Parse(typeof(StreamType), m.Groups[3].Value);
                    _Input.Streams[streamNum].Data = m.Groups[4].Value;

                    FireParseSuccessful(true);
                    return true;
                }

                // none of them matches
                _Input = null;
            }

            // if not in multiline mode, check if a new input might start
            m = new Regex(SEARCH_START).Match(output);
            if (m.Success)
            {
                uint inputNum = uint.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
                // An existing entry, for example one that MappingParser created, is reused and its
                // fields are updated.
                if (!Data.Inputs.ContainsKey(inputNum))
                    Data.Inputs.Add(inputNum, new InputData());

                _Input = Data.Inputs[inputNum];
                _Input.ContainerFormat = m.Groups[2].Value;
                _Input.Path = m.Groups[3].Value;

                FireParseSuccessful(true);
                return true;
            }

            IsMultilinePosible = false;
            return false;
        }
        #endregion
    }
}
