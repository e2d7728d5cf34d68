using System;

namespace Sollemex.DXSound
{
	/// <summary>
	/// One step of an AutoScript. Cmd 0 plays the sound item and Cmd 1 runs the script at
	/// ItemIndex in its sound list; ItemId holds that item's or script's Id.
	/// </summary>
	[Serializable]
	public class AutoStep
	{
		private int itemIndex = 0;
		public int ItemIndex
		{
			get { return itemIndex; }
			set { itemIndex = value; }
		}

		private int cmd = 0;
		public int Cmd
		{
			get { return cmd; }
			set { cmd = value; }
		}

		private int itemId = 0;
		public int ItemId
		{
			get { return itemId; }
			set { itemId = value; }
		}

		public object Clone()
		{
			return this.MemberwiseClone();
		}
	}
}
