/*
 * Holds the final output statistics as plain settable values: video, audio and global header sizes
 * plus the muxing overhead ratio, filled through either the setters or the four-argument
 * constructor.
 */
namespace Alsafen.FFmpegWrapper.Data
{
    public class OutputResultData
    {
        #region Properties
        public ulong VideoSize { get; set; }
        public ulong AudioSize { get; set; }
        public ulong GlobalHeadersSize { get; set; }
        public float MuxingOverheadRatio { get; set; }
        #endregion

        #region Constructors
        public OutputResultData() { }

        public OutputResultData(ulong videoSize, ulong audioSize, ulong globalHeaderSize, float muxingOverheadRatio)
        {
            VideoSize = videoSize;
            AudioSize = audioSize;
            GlobalHeadersSize = globalHeaderSize;
            MuxingOverheadRatio = muxingOverheadRatio;
        }
        #endregion
    }
}
