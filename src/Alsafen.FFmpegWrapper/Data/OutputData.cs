/*
 * Output-side IOData that adds nothing; OutputMediaParser creates one per output index.
 */
namespace Alsafen.FFmpegWrapper.Data
{
	public class OutputData : IOData
	{
		#region Constructors

		public OutputData()
			: base()
		{ }

		#endregion
	}
}
