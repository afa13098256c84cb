namespace Alsafen.FFmpegWrapper.Options
{
	using System;
	using System.Text.RegularExpressions;

	/// <summary>
	/// Basic ffmpeg option class
	/// </summary>
	public class Option : IOption
	{
		#region public const

		/// <summary>
		/// Char for the option prefix
		/// </summary>
		public const string OPTION_PREFIX_PREFIX = "-";

        /// <summary>
        /// Char for the quote option
        /// </summary>
        public const string QUOTE = "\"";

        /// <summary>
        /// Char for the space character option
        /// </summary>
        public const string SPACE = " ";

        #endregion public const

        /// <summary>
		/// Prefix that indicates what the option is
		/// </summary>
		/// <example>
		///		<para>OptionPrefix is "b" the OptionString is "-b"</para>
		/// </example>
		public string OptionPrefix { get; private set; }

		/// <summary>
		/// Gets the option as a ffmpeg option
		/// </summary>
		public virtual string OptionString
		{
			get
			{
				// Virtual so derived options can build a different string, e.g. append a value
				// after "-b".
				return OPTION_PREFIX_PREFIX + OptionPrefix;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Option"/> class.
		/// </summary>
		protected Option(string optionPrefix)
		{
			// Checked before the regex so that null gives ArgumentNullException for optionPrefix
			// instead of failing inside the match.
			if (optionPrefix == null)
				throw new ArgumentNullException("optionPrefix");

			// Only lowercase letters, digits and underscore pass, so uppercase, a leading "-" or
			// an empty string throws ArgumentException; the "-" is added later by OptionString.
			if (!new Regex("^[a-z0-9_]+$").IsMatch(optionPrefix))
				throw new ArgumentException("Prefix can only contain a-z, 0-9 and _. \"" + optionPrefix + "\" is not valid");

			OptionPrefix = optionPrefix;
		}
	}
}
