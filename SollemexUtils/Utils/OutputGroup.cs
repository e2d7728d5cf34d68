using System;

namespace Sollemex.Utils
{
	/// <summary>A group of output devices (device indices) that play together.</summary>
	[Serializable]
	public class OutputGroup
	{
		public int[] devices = new int[0];
	}
}
