using Alsafen.FFmpegWrapper.Options.Audio;

namespace Alsafen.FFmpegWrapper.Options.Video
{
    /// <summary>
    /// Video codec of the output file.
    /// </summary>
    public sealed class VideoCodecOption : ValueOption<VideoCodec>, IInputOption, IOutputOption
    {
        #region Properties
        /// <summary>
        /// Defaults to false, so the single-argument constructor always yields the non-input form
        /// of the codec name.
        /// </summary>
        public bool IsInputVideo { get; set; }

        /// <summary>
        /// Computed on every read, so changing Value or IsInputVideo later changes the emitted
        /// string.
        /// </summary>
        public override string ValueString { get { return VideoCodecString.GetString(Value, IsInputVideo); } }
        #endregion

        #region Constructors
        /// <summary>
        /// Created the option for an output file.
        /// </summary>
        public VideoCodecOption(VideoCodec codec)
            : base("vcodec")
        {
            Value = codec;
        }

        /// <summary>
        /// Created the option for either input or output file.
        /// </summary>
        public VideoCodecOption(VideoCodec codec, bool isInputVideo)
            : this(codec)
        {
            Value = codec;
            IsInputVideo = isInputVideo;
        }
        #endregion
    }
}
