namespace Alsafen.FFmpegWrapper.Parsing
{
	using System;
	using System.Collections.Generic;

	using Alsafen.Events;
	using Alsafen.Events.EventHandlers;
	using Alsafen.FFmpegWrapper.Data;

	/// <summary>
	/// Container that container the different parsers
	/// </summary>
	public sealed class ParserContainer : IParserContainer
	{
		#region private

		/// <summary>
		/// All the parser curently in the parser
		/// </summary>
		private readonly IList<IParser> _Parsers;

		/// <summary>
		/// 1 parsers that it posible that the next output make up a multiline parse
		/// </summary>
		private IParser _PosibleMultilineParser;

		/// <summary>
		/// The parser for the library parsing
		/// </summary>
		private readonly LibraryParser _LibraryParser;

		/// <summary>
		/// The <see cref="FFmpegData"/> that are created throug the <see cref="TryParse"/> function
		/// </summary>
		private readonly FFmpegData _FFmpegData;

		/// <summary>
		/// The <see cref="MediaData"/> that are created throug the <see cref="TryParse"/> function
		/// </summary>
		private readonly MediaData _MediaData;

		/// <summary>
		/// The <see cref="ProgressData"/> that are created throug the <see cref="TryParse"/> function
		/// </summary>
		private readonly ProgressData _ProgressData;

		#endregion private

		/// <summary>
		/// Event ffmpeg data has been changed
		/// </summary>
		public event ObjectEventHandler<FFmpegData> FFmpegDataChanged = delegate { };

		/// <summary>
		/// Event media data has been changed
		/// </summary>
		public event ObjectEventHandler<MediaData> MediaDataChanged = delegate { };

		/// <summary>
		/// Event progress data has been changed
		/// </summary>
		public event ObjectEventHandler<ProgressData> ProgressDataChanged = delegate { };

		/// <summary>
		/// Event error data has been changed
		/// </summary>
		public event ObjectEventHandler<Exception> ErrorOccurred = delegate { };

		/// <summary>
		/// Event warning data has been changed
		/// </summary>
		public event ObjectEventHandler<WarningData> WarningOccurred = delegate { };

		/// <summary>
		/// Event non important output data has been changed
		/// </summary>
		public event ObjectEventHandler<NoneImportantOutputData> NonImportantOutputOccurred = delegate { };

		/// <summary>
		/// Event library output data has been changed
		/// </summary>
		public event ObjectEventHandler<LibraryOutput> LibraryOutputOccured = delegate { };

		/// <summary>
		/// Event unparsed output recived
		/// </summary>
		public event ObjectEventHandler<string> UnparsedOutputOccurred = delegate { };

		/// <summary>
		/// Gets a freshly created <see cref="FFmpegData"/>
		/// </summary>
		public FFmpegData FFmpegData { get { return _FFmpegData; } }

		/// <summary>
		/// Gets a freshly created <see cref="MediaData"/>
		/// </summary>
		public MediaData MediaData { get { return _MediaData; } }

		/// <summary>
		/// Gets a freshly created <see cref="ProgressData"/>
		/// </summary>
		public ProgressData ProgressData { get { return _ProgressData; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParserContainer"/> class.
        /// </summary>
		public ParserContainer()
		{
			// Parsers are tried in the order they were added, and the first one that succeeds
			// takes the line.
			_Parsers = new List<IParser>();

			// The library parser is kept out of _Parsers. It is tried only after all the others
			// fail, and it never becomes the pending multiline parser.
			_LibraryParser = new LibraryParser();
			_LibraryParser.ParseSuccessful += LibraryParserParseSuccessful;

			// These three instances are created once. Every added parser writes into them, and the
			// properties always return the same objects.
			_FFmpegData = new FFmpegData();
			_MediaData = new MediaData();
			_ProgressData = new ProgressData();
		}

		/// <summary>
		/// Parses a line throug all the parsers added to the container
		/// </summary>
		/// <returns>True when a parser could parse the line</returns>
		public bool TryParse(string output)
		{
			// A pending multiline parser sees the line before the ordered list does.
			if (_PosibleMultilineParser != null)
			{
				// A parser that declines here is still tried again in the loop below as an
				// ordinary parser.
				if (_PosibleMultilineParser.TryParse(output))
					return true;

				// There is no multiline result and the parser returns to normal mode
				_PosibleMultilineParser = null;
			}

			foreach (var parser in _Parsers)
			{
				if (parser.TryParse(output))
				{
					// Only a parser that still reports multiline after succeeding is remembered;
					// otherwise any earlier pending parser is cleared.
					_PosibleMultilineParser = parser.IsMultilinePosible ? parser : null;
					return true;
				}
			}

			// When it is not parsed until now try the one line data parsers
			if (_LibraryParser.TryParse(output))
				return true;

			// This is raised only when no parser, the library parser included, accepted the line.
			UnparsedOutputOccurred(this, new ObjectEventArgs<string>(output));

			return false;
		}

		/// <summary>
		/// Adds the specified parser to the list of parsers
		/// </summary>
		public void AddParser(IDataParser<FFmpegData> parser)
		{
			// Every FFmpegData parser is given the same shared object, so they all fill one
			// FFmpegData.
			parser.Data = FFmpegData;
			parser.ParseSuccessful += FFmpegDataParserParseSuccessful;

			_Parsers.Add(parser);
		}

		/// <summary>
		/// Adds the specified parser to the list of parsers
		/// </summary>
		public void AddParser(IDataParser<MediaData> parser)
		{
			// Every MediaData parser shares one MediaData, so input and output parsers fill the
			// same object.
			parser.Data = MediaData;
			parser.ParseSuccessful += MediaDataParserParseSuccessful;

			_Parsers.Add(parser);
		}

		/// <summary>
		/// Adds the specified parser to the list of parsers
		/// </summary>
		public void AddParser(IDataParser<ProgressData> parser)
		{
			// Every ProgressData parser shares one ProgressData, and each match overwrites its
			// fields.
			parser.Data = ProgressData;
			parser.ParseSuccessful += ProgressDataParserParseSuccessful;

			_Parsers.Add(parser);
		}

		/// <summary>
		/// Adds the specified parser to the list of parsers
		/// </summary>
		public void AddParser(IObjectParser<Exception> parser)
		{
			// Object parsers get no shared data; their result reaches subscribers only through the
			// event.
			parser.ParseSuccessful += ErrorParserParseSuccessful;

			_Parsers.Add(parser);
		}

		/// <summary>
		/// Adds the specified parser to the list of parsers
		/// </summary>
		public void AddParser(IObjectParser<WarningData> parser)
		{
			parser.ParseSuccessful += WarningParserParseSuccessful;

			_Parsers.Add(parser);
		}

		/// <summary>
		/// Adds the specified parser to the list of parsers
		/// </summary>
		public void AddParser(IObjectParser<NoneImportantOutputData> parser)
		{
			parser.ParseSuccessful += NoneImportantOutputParserParseSuccessful;

			_Parsers.Add(parser);
		}
		#region parser event handler method

		/// <summary>
		/// Libray parser parsed wos(s) successfull
		/// </summary>
		private void LibraryParserParseSuccessful(object sender, ObjectEventArgs<LibraryOutput> eventargs)
		{
			// The event is re-raised with the container as sender, so the original parser is not
			// passed on.
			LibraryOutputOccured(this, eventargs);
		}

		/// <summary>
		/// FFmpeg data parser parsed wos successfull
		/// </summary>
		private void FFmpegDataParserParseSuccessful(object sender, ObjectEventArgs<FFmpegData> eventargs)
		{
			FFmpegDataChanged(this, eventargs);
		}

		/// <summary>
		/// Media data parser parsed wos successfull
		/// </summary>
		private void MediaDataParserParseSuccessful(object sender, ObjectEventArgs<MediaData> eventargs)
		{
			MediaDataChanged(this, eventargs);
		}

		/// <summary>
		/// Progress data parser parsed wos successfull
		/// </summary>
		private void ProgressDataParserParseSuccessful(object sender, ObjectEventArgs<ProgressData> eventargs)
		{
			ProgressDataChanged(this, eventargs);
		}

		/// <summary>
		/// Error parser parsed wos successfull
		/// </summary>
		private void ErrorParserParseSuccessful(object sender, ObjectEventArgs<Exception> eventargs)
		{
			ErrorOccurred(this, eventargs);
		}

		/// <summary>
		/// Warning parser parsed wos successfull
		/// </summary>
		private void WarningParserParseSuccessful(object sender, ObjectEventArgs<WarningData> eventargs)
		{
			WarningOccurred(this, eventargs);
		}

		/// <summary>
		/// Non important output parser parsed wos successfull
		/// </summary>
		private void NoneImportantOutputParserParseSuccessful(object sender, ObjectEventArgs<NoneImportantOutputData> eventargs)
		{
			NonImportantOutputOccurred(this, eventargs);
		}

		#endregion parser event handler method
	}
}
