/*
 * Builds option sets for a two-pass H.264 encode into MP4 and for grabbing a single PNG frame, by
 * adding option objects to option collections the caller passes in. The first pass adds the fast
 * libx264 set, no audio, overwrite and a no-file target. The second pass adds the high quality
 * libx264 set with AAC audio. Both passes finish in ApplyHighQualityPreset, which adds the shared
 * codec, bitrate and exit-on-error options. Each overload that takes width and height runs the
 * base overload first and then appends a resolution option.
 */
using System;
using Alsafen.FFmpegWrapper.Options;
using Alsafen.FFmpegWrapper.Options.Audio;
using Alsafen.FFmpegWrapper.Options.General;
using Alsafen.FFmpegWrapper.Options.Video;

namespace Alsafen.FFmpegWrapper.FileOptions.Presets
{
    /// <summary>
    /// Preferred presets for this project.
    /// </summary>
    public static class AlsafenPresets
    {
        #region Methods
        public static void ApplyHighQualityFirstPassPreset(IEditableOutputFileOptions output, uint videoBitrate, uint width, uint height)
        {
            ApplyHighQualityFirstPassPreset(output, videoBitrate);

            output.Add(new VideoResolutionOption(width, height));
        }

        public static void ApplyHighQualityFirstPassPreset(IEditableOutputFileOptions output, uint videoBitrate)
        {
            // Pass 1 takes Libx264Presets' fast set and pass 2 takes its high quality set; both
            // get the same video bitrate through ApplyHighQualityPreset.
            Libx264Presets.ApplyFastFirstPassPreset(output);

            output.Add(new ContainerFormatOption(ContainerFormat.MPEG4Part14));
            output.Add(new PassOption(Pass.FirstPass));
            output.Add(new NoAudioOption());
            ApplyHighQualityPreset(output, videoBitrate);
            output.Add(new OverwriteOutputFileOption());
            // The first pass targets OutputFileOptions.NO_FILE_OUTPUT rather than a real path,
            // while the second pass leaves FilePath for the caller to set.
            output.FilePath = OutputFileOptions.NO_FILE_OUTPUT;
        }

        public static void ApplyHighQualitySecondPassPreset(IEditableOutputFileOptions output, uint videoBitrate, uint audioBitrate, uint width, uint height)
        {
            ApplyHighQualitySecondPassPreset(output, videoBitrate, audioBitrate);

            output.Add(new VideoResolutionOption(width, height));
        }

        public static void ApplyHighQualitySecondPassPreset(IEditableOutputFileOptions output, uint videoBitrate, uint audioBitrate)
        {
            Libx264Presets.ApplyHighQualityPreset(output);

            output.Add(new ContainerFormatOption(ContainerFormat.MPEG4Part14));
            output.Add(new PassOption(Pass.SecondPass));
            output.Add(new AudioCodecOption(AudioCodec.AdvancedAudioCoding, false));
            output.Add(new AudioBitrateOption(audioBitrate));
            ApplyHighQualityPreset(output, videoBitrate);
        }

        private static void ApplyHighQualityPreset(IEditableOutputFileOptions output, uint videoBitrate)
        {
            output.Add(new ContainerFormatOption(ContainerFormat.MPEG4Part14));
            output.Add(new VideoCodecOption(VideoCodec.H264));
            output.Add(new VideoBitrateOption(videoBitrate));
            // The bitrate tolerance gets the same value as the target bitrate; for example, 1000
            // gives both options 1000.
            output.Add(new VideoBitrateToleranceOption(videoBitrate));

            output.Add(new ExitOnErrorOption());
        }

        public static void ApplyCutVideoFramePreset(IEditableInputFileOptions input, IEditableOutputFileOptions output, TimeSpan position, uint width, uint height)
        {
            ApplyCutVideoFramePreset(input, output, position);

            output.Add(new VideoResolutionOption(width, height));
        }

        /// <summary>
        /// Seeking is done on the input side through the start position. The output is then limited
        /// to one PNG frame in an image2 container, with audio disabled.
        /// </summary>
        public static void ApplyCutVideoFramePreset(IEditableInputFileOptions input, IEditableOutputFileOptions output, TimeSpan position)
        {
            input.Add(new StartPositionOption(position));
            output.Add(new ContainerFormatOption(ContainerFormat.Image2Sequence));
            output.Add(new VideoCodecOption(VideoCodec.PortableNetworkGraphics));
            output.Add(new NoAudioOption());
            output.Add(new NumberOfVideoFramesOption(1));
        }
        #endregion
    }
}
