/*
 * Parser that raises ParseSuccessful carrying a T.
 */
using Alsafen.Events.EventHandlers;
using Alsafen.FFmpegWrapper.Data;

namespace Alsafen.FFmpegWrapper.Parsing
{
    public interface IObjectParser<T> : IParser
    {
        event ObjectEventHandler<T> ParseSuccessful;
    }
}
