using System;
using System.Drawing;
using System.Windows.Forms;

using Sollemex.UtilsBase;
using Sollemex.Utils;
using System.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace Sollemex.UILib
{
	/// <summary>
	/// Tri-Colors - Three colors for UI
	/// </summary>
	[Serializable()]
	public class TriColors : ICloneable, IIdentify
	{
		/// <summary>
		/// Use DefaultName, etc for database
		/// Use Color3, etc for Dialogs and UI
		/// </summary>
		public const string DefaultName = "Tri-Colors";
		private string name = "TriColors";
		private int id2;

		/// <summary>
		/// The C1 color
		/// </summary>
		private Color color1;

        /// <summary>
        /// The C2 color
        /// </summary>
        private Color color2;

        /// <summary>
        /// The C3 color
        /// </summary>
        private Color color3;

		/// <summary>
		/// The set name
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}

			set
			{
				name = value;
			}

		}

		public int Id2
		{
			get
			{
				return id2;
			}

			set
			{
				id2 = value;
			}
		}

		/// <summary>
		/// Returns Name. 
		/// Use for Form Interface that use Text
		/// </summary>
		public string Text
		{
			get
			{
				return Name;
			}

			set
			{
				Name = value;
			}

		}

		/// <summary>
		/// The C1 color
		/// </summary>
		public Color Color1
		{
			get
			{
				return color1;
			}
			set
			{
				color1 = value;
			}
		}

		/// <summary>
		/// The C2 color
		/// </summary>
		public Color Color2
		{
			get
			{
				return color2;
			}
			set
			{
				color2 = value;
			}
		}

		/// <summary>
		/// The C3 color
		/// </summary>
		public Color Color3
		{
			get
			{
				return color3;
			}
			set
			{
				color3 = value;
			}
		}

		public string Color1Name
		{
			get
			{
				return SSUtils.ColorNearestNamed(Color1);
			}
		}

		public string Color2Name
		{
			get
			{
				return SSUtils.ColorNearestNamed(Color2);
			}
		}

		public string Color3Name
		{
			get
			{
				return SSUtils.ColorNearestNamed(Color3);
			}
		}

		public string Color1Hex
		{
			get
			{
				return SSUtils.ColorRGBToHex(Color1);
			}
		}

		public string Color2Hex
		{
			get
			{
				return SSUtils.ColorRGBToHex(Color2);
			}
		}

		public string Color3Hex
		{
			get
			{
				return SSUtils.ColorRGBToHex(Color3);
			}
		}

		/// <summary>
		/// Contructor assigns default name and values
		/// </summary>
		public TriColors()
		{
			Color1 = Color.Red;
			Color2 = Color.Green;
			Color3 = Color.Blue;
			Id2 = SSUtils.Id2RandomGet();
			Name = DefaultName + ObjectCtr;
			ObjectCtr++;
		}

        public static int ObjectCtr = 1;

		/// <summary>
		/// Create a new unique TriColors
		/// </summary>
		/// <returns>TriColors</returns>
		public object Clone()
		{
			TriColors refcopy = (TriColors)MemberwiseClone();
			refcopy.Id2 = SSUtils.Id2RandomGet();
			return refcopy;
		}

		/// <summary>
		/// Sets Colors only of this instance (ignores Name, etc) from triColors
		/// </summary>
		/// <param name="triColors"></param>
		public void ColorsSetTo(TriColors triColors)
		{
			if (triColors == null)
			{
				return;
			}

			Color1 = triColors.Color1;
			Color2 = triColors.Color2;
			Color3 = triColors.Color3;
		}

        public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Return string for optional 1 to 3 names
		/// </summary>
		/// <param name="numberOfColors"></param>
		/// <returns></returns>
		public string ColorNamesGet(int numberOfColors)
		{
			string colorNames = "";
			if (numberOfColors >= 1)
			{
				colorNames = SSUtils.ColorNearestNamed(Color1);
			}
			if (numberOfColors >= 2)
			{
				colorNames = colorNames + ", " + SSUtils.ColorNearestNamed(Color2);
			}
			if (numberOfColors >= 3)
			{
				colorNames = colorNames + ", " + SSUtils.ColorNearestNamed(Color3);
			}
			return colorNames;
		}

		/// <summary>
		/// Returns a long string
		/// </summary>
		/// <returns></returns>
		public string DescriptionGet()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Tri-Colors Name: " + Name);
			sb.AppendLine("Color1: " + SSUtils.ColorNearestNamed(Color1));
			sb.AppendLine("Color2: " + SSUtils.ColorNearestNamed(Color2));
			sb.AppendLine("Color3: " + SSUtils.ColorNearestNamed(Color3));
			return sb.ToString();
		}
	}
}
