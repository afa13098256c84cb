namespace Alsafen.FFmpegWrapper.Options
{
	/// <summary>
	/// Option of a ffempg with a spesifec format
	/// </summary>
	/// <typeparam name="T">Format of the value</typeparam>
	public class ValueOption<T> : Option, IValueOption<T>
	{
		/// <summary>
		/// Gets or sets the value of the option
		/// </summary>
		public virtual T Value { get; set; }

		/// <summary>
		/// Gets the value of the option
		/// </summary>
		/// <example>
		/// 	<para>Value is true. The ValueString will give "1"</para>
		/// </example>
		public virtual string ValueString
		{
			get
			{
				// Value must be set before this is read; for a reference type T, a null Value
				// throws here.
				return Value.ToString();
			}
		}

		/// <summary>
		/// Gets the option as a ffmpeg string
		/// </summary>
		/// <example>
		///		<para>OptionPrefix is "b" and the value is "16.1M" the OptionString is "-b 16.1M"</para>
		/// </example>
		public sealed override string OptionString
		{
			get
			{
				// Sealed so that subclasses can only change ValueString. The value always follows
				// the base string after one space.
				return base.OptionString + SPACE + ValueString;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ValueOption{T}"/> class.
		/// </summary>
		protected ValueOption(string optionPrefix)
			: base(optionPrefix)
		{
		}
	}
}
