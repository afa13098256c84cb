/*
 * Base parser contract: TryParse tests one output line, and IsMultilinePosible reports whether
 * following lines may continue it.
 */
namespace Alsafen.FFmpegWrapper.Parsing
{
    public interface IParser
    {
        bool IsMultilinePosible { get; }
        bool TryParse(string output);
    }
}
