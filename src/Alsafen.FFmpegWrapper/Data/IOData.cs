/*
 * Holds one input or output's container format, path and streams keyed by stream index.
 */
using System.Collections.Generic;

namespace Alsafen.FFmpegWrapper.Data
{
	public class IOData
	{
		string _ContainerFormat;
		string _Path;
		IDictionary<uint, StreamData> _Streams;

		#region Properties

		public string ContainerFormat
		{
			get { return _ContainerFormat; }
			set { _ContainerFormat = value; }
		}
		
		public string Path
		{
			get { return _Path; }
			set { _Path = value; }
		}

		public IDictionary<uint, StreamData> Streams
		{
			get { return _Streams; }
			private set { _Streams = value; }
		}

		#endregion

		#region Constructors

		public IOData()
		{
			// Always created here, and the setter is private, so callers can add streams without a
			// null check.
			Streams = new Dictionary<uint, StreamData>();
		}

		#endregion

	}
}
