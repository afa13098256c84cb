/*
 * Tests feed ffmpeg console lines one at a time into a ParserContainer that holds the standard
 * parsers, then check the data it builds and the events it raises. Each test records errors,
 * warnings, unparsed lines and library output in lists through the container's events. Because the
 * parsers keep state across calls, a test's lines go in the order ffmpeg prints them. Stream
 * mapping, for example, links streams that earlier lines created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Alsafen.FFmpegWrapper.Data;
using Alsafen.FFmpegWrapper.Parsing;
using Xunit;
using Wrapper = Alsafen.FFmpegWrapper.FFmpegWrapper;

namespace Alsafen.Tests
{
    /// <summary>
    /// ffmpeg's output, line by line through a ParserContainer holding the parsers that FFmpegWrapper registers.
    /// </summary>
    public class ParsingTests
    {
        private readonly ParserContainer _Container = new ParserContainer();
        private readonly List<Exception> _Errors = new List<Exception>();
        private readonly List<string> _Warnings = new List<string>();
        private readonly List<string> _Unparsed = new List<string>();
        private readonly List<LibraryOutput> _Libraries = new List<LibraryOutput>();

        public ParsingTests()
        {
            // Reflection reaches the private static AddStandardParsers registration. If that
            // method is renamed or changes signature, GetMethod returns null and every test fails
            // here.
            typeof(Wrapper).GetMethod("AddStandardParsers", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { _Container });
            // xUnit builds a new class instance for each test, so these lists start empty every
            // time.
            _Container.ErrorOccurred += (sender, e) => _Errors.Add(e.EventObject);
            _Container.WarningOccurred += (sender, e) => _Warnings.Add(e.EventObject.Warning);
            _Container.UnparsedOutputOccurred += (sender, e) => _Unparsed.Add(e.EventObject);
            _Container.LibraryOutputOccured += (sender, e) => _Libraries.Add(e.EventObject);
        }

        /// <summary>
        /// The result of TryParse is ignored. Tests check lines that were not handled through the
        /// UnparsedOutputOccurred list instead.
        /// </summary>
        private void Parse(params string[] lines)
        {
            foreach (var line in lines)
                _Container.TryParse(line);
        }

        [Fact]
        public void TranscodeOutput()
        {
            Parse(
                "FFmpeg version SVN-r20912, Copyright (c) 2000-2009 Fabrice Bellard, et al.",
                "  built on Dec 22 2009 10:22:28 with gcc 4.4.2",
                "  configuration: --enable-gpl --enable-libx264",
                "  libavutil     50. 7. 0 / 50. 7. 0",
                "  libavcodec    52.45. 0 / 52.45. 0",
                "Input #0, avi, from 'in.avi':",
                "  Metadata:",
                "    encoder         : Lavf52.39.2",
                "    comment         : File 'holiday.avi' already exists.",
                "  Duration: 00:00:50.52, start: 0.000000, bitrate: 1234 kb/s",
                "    Stream #0.0: Video: mpeg4, yuv420p, 640x480 [PAR 1:1 DAR 4:3], 25 tbr, 25 tbn, 25 tbc",
                "    Stream #0.1(eng): Audio: mp3, 44100 Hz, 2 channels, s16, 128 kb/s",
                "Output #0, mp4, to 'out.mp4':",
                "    Stream #0.0: Video: libx264, yuv420p, 640x480, q=10-51, 200 kb/s, 25 tbn, 25 tbc",
                "    Stream #0.1: Audio: aac, 44100 Hz, 2 channels, s16, 64 kb/s",
                "Stream mapping:",
                "  Stream #0.0 -> #0.0",
                "  Stream #0.1 -> #0.1",
                "Press [q] to stop encoding",
                "frame=  633 fps= 28 q=31.0 size=   71168kB time=25.30 bitrate=23041.5kbits/s",
                "frame= 1266 fps= 28 q=59.0 Lsize=  142493kB time=50.52 bitrate=23102.8kbits/s dup=2 drop=1",
                "",
                "video:140000kB audio:2400kB global headers:1kB muxing overhead 0.063%");

            // The empty line and the metadata comment that looks like an "already exists" error
            // must not raise events.
            Assert.Empty(_Unparsed);
            Assert.Empty(_Errors);

            var ffmpeg = _Container.FFmpegData;
            // The revision number after "SVN-r" becomes the version.
            Assert.Equal(20912u, ffmpeg.Version);
            Assert.Equal(new DateTime(2009, 12, 22, 10, 22, 28), ffmpeg.BuiltDate);
            Assert.Equal("--enable-gpl --enable-libx264", ffmpeg.Configuration);
            // A library's value is the raw text after its name, inner spaces included.
            Assert.Equal("52.45. 0 / 52.45. 0", ffmpeg.Libraries["libavcodec"]);

            var input = _Container.MediaData.Inputs[0];
            Assert.Equal("avi", input.ContainerFormat);
            Assert.Equal("in.avi", input.Path);
            Assert.Equal("Lavf52.39.2", input.Metadata["encoder"]);
            Assert.Equal("File 'holiday.avi' already exists.", input.Metadata["comment"]);
            // "00:00:50.52" is read as 50 seconds and 520 milliseconds.
            Assert.Equal(new TimeSpan(0, 0, 0, 50, 520), input.Duration);
            // kb/s uses a factor of 1000, so 1234 kb/s is 1234000.
            Assert.Equal(1234000u, input.Bitrate);
            Assert.Equal(StreamType.Video, input.Streams[0].Type);
            // Name keeps the suffix after the stream number verbatim. Data is everything after
            // "Audio: ".
            Assert.Equal("(eng)", input.Streams[1].Name);
            Assert.Equal("mp3, 44100 Hz, 2 channels, s16, 128 kb/s", input.Streams[1].Data);

            var output = _Container.MediaData.Outputs[0];
            Assert.Equal("mp4", output.ContainerFormat);
            Assert.Equal("out.mp4", output.Path);
            Assert.Equal(StreamType.Audio, output.Streams[1].Type);
            // One mapping line links both ways: the input stream's Mapping is the output stream,
            // and the output stream's Mapping is the input stream.
            Assert.Same(output.Streams[1], input.Streams[1].Mapping);
            Assert.Same(input.Streams[0], output.Streams[0].Mapping);

            var progress = _Container.ProgressData;
            // The last progress line overwrites the earlier one. Its "Lsize=" field, in place of
            // "size=", marks it as final.
            Assert.Equal(1266u, progress.Frame);
            Assert.Equal(28u, progress.FrameRate);
            Assert.True(progress.IsFinal);
            // Sizes in kB use a factor of 1024, so 142493 kB becomes 142493 × 1024 bytes.
            Assert.Equal(142493u * 1024, progress.Size);
            Assert.Equal(new TimeSpan(0, 0, 0, 50, 520), progress.Time);
            // Bitrate 23102.8 kbits/s × 1000 = 23102800.
            Assert.Equal(23102800u, progress.Bitrate);
            Assert.Equal(2u, progress.Dup);
            Assert.Equal(1u, progress.Drop);

            var result = _Container.MediaData.OutputResult;
            Assert.Equal(140000u * 1024, result.VideoSize);
            Assert.Equal(2400u * 1024, result.AudioSize);
            Assert.Equal(1024u, result.GlobalHeadersSize);
            // A 0.063% overhead is stored as the ratio 0.00063 and compared to 5 decimal places.
            Assert.Equal(0.00063f, result.MuxingOverheadRatio, 5);
        }

        [Fact]
        public void InputStreamsWithHexadecimalIds()
        {
            // Hexadecimal ids in brackets take the place of the language suffix and end up in
            // Name.
            Parse("Input #0, mpeg, from 'in.mpg':",
                "  Duration: 00:00:03.01, start: 0.529089, bitrate: 783 kb/s",
                "    Stream #0.0[0x1e0]: Video: mpeg2video, yuv420p, 320x240 [SAR 1:1 DAR 4:3], 25 tbr, 90k tbn",
                "    Stream #0.1[0x1c0]: Audio: mp2, 44100 Hz, mono, s16, 384 kb/s");

            var input = _Container.MediaData.Inputs[0];
            Assert.Equal("[0x1e0]", input.Streams[0].Name);
            Assert.Equal(StreamType.Video, input.Streams[0].Type);
            Assert.Equal("mp2, 44100 Hz, mono, s16, 384 kb/s", input.Streams[1].Data);
            Assert.Empty(_Unparsed);
        }

        [Fact]
        public void ProgressWithoutTimeAndResultWithoutOverhead()
        {
            // A size of "-0kB", a very large time and a bitrate of "-0.0" must still parse.
            Parse("frame=    0 fps=  0 q=0.0 size=      -0kB time=10000000000.00 bitrate=  -0.0kbits/s",
                "video:0kB audio:0kB global headers:0kB muxing overhead -inf%");

            // This time value yields TimeSpan.Zero.
            Assert.Equal(TimeSpan.Zero, _Container.ProgressData.Time);
            Assert.False(_Container.ProgressData.IsFinal);
            // An overhead of "-inf%" yields a ratio of 0.
            Assert.Equal(0f, _Container.MediaData.OutputResult.MuxingOverheadRatio);
        }

        [Fact]
        public void LibraryLinesWarningsAndUnparsedOutput()
        {
            Parse("[libx264 @ 0000aaaaef8639a0] using cpu capabilities: ARMv8 NEON",
                "[mpeg4 @ 08d5e870]frame skip 8",
                "Seems stream 0 codec frame rate differs from container frame rate: 59.94 (60000/1001) -> 29.97 (30000/1001)",
                "WARNING: The bitrate parameter is set too low. It takes bits/s as argument, not kbits/s",
                "[libx264 @ 0x8d5e870] not a library line",
                "  Stream #0.0 -> #0.0");

            // The library name is the text between "[" and " @ ".
            Assert.Equal(new[] { "libx264", "mpeg4" }, _Libraries.ConvertAll(l => l.LibraryName));
            // Output is the text after "]", with its leading space kept.
            Assert.Equal(" using cpu capabilities: ARMv8 NEON", _Libraries[0].Output);
            // Warnings are rewritten, not passed through. In the frame-rate warning, the value
            // before the arrow is the container rate and the value after it is the stream rate.
            Assert.Equal(new[]
            {
                "Stream 0 codec frame rate (29.97 frame/s) differs from container frame rate (59.94 frame/s)",
                "Bitrate is set too low"
            }, _Warnings);
            // Without the earlier input, output and "Stream mapping:" lines, the mapping line that
            // TranscodeOutput accepts is reported as unparsed.
            Assert.Equal(new[] { "[libx264 @ 0x8d5e870] not a library line", "  Stream #0.0 -> #0.0" }, _Unparsed);
        }

        [Theory]
        [InlineData("missing.avi: no such file or directory", typeof(FileNotFoundException))]
        [InlineData("File 'out.avi' already exists. Overwrite ? [y/N]", typeof(IOException))]
        [InlineData("File for preset 'slow' not found", typeof(FileNotFoundException))]
        [InlineData("Could not open 'out.avi'", typeof(IOException))]
        [InlineData("pass number can be only 1 or 2", typeof(Exception))]
        [InlineData("Invalid duration specification for ss: abc", typeof(ArgumentException))]
        [InlineData("picture size invalid (12345x1)", typeof(InvalidOperationException))]
        [InlineData("Cannot allocate temp picture, check pix fmt", typeof(Exception))]
        public void ErrorLines(string line, Type exceptionType)
        {
            Parse(line);

            // Assert.Single fails on zero errors or on more than one. Assert.IsType needs the
            // exact type, so typeof(Exception) rejects any subclass.
            Assert.IsType(exceptionType, Assert.Single(_Errors));
        }
    }
}
