using System;
using System.Reflection;
using Alsafen.FFmpegWrapper.FileOptions;
using Alsafen.FFmpegWrapper.FileOptions.Presets;
using Alsafen.FFmpegWrapper.Options;
using Alsafen.FFmpegWrapper.Options.Audio;
using Alsafen.FFmpegWrapper.Options.General;
using Alsafen.FFmpegWrapper.Options.Video;
using Xunit;
using Wrapper = Alsafen.FFmpegWrapper.FFmpegWrapper;

namespace Alsafen.Tests
{
    /// <summary>
    /// The ffmpeg command line that the file options, their options and the presets make.
    /// </summary>
    public class OptionsTests
    {
        /// <summary>
        /// CreateOptions is private, so reflection reads the command line without running ffmpeg.
        /// Renaming it breaks these tests.
        /// </summary>
        private static string CommandLine(Wrapper wrapper)
        {
            return (string)typeof(Wrapper).GetMethod("CreateOptions", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wrapper, null);
        }

        [Fact]
        public void WrapperJoinsInputAndOutputOptions()
        {
            var input = new InputFileOptions { FilePath = "in.avi" };
            input.Add(new StartPositionOption(TimeSpan.FromSeconds(5)));
            var output = new OutputFileOptions { FilePath = "frame.png" };
            output.Add(new ContainerFormatOption(ContainerFormat.Image2Sequence));
            output.Add(new VideoCodecOption(VideoCodec.PortableNetworkGraphics));
            output.Add(new NoAudioOption());
            output.Add(new NumberOfVideoFramesOption(1));

            var wrapper = new Wrapper { OutputFileOptions = output };
            wrapper.AddInputFileOptions(input);

            // Input options come before -i and the quoted input path. Output options keep their
            // add order and are followed by the quoted output path.
            Assert.Equal("-ss 00:00:05.000 -i \"in.avi\" -f image2 -vcodec png -an -vframes 1 \"frame.png\"", CommandLine(wrapper));
        }

        [Fact]
        public void CutVideoFramePreset()
        {
            var input = new InputFileOptions { FilePath = "in.avi" };
            var output = new OutputFileOptions { FilePath = "frame.png" };
            // TimeSpan(1, 2, 3, 4, 5) is 1 day 2 h 3 min 4 s 5 ms. -ss prints total hours, so it
            // gives 26:03:04.005.
            AlsafenPresets.ApplyCutVideoFramePreset(input, output, new TimeSpan(1, 2, 3, 4, 5), 320, 240);

            Assert.Equal("-ss 26:03:04.005 -i \"in.avi\"", input.Options);
            Assert.Equal("-f image2 -vcodec png -an -vframes 1 -s 320x240 \"frame.png\"", output.Options);

            output = new OutputFileOptions { FilePath = "frame.png" };
            // A zero start adds no -ss, and leaving out the width and height adds no -s.
            AlsafenPresets.ApplyCutVideoFramePreset(new InputFileOptions(), output, TimeSpan.Zero);
            Assert.Equal("-f image2 -vcodec png -an -vframes 1 \"frame.png\"", output.Options);
        }

        [Fact]
        public void HighQualityFirstPassPreset()
        {
            var output = new OutputFileOptions { FilePath = "out.mp4" };
            // The first pass writes to "NUL" with -y whatever FilePath holds, and audio is off. -f
            // mp4 appears twice.
            AlsafenPresets.ApplyHighQualityFirstPassPreset(output, 800000, 640, 480);

            Assert.StartsWith("-coder 1 -flags +loop -cmp +chroma -partitions -parti8x8-parti4x4-partp8x8-partp4x4-partb8x8 -me_method dia -subq 2 ", output.Options);
            Assert.EndsWith(" -wpredp 2 -f mp4 -pass 1 -an -f mp4 -vcodec libx264 -b 800000 -bt 800000 -xerror -y -s 640x480 \"NUL\"", output.Options);

            output = new OutputFileOptions();
            // Without a size there is no -s. No FilePath is needed, since the output still goes to
            // NUL.
            AlsafenPresets.ApplyHighQualityFirstPassPreset(output, 800000);
            Assert.EndsWith(" -xerror -y \"NUL\"", output.Options);
        }

        [Fact]
        public void HighQualitySecondPassPreset()
        {
            var output = new OutputFileOptions { FilePath = "out.mp4" };
            // The second pass adds aac at the given audio bitrate and writes to FilePath without
            // -y.
            AlsafenPresets.ApplyHighQualitySecondPassPreset(output, 800000, 128000, 640, 480);

            Assert.StartsWith("-coder 1 -flags +loop -cmp +chroma -partitions +parti8x8+parti4x4+partp8x8+partb8x8 -me_method umh -subq 8 ", output.Options);
            Assert.EndsWith(" -wpredp 2 -f mp4 -pass 2 -acodec aac -ab 128000 -f mp4 -vcodec libx264 -b 800000 -bt 800000 -xerror -s 640x480 \"out.mp4\"", output.Options);

            output = new OutputFileOptions { FilePath = "out.mp4" };
            AlsafenPresets.ApplyHighQualitySecondPassPreset(output, 800000, 128000);
            Assert.EndsWith(" -xerror \"out.mp4\"", output.Options);
        }

        [Fact]
        public void ValueChecks()
        {
            // Zero frame counts, bitrates and frame rates are rejected, as is a negative start.
            Assert.Throws<ArgumentException>(() => new NumberOfVideoFramesOption(0));
            Assert.Throws<ArgumentException>(() => new VideoBitrateOption(0));
            Assert.Throws<ArgumentException>(() => new AudioBitrateOption(0));
            Assert.Throws<ArgumentException>(() => new VideoFrameRateOption(0));
            Assert.Throws<ArgumentException>(() => new StartPositionOption(TimeSpan.FromSeconds(-1)));
            // Names must be lower case with underscores. A name that passes gets a leading dash.
            Assert.Throws<ArgumentException>(() => new StringOutputValueOption("me-method", "dia"));
            Assert.Throws<ArgumentException>(() => new StringOutputValueOption("Coder", "1"));
            Assert.Equal("-me_method dia", new StringOutputValueOption("me_method", "dia").OptionString);
        }

        [Fact]
        public void CodecAndContainerStringsForInputAndOutput()
        {
            Assert.Equal("-vcodec libx264", new VideoCodecOption(VideoCodec.H264).OptionString);
            // true selects the input spelling of the codec (H264, mp3), false the output one
            // (libx264, libmp3lame).
            Assert.Equal("-vcodec H264", new VideoCodecOption(VideoCodec.H264, true).OptionString);
            Assert.Equal("-acodec libmp3lame", new AudioCodecOption(AudioCodec.MPEG1AudioLayer3).OptionString);
            Assert.Equal("-acodec mp3", new AudioCodecOption(AudioCodec.MPEG1AudioLayer3, true).OptionString);
            Assert.Equal("-f mp4", new ContainerFormatOption(ContainerFormat.MPEG4Part14).OptionString);
            Assert.Equal("-f matroska", new ContainerFormatOption(ContainerFormat.Matroska).OptionString);
            // For input only some containers have a name, and the MP4 kinds throw
            // NotImplementedException.
            Assert.Equal("-f avi", new ContainerFormatOption(ContainerFormat.AudioVideoInterleave) { IsInputVideo = true }.OptionString);
            Assert.Throws<NotImplementedException>(() => new ContainerFormatOption(ContainerFormat.MPEG4Part14) { IsInputVideo = true }.OptionString);
            Assert.Throws<NotImplementedException>(() => new ContainerFormatOption(ContainerFormat.IpodMPEG4Part14) { IsInputVideo = true }.OptionString);
        }
    }
}
