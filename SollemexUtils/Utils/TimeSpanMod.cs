using System;

namespace Sollemex.Utils
{
	/// <summary>
	/// A time span in system ticks with display choices for its parts.
	/// </summary>
	public class TimeSpanMod
	{
		public const long OneMilliSecInSystemTicks = 10000;
		public const int TicksMultiplierSeconds = 1000;		// milliseconds in a second

		private TimeSpan timeSpan;

		public bool ShowSecondsAlways = false;
		public bool ShowMinutesAlways = false;
		public bool ShowMilliseconds = false;

		public TimeSpanMod(long ticks)
		{
			timeSpan = new TimeSpan(ticks);
		}
	}
}
