namespace Alsafen.FFmpegWrapper.Parsing
{
	using System;
	using System.Text.RegularExpressions;

	using Alsafen.Events;
	using Alsafen.Events.EventHandlers;

    /// <summary>
    /// Abstract parser
    /// </summary>
    /// <typeparam name="T">Return type</typeparam>
	public abstract class AParser<T> : IObjectParser<T>
	{
		#region IObjectParser<T> Members

		/// <summary>
		/// Event that get triggered when a the <see cref="TryParse(string)"/> function has been succesfull
		/// </summary>
		public event ObjectEventHandler<T> ParseSuccessful = delegate { };

		/// <summary>
		/// Function to try to parse the specific type of output
		/// </summary>
		public abstract bool TryParse(string output);

		/// <summary>
		/// If the parser can be waiting for the second line of output
		/// </summary>
		public bool IsMultilinePosible { get; protected set; }

		#endregion IObjectParser<T> Members

		/// <summary>
		/// Initializes a new instance of the <see cref="AParser&lt;T&gt;"/> class.
		/// </summary>
		protected AParser()
		{
			// Parsers are single-line by default. A derived parser sets this to true so that the
			// container sends it the following line first.
			IsMultilinePosible = false;
		}

		/// <summary>
		/// Try to match a reuglar expression to a string
		/// </summary>
		/// <param name="output">String to parse</param>
		/// <param name="parseString">Regular expression</param>
		/// <returns>Resukt of de regular expression machine</returns>
		protected Match TryParse(string output, string parseString)
		{
			// A new Regex is built on every call. parseString is a pattern, not literal text, so
			// special characters in it must be escaped.
			return new Regex(parseString).Match(output);
		}

		/// <summary>
		/// Fire the <see cref="ParseSuccessful"/>
		/// </summary>
		/// <param name="obj">Event object</param>
		protected void FireParseSuccessful(T obj)
		{
			// ParseSuccessful starts with an empty delegate, so raising it never needs a null
			// check.
			ParseSuccessful(this, new ObjectEventArgs<T>(obj));
		}
	}
}
