/*
 * Recognises the Press [q] to stop encoding line as output that carries no data.
 */
using Alsafen.FFmpegWrapper.Data;
using System.Text.RegularExpressions;

namespace Alsafen.FFmpegWrapper.Parsing
{
	public class PressQToStopEncodingParser : ASingleParser<NoneImportantOutputData>
	{

		protected override string Search
		{
			get
			{
				//Press [q] to stop encoding
				return @"Press \[q\] to stop encoding";
			}
		}

		protected override NoneImportantOutputData GetObject(GroupCollection groups)
		{
			// Group 0 is the full match, so the object holds exactly the matched phrase.
			return new NoneImportantOutputData(groups[0].Value);
		}
	}
}
