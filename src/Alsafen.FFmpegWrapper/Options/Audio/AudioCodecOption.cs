/*
 * Codec option named acodec, usable on input or output, whose value text is looked up in
 * AudioCodecString from the codec and the IsInputVideo flag.
 */
using Alsafen.FFmpegWrapper.Options;

namespace Alsafen.FFmpegWrapper.Options.Audio
{
	public sealed class AudioCodecOption : ValueOption<AudioCodec>, IInputOption, IOutputOption
    {
        bool _IsInputVideo;

		#region Propetries

		public bool IsInputVideo
        {
            get { return _IsInputVideo; }
            set { _IsInputVideo = value; }
        }

        public override string ValueString
        {
            // Computed on each read, so changing IsInputVideo after construction changes the
            // rendered name.
            get{ return AudioCodecString.GetString(Value, IsInputVideo); }
        }

        #endregion

        #region Constructors

        public AudioCodecOption(AudioCodec codec)
            : base("acodec")
        {
            this.Value = codec;
        }

        public AudioCodecOption(AudioCodec codec, bool isInputVideo)
            : this(codec)
        {
            Value = codec;
            this.IsInputVideo = isInputVideo;
        }

		#endregion
    }

}
