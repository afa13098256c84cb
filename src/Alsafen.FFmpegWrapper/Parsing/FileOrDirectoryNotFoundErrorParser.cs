using System;
using System.IO;
using System.Text.RegularExpressions;
using Alsafen.FFmpegWrapper.Data;

namespace Alsafen.FFmpegWrapper.Parsing
{
    /// <summary>
    /// Parses the errors and bugs produced by FFmpeg when a file or directory can not be found. 
    /// For example: "ffmpeg -i nonExistentFile.avi" will produce: "nonExistentFile.avi: No such file or directory"
    /// Events will be fired with the data if a match is found.
    /// </summary>
    public class FileOrDirectoryNotFoundErrorParser : ASingleParser<Exception>
    {
        #region Properties
        protected override string Search
        {
            // The pattern is unanchored and greedy. For "dir/a.avi: no such file or directory",
            // group 1 is "dir/a.avi", the whole prefix before the last match.
            get { return "(.*): no such file or directory"; }
        }
        #endregion

        #region Methods
        protected override Exception GetObject(GroupCollection groups)
        {
            // The path also goes into FileName, so callers can read it without parsing the
            // message.
            return new FileNotFoundException(string.Format("File or directory \"{0}\" not found", groups[1].Value), groups[1].Value);
        }
        #endregion
    }
}
