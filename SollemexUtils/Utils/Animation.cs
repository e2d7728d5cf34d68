/*
 * Produces a value that moves linearly between Minimum and Maximum over Duration milliseconds,
 * computed from the wall clock each time ValueCurrent is read rather than by a timer. Start stamps
 * the start time; Reverse flips the direction and shrinks both the travelled range and the
 * duration to the part still left, so a reversal from a point inside the range keeps the same
 * speed. Reading the value also sets IsExpired once an end is reached.
 */
using System;

namespace Sollemex.Utils
{
	public class Animation
	{
		public const int DIRECTION_UP = 0;
		public const int DIRECTION_DOWN = 1;

		private DateTime startTime;
		private double maximum = 1.0;
		private double minimum = 0;
		private double rangeLength = 1.0;
		private double maximumCurr = 1.0;
		private double minimumCurr = 0;
		private double rangeLengthCurr = 1.0;
		private int durationFullRange = 1000; //ms
		private double durationCurrDbl = 1000;
		private double durationFullRangeDbl = 1000;
		private int direction;
		private bool expired;

		public double ValueCurrent
		{
			get { return ValueCurrentGet(); }
		}

		public double FullRangeStartValue
		{
			get
			{
				return direction == DIRECTION_UP ? minimum : maximum;
			}
		}

		public double Maximum
		{
			get { return maximum; }
			set
			{
				maximum = value;
				maximumCurr = maximum;
				RangeLengthSet();
			}
		}

		public double Minimum
		{
			get { return minimum; }
			set
			{
				minimum = value;
				minimumCurr = minimum;
				RangeLengthSet();
			}
		}

		public int Duration
		{
			get { return durationFullRange; }
			set
			{
				durationFullRange = value;
				durationFullRangeDbl = durationFullRange;
				durationCurrDbl = durationFullRangeDbl;
			}
		}

		public Animation() { }

		public void Start()
		{
			expired = false;
			startTime = DateTime.Now;
		}

		public void Reset()
		{
			durationCurrDbl = durationFullRangeDbl;
			maximumCurr = maximum;
			minimumCurr = minimum;
			RangeLengthSet();
			expired = false;
		}

		private void RangeLengthSet()
		{
			rangeLength = maximum - minimum;
			rangeLengthCurr = rangeLength;
		}

		public void DirectionSwitch()
		{
			direction = direction == DIRECTION_UP ? DIRECTION_DOWN : DIRECTION_UP;
		}

		public void Reverse(double startValue)
		{
			DirectionSwitch();
			NewStartValueSet(startValue);
			Start();
		}

		/// <summary>
		/// Example: Minimum 0, Maximum 100, Duration 1000, now moving down from 40: the fraction is
		/// 40/100 = 0.4, the current range becomes 0..40 and the current duration 400 ms, so the
		/// rate stays 100 units per second.
		/// </summary>
		public void NewStartValueSet(double startValue)
		{
			double fractionRemaining = 1;
			if(direction == DIRECTION_UP)
			{
				fractionRemaining = (maximum - startValue)/rangeLength;
				fractionRemaining = Math.Abs(fractionRemaining);
				minimumCurr = Math.Max(minimum, startValue);
				maximumCurr = maximum;
			}
			else
			{
				fractionRemaining = (startValue - minimum)/rangeLength;
				fractionRemaining = Math.Abs(fractionRemaining);
				minimumCurr = minimum;
				maximumCurr = Math.Min(maximum, startValue);
			}
			rangeLengthCurr = maximumCurr - minimumCurr;
			durationCurrDbl = durationFullRangeDbl*fractionRemaining;
		}


		private double ValueCurrentGet()
		{
			// A zero current duration, such as after reversing exactly at an end, jumps straight
			// to the target end and expires.
			if(durationCurrDbl == 0)
			{
				expired = true;
				return direction == DIRECTION_UP ? maximum : minimum;
			}
			double currentValue = 0;
			// The tick difference is divided as longs first, so elapsed time counts in whole
			// milliseconds; that share of the current duration is then scaled by the current range
			// length.
			currentValue = ((DateTime.Now.Ticks - startTime.Ticks)/TimeSpan.TicksPerMillisecond)/durationCurrDbl*
			               rangeLengthCurr;
			if(direction == DIRECTION_UP)
			{
				currentValue = minimumCurr + currentValue;
				if(currentValue >= maximum)
				{
					currentValue = maximum;
					expired = true;
				}
			}
			else
			{
				currentValue = maximumCurr - currentValue;
				if(currentValue <= minimum)
				{
					currentValue = minimum;
					expired = true;
				}
			}
			return currentValue;
		}

		public int Direction
		{
			get { return direction; }
			set { direction = value; }
		}

		public bool IsExpired
		{
			get { return expired; }
			set { expired = value; }
		}
	}
}
