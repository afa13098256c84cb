namespace Alsafen.FFmpegWrapper.Parsing
{
	using System.Text.RegularExpressions;

	using Alsafen.FFmpegWrapper.Data;

	/// <summary>
	/// Warning parser for a bitrate that is set too low
	/// </summary>
	public class BitrateTooLowWaringParser : ASingleParser<WarningData>
	{
		#region ASingleParser<WarningData> Members

		/// <summary>
		/// Gets what to reugal expression to seach for
		/// </summary>
		protected override string Search
		{
			get
			{
				// ^WARNING: The bitrate parameter is set too low. It takes bits/s as argument, not kbits/s$ -> Searches for a line that ONLY contains WARNING: The bitrate parameter is set too low. It takes bits/s as argument, not kbits/s
				return "^WARNING: The bitrate parameter is set too low. It takes bits/s as argument, not kbits/s$";
			}
		}

		/// <summary>
		/// Gets a WarningData object from the componet of the search groups
		/// </summary>
		protected override WarningData GetObject(GroupCollection groups)
		{
			// The pattern has no capture groups, so groups is unused and the warning text is
			// always the same.
			return new WarningData("Bitrate is set too low");
		}

		#endregion ASingleParser<WarningData> Members
	}
}
