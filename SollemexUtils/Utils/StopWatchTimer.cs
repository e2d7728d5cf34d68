/*
 * Counts time up or down on a Windows Forms timer and reports it through callbacks and formatted
 * strings. Elapsed time only grows while running: Start records a starting DateTime tick, and each
 * Tick or Stop adds the time since then to a running total. That total is kept both in
 * system-clock ticks and in milliseconds. Direction is applied only when reading:
 * CalcTicksRemaining returns reset value minus elapsed for a count-down and elapsed for a
 * count-up, and the Days to Milliseconds properties and ToString all derive from it. Expiry is
 * checked only on Tick, so it is seen up to one Interval late.
 */
using System;
using System.Windows.Forms;
using Sollemex.UtilsBase;

namespace Sollemex.Utils
{
   public class StopWatchTimer
   {
      /// <summary>
      /// Both callbacks run from the Tick handler, on the thread that runs the Windows Forms
      /// message loop.
      /// </summary>
      public delegate void IntervalTickCallbackHandler(StopWatchTimer caller);
      public delegate void CountDownExpiredCallbackHandler(StopWatchTimer caller);

      TimeSpan timeSpan = new TimeSpan(0);
      private int interval = 1000;
      private System.Windows.Forms.Timer timer;
      private IntervalTickCallbackHandler intervalTickCallback;
      private CountDownExpiredCallbackHandler countDownExpiredCallback;
      private long lastStartTick;
      /// <summary>
      /// Elapsed time in DateTime ticks. totalExpiredTicksInMilliSecs mirrors it, and the two Set
      /// methods keep them in step.
      /// </summary>
      private long totalExpiredSystemClockTicks;
      private int totalExpiredTicksInMilliSecs;
      /// <summary>
      /// Target time in milliseconds: the starting value of a count-down, or the stop point of a
      /// count-up. It starts at 0.
      /// </summary>
      private int timerResetValue;
      private bool timerExpired = true;
      private long ticksRemaining;
      private long milliSecsRemaining;
      private bool timerIsRunning;
      private bool isCountDown = true;
      private bool countDownStopsAtZero = true;
      private bool suppressLeadingZeros = true;
      private int forceDoubleDigitsAtLevel = 1;


      /// <summary>
      /// numberTicks is a starting elapsed time in system-clock ticks. Only the tick total is set
      /// here; the millisecond total picks it up at the next accumulation or Set call.
      /// </summary>
      public StopWatchTimer(long numberTicks)
      {
         totalExpiredSystemClockTicks = numberTicks;
         timer = new System.Windows.Forms.Timer();
         timer.Interval = interval;
         timer.Tick += new EventHandler(timer_Tick);
      }

      public IntervalTickCallbackHandler IntervalTickCallback
      {
         get
         {
            return intervalTickCallback;
         }
         set
         {
            intervalTickCallback = value;
         }
      }

      public CountDownExpiredCallbackHandler CountDownExpiredCallback
      {
         get
         {
            return countDownExpiredCallback;
         }
         set
         {
            countDownExpiredCallback = value;
         }
      }

      public int Interval
      {
         get
         {
            return interval;
         }
         // The Windows Forms timer throws for values below 1.
         set
         {
            interval = value;
            timer.Interval = interval;
         }
      }

      public bool CountDownStopsAtZero
      {
         get
         {
            return countDownStopsAtZero;
         }
         set
         {
            countDownStopsAtZero = value;
         }
      }

      public bool TimerExpired
      {
         get
         {
            return timerExpired;
         }
      }

      public int TimerResetValueInSeconds
      {
         get
         {
            return timerResetValue / TimeSpanMod.TicksMultiplierSeconds;
         }
         // Stored in milliseconds: the setter multiplies by TimeSpanMod.TicksMultiplierSeconds,
         // and the getter's integer division drops any remainder.
         set
         {
            timerResetValue = value * TimeSpanMod.TicksMultiplierSeconds;
         }
      }

      public int TimerResetValueInMilliSecs
      {
         get
         {
            return timerResetValue;
         }
         set
         {
            timerResetValue = value;
         }
      }

      public bool TimerIsRunning
      {
         get
         {
            return timerIsRunning;
         }
      }

      public bool IsCountDownTimer
      {
         get
         {
            return isCountDown;
         }
         set
         {
            isCountDown = value;
         }
      }

      public void Start()
      {
         // Marks where the next accumulation starts, so time spent stopped is never added.
         lastStartTick = DateTime.Now.Ticks;
         timerIsRunning = true;
         timer.Start();
      }

      public void Stop()
      {
         // Must run before the flag is cleared, because AccumulateTicks adds nothing unless the
         // timer is running.
         AccumulateTicks();
         timerIsRunning = false;
         timer.Stop();
      }

      /// <summary>
      /// Zeroes elapsed time and clears the expired flag but keeps the reset value. A count-down
      /// therefore returns to its full starting time and stays stopped until Start.
      /// </summary>
      public void Reset()
      {
         timerExpired = false;
         SetTotalTicksFromSystemClockTicks(0);

         timerIsRunning = false;
         timer.Stop();

      }

      /// <summary>
      /// Adds the wall-clock time since the last start or accumulation and moves the start mark to
      /// now, so successive calls never count the same span twice.
      /// </summary>
      private void AccumulateTicks()
      {
         if (timerIsRunning)
         {
            long now = DateTime.Now.Ticks;
            totalExpiredSystemClockTicks += now - lastStartTick;
            SetTotalTicksFromSystemClockTicks(totalExpiredSystemClockTicks);
            lastStartTick = now;
         }
      }

      /// <summary>
      /// Returns CalcTicksRemaining's value in milliseconds, which is the elapsed time for a
      /// count-up timer.
      /// </summary>
      public long TicksRemainingInMilliSecs
      {
         get
         {
            CalcTicksRemaining();
            return ticksRemaining;
         }
      }

      public long TicksRemainingInSecs
      {
         get
         {
            CalcTicksRemaining();
            return ticksRemaining / TimeSpanMod.TicksMultiplierSeconds;
         }
      }

      public long TotalSystemClockTicks
      {
         get
         {
            return totalExpiredSystemClockTicks;
         }
         set
         {
            SetTotalTicksFromSystemClockTicks(value);
         }
      }
      public long TotalTicksInMilliSeconds
      {
         get
         {
            return totalExpiredTicksInMilliSecs;
         }
      }

      /// <summary>
      /// A count-down subtracts the amount from elapsed time, which lengthens the time remaining; a
      /// count-up adds it to elapsed time. If the amount times the multiplier is 5000 ms, a
      /// count-down with 10000 ms remaining then has 15000 ms.
      /// </summary>
      private void AddTimeToClock(int addValue, int multiplier)
      {
         if (isCountDown)
         {
            totalExpiredTicksInMilliSecs -= addValue * multiplier;
         }
         else
         {
            totalExpiredTicksInMilliSecs += addValue * multiplier;
         }
         SetTotalTicksInMilliSecs(totalExpiredTicksInMilliSecs);
      }

      /// <summary>
      /// Sets the time the clock should show. For a count-down, elapsed becomes reset minus the new
      /// value: reset 60000 and new value 45000 give elapsed 15000, leaving 45000. A value above
      /// the reset value first raises the reset value to it, giving elapsed 0. For a count-up,
      /// elapsed becomes the new value. Negative results are clamped to 0.
      /// </summary>
      public void AdjustClockTime(int newClockTimeInMilliSecs)
      {
         if (newClockTimeInMilliSecs > timerResetValue)
         {
            TimerResetValueInMilliSecs = newClockTimeInMilliSecs;
         }
         int newTicks = 0;
         if (isCountDown)
         {
            newTicks = timerResetValue - newClockTimeInMilliSecs;
         }
         else
         {
            newTicks = newClockTimeInMilliSecs;
         }

         if (newTicks < 0)
         {
            newTicks = 0;
         }
         SetTotalTicksInMilliSecs(newTicks);
      }

      private void SetTotalTicksFromSystemClockTicks(long systemClockTicks)
      {
         totalExpiredSystemClockTicks = systemClockTicks;
         // Integer division drops any part of a millisecond before the result is stored as int.
         totalExpiredTicksInMilliSecs = (int)(totalExpiredSystemClockTicks / TimeSpanMod.OneMilliSecInSystemTicks);
      }

      private void SetTotalTicksInMilliSecs(int milliSecsTicks)
      {
         totalExpiredTicksInMilliSecs = milliSecsTicks;
         // Inverse of the conversion above: setting milliseconds loses nothing, while setting
         // system ticks rounds down to whole milliseconds.
         totalExpiredSystemClockTicks = totalExpiredTicksInMilliSecs * TimeSpanMod.OneMilliSecInSystemTicks;
      }

      public void AddSeconds(int numberSeconds)
      {
         AddTimeToClock(numberSeconds, TimeSpanMod.TicksMultiplierSeconds);
      }

      /// <summary>
      /// Example: reset 60000 and elapsed 65000 give -5000, returned as 5000. A count-down that
      /// keeps running past zero therefore reports its overrun as a positive time. The result is
      /// also stored in ticksRemaining for the public properties.
      /// </summary>
      private long CalcTicksRemaining()
      {
         long ticks;
         if (isCountDown)
         {
            ticks = timerResetValue - totalExpiredTicksInMilliSecs;
         }
         else
         {
            ticks = totalExpiredTicksInMilliSecs;
         }
         if (ticks < 0)
         {
            ticks = System.Math.Abs(ticks);
         }

         ticksRemaining = ticks;
         return ticks;
      }

      /// <summary>
      /// Each of these properties recomputes from the current totals. The totals advance only on
      /// Tick or Stop, so the properties can lag the wall clock by up to one Interval.
      /// </summary>
      public int Days
      {
         get
         {
            UpdateTimeSpanObject();
            return timeSpan.Days;
         }
      }

      public int Seconds
      {
         get
         {
            UpdateTimeSpanObject();
            return timeSpan.Seconds;
         }
      }

      public int Minutes
      {
         get
         {
            UpdateTimeSpanObject();
            return timeSpan.Minutes;
         }
      }

      public int Hours
      {
         get
         {
            UpdateTimeSpanObject();
            return timeSpan.Hours;
         }
      }

      public long Milliseconds
      {
         get
         {
            UpdateTimeSpanObject();
            return timeSpan.Milliseconds;
         }
      }


      public int ForceDoubleDigitsAtLevel
      {
         get {
            return forceDoubleDigitsAtLevel;
         }
         set
         {
            forceDoubleDigitsAtLevel = value;
         }
      }

      /// <summary>
      /// Turns the millisecond count back into system-clock ticks, because the TimeSpan constructor
      /// takes ticks.
      /// </summary>
      private void UpdateTimeSpanObject()
      {
         milliSecsRemaining = CalcTicksRemaining();
         timeSpan = new TimeSpan(milliSecsRemaining * TimeSpanMod.OneMilliSecInSystemTicks);
      }

      /// <summary>
      /// Formats the value as TimeSpan text with fractional seconds removed and drops leading
      /// all-zero fields. It also strips the leading zero of the first kept field when that field
      /// is further from the right than ForceDoubleDigitsAtLevel. With the default level 1, 65 s
      /// gives 00:01:05; the first field is dropped and 01 becomes 1, giving 1:05. 5 s keeps 05 and
      /// gives :05, and zero gives :00.
      /// </summary>
      public override String ToString()
      {
         UpdateTimeSpanObject();
         string toReturn = "";
         string[] retArray = timeSpan.ToString().Split('.')[0].Split(':');
         bool nonZeroFound = false;
         int firstNonZeroIndex = -1;
         int iIndex =  retArray.Length;
         for (int i = 0; i < retArray.Length; i++)
         {
            if (retArray[i] != "00" && !nonZeroFound)
            {
               nonZeroFound = true;
               firstNonZeroIndex = i;
            }
            // iIndex counts fields from the right, 3 for hours down to 1 for seconds.
            if (iIndex > this.ForceDoubleDigitsAtLevel && i == firstNonZeroIndex && retArray[i].Substring(0, 1) == "0")
            {
               retArray[i] = retArray[i].Substring(1, 1);
            }
            iIndex--;

         }
         if (firstNonZeroIndex == -1)
         {
            firstNonZeroIndex = retArray.Length - 1 ;
         }
         for (int m = firstNonZeroIndex; m < retArray.Length; m++)
         {
            toReturn = toReturn + ":" + retArray[m];
         }
         // Results of three characters or fewer, a lone seconds field such as :05, keep their
         // leading colon.
         if (toReturn.Length > 3)
         {
            toReturn = toReturn.Substring(1);
         }
         return toReturn;
      }

      /// <summary>
      /// Accumulates before calling back, so the interval callback reads current totals.
      /// </summary>
      private void timer_Tick(object sender, EventArgs e)
      {
         if (timerIsRunning)
         {
            this.AccumulateTicks();
            //interval tick callback
            if (this.intervalTickCallback != null)
            {
               this.intervalTickCallback(this);
            }

            //countDown timer reaches its end
            if (isCountDown && totalExpiredTicksInMilliSecs >= timerResetValue && countDownStopsAtZero)
            {
               // A count-down ends once elapsed reaches the reset value. If CountDownStopsAtZero
               // is false it keeps running, and CalcTicksRemaining reports the overrun.
               timer.Stop();
               timerIsRunning = false;
               timerExpired = true;
               if (countDownExpiredCallback != null)
               {
                  countDownExpiredCallback(this);
               }

            }
            //countUp timer reaches its end
            else if (!isCountDown && totalExpiredTicksInMilliSecs >= timerResetValue)
            {

               // A count-up stops once elapsed reaches the reset value and uses the count-down
               // callback. With the default reset value of 0 it stops at its first Tick.
               timer.Stop();
               timerIsRunning = false;
               timerExpired = true;
               if (countDownExpiredCallback != null)
               {
                  countDownExpiredCallback(this);
               }
            }
         }

      }
   }
}
