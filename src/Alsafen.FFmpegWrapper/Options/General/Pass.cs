/*
 * Encoding pass number; FirstPass is pinned to 1, so SecondPass is 2.
 */
namespace Alsafen.FFmpegWrapper.Options.General
{
    public enum Pass
    {
        FirstPass = 1,
        SecondPass
    }
}
