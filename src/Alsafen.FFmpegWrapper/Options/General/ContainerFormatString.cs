/*
 * Maps a ContainerFormat value to the name written after ffmpeg's -f flag, as
 * ContainerFormatOption.ValueString does with its IsInputVideo flag. Most formats return the same
 * name whether the format is used for input or output.
 */
using System;

namespace Alsafen.FFmpegWrapper.Options.General
{
    internal static class ContainerFormatString
    {
        #region Methods
        internal static string GetString(ContainerFormat format, bool isInputVideo)
        {
            switch (format)
            {
                case ContainerFormat.Rawvideo:
                    return "rawvideo";

                case ContainerFormat.MPEG4Part14:
                    // MP4 and iPod MP4 are accepted for output only; with isInputVideo true they
                    // throw NotImplementedException instead of returning a name.
                    if (isInputVideo)
                        throw new NotImplementedException(ContainerFormat.MPEG4Part14 + " not implemented as input format.");

                    return "mp4";

                case ContainerFormat.IpodMPEG4Part14:
                    if (isInputVideo)
                        throw new NotImplementedException(ContainerFormat.IpodMPEG4Part14 + " not implemented as input format.");

                    return "ipod";

                case ContainerFormat.FlashVideo:
                    return "flv";

                case ContainerFormat.AudioVideoInterleave:
                    return "avi";

                case ContainerFormat.Matroska:
                    return "matroska";

                case ContainerFormat.MPEG1AudioLayer3:
                    return "mp3";

                case ContainerFormat.AdvancedSystemsFormat:
                    return "asf";

                case ContainerFormat.Image2Sequence:
                    return "image2";

                // Any enum value without a case, such as a cast integer, raises an
                // ArgumentException that names the format parameter.
                default:
                    throw new ArgumentException("Invalid value: " + format, "format");
            }
        }
        #endregion
    }
}
