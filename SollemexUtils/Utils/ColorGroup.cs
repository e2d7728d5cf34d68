/*
 * Holds a named fore/back color pair that can be applied to a WinForms control and named from its
 * nearest known colors. Clone gives a fully separate copy, because its members are a string and
 * two Color structs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Sollemex.UtilsBase;

namespace Sollemex.Utils
{
	/// <summary>A named pair of colors: Color1 is the fore color, Color2 the back color.</summary>
	[Serializable]
	public class ColorGroup : ICloneable
	{
		private string name = "";
		private Color color1 = SystemColors.ControlText;
		private Color color2 = SystemColors.Control;

		public string Name { get { return name; } set { name = value; } }
		public Color Color1 { get { return color1; } set { color1 = value; } }
		public Color Color2 { get { return color2; } set { color2 = value; } }

		public object Clone()
		{
			return this.MemberwiseClone();
		}

		public string NameAutoGen()
		{
			// Sets and returns the name as "<fore> on <back>", using the nearest opaque named
			// color for each part. For example, pure red on white gives "Red on White".
			name = SSUtils.ColorNearestNamed(color1) + " on " + SSUtils.ColorNearestNamed(color2);
			return name;
		}

		public void SetControlColors(Control control)
		{
			control.ForeColor = color1;
			control.BackColor = color2;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
