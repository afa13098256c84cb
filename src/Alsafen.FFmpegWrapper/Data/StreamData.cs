/*
 * One media stream: an optional name, a type, the raw text describing it, and an optional link to
 * another stream.
 */
using System;
namespace Alsafen.FFmpegWrapper.Data
{
	public class StreamData
	{
		string _Name;
		StreamType _Type;
		string _Data;
		StreamData _Mapping;

		#region Properties

		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		public StreamType Type
		{
			get { return _Type; }
			set { _Type = value; }
		}

		public string Data
		{
			get { return _Data; }
			set { _Data = value; }
		}

		public StreamData Mapping
		{
			get { return _Mapping; }
			set { _Mapping = value; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Leaves all fields at their defaults; OutputMediaParser fills them in after matching a
		/// stream line.
		/// </summary>
		public StreamData()
		{
		}

		public StreamData(string name, StreamType type, string data)
		{
			Name = name;
			Type = type;
			Data = data;
		}

		#endregion

	}
}
