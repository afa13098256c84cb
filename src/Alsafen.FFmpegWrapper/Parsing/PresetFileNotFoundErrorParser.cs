using System;
using System.IO;
using System.Text.RegularExpressions;
using Alsafen.FFmpegWrapper.Data;

namespace Alsafen.FFmpegWrapper.Parsing
{
    /// <summary>
    /// Parses the errors and bugs produced by FFmpeg when a preset file is provided that can not be found.
    /// For example: "ffmpeg -pre NonExistentFileName" will produce: "File for preset 'NonExistentFileName' not found"
    /// Events will be fired with the data if a match is found.
    /// </summary>
    public class PresetFileNotFoundErrorParser : ASingleParser<Exception>
    {
        #region Properties
        protected override string Search
        {
            // Anchored, so the whole line must be this message. The greedy group keeps inner
            // quotes: for preset 'a'b' the name is a'b.
            get { return @"^File for preset '(.*)' not found$"; }
        }
        #endregion

        #region Methods
        protected override Exception GetObject(GroupCollection groups)
        {
            // The preset name also goes into FileName, so callers need not parse the message.
            return new FileNotFoundException(string.Format("File for preset \"{0}\" not found", groups[1].Value), groups[1].Value);
        }
        #endregion
    }
}
