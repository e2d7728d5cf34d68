/*
 * Holds the drawing settings for one marquee text line: font, alignment, background rendering,
 * three optional effects (outline, text background mask and drop shadow) and settings for an
 * adjacent image. Each effect has its own Apply flag, which is false by default. Clone returns a
 * copy with its own RenderAttrs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sollemex.UILib
{
	/// <summary>
	/// The style of one text line of a Marquee2Style.
	/// </summary>
	[Serializable]
	public class Marquee2LineStyle : ICloneable
	{
		/// <summary>
		/// Defaults to the Windows Forms default font. Clone copies only the reference, so a clone
		/// and its original share the same Font instance.
		/// </summary>
		private Font font = Control.DefaultFont;
		private int horizontalAlignment;
		/// <summary>
		/// This is the only field that Clone copies deeply, so each cloned line owns its own
		/// RenderAttrs.
		/// </summary>
		private RenderAttrs lineRenderAttrs = new RenderAttrs();

		private bool outlineApply;
		/// <summary>
		/// The effect colours default to black and the effect opacities to 1.0.
		/// </summary>
		private Color outlineColor = Color.Black;
		private double outlineOpacity = 1.0;
		private double outlineThickness = 1.0;

		private bool textBgndMaskApply;
		private Color textBgndMaskColor = Color.Black;
		private double textBgndMaskOpacity = 1.0;

		private bool dropShadowApply;
		private Color dropShadowColor = Color.Black;
		private double dropShadowOpacity = 1.0;
		/// <summary>
		/// The drop shadow defaults to a direction of 315, with a blur radius and an offset of 5
		/// each.
		/// </summary>
		private double dropShadowDirection = 315;
		private double dropShadowBlurRadius = 5;
		private double dropShadowOffset = 5;

		private int adjImageAlign;
		private double adjImageOpacity = 1.0;
		private Padding adjImageMargin = new Padding(0);

		public Font Font { get { return font; } set { font = value; } }
		public int HorizontalAlignment { get { return horizontalAlignment; } set { horizontalAlignment = value; } }
		public RenderAttrs LineRenderAttrs { get { return lineRenderAttrs; } set { lineRenderAttrs = value; } }

		public bool OutlineApply { get { return outlineApply; } set { outlineApply = value; } }
		public Color OutlineColor { get { return outlineColor; } set { outlineColor = value; } }
		public double OutlineOpacity { get { return outlineOpacity; } set { outlineOpacity = value; } }
		public double OutlineThickness { get { return outlineThickness; } set { outlineThickness = value; } }

		public bool TextBgndMaskApply { get { return textBgndMaskApply; } set { textBgndMaskApply = value; } }
		public Color TextBgndMaskColor { get { return textBgndMaskColor; } set { textBgndMaskColor = value; } }
		public double TextBgndMaskOpacity { get { return textBgndMaskOpacity; } set { textBgndMaskOpacity = value; } }

		public bool DropShadowApply { get { return dropShadowApply; } set { dropShadowApply = value; } }
		public Color DropShadowColor { get { return dropShadowColor; } set { dropShadowColor = value; } }
		public double DropShadowOpacity { get { return dropShadowOpacity; } set { dropShadowOpacity = value; } }
		public double DropShadowDirection { get { return dropShadowDirection; } set { dropShadowDirection = value; } }
		public double DropShadowBlurRadius { get { return dropShadowBlurRadius; } set { dropShadowBlurRadius = value; } }
		public double DropShadowOffset { get { return dropShadowOffset; } set { dropShadowOffset = value; } }

		public int AdjImageAlign { get { return adjImageAlign; } set { adjImageAlign = value; } }
		public double AdjImageOpacity { get { return adjImageOpacity; } set { adjImageOpacity = value; } }
		public Padding AdjImageMargin { get { return adjImageMargin; } set { adjImageMargin = value; } }

		/// <summary>
		/// MemberwiseClone copies the value fields and shares the references. LineRenderAttrs is
		/// then replaced by a clone of its own, so edits to the copy's render attributes do not
		/// reach the original.
		/// </summary>
		public object Clone()
		{
			Marquee2LineStyle cloned = (Marquee2LineStyle)MemberwiseClone();
			cloned.LineRenderAttrs = (RenderAttrs)lineRenderAttrs.Clone();
			return cloned;
		}
	}
}
