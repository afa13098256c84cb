/*
 * Pass option usable on input or output with prefix "pass"; ValueString writes the enum's integer,
 * so SecondPass renders as "2", not its name.
 */
namespace Alsafen.FFmpegWrapper.Options.General
{
    public sealed class PassOption : ValueOption<Pass>, IInputOption, IOutputOption
    {
        public override string ValueString { get { return ((int)Value).ToString(); } }

        public PassOption(Pass pass)
            : base("pass")
        {
            Value = pass;
        }
    }
}
