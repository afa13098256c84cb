namespace Alsafen.FFmpegWrapper.Data
{
	using System.Collections.Generic;

	/// <summary>
	/// Information that ffmpeg outputs about the inputs and output of media sources
	/// </summary>
	public class MediaData
	{
		/// <summary>
		/// Gets or sets the ouput result data
		/// </summary>
		public OutputResultData OutputResult { get; set; }

		/// <summary>
		/// Gets the input data
		/// </summary>
		public IDictionary<uint, InputData> Inputs { get; private set; }

		/// <summary>
		/// Gets the output data
		/// </summary>
		public IDictionary<uint, OutputData> Outputs { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="MediaData"/> class.
		/// </summary>
		public MediaData()
		{
			// Both dictionaries are created here, and their setters are private, so callers never
			// see null and must fill the existing instances in place.
			Inputs = new Dictionary<uint, InputData>();
			Outputs = new Dictionary<uint, OutputData>();
		}
	}
}
