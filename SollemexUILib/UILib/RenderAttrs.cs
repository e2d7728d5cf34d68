/*
 * Holds how a surface is rendered and can describe that as text. Clone copies deeply down to the
 * TriColors, and DescriptionGet turns the two integer codes into names.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Sollemex.UILib
{
	/// <summary>
	/// How a surface is rendered: the style (an index into UIUtils.RenderAttrsStyleNames), its
	/// three colours, the image layout (an ImageLayout value) and the padding.
	/// </summary>
	[Serializable]
	public class RenderAttrs : ICloneable
	{
		private TriColors triColorsObj = new TriColors();
		private int renderStyle;
		/// <summary>
		/// Holds the integer value of System.Windows.Forms.ImageLayout and is Stretch by default.
		/// DescriptionGet casts it back to print the name.
		/// </summary>
		private int imageLayout = (int)System.Windows.Forms.ImageLayout.Stretch;
		private Padding paddingRA = new Padding(0);

		public TriColors TriColorsObj
		{
			get { return triColorsObj; }
			set { triColorsObj = value; }
		}

		public int RenderStyle
		{
			get { return renderStyle; }
			set { renderStyle = value; }
		}

		public int ImageLayout
		{
			get { return imageLayout; }
			set { imageLayout = value; }
		}

		public Padding PaddingRA
		{
			get { return paddingRA; }
			set { paddingRA = value; }
		}

		public object Clone()
		{
			RenderAttrs cloned = (RenderAttrs)MemberwiseClone();
			// MemberwiseClone would share TriColors, so the clone gets its own copy.
			cloned.TriColorsObj = (TriColors)triColorsObj.Clone();
			return cloned;
		}

		public string DescriptionGet()
		{
			StringBuilder sb = new StringBuilder();
			// renderStyle indexes the four names in UIUtils.RenderAttrsStyleNames, so it must lie
			// between 0 and 3.
			sb.AppendLine("Render Style: " + UIUtils.RenderAttrsStyleNames[renderStyle]);
			sb.AppendLine("Image Layout: " + ((System.Windows.Forms.ImageLayout)imageLayout).ToString());
			sb.AppendLine("Padding: " + paddingRA.ToString());
			sb.Append(triColorsObj.DescriptionGet());
			return sb.ToString();
		}
	}
}
