/*
 * Output-file option set that rejects null options and stores the rest through the base AddOption;
 * NO_FILE_OUTPUT holds "NUL", the Windows null device.
 */
using System;
using Alsafen.FFmpegWrapper.Options;

namespace Alsafen.FFmpegWrapper.FileOptions
{
    public class OutputFileOptions : AFileOptions<IOutputOption>, IEditableOutputFileOptions
    {
        public const string NO_FILE_OUTPUT = "NUL";

        public void Add(IOutputOption option)
        {
            if (option == null)
                throw new ArgumentNullException("option");

            AddOption(option);
        }
    }
}
