/*
 * Groups the individual parsers behind one TryParse entry point and re-exposes their results: the
 * shared FFmpegData, MediaData and ProgressData objects with change events, plus events for
 * errors, warnings, unimportant lines, library messages and unparsed lines. AddParser overloads
 * register data parsers for the three shared objects and object parsers for exceptions, warnings
 * and unimportant output; no overload takes a LibraryOutput parser.
 */
using System;
using Alsafen.Events.EventHandlers;
using Alsafen.FFmpegWrapper.Data;

namespace Alsafen.FFmpegWrapper.Parsing
{
    public interface IParserContainer
    {
        event ObjectEventHandler<FFmpegData> FFmpegDataChanged;
        event ObjectEventHandler<MediaData> MediaDataChanged;
        event ObjectEventHandler<ProgressData> ProgressDataChanged;
        event ObjectEventHandler<Exception> ErrorOccurred;
        event ObjectEventHandler<WarningData> WarningOccurred;
        event ObjectEventHandler<NoneImportantOutputData> NonImportantOutputOccurred;
        event ObjectEventHandler<LibraryOutput> LibraryOutputOccured;
        event ObjectEventHandler<string> UnparsedOutputOccurred;
        FFmpegData FFmpegData { get; }
        MediaData MediaData { get; }
        ProgressData ProgressData { get; }

        bool TryParse(string output);

        void AddParser(IDataParser<FFmpegData> parser);
        void AddParser(IDataParser<MediaData> parser);
        void AddParser(IDataParser<ProgressData> parser);
        void AddParser(IObjectParser<Exception> parser);
        void AddParser(IObjectParser<WarningData> parser);
        void AddParser(IObjectParser<NoneImportantOutputData> parser);
    }
}
