using Alsafen.FFmpegWrapper.Options.Video;

namespace Alsafen.FFmpegWrapper.Options.Audio
{
    /// <summary>
    /// Disable audio encoding. This overrides any other audio encoding options.
    /// </summary>
    public sealed class NoAudioOption : Option, IOutputOption
    {
        #region Constructors
        /// <summary>
        /// Takes only the switch name "an" and carries no value.
        /// </summary>
        public NoAudioOption()
            : base("an")
        {
        }
        #endregion
    }
}
