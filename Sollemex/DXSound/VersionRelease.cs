using System;
using System.Windows.Forms;

namespace Sollemex.DXSound
{
	/// <summary>
	/// A version and optional release as saved with a file, written like "2.1", "4.8.1" or "5.1b".
	/// Without a text it is the running product's version.
	/// </summary>
	public class VersionRelease : IComparable
	{
		private string text;
		private int[] numbers;

		public VersionRelease() : this(null)
		{
		}

		public VersionRelease(string versionText)
		{
			text = versionText ?? Application.ProductVersion;
			string[] parts = text.Split('.');
			numbers = new int[parts.Length];
			for (int i = 0; i < parts.Length; i++)
			{
				// Only the leading digits count: "1b" is 1.
				int digits = 0;
				while (digits < parts[i].Length && Char.IsDigit(parts[i][digits]))
					digits++;
				numbers[i] = (digits == 0) ? 0 : int.Parse(parts[i].Substring(0, digits));
			}
		}

		/// <summary>The major version, 2 in "2.1".</summary>
		public int VersionInt
		{
			get { return numbers[0]; }
		}

		/// <summary>The release, 1 in "2.1"; 0 when there is none.</summary>
		public int ReleaseInt
		{
			get { return (numbers.Length > 1) ? numbers[1] : 0; }
		}

		/// <summary>
		/// Orders by the numbers left to right, a missing one counting as 0, then by the text.
		/// </summary>
		public int CompareTo(object obj)
		{
			VersionRelease other = (VersionRelease)obj;
			int count = Math.Max(numbers.Length, other.numbers.Length);
			for (int i = 0; i < count; i++)
			{
				int mine = (i < numbers.Length) ? numbers[i] : 0;
				int theirs = (i < other.numbers.Length) ? other.numbers[i] : 0;
				if (mine != theirs)
					return mine.CompareTo(theirs);
			}
			return String.CompareOrdinal(text, other.text);
		}

		public override string ToString()
		{
			return text;
		}
	}
}
