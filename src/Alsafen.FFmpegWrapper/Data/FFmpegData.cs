/*
 * Holds FFmpeg build details filled line by line by FFmpegDataParser: version number, build date,
 * configuration text and a map from library name to version.
 */
using System;
using System.Collections.Generic;

namespace Alsafen.FFmpegWrapper.Data
{
    public class FFmpegData
    {
        public uint Version { get; set; }
        public DateTime BuiltDate { get; set; }
        public string Configuration { get; set; }
        public Dictionary<string, string> Libraries { get; set; }

        public FFmpegData()
        {
            Libraries = new Dictionary<string, string>();
        }
    }
}
