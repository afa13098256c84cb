/*
 * Describes one input file's duration, start, bitrate and metadata; the metadata dictionary starts
 * empty and only InputData itself can replace it.
 */
using System;
using System.Collections.Generic;

namespace Alsafen.FFmpegWrapper.Data
{
    public class InputData : IOData
    {
        public TimeSpan Duration { get; set; }
        public double Start { get; set; }
        public uint Bitrate { get; set; }
        public IDictionary<string, string> Metadata { get; private set; }

        public InputData()
        {
            Metadata = new Dictionary<string, string>();
        }
    }
}
