/*
 * Turns FFmpeg's "pass number can be only 1 or 2" message into a plain Exception with a fixed
 * message; the pattern has no anchors, so it matches anywhere in a line.
 */
using System;
using System.Text.RegularExpressions;

namespace Alsafen.FFmpegWrapper.Parsing
{
    public class IncorrectPassNumberErrorParser : ASingleParser<Exception>
    {
        protected override string Search
        {
            get { return @"pass number can be only 1 or 2"; }
        }

        protected override Exception GetObject(GroupCollection groups)
        {
            return new Exception("Invalid pass nummber, only 1 or 2 are valid");
        }
    }
}
