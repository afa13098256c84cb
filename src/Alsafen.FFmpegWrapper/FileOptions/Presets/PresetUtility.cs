/*
 * Adds every option in the given list, in order, to an editable output option set, so a preset is
 * a fixed option list.
 */
using Alsafen.FFmpegWrapper.Options;

namespace Alsafen.FFmpegWrapper.FileOptions.Presets
{
    static class PresetUtility
    {
        internal static void ApplyPreset(IEditableOutputFileOptions fileOptions, params IOutputOption[] list)
        {
            foreach (var option in list)
            {
                fileOptions.Add(option);
            }
        }
    }
}
