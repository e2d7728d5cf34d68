/*
 * Names an alias for a real display; Displays resolves its Id2 to RealDisplayId2 and lists its
 * Name ahead of the physical displays.
 */
using System;

namespace Sollemex.Utils
{
	[Serializable]
	public class VirtualDisplay : System.ICloneable, IIdentify
	{
		public const string NameDefault =	"Virtual_Display";

		private int id2;
		private int realDisplayId2;
		private bool isExtended = false;

		public int Id2
		{
			get { return id2; }

			set { id2 = value; }
		}
		/// <summary>
		/// Text and Name read and write the same field.
		/// </summary>
		public string Text { get { return name; } set {name = value; } }

		private string name = NameDefault;
		public string Name
		{
			get { return name; }

			set
			{
				name = value;
			}
		}

		public int RealDisplayId2
		{
			get { return realDisplayId2; }

			set { realDisplayId2 = value; }
		}

		public bool IsExtended
		{
			get { return isExtended; }

			set { isExtended = value; }
		}
		private string description = "";
		public string Description { get { return description; } set { description = value; } }

		public VirtualDisplay() { }
  
		/// <summary>
		/// Shallow copy of all fields.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}

		public override string ToString()
		{
			return name;
		}
	}
}
