/*
 * Marker holds one playback event at a position, such as start, end, fade in or fade out, along
 * with a volume, a speed and an enabled flag. Markers sort by position through CompareTo. The
 * static helpers copy a list marker by marker and clamp every position in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Sollemex.DXSoundBase;

namespace Sollemex.DXSound {
	[Serializable]
	public class Marker : IComparable {

		public const int
			NO_MARK		= 0,
			START_AT	= 1,
			END_AT		= 2,
			FADE_IN		= 3,
			FADE_OUT	= 4;

		/// <summary>
		/// Indexed by the type constants, so MarkerType outside 0 to 4 makes ToString throw.
		/// </summary>
		public static string[] markerTypeName = { 
			"Null Marker",
			"Start At",
			"End At",
			"Fade In At",
			"Fade Out At"
		};

		const int NOT_FOUND = -1;

		private int volume = SoundDXManager.VolumeHighEnd;

		public int Volume {
			get { return volume; }
			set { volume = value; }
		}

		private int speed = 10;

		public int Speed {
			get { return speed; }
			set { speed = value; }
		}

		private int markerType = NO_MARK;

		public int MarkerType {
			get { return markerType; }
			set { markerType = value; }
		}

		private int at = NO_MARK;

		public int At {
			get { return at; }
			set { at = value; }
		}

		private bool apply = false;

		public bool Apply {
			get { return apply; }
			set { apply = value; }
		}

		public Marker() {
		}

		public object Clone() {
			// All fields are ints or a bool, so the copy shares no state with the source.
			Marker newObj = (Marker)MemberwiseClone();
			return newObj;
		}

		public override string ToString() {
			string str = " +Enabled";
			if (! apply)
				str = " -Disabled";
			string result = markerTypeName[markerType] + " " +
				At.ToString();
			if (markerType == FADE_IN || markerType == FADE_OUT) {
				// Integer division, so Volume 755 shows as "Vol=75%".
				result += " Vol=" + (Volume/10).ToString() +
					"% Spd=" + Speed.ToString();
			}
			result += str;
			return result;
		}

		public static List<Marker> CloneMarkerList(List<Marker> markerList) {
			List<Marker> newList = new List<Marker>();
			Marker newMarker;
			foreach (var marker in markerList) {
				newMarker = (Marker)marker.Clone();
				newList.Add(newMarker);
			}
			return newList;
		}
		
		public static void TrimPositionValuesToBounds(
			List<Marker> markerList, int maxPosition)
		{
			int pos = 0;
			foreach (Marker marker in markerList) {
				// Only the upper bound is clamped. At 5000 with maxPosition 4000 becomes 4000, and
				// negative positions stay unchanged.
				pos = Math.Min(marker.At, maxPosition);
				marker.At = pos;
			}
		}

		#region IComparable Members

		public int CompareTo(object obj) {
			// A non-Marker argument throws InvalidCastException here.
			Marker mk = (Marker)obj;
			if (At < mk.At)
				return -1;
			if (At > mk.At)
				return +1;
			return 0;
		}

		#endregion

	}
}
