/*
 * Recognises lines of the form "[name @ address] text", where the address is 8 or 16 lowercase hex
 * digits, and produces a LibraryOutput of the name and the remaining text, leading space included.
 */
using System.Text.RegularExpressions;
using Alsafen.FFmpegWrapper.Data;

namespace Alsafen.FFmpegWrapper.Parsing
{
    sealed class LibraryParser : ASingleParser<LibraryOutput>
    {
        protected override string Search
        {
            get { return @"^\[(.*) @ (?:[0-9a-f]{8}|[0-9a-f]{16})\](.*)$"; }
        }

        protected override LibraryOutput GetObject(GroupCollection groups)
        {
            return new LibraryOutput(groups[1].Value, groups[2].Value);
        }
    }
}
