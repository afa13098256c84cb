/*
 * Width and height pair whose setters both reject zero with ArgumentException.
 */
using System;

namespace Alsafen.FFmpegWrapper.Data
{
	public class Size
	{
		uint _Width;
		uint _Height;

		#region Properties

		public uint Width
		{
			get { return _Width; }
			set
			{
				if (value == 0)
					throw new ArgumentException("Width must be higher than 0");

				_Width = value;
			}
		}

		public uint Height
		{
			get { return _Height; }
			set
			{
				if (value == 0)
					throw new ArgumentException("Height must be higher than 0");

				_Height = value;
			}
		}

		#endregion

		#region Constructors

		public Size(uint width, uint height)
		{
			// Goes through the setters, so Size(0, 5) throws on Width before Height is ever set.
			Width = width;
			Height = height;
		}

		#endregion
		
	}
}
