/*
 * Converts a whole line "Invalid duration specification for X: Y" into an ArgumentException naming
 * the option from group 1 and the rejected value from group 2.
 */
using System;
using System.Text.RegularExpressions;
using Alsafen.FFmpegWrapper.Data;

namespace Alsafen.FFmpegWrapper.Parsing
{
    public class InvalidDurationErrorParser : ASingleParser<Exception>
    {
        protected override string Search
        {
            get { return @"^Invalid duration specification for (.*): (.*)$"; }
        }

        protected override Exception GetObject(GroupCollection groups)
        {
            // For example, "Invalid duration specification for t: abc" yields a message quoting
            // "t" and "abc".
            return new ArgumentException(
                string.Format(
                    "Invalid duration specified for \"{0}\" option: \"{1}\"",
                    groups[1].Value,
                    groups[2].Value));
        }
    }
}
