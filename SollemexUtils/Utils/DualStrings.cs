/*
 * Holds a pair of strings whose ToString returns one of them, chosen by the static ToStringFormat
 * shared by all instances; any value other than TOSTRING_STRING1 selects String2.
 */
using System;

namespace Sollemex.Utils
{
	[Serializable]
	public class DualStrings : System.ICloneable
	{
		public const int TOSTRING_STRING1 = 1;
		public const int TOSTRING_STRING2 = 2;

      public static int ToStringFormat = TOSTRING_STRING1;

		private string string1 = "";
		private string string2 = "";

		public DualStrings() { }


		public DualStrings(string string1In, string string2In)
		{
			string1 = string1In;
			string2 = string2In;
		}

		public string String1
		{
			get { return string1; }

			set { string1 = value; }
		}

		public string String2
		{
			get { return string2; }

			set { string2 = value; }
		}

		/// <summary>
		/// Shallow copy; the copy refers to the same string objects, which is harmless as strings
		/// are immutable.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}

		public override string ToString()
		{
			if(ToStringFormat == TOSTRING_STRING1)
			{
				return string1;
			}
			else
			{
				return string2;
			}
		}

	}
}
