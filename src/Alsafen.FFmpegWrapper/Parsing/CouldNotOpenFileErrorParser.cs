namespace Alsafen.FFmpegWrapper.Parsing
{
	using System;
	using System.IO;
	using System.Text.RegularExpressions;

	/// <summary>
	/// Error parser for. Gets triggerd when the outputfile could not bem opend or created
	/// </summary>
	public class CouldNotOpenFileErrorParser : ASingleParser<Exception>
	{
		#region ASingleParser<Exception> Members

		/// <summary>
		/// Gets what to reugal expression to seach for
		/// </summary>
		protected override string Search
		{
			get
			{
				// ^Could not open '(.*)'$ -> Searches for a line that ONLY contains Could not open '.*'
				return "^Could not open '(.*)'$";
			}
		}

		/// <summary>
		/// Gets a <see cref="IOException"/> object from the componet of the search groups
		/// </summary>
		protected override Exception GetObject(GroupCollection groups)
		{
			// Because (.*) is greedy, groups[1] keeps any inner quotes. For "Could not open
			// 'a'b.mp4'" the path is a'b.mp4, giving the message Could not open "a'b.mp4".
			return new IOException(string.Format("Could not open \"{0}\"", groups[1].Value));
		}

		#endregion ASingleParser<Exception> Members
	}
}
