/*
 * Tracks whether a fixed interval has passed by comparing DateTime.Now with a stored deadline; it
 * has no timer of its own, so callers poll it. Running time is measured from a start mark. Pause
 * folds the span since that mark into an accumulated total, and Resume continues from it, setting
 * the deadline to now plus what remains. IsExpired, Start and the Reset methods all read or move
 * the same deadline, so the order of calls decides what counts as expired.
 */
using System;
using System.Windows.Forms;

namespace Sollemex.Utils
{
   public class TimeIntervalChecker
   {
      /// <summary>
      /// Indexed by the STATE_ constants below, so timerStateStrings[TimerState] gives the label.
      /// </summary>
      public static string[] timerStateStrings = { "Ready", "Stopped", "Paused", "Running" };
      public const int STATE_READY = 0;
      public const int STATE_STOPPED = 1;
      public const int STATE_PAUSED = 2;
      public const int STATE_RUNNING = 3;

      private int timerState;

      public int TimerState
      {
         get { return timerState; }
         // The setter changes the state without touching the deadline or totals, and it is the
         // only way to reach STATE_STOPPED.
         set { timerState = value; }
      }
      
      private int intervalInMillisecs = 1000;
      public int IntervalInMillisecs
      {
         get { return intervalInMillisecs; }
         // A new value changes the remaining-time results at once, but no deadline moves until
         // Reset, Resume, SetToTime or ResetFromLastExpireTime.
         set { intervalInMillisecs = value; }
      }

      public TimeIntervalChecker(int intervalInMillisecsIn)
      {
         intervalInMillisecs = intervalInMillisecsIn;
         // Sets a first deadline one interval after construction, in STATE_READY.
         Reset();
      }

      private int expirationsTotal;

      private DateTime startTime = DateTime.Now;    
      private DateTime currTime = DateTime.Now;     
      private long accumulatedTicks; 
      private long lastStartTimeTicks;
      private long expireTimeTicks;

      public bool IsPaused
      {
         get {
            bool toReturn = false;
            if (timerState == STATE_PAUSED)
            {
               toReturn = true;
            }
            return toReturn;
         }
      }

      /// <summary>
      /// Each read that returns true adds one to ExpirationsTotal, so the count reflects how often
      /// callers saw an expiry, not how many intervals passed. While paused it compares accumulated
      /// time with the interval. In every other state, Ready included, it compares now with the
      /// deadline.
      /// </summary>
      public bool IsExpired
      {
         get
         {
            bool toReturn = false;
            currTime = DateTime.Now;
            if (timerState == STATE_PAUSED)
            {
               if (RemainingTimeCalc() <= 0 )
               {
                  toReturn = true;
               }
            }
            else
            {
               if (currTime.Ticks >= expireTimeTicks)
               {
                  toReturn = true;
               }
            }

            if (toReturn)
            {
               expirationsTotal++;
            }

            return toReturn;
         } 
      }

      public int ExpirationsTotal
      {
         get
         {
            return expirationsTotal;
         }
         set
         {
            expirationsTotal = value;
         }
      }

      /// <summary>
      /// Moves the deadline to now, so the next IsExpired outside the paused state returns true. A
      /// paused checker still compares accumulated time and is unaffected.
      /// </summary>
      public void ForceExpiration()
      {
         expireTimeTicks = DateTime.Now.Ticks;
      }
      public int ElaspedTimeInMillisecs
      {
         get
         {
            return ElaspedTimeCalc();
         }
      }

      public TimeSpan ElaspedTime
      {
         get
         {
            return new TimeSpan(ElaspedTimeCalc() * TimeSpanMod.OneMilliSecInSystemTicks);
         }
      }

      public int RemainingTimeInMillisecs
      {
         get
         {
            return RemainingTimeCalc();
         }
      }

      public TimeSpan RemainingTime
      {
         get
         {
            return new TimeSpan(RemainingTimeCalc() * TimeSpanMod.OneMilliSecInSystemTicks);
         }
      }

      /// <summary>
      /// Acts as a toggle: from Ready it restarts the clock and runs, from Paused it resumes, and
      /// from Running it pauses. From Stopped, the Pause call does nothing.
      /// </summary>
      public void Start()
      {
         if (timerState == STATE_READY)
         {
            Reset();
            timerState = STATE_RUNNING;
         }
         else if (timerState == STATE_PAUSED)
         {
            Resume();
         }
         else
         {
            Pause();
         }
      }

      public void Pause()
      {
         if (timerState == STATE_RUNNING)
         {
            // Example: with interval 1000, run 400 ms and then pause. accumulatedTicks then holds
            // 400 ms, and ElaspedTimeCalc returns 400 while paused.
            accumulatedTicks += DateTime.Now.Ticks - lastStartTimeTicks;
            timerState = STATE_PAUSED;
         }
      }
      public void Resume()
      {
         if (timerState == STATE_PAUSED)
         {
            lastStartTimeTicks = DateTime.Now.Ticks;
            startTime = DateTime.Now;
            // RemainingTimeCalc runs before the state changes to Running, so it still reads the
            // paused total. Continuing the example, 600 ms remain, the deadline becomes now plus
            // 600 ms, and elapsed carries on from 400.
            expireTimeTicks = lastStartTimeTicks + (RemainingTimeCalc() * TimeSpanMod.OneMilliSecInSystemTicks);
            timerState = STATE_RUNNING;
         }
      }
      /// <summary>
      /// Makes the checker look as if it had run newTimeMillisecs since starting: the start mark
      /// moves back by that amount, and the deadline falls one interval after it. With interval
      /// 1000, SetToTime(300) reports 300 elapsed and expires 700 ms later.
      /// </summary>
      public void SetToTime(int newTimeMillisecs)
      {
         long newTimeSysTicks = newTimeMillisecs * TimeSpanMod.OneMilliSecInSystemTicks;
         DateTime now = DateTime.Now;
         accumulatedTicks = 0;
         lastStartTimeTicks = now.Ticks - newTimeSysTicks;
         expireTimeTicks = lastStartTimeTicks + (intervalInMillisecs * TimeSpanMod.OneMilliSecInSystemTicks);
         timerState = STATE_RUNNING;
      }

      /// <summary>
      /// Start from Ready calls this again, so the deadline is measured from Start rather than from
      /// an earlier Reset.
      /// </summary>
      public void Reset()
      {
         DateTime now = DateTime.Now;
         accumulatedTicks = 0;
         lastStartTimeTicks = now.Ticks;
         expireTimeTicks = lastStartTimeTicks + (intervalInMillisecs * TimeSpanMod.OneMilliSecInSystemTicks);
         timerState = STATE_READY;
      }
      /// <summary>
      /// Sets the next deadline one interval after the previous deadline rather than after now, so
      /// polling IsExpired late does not push later expiries back. With a 1000 ms interval,
      /// deadline T polled at T+30 ms gives the next deadline at T+1000 ms. Calling Start
      /// afterwards runs Reset, which replaces this deadline with one measured from the Start call.
      /// </summary>
      public void ResetFromLastExpireTime()
      {
         startTime = new DateTime(expireTimeTicks);
         expireTimeTicks = startTime.Ticks + (intervalInMillisecs * TimeSpanMod.OneMilliSecInSystemTicks);
         timerState = STATE_READY;
      }

      /// <summary>
      /// Ready and Stopped report 0. The millisecond result is truncated and cast to int.
      /// </summary>
      private int ElaspedTimeCalc()
      {
         currTime = DateTime.Now;
         int ticksDiff = 0;
         if (timerState == STATE_PAUSED)
         {
            ticksDiff = (int)(accumulatedTicks / TimeSpanMod.OneMilliSecInSystemTicks);
         }
         if (timerState == STATE_RUNNING)
         {
            ticksDiff = (int)((currTime.Ticks - lastStartTimeTicks + accumulatedTicks) / TimeSpanMod.OneMilliSecInSystemTicks);
         }
         return ticksDiff;
      }

      /// <summary>
      /// Goes negative once the interval is overrun.
      /// </summary>
      private int RemainingTimeCalc()
      {
         currTime = DateTime.Now;
         return intervalInMillisecs - ElaspedTimeCalc();
      }

      public override string ToString()
      {
         return this.ElaspedTime.ToString();
      }
   }
} 
