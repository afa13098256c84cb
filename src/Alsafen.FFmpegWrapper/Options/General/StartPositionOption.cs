/*
 * Input-only ss option holding a non-negative start time, rendered as hours, minutes, seconds and
 * milliseconds.
 */
using System;

namespace Alsafen.FFmpegWrapper.Options.General
{
	public sealed class StartPositionOption : ValueOption<TimeSpan>, IInputOption
	{
		#region Properties

		public override TimeSpan Value
		{
			get
			{
				return base.Value;
			}
			set
			{
				if (value.TotalMilliseconds < 0)
					throw new ArgumentException("Start position can not be negativ TimeSpan");

				base.Value = value;
			}
		}



		public override string ValueString
		{
			get
			{
				// Hours come from TotalHours so spans over a day do not wrap: 1 day 2 h 3 min 4.5
				// s gives 26:03:04.500.
				return string.Format("{0:00}:{1:00}:{2:00}.{3:000}",
					(int)this.Value.TotalHours,
					this.Value.Minutes,
					this.Value.Seconds,
					this.Value.Milliseconds);
			}
		}

		#endregion

		#region Constructors

		public StartPositionOption(TimeSpan position)
			: base("ss")
		{
			Value = position;
		}

		#endregion
	}
}
