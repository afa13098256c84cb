/*
 * Object parser that writes into a Data object supplied from outside through a set-only property.
 */
using Alsafen.FFmpegWrapper.Data;

namespace Alsafen.FFmpegWrapper.Parsing
{
    public interface IDataParser<T> : IObjectParser<T> where T : class
    {
        T Data { set; }
    }
}
