/*
 * Holds one Keys value, which can include modifier flags, and shows it as text through
 * KeysConverter. Clone copies it independently because the only field is a value type.
 */
using System;
using System.Windows.Forms;

namespace Sollemex.Utils
{
	/// <summary>A keyboard shortcut: a key with its modifiers.</summary>
	[Serializable]
	public class ShortcutKey : ICloneable
	{
		private Keys key = Keys.None;

		public Keys Key
		{
			get { return key; }
			set { key = value; }
		}

		public ShortcutKey() { }

		public ShortcutKey(Keys keyIn)
		{
			key = keyIn;
		}

		public object Clone()
		{
			return this.MemberwiseClone();
		}

		public override string ToString()
		{
			return new KeysConverter().ConvertToString(key);
		}
	}
}
