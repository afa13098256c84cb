using System;
using System.Text.RegularExpressions;
using Alsafen.FFmpegWrapper.Data;

namespace Alsafen.FFmpegWrapper.Parsing
{
    /// <summary>
    /// Parses the errors and bugs produced by FFmpeg when a temporary picture cannot be allocated. 
    /// For example: "ffmpeg -i movie.avi" will produce: "Cannot allocate temp picture, check pix fmt"
    /// Events will be fired with the data if a match is found.
    /// </summary>
    public class CannotAllocateTemporaryPictureErrorParser : ASingleParser<Exception>
    {
        #region Properties
        protected override string Search
        {
            // Anchored at both ends, so the line must be exactly this text. Leading spaces or
            // extra words make it miss.
            get { return @"^Cannot allocate temp picture, check pix fmt$"; }
        }
        #endregion

        #region Methods
        protected override Exception GetObject(GroupCollection groups)
        {
            // The pattern has no groups, so the message carries nothing from the line.
            return new Exception("Cannot allocate temporary picture");
        }
        #endregion
    }
}
