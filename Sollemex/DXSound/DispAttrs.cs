using System;
using System.Drawing;
using System.Windows.Forms;
using Sollemex.Utils;

namespace Sollemex.DXSound
{
	/// <summary>
	/// How one element of a PlayList's player is shown: its text, images (file paths), colours,
	/// size, font and anchoring.
	/// </summary>
	[Serializable]
	public class DispAttrs
	{
		private string name = "";
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		private string text = "";
		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		private string backgroundImage = "";
		public string BackgroundImage
		{
			get { return backgroundImage; }
			set { backgroundImage = value; }
		}

		private string image = "";
		public string Image
		{
			get { return image; }
			set { image = value; }
		}

		private ColorGroup colors = new ColorGroup();
		public ColorGroup Colors
		{
			get { return colors; }
			set { colors = value; }
		}

		private Size size = new Size(0, 0);
		public Size Size
		{
			get { return size; }
			set { size = value; }
		}

		private Font font = null;
		public Font Font
		{
			get { return font; }
			set { font = value; }
		}

		private AnchorStyles anchorStyle = AnchorStyles.None;
		public AnchorStyles AnchorStyle
		{
			get { return anchorStyle; }
			set { anchorStyle = value; }
		}

		private bool transparentBack = false;
		public bool TransparentBack
		{
			get { return transparentBack; }
			set { transparentBack = value; }
		}

		/// <summary>
		/// The copy has its own colours; the font is immutable and shared.
		/// </summary>
		public object Clone()
		{
			DispAttrs attrs = (DispAttrs)this.MemberwiseClone();
			if (colors != null)
				attrs.colors = (ColorGroup)colors.Clone();
			return attrs;
		}
	}
}
