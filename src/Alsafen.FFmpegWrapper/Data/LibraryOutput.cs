/*
 * Immutable pair of a library name and its message text, built by LibraryParser from a "[name @
 * address] text" line.
 */
namespace Alsafen.FFmpegWrapper.Data
{
    public class LibraryOutput
    {
        public string LibraryName { get; private set; }
        public string Output { get; private set; }

        public LibraryOutput(string libraryName, string output)
        {
            LibraryName = libraryName;
            Output = output;
        }
    }
}
