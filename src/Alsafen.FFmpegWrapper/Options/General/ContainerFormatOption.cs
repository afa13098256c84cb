namespace Alsafen.FFmpegWrapper.Options.General
{
    /// <summary>
    /// Specify on which container the media stream is based on.
    /// </summary>
    public sealed class ContainerFormatOption : ValueOption<ContainerFormat>, IInputOption, IOutputOption
    {
        #region Properties
        /// <summary>
        /// Passed to ContainerFormatString.GetString, so the same format can be written differently
        /// for an input. It is false by default.
        /// </summary>
        public bool IsInputVideo { get; set; }

        public override string ValueString { get { return ContainerFormatString.GetString(Value, IsInputVideo); } }
        #endregion

        #region Constructors
        public ContainerFormatOption(ContainerFormat format)
            : base("f")
        {
            Value = format;
        }
        #endregion
    }
}
