using System;
using System.Timers;
using System.Windows;

namespace Sollemex.Utils
{
    /// <summary>
    /// Encapsulate details of validating an elapsed interval set at constructor or implicitly if 0.
    /// </summary>
	public class TimeIntervalCheckerSimple
	{
		DateTime startTime = DateTime.Now;
		double intervalInMillisecs = 1000;
        /// <summary>   Gets or sets the interval interval. </summary>
        public double IntervalInMillisecs
        {
            get
            {
                return intervalInMillisecs;
            }

            set
            {
                intervalInMillisecs = value;
            }
        }


        /// <summary>   Constructor. </summary>
        public TimeIntervalCheckerSimple(int intervalInMillisecsIn)
        {
            intervalInMillisecs = intervalInMillisecsIn;
            this.Start();
        }

        /// <summary>
        /// Call when you want to reset and start the timer.
        /// </summary>
        public void Start()
        {
            startTime = System.DateTime.Now;
        }

        /// <summary>
        /// Return the elapsed ms
        /// </summary>
        public double ElaspedTimeGetMillisecs()
        {
            return (System.DateTime.Now-startTime).TotalMilliseconds;
        }

        /// <summary>
        /// True if the espsed is equal to or greater  than the intervale supplied.
        /// </summary>
        public bool IsExpired
        {
            get
            {
                if (ElaspedTimeGetMillisecs() >= intervalInMillisecs)
                {
                    return true;
                }
                return false;
            }
        }
    }
}
