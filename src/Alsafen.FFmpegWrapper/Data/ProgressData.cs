/*
 * Holds one progress report, which ProgressParser overwrites in place for each line. Size is in
 * bytes, Bitrate is in bits per second, and IsFinal is set when the L marker appears.
 */
using System;

namespace Alsafen.FFmpegWrapper.Data
{
    public class ProgressData
    {
        #region Properties
        public ulong Frame { get; set; }
        public uint FrameRate { get; set; }
        public float Quality { get; set; }
        public ulong Size { get; set; }
        public TimeSpan Time { get; set; }
        public uint Bitrate { get; set; }

        public uint Dup { get; set; }
        public uint Drop { get; set; }

        public bool IsFinal { get; set; }
        #endregion
    }
}
