namespace Alsafen.FFmpegWrapper.Options.Video
{
	using System;

	/// <summary>
	/// Sets the preset configuration file
	/// </summary>
	public sealed class VideoPresetOption : ValueOption<string>, IOutputOption
	{
		/// <summary>
		/// Gets or sets the video preset name
		/// </summary>
		public override string Value
		{
			get
			{
				return base.Value;
			}

			set
			{
				// Null is checked first so that it raises ArgumentNullException rather than the
				// ArgumentException below.
				if (value == null)
					throw new ArgumentNullException("Value");

				// Only the empty string is left to reject here.
				if (string.IsNullOrEmpty(value))
					throw new ArgumentException("Value can not be empty or whitespace", "Value");

				base.Value = value;
			}
		}

		/// <summary>
		/// Gets the value of the option
		/// </summary>
		/// <example>
		///     <para>Value is "ultrafast". The ValueString will give "\"ultrafast\""</para>
		/// </example>
		public override string ValueString
		{
			get
			{
				// The quotes wrap only the output string; Value itself is stored without them.
				return QUOTE + base.ValueString + QUOTE;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VideoPresetOption"/> class.
		/// </summary>
		/// <param name="preset">The preset name.
		/// </param>
		public VideoPresetOption(string preset)
			: base("vpre")
		{
			// This goes through the setter, so a null or empty preset makes the constructor throw.
			Value = preset;
		}
	}
}
