/*
 * Holds a named span of the day as two TimeSpan offsets from midnight, and builds a default set of
 * four named periods.
 */
using System;
using System.Collections.Generic;

namespace Sollemex.SoundMill.SerialLib
{
    /// <summary>
    /// A named period of the day, from start up to end (AppState.timePeriods).
    /// </summary>
    [Serializable()]
    public class TimePeriod
    {
        public string name;
        public TimeSpan start;
        public TimeSpan end;

        public TimePeriod(string name, TimeSpan start, TimeSpan end)
        {
            this.name = name;
            this.start = start;
            this.end = end;
        }

        /// <summary>
        /// Builds a new list on each call. The four spans meet end to start and cover the whole
        /// day: 06:00-12:00, 12:00-18:00, 18:00-24:00 (TimeSpan(24,0,0) is one full day), and Night
        /// from 00:00 to 06:00, which is listed last.
        /// </summary>
        public static List<TimePeriod> GetDefaultTimePeriods()
        {
            List<TimePeriod> periods = new List<TimePeriod>();
            periods.Add(new TimePeriod("Morning", new TimeSpan(6, 0, 0), new TimeSpan(12, 0, 0)));
            periods.Add(new TimePeriod("Afternoon", new TimeSpan(12, 0, 0), new TimeSpan(18, 0, 0)));
            periods.Add(new TimePeriod("Evening", new TimeSpan(18, 0, 0), new TimeSpan(24, 0, 0)));
            periods.Add(new TimePeriod("Night", new TimeSpan(0, 0, 0), new TimeSpan(6, 0, 0)));
            return periods;
        }
    }
}
