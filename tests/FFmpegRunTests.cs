using System;
using System.Diagnostics;
using System.IO;
using Alsafen.FFmpegWrapper.Data;
using Alsafen.FFmpegWrapper.FileOptions;
using Alsafen.FFmpegWrapper.Options.General;
using Xunit;
using Wrapper = Alsafen.FFmpegWrapper.FFmpegWrapper;

namespace Alsafen.Tests
{
    /// <summary>
    /// FFmpegWrapper.Execute through stubs/ffmpeg on a short Matroska clip made with ffmpeg's lavfi test source.
    /// </summary>
    public class FFmpegRunTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder, because xUnit builds a new instance per test, so
        /// clip.mkv and out.avi are never shared between tests.
        /// </summary>
        private readonly string _Directory = Path.Combine(Path.GetTempPath(), "alsafen-ffmpeg-" + Guid.NewGuid().ToString("N"));

        public FFmpegRunTests()
        {
            Directory.CreateDirectory(_Directory);
            // The clip is made with the ffmpeg on PATH, not the executable the wrapper runs.
            // -shortest ends the file when the first of the two sources ends.
            var make = Process.Start(new ProcessStartInfo("ffmpeg",
                "-loglevel error -f lavfi -i testsrc=duration=2:size=160x120:rate=25 -f lavfi -i sine=duration=2 -shortest clip.mkv")
                { WorkingDirectory = _Directory, UseShellExecute = false });
            // The tests read clip.mkv right away, so the constructor waits for ffmpeg to finish.
            make.WaitForExit();
        }

        public void Dispose()
        {
            // A recursive delete removes the clip together with any outputs and copies.
            Directory.Delete(_Directory, true);
        }

        /// <summary>
        /// The paths stay relative, because the wrapper runs in the test folder, where "clip.mkv"
        /// and "out.avi" resolve.
        /// </summary>
        private Wrapper CreateWrapper(string input, OutputFileOptions output)
        {
            var wrapper = new Wrapper
            {
                FFmpegExecutablePath = Path.Combine(ProjectRoot.Path, "stubs", "ffmpeg"),
                WorkingDirectory = _Directory,
                OutputFileOptions = output
            };
            wrapper.AddInputFileOptions(new InputFileOptions { FilePath = input });
            return wrapper;
        }

        [Fact]
        public void RunGivesOutputAndParsedData()
        {
            var output = new OutputFileOptions { FilePath = "out.avi" };
            output.Add(new ContainerFormatOption(ContainerFormat.AudioVideoInterleave));

            using (var wrapper = CreateWrapper("clip.mkv", output))
            {
                wrapper.Execute();

                Assert.True(File.Exists(Path.Combine(_Directory, "out.avi")));
                Assert.Equal(519u, wrapper.FFmpegData.Version);
                Assert.Contains("libavcodec", wrapper.FFmpegData.Libraries.Keys);

                var input = wrapper.MediaData.Inputs[0];
                Assert.Equal("clip.mkv", input.Path);
                Assert.True(input.Duration >= TimeSpan.FromSeconds(2));
                Assert.Equal(StreamType.Video, input.Streams[0].Type);
                Assert.Equal(StreamType.Audio, input.Streams[1].Type);

                var outputData = wrapper.MediaData.Outputs[0];
                Assert.Equal("out.avi", outputData.Path);
                Assert.Equal(StreamType.Video, outputData.Streams[0].Type);
                Assert.Equal(StreamType.Audio, outputData.Streams[1].Type);
                // Mapping holds the very output stream object, so Assert.Same checks identity.
                Assert.Same(outputData.Streams[0], input.Streams[0].Mapping);
                Assert.Same(outputData.Streams[1], input.Streams[1].Mapping);
                Assert.True(wrapper.MediaData.OutputResult.VideoSize > 0);
                // Progress is a fraction and ends near 1, compared to two decimal places.
                Assert.Equal(1, wrapper.CompletionProgress, 2);
            }
        }

        [Fact]
        public void MissingInputThrowsFileNotFound()
        {
            // The "no such file or directory" line maps to FileNotFoundException, as
            // ParsingTests.ErrorLines shows.
            using (var wrapper = CreateWrapper("missing.avi", new OutputFileOptions { FilePath = "out.avi" }))
                Assert.Throws<FileNotFoundException>(() => wrapper.Execute());
        }

        [Fact]
        public void RunAfterAFailedRunGivesItsOwnResult()
        {
            using (var wrapper = CreateWrapper("later.mkv", new OutputFileOptions { FilePath = "out.avi" }))
            {
                // The first run fails because later.mkv does not exist yet. The second run must
                // report later.mkv's own data.
                Assert.Throws<FileNotFoundException>(() => wrapper.Execute());

                File.Copy(Path.Combine(_Directory, "clip.mkv"), Path.Combine(_Directory, "later.mkv"));
                wrapper.Execute();

                Assert.True(File.Exists(Path.Combine(_Directory, "out.avi")));
                Assert.Equal("later.mkv", wrapper.MediaData.Inputs[0].Path);
            }
        }

        [Fact]
        public void ExistingOutputWithoutOverwriteThrowsIOException()
        {
            // Without an overwrite option, the "already exists" line that ffmpeg prints becomes
            // IOException, as ParsingTests.ErrorLines shows.
            File.WriteAllText(Path.Combine(_Directory, "exists.avi"), "");
            using (var wrapper = CreateWrapper("clip.mkv", new OutputFileOptions { FilePath = "exists.avi" }))
                Assert.Throws<IOException>(() => wrapper.Execute());
        }
    }
}
