/*
 * Option carrying a typed, settable Value plus ValueString, its text form.
 */
namespace Alsafen.FFmpegWrapper.Options
{
    public interface IValueOption<T> : IOption
    {
        T Value { get; set; }
        string ValueString { get; }
    }
}
