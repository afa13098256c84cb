using Alsafen.FFmpegWrapper.Options.Audio;
using Alsafen.FFmpegWrapper.Options.Video;

namespace Alsafen.FFmpegWrapper.Options.General
{
    /// <summary>
    /// Sets the number of threads to be used, in case the selected codec supports multi-threading.
    /// </summary>
    public sealed class ThreadsOption : ValueOption<uint>, IOutputOption
    {
        /// <summary>
        /// A value of 0 leaves the thread count to FFmpeg's own choice. Unlike the frame rate
        /// option, 0 is accepted here.
        /// </summary>
        public const uint AUTOMATICALLY_SELECT_NUMBER_OF_THREADS = 0;

        public ThreadsOption(uint threads)
            : base("threads")
        {
            Value = threads;
        }
    }
}
