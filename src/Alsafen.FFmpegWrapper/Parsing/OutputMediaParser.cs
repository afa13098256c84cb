/*
 * Fills Data.Outputs from ffmpeg's output listing: a header line selects or creates the OutputData
 * for its index and sets format and path, and the indented stream lines after it add or update
 * that output's streams.
 */
using System;
using System.Text.RegularExpressions;
using Alsafen.FFmpegWrapper.Data;
using System.Globalization;

namespace Alsafen.FFmpegWrapper.Parsing
{
	public class OutputMediaParser : ADataMultilineParser<MediaData>
	{
		const string SEARCH_START = @"^Output #(\d+), ([\w\-\.]+), to '(.*)':$";
		const string SEARCH_STREAM = @"^    Stream #\d+\.(\d+)(\[0x[0-9a-f]+\]|\(\w+\))?: (Audio|Video): (.*)$";
		OutputData _Output;

		public override bool TryParse(string output)
		{
			Match m;
			uint key;

			// Stream lines count only straight after a header or another stream line; any other
			// line clears the current output and is then retried as a header.
			if (this.IsMultilinePosible && _Output != null)
			{
				m = new Regex(SEARCH_STREAM).Match(output);

				if (m.Success)
				{
					// For "    Stream #0.1(eng): Audio: mp3" the key is 1, Name is (eng) with its
					// brackets, Type is Audio and Data is mp3.
					key = uint.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);

					if (!_Output.Streams.ContainsKey(key))
						_Output.Streams.Add(key, new StreamData());

					if (m.Groups[2].Success)
						_Output.Streams[key].Name = m.Groups[2].Value;

					_Output.Streams[key].Type = (StreamType)Enum.Parse(typeof(StreamType), m.Groups[3].Value);
					_Output.Streams[key].Data = m.Groups[4].Value;

					FireParseSuccessful(true);
					return true;
				}
				else
					this._Output = null;
			}

			m = new Regex(SEARCH_START).Match(output);

			if (m.Success)
			{
				key = uint.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
				
				if (!this.Data.Outputs.ContainsKey(key))
					this.Data.Outputs.Add(key, new OutputData());

				this._Output = this.Data.Outputs[key];

				_Output.ContainerFormat = m.Groups[2].Value;
				_Output.Path = m.Groups[3].Value;

				FireParseSuccessful(true);
				return true;
			}

			this.IsMultilinePosible = false;
			return false;
		}
	}
}
