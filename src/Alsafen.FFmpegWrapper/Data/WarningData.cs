/*
 * Carries the text of one warning, fixed at construction.
 */
namespace Alsafen.FFmpegWrapper.Data
{
    public class WarningData
    {
        public string Warning { get; private set; }

        public WarningData(string warning)
        {
            Warning = warning;
        }
    }
}
