/*
 * Raises TimerElapsedHandler once the wall clock reaches a chosen time of day, midnight by
 * default. A System.Timers timer sleeps for the milliseconds left until the target; when it fires,
 * the handler checks the clock and either stops and raises the event or resets the interval and
 * waits again. A system clock change recalculates the interval, and Dispose must be called to
 * unsubscribe from the static SystemEvents.TimeChanged.
 */
using System;
using System.Timers;
using Microsoft.Win32;

namespace Sollemex.Utils
{
	public class TimeOfDayNotifier : IIdentify
	{
		private readonly Timer timer;
		private int id2;

		public event EventHandler<EventArgs> TimerElapsedHandler;

		/// <summary>
		/// Evaluated at construction, so the default is the midnight that starts the next day.
		/// </summary>
		private DateTime timeTarget = Midnight;
		private string name = "TimeOfDayNotifier";

		public int Id2 { get { return id2; } set { id2 = value; } }
		public string Text { get { return name; } set { name = value; } }
		public string Name { get { return name; } set { name = value; } }

		public static DateTime Midnight { get { return DateTime.Today.AddDays(1); } }
		public static DateTime Noon { get { return DateTime.Today.AddHours(12); } }

		public TimeOfDayNotifier()
		{
			timer = new System.Timers.Timer(GetSleepTime());
			timer.Elapsed += OnTimedEvent;
			SystemEvents.TimeChanged += OnSystemTimeChanged;
		}

      private void OnTimedEvent(object source, ElapsedEventArgs e)
      {
			// Checks the clock rather than relying on the timer alone, so an early or drifted
			// firing just re-arms it.
			if(IsTimeTargetReached())
         {
            Stop();
            OnElapsed();
         }
         else
         {
            Reset();
         }
      }

      private double GetSleepTime()
      {
         TimeSpan t = timeTarget - DateTime.Now;
         return t.TotalMilliseconds;
      }

      private bool TimerIntervalSet(double intervalMls)
      {
         bool timerIntervalSet = true;
         // Timer intervals must be positive, so a target already in the past leaves the interval
         // unchanged.
         if (intervalMls > 0)
         {
            timer.Interval = intervalMls;
         }
         else
         {
            timerIntervalSet = false;
         }
         return timerIntervalSet;
      }

      private void OnElapsed()
      {
         EventHandler<EventArgs> handler = TimerElapsedHandler;
         if (handler != null)
         {
            handler(null, null);
         }
      }

      /// <summary>
      /// Only the time of day is kept and placed on today; a time of exactly 00:00 means the next
      /// midnight. Returns false when that time has already passed today, for example 09:30 set at
      /// 14:00, and the timer keeps its previous interval.
      /// </summary>
      public bool TimeTargetSet(DateTime anyDateTime)									//only Time is used
      {
         TimeSpan tSpan = anyDateTime.TimeOfDay;
         if (tSpan.TotalMilliseconds == 0)							//if zero then assume they want the next midnight.
         {
            tSpan = new TimeSpan(24, 0, 0);
         }
         var targetToday = DateTime.Today;
         targetToday += tSpan;
         timeTarget = targetToday;
         double sleepTime = GetSleepTime();
         return TimerIntervalSet(sleepTime);
      }

      public void Start()
      {
         timer.Start();
      }

      private void Reset()
      {
         double sleepTime = GetSleepTime();
         TimerIntervalSet(sleepTime);
         timer.Start();
      }

      public void Dispose()
      {
         SystemEvents.TimeChanged -= OnSystemTimeChanged;
         timer.Stop();
         timer.Dispose();
      }

      public void Stop()
      {
         timer.Stop();
      }

      private void OnSystemTimeChanged(object sender, EventArgs e)
      {
         double sleepTime = GetSleepTime();
         TimerIntervalSet(sleepTime);
      }

		public bool IsTimeTargetReached()
		{
			bool isPast = false;
			DateTime now = DateTime.Now;
			// Matches the target hour and either the target minute or the next one, so firing up
			// to about two minutes late still counts; a target of 08:15 matches from 08:15:00 to
			// 08:16:59.
			if(now.Hour == timeTarget.Hour && now.Minute >= timeTarget.Minute && now.Minute <= timeTarget.Minute + 1)
			{
				isPast = true;
			}
			return isPast;
		}

		/// <summary>
		/// Uses the same today-based target as TimeTargetSet; a midnight time means the next
		/// midnight and so never counts as past.
		/// </summary>
		public static bool IsTimePast(DateTime aDateTime)
		{
			bool targetIsPast = false;
			TimeSpan tSpan = aDateTime.TimeOfDay;
			if (tSpan.TotalMilliseconds == 0)						//if zero then assume they want the next midnight.
			{
				tSpan = new TimeSpan(24, 0, 0);
			}
			var targetToday = DateTime.Today;
			targetToday += tSpan;
			TimeSpan t = targetToday - DateTime.Now;
			if (t.TotalMilliseconds <= 0)
			{
				targetIsPast = true;
			}
			return targetIsPast;
		}
	}
}
