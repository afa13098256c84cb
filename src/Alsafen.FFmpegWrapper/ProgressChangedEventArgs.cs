/*
 * Event arguments carrying the progress value before and after a change, both fixed at
 * construction.
 */
using System;

namespace Alsafen.FFmpegWrapper
{
    public class ProgressChangedEventArgs : EventArgs
    {
        public double OldProgress { get; private set; }
        public double NewProgress { get; private set; }

        public ProgressChangedEventArgs(double oldProgress, double newProgress)
        {
            OldProgress = oldProgress;
            NewProgress = newProgress;
        }
    }
}
