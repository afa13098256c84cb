/*
 * Maps an AudioCodec to the codec name passed to FFmpeg; only MP3 depends on direction, and any
 * undefined enum value throws ArgumentException.
 */
using System;

namespace Alsafen.FFmpegWrapper.Options.Audio
{
    static class AudioCodecString
    {
        internal static string GetString(AudioCodec codec, bool isInputAudio)
        {
            switch (codec)
            {
                case AudioCodec.AdvancedAudioCoding:
                    return "aac";
                case AudioCodec.AC3:
                    return "ac3";
                case AudioCodec.MPEG1AudioLayer3:
                    // MP3 is named "mp3" when describing input audio but "libmp3lame", the LAME
                    // encoder, when encoding output.
                    return isInputAudio
                        ? "mp3"
                        : "libmp3lame";
                default:
                    throw new ArgumentException("Invalid value: " + codec, "codec");
            }
        }
    }
}
