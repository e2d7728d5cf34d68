/*
 * Describes the look and placement of a marquee: a box with its own render attributes and optional
 * border, positioned either by docking or by an alignment plus an absolute point, holding one
 * Marquee2LineStyle per text line. The constructor gives each new style an Id2, a generated name
 * and exactly one default line. DefaultStyle and DefaultStyleAdjustForSubtitles then edit that
 * line through index 0. Static lookups find a style in a caller's list by Id2. Clone copies a
 * style together with its line styles and box attributes under a new Id2, and SummaryGet turns a
 * style into readable multi-section text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Sollemex.UtilsBase;
using Sollemex.Utils;

namespace Sollemex.UILib
{

	[Serializable]
	public class Marquee2Style : ICloneable, ITextString, IIdentify
	{

		/// <summary>
		/// Integer codes for a plain rectangular border and a rounded-rectangle border.
		/// </summary>
		public const int BORDERSTYLE_RECT = 0;
		public const int BORDERSTYLE_RECTROUNDED = 1;
        /// <summary>
        /// Backing field shared by Text and Name, so setting either one changes both; the
        /// constructor replaces the empty default with a generated name.
        /// </summary>
        private string name = "";

        public string Text
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Name of the Style.
        /// </summary>
        public string Name
		{
			get { return name; }
			set { name = value; }
		}

		private int id2;

		/// <summary>
		/// Id of the style.
		/// </summary>
		public int Id2
		{
			get { return id2; }
			set { id2 = value; }
		}


		/// <summary>
		/// Number of text lines the Marquee has.
		/// </summary>
		public int NumberOfLines
		{
			// Derived from LineStyles, so it follows every insert or removal; it is 1 right after
			// construction because the constructor adds one line.
			get { return LineStyles.Count; }

		}

		private Color borderColor = Color.White;

		public Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; }
		}
		private double cornerRadius;

		public double CornerRadius
		{
			get { return cornerRadius; }
			set { cornerRadius = value; }
		}

		/// <summary>
		/// Border settings are printed by SummaryGet only when BorderApply is true.
		/// </summary>
		private double borderOpacity = 1.0;

		public double BorderOpacity
		{
			get { return borderOpacity; }
			set { borderOpacity = value; }
		}
		private bool borderApply;

		public bool BorderApply
		{
			get { return borderApply; }
			set { borderApply = value; }
		}

		private bool boxApplyFill;

		public bool BoxApplyFill
		{
			get { return boxApplyFill; }
			set { boxApplyFill = value; }
		}

		private bool dock = true;

		public bool Dock
		{
			get { return dock; }
			set { dock = value; }
		}

		/// <summary>
		/// Docking is on by default at location 3. SummaryGet uses DockLocation as an index into
		/// SSUtils.DockNames, so it must stay a valid index into that table.
		/// </summary>
		private int dockLocation = 3;

		public int DockLocation
		{
			get { return dockLocation; }
			set { dockLocation = value; }
		}

		/// <summary>
		/// Used for positioning when Dock is false; SummaryGet indexes SSUtils.AlignmentNames with
		/// it, so it must be a valid index there.
		/// </summary>
		private int alignment;

		public int Alignment
		{
			get { return alignment; }
			set { alignment = value; }
		}

        private Point locationXY;

		/// <summary>
		/// Absolute X,Y location at which to place the marquee.
		/// </summary>
		public Point LocationXY
		{
			get { return locationXY; }
			set { locationXY = value; }
		}

		/// <summary>
		/// Public field holding one entry per marquee line in display order. Clone replaces it with
		/// a list of cloned entries, so a copy never shares this list or its items.
		/// </summary>
		public List<Marquee2LineStyle> LineStyles = new List<Marquee2LineStyle>();

		/// <summary>
		/// Box-level render attributes. The constructor sets its PaddingRA to 1 on every side, and
		/// SummaryGet reports that padding as the border thickness.
		/// </summary>
		private RenderAttrs boxRenderAttrs = new RenderAttrs();

		public RenderAttrs BoxRenderAttrs
		{
			get { return boxRenderAttrs; }
			set { boxRenderAttrs = value; }
		}


		public Marquee2Style()
		{
			// Every instance takes its Id2 from SSUtils.Id2RandomGet; FindStyleById2 and
			// FindStyleIndexById2 match on this value.
			Id2 = SSUtils.Id2RandomGet();

			string newName = SSUtils.GetStandardStringIdShort();
			name = "Marquee Style-" + newName;

			// Field initializers have already run at this point, so LineStyles exists and is
			// empty. The Count check below therefore adds the single default line that every new
			// style starts with.
			if (LineStyles == null)
			{
				LineStyles = new List<Marquee2LineStyle>();
			}
			if (LineStyles.Count == 0)
			{
				Marquee2LineStyle marqueeLineStyle = new Marquee2LineStyle();
				LineStyles.Add(marqueeLineStyle);
			}

			boxRenderAttrs.PaddingRA = new Padding(1);

		}

		public static Marquee2Style DefaultStyle()
		{
			Marquee2Style defaultMarqStyle = new Marquee2Style();
			// Index 0 exists because the constructor always adds one line.
			Marquee2LineStyle defaultLineStyle = defaultMarqStyle.LineStyles[0];

			defaultMarqStyle.Name = "Default Style";
			defaultMarqStyle.Dock = true;
			defaultMarqStyle.DockLocation = 3;
			defaultLineStyle.LineRenderAttrs.TriColorsObj.Color1 = Color.White;
			defaultLineStyle.DropShadowApply = true;
			defaultLineStyle.DropShadowColor = Color.Black;
			defaultLineStyle.DropShadowOpacity = 0.5;
			defaultLineStyle.TextBgndMaskApply = true;
			defaultLineStyle.TextBgndMaskColor = Color.Black;
			defaultLineStyle.TextBgndMaskOpacity = 0.2D;
			defaultLineStyle.AdjImageMargin = new Padding(10, 0, 10, 0);

			return defaultMarqStyle;
		}

		public static void DefaultStyleAdjustForSubtitles(Marquee2Style aMarquee2Style)
		{
			aMarquee2Style.Name = "Subtitles Style";
			aMarquee2Style.LineStyles[0].Font = new Font(SystemFonts.DefaultFont.FontFamily, 36);
			aMarquee2Style.LineStyles[0].TextBgndMaskOpacity = 0.5D;
			aMarquee2Style.LineStyles[0].LineRenderAttrs.PaddingRA = new Padding(10, 0, 10, 0);

			// Switches from docking to alignment-based positioning, so SummaryGet then prints
			// Alignment and LocationXY instead of the dock entries.
			aMarquee2Style.Dock = false;
			aMarquee2Style.Alignment = 7;
		}

		/// <summary>
		/// Returns the first style whose Id2 matches, or null when the index lookup gives -1.
		/// </summary>
		public static Marquee2Style FindStyleById2(int styleId2, List<Marquee2Style> marquee2StylesList)
		{
			Marquee2Style retVal = null;

			int styleIndex = FindStyleIndexById2(styleId2, marquee2StylesList);

			if (styleIndex != -1)
			{
				retVal = marquee2StylesList[styleIndex];
			}

			return retVal;
		}

		/// <summary>
		/// Linear scan in list order that stops at the first match, so with duplicate Id2 values
		/// the earliest one wins. It returns -1 when nothing matches, and a null list throws
		/// NullReferenceException from the foreach.
		/// </summary>
		public static int FindStyleIndexById2(int styleId2, List<Marquee2Style> marquee2StylesList)
		{
			int retVal = -1;

			int curIndex = 0;
			foreach (Marquee2Style marquee2Style in marquee2StylesList)
			{
				if (marquee2Style.Id2 == styleId2)
				{
					retVal = curIndex;
					break;
				}
				curIndex++;
			}

			return retVal;
		}

        /// <summary>
        /// Insert a line at a given location.
        /// If atIndex is -1, insert at end of list.
        /// </summary>
        /// <param name="atIndex"></param>
        /// <param name="aLineStyleAttrs"></param>
        /// <returns></returns>
        public Marquee2LineStyle InsertALine(int atIndex, Marquee2LineStyle aLineStyleAttrs)
        {
            // -1 appends. Any other value goes to List.Insert, which throws
            // ArgumentOutOfRangeException unless it lies between 0 and Count inclusive. The same
            // object that was passed in is returned, not a copy.
            if (atIndex == -1)
                LineStyles.Add(aLineStyleAttrs);
            else
                LineStyles.Insert(atIndex, aLineStyleAttrs);
            return aLineStyleAttrs;
        }

		public object Clone()
		{
			// MemberwiseClone copies the value fields and keeps the same Name, but it would leave
			// BoxRenderAttrs and LineStyles shared with this instance. The following steps replace
			// both references and give the copy its own Id2.
			Marquee2Style cloned = (Marquee2Style)MemberwiseClone();
			cloned.Id2 = SSUtils.Id2RandomGet();

			cloned.BoxRenderAttrs = (RenderAttrs)BoxRenderAttrs.Clone();

			List<Marquee2LineStyle> newMQLineStyles = new List<Marquee2LineStyle>();
			foreach (Marquee2LineStyle lineStyle in LineStyles)
			{
				Marquee2LineStyle newLineStyle = (Marquee2LineStyle)lineStyle.Clone();
				newMQLineStyles.Add(newLineStyle);
			}

			cloned.LineStyles = newMQLineStyles;

			return cloned;
		}

		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Builds the report in a fixed order: style, positioning, optional border, box attributes,
		/// then one section per line. Name arrays are indexed by the stored integer codes, so an
		/// out-of-range code throws instead of printing.
		/// </summary>
		public static StringBuilder SummaryGet(Marquee2Style aMarqueeStyle)
		{
			string aHeading = "";

			StringBuilder marqueeStyleInfo = new StringBuilder();

            aHeading = SSUtils.SectionHeading("Marquee Style");
			marqueeStyleInfo.AppendLine(aHeading);
			marqueeStyleInfo.AppendLine("Name: " + aMarqueeStyle.Name);
			marqueeStyleInfo.AppendLine("Id: " + aMarqueeStyle.Id2);

			aHeading = SSUtils.SectionHeading("Marquee Positioning");
			marqueeStyleInfo.AppendLine(aHeading);
			// Only the positioning branch that matches Dock is printed, so a docked style never
			// shows LocationXY.
			if (aMarqueeStyle.Dock)
			{
				marqueeStyleInfo.AppendLine("Dock: " + aMarqueeStyle.Dock.ToString());
				marqueeStyleInfo.AppendLine("Dock to: " + SSUtils.DockNames[aMarqueeStyle.DockLocation]);
			}
			else
			{
				marqueeStyleInfo.AppendLine("Alignment to: " + SSUtils.AlignmentNames[aMarqueeStyle.Alignment]);
				marqueeStyleInfo.AppendLine("Location(X,Y): " + aMarqueeStyle.LocationXY.ToString());
			}


			if (aMarqueeStyle.BorderApply)
			{

                aHeading = SSUtils.SectionHeading("Border");
				marqueeStyleInfo.AppendLine(aHeading);
				marqueeStyleInfo.AppendLine("Apply Border: " + aMarqueeStyle.BorderApply.ToString());
				marqueeStyleInfo.AppendLine("Border Color: " + SSUtils.ColorNearestNamed(aMarqueeStyle.BorderColor));
				marqueeStyleInfo.AppendLine("Opacity: " + aMarqueeStyle.BorderOpacity);
				marqueeStyleInfo.AppendLine("Corner Radius: " + aMarqueeStyle.CornerRadius);
				marqueeStyleInfo.AppendLine("Thickness: " + aMarqueeStyle.BoxRenderAttrs.PaddingRA);
			}

			aHeading = SSUtils.SectionHeading("Box Render Attributes");
			marqueeStyleInfo.AppendLine(aHeading);
			marqueeStyleInfo.AppendLine("Apply Box Fill: " + aMarqueeStyle.BoxApplyFill.ToString());
			marqueeStyleInfo.AppendLine(aMarqueeStyle.BoxRenderAttrs.DescriptionGet());

			aHeading = SSUtils.SectionHeading("Line Text Content Attributes");
			marqueeStyleInfo.AppendLine(aHeading);

			string lineHeading = "";
			string elementHeading = "";

			int lineCount = 0;
			foreach (Marquee2LineStyle lineStyle in aMarqueeStyle.LineStyles)
			{
				// Headings count from 1, so the entry at index 0 prints as Line Style 1.
				lineHeading = "Line Style " + (lineCount + 1).ToString();
				lineHeading = SSUtils.SectionHeading(lineHeading);
				marqueeStyleInfo.AppendLine(lineHeading);

				string marqueeFontAttrs = UIUtils.FontAttributesForPrint(lineStyle.Font);

				marqueeStyleInfo.AppendLine("Font: " + marqueeFontAttrs);
				marqueeStyleInfo.AppendLine("Content Horizontal Alignment: " + SSUtils.HorzAlignmentNames[lineStyle.HorizontalAlignment]);


				marqueeStyleInfo.AppendLine(lineStyle.LineRenderAttrs.DescriptionGet());

				// The outline, background mask and drop shadow subsections each appear only when
				// their apply flag is set.
				if (lineStyle.OutlineApply)
				{
					elementHeading = SSUtils.SubSectionHead("Text Outline");
					marqueeStyleInfo.AppendLine(elementHeading);
					marqueeStyleInfo.AppendLine("Apply Text Outline: " + lineStyle.OutlineApply.ToString());
					marqueeStyleInfo.AppendLine("Outline Color: " + SSUtils.ColorNearestNamed(lineStyle.OutlineColor));
					marqueeStyleInfo.AppendLine("Opacity: " + lineStyle.OutlineOpacity);
					marqueeStyleInfo.AppendLine("Thickness: " + lineStyle.OutlineThickness);
				}

				if (lineStyle.TextBgndMaskApply)
				{

					elementHeading = SSUtils.SubSectionHead("Text Background Mask");
					marqueeStyleInfo.AppendLine(elementHeading);
					marqueeStyleInfo.AppendLine("Apply Text Background Mask: " + lineStyle.TextBgndMaskApply.ToString());
					marqueeStyleInfo.AppendLine("Outline Color: " + SSUtils.ColorNearestNamed(lineStyle.TextBgndMaskColor));
					marqueeStyleInfo.AppendLine("Opacity: " + lineStyle.TextBgndMaskOpacity);
				}

				if (lineStyle.DropShadowApply)
				{
					elementHeading = SSUtils.SubSectionHead("Drop Shadow");
					marqueeStyleInfo.AppendLine(elementHeading);
					marqueeStyleInfo.AppendLine("Apply Text  Drop Shadow: " + lineStyle.DropShadowApply.ToString());
					marqueeStyleInfo.AppendLine("Outline Color: " + SSUtils.ColorNearestNamed(lineStyle.DropShadowColor));
					marqueeStyleInfo.AppendLine("Opacity: " + lineStyle.DropShadowOpacity);
					marqueeStyleInfo.AppendLine("Shadow Direction: " + lineStyle.DropShadowDirection);
					marqueeStyleInfo.AppendLine("Blur Radius: " + lineStyle.DropShadowBlurRadius);
					marqueeStyleInfo.AppendLine("Shadow Offset: " + lineStyle.DropShadowOffset);
				}

				// The adjacent-image subsection is printed for every line, whatever the flags are;
				// AdjImageAlign must be a valid index into SSUtils.AlignLeftRightNames.
				elementHeading = SSUtils.SubSectionHead("Adjacent Image");
				marqueeStyleInfo.AppendLine(elementHeading);
				marqueeStyleInfo.AppendLine("Alignment: " + SSUtils.AlignLeftRightNames[lineStyle.AdjImageAlign]);
				marqueeStyleInfo.AppendLine("Opacity: " + lineStyle.AdjImageOpacity);
				marqueeStyleInfo.AppendLine("Margin: " + lineStyle.AdjImageMargin);
				lineCount++;
			}

			return marqueeStyleInfo;
		}

	}

}
