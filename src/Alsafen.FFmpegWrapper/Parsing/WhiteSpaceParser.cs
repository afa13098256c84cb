/*
 * Classifies empty or whitespace-only lines as unimportant output, passing the whole matched line
 * (group 0) into NoneImportantOutputData.
 */
using System.Text.RegularExpressions;
using Alsafen.FFmpegWrapper.Data;

namespace Alsafen.FFmpegWrapper.Parsing
{
    public class WhiteSpaceParser : ASingleParser<NoneImportantOutputData>
    {
        protected override string Search
        {
            get { return @"^\s*$"; }
        }

        protected override NoneImportantOutputData GetObject(GroupCollection groups)
        {
            return new NoneImportantOutputData(groups[0].Value);
        }
    }
}
