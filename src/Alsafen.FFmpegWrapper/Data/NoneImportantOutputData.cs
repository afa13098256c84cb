/*
 * Wraps an output line judged unimportant, such as the blank lines WhiteSpaceParser matches.
 */
namespace Alsafen.FFmpegWrapper.Data
{
    public class NoneImportantOutputData
    {
        public string Output { get; private set; }

        public NoneImportantOutputData(string output)
        {
            Output = output;
        }
    }
}
