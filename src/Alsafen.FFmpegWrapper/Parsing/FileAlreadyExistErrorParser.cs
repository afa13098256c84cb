using System;
using System.IO;
using System.Text.RegularExpressions;
using Alsafen.FFmpegWrapper.Data;

namespace Alsafen.FFmpegWrapper.Parsing
{
    /// <summary>
    /// Parses the errors and bugs produced by FFmpeg when a file already exist and should not be overwritten.
    /// For example: "ffmpeg -n -i movie.avi nonExistentMovie.avi" will produce: "File 'nonExistentMovie.avi' already exists"
    /// Events will be fired with the data if a match is found.
    /// </summary>
    public class FileAlreadyExistErrorParser : ASingleParser<Exception>
    {
        #region Properties
        protected override string Search
        {
            // Not anchored, so the text can appear anywhere in the line. The greedy group keeps
            // inner quotes: for "File 'a'b.avi' already exists." group 1 is a'b.avi.
            get { return "File '(.*)' already exists."; }
        }
        #endregion

        #region Methods
        protected override Exception GetObject(GroupCollection groups)
        {
            return new IOException(string.Format("File \"{0}\" already exist", groups[1].Value));
        }
        #endregion
    }
}
