namespace Alsafen.FFmpegWrapper.Parsing
{
	using System.Text.RegularExpressions;

	/// <summary>
	/// Abstract singe parser
	/// </summary>
	/// <typeparam name="T">Return type</typeparam>
	public abstract class ASingleParser<T> : AParser<T>
	{
		#region protected

		#region property

		/// <summary>
		/// Gets what to reugal expression to seach for
		/// </summary>
		protected abstract string Search { get; }

		#endregion property

		#region method

		/// <summary>
		/// Gets the result object from the componet of the search groups
		/// </summary>
		protected abstract T GetObject(GroupCollection groups);

		#endregion method
		#endregion protected

		#region AParser<T> Members

		/// <summary>
		/// Function to try to parse the specific type of output
		/// </summary>
		public override bool TryParse(string output)
		{
			var match = TryParse(output, Search);

			if (!match.Success)
				return false;

			// GetObject runs only after a successful match, so overrides can read their capture
			// groups without checking Success first.
			var obj = GetObject(match.Groups);
			// The event fires before true is returned, so listeners get the object before the
			// caller sees the result.
			FireParseSuccessful(obj);

			return true;
		}

		#endregion AParser<T> Members
	}
}
