/*
 * Provides inclusive int and float ranges that test membership and clamp values, plus
 * RangeCounter, which cycles through an int range. No class checks that Low is at most High.
 */
using System;

namespace Sollemex.Utils
{
	/// <summary>An inclusive integer range.</summary>
	[Serializable]
	public class Range
	{
		private int low;
		private int high;

		public int Low { get { return low; } set { low = value; } }
		public int High { get { return high; } set { high = value; } }

		public Range(int lowIn, int highIn)
		{
			low = lowIn;
			high = highIn;
		}

		public bool IsInRange(int value)
		{
			// Both bounds count as inside. If low is greater than high, no value passes.
			return value >= low && value <= high;
		}

		public int ClosestInRangeValue(int value)
		{
			// Clamps the value: with Range(1, 10), 0 gives 1, 15 gives 10 and 5 stays 5. If low is
			// greater than high, the result is always high.
			return Math.Min(Math.Max(value, low), high);
		}

		public override string ToString()
		{
			return low.ToString() + " - " + high.ToString();
		}
	}

	/// <summary>An inclusive float range.</summary>
	[Serializable]
	public class RangeFloat
	{
		private float low;
		private float high;

		public float Low { get { return low; } set { low = value; } }
		public float High { get { return high; } set { high = value; } }

		public RangeFloat(float lowIn, float highIn)
		{
			low = lowIn;
			high = highIn;
		}

		public bool IsInRange(float value)
		{
			return value >= low && value <= high;
		}

		public float ClosestInRangeValue(float value)
		{
			// A NaN input passes through Math.Max and Math.Min unchanged, so the result is NaN.
			return Math.Min(Math.Max(value, low), high);
		}

		public override string ToString()
		{
			return low.ToString() + " - " + high.ToString();
		}
	}

	/// <summary>A counter over an inclusive range: Bump steps it on and wraps to the minimum after the maximum.</summary>
	[Serializable]
	public class RangeCounter
	{
		private int minValue;
		private int maxValue;
		private int value;

		public int MaxValue { get { return maxValue; } }

		public int Value
		{
			get { return value; }
			// The setter does no range check. The next Bump still wraps to the minimum if the
			// value then exceeds the maximum.
			set { this.value = value; }
		}

		public RangeCounter() : this(0, 0) { }

		public RangeCounter(int minValueIn, int maxValueIn)
		{
			minValue = minValueIn;
			maxValue = maxValueIn;
			value = minValueIn;
		}

		/// <summary>
		/// Increments and wraps: with (1, 3), starting at 1, Bump returns 2, then 3, then 1. The
		/// default (0, 0) counter always returns 0.
		/// </summary>
		public int Bump()
		{
			value++;
			if (value > maxValue)
			{
				value = minValue;
			}
			return value;
		}

		public void Reset()
		{
			value = minValue;
		}
	}
}
