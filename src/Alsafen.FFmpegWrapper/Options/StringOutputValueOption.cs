/*
 * Output option with any caller-chosen prefix and string value, for switches that have no
 * dedicated class.
 */
namespace Alsafen.FFmpegWrapper.Options
{
    public sealed class StringOutputValueOption : ValueOption<string>, IOutputOption
    {
        public StringOutputValueOption(string optionPrefix, string value)
            : base(optionPrefix)
        {
            Value = value;
        }
    }
}
