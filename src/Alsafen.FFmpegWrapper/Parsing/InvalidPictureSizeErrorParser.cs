using System;
using System.Text.RegularExpressions;
using Alsafen.FFmpegWrapper.Data;

namespace Alsafen.FFmpegWrapper.Parsing
{
    /// <summary>
    /// Parses the errors and bugs produced by FFmpeg when a invalid picture size is encountered. 
    /// For example: "ffmpeg -s 12345x1 -i movie.avi outputMovie.avi" will produce: "picture size invalid (12345x1)"
    /// Events will be fired with the data if a match is found.
    /// </summary>
    public class InvalidPictureSizeErrorParser : ASingleParser<Exception>
    {
        #region Properties
        protected override string Search
        {
            // Only decimal digits match, so a negative or non-numeric size is not reported. For
            // "(12345x1)" the groups are 12345 and 1.
            get { return @"^picture size invalid \((\d+)x(\d+)\)$"; }
        }
        #endregion

        #region Methods
        protected override Exception GetObject(GroupCollection groups)
        {
            // The sizes are kept as strings. Nothing is parsed, so huge values cannot overflow
            // here.
            return new InvalidOperationException(string.Format("Picture size is invalid: {0} x {1}", groups[1].Value, groups[2].Value));
        }
        #endregion
    }
}
