/*
 * Holds a text-screen theme. On the background side this is shape, fill, outline, scale, rotation,
 * margins and an optional size override; on the text side it is font, render attributes, outline,
 * background mask and drop shadow. The constructor numbers the default name from the shared
 * newItemCounter, assigns an Id2 and sets the starting colours and render styles for text and
 * background. Static helpers look themes up in a caller's list by Id2, treating 0 as no theme, and
 * collect their names. Clone copies a theme with its own render attributes, while DescriptionGet
 * and NameAutoGen turn the settings into text by indexing name tables with the stored integer
 * codes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using Sollemex.UtilsBase;
using Sollemex.Utils;

using System;


namespace Sollemex.UILib
{

    [Serializable]
    public class TextScreen3 : ICloneable, IIdentify
    {
        /// <summary>
        /// Codes stored in DropShadowType. Each value is also an index into DropShadowTypes, so 0
        /// prints "Single" and 1 prints "Solid".
        /// </summary>
        public const int DROPSHDW_SINGLE = 0;
        public const int DROPSHDW_SOLID = 1;

        /// <summary>
        /// Codes stored in BgndGeometry, in the same order as BgndGeometryTypes: 0 is Rectangle, 1
        /// is Rounded Rectangle, 2 is Ellipse.
        /// </summary>
        public const int BGNDGEOM_RECT = 0;
        public const int BGNDGEOM_ROUNDEDRECT = 1;
        public const int BGNDGEOM_ELLIPSE = 2;
        /// <summary>
        /// Static and shared by every instance. Each constructor call uses the current value and
        /// then increments it, so the first two themes created in a process are named Theme1 and
        /// Theme2. Clone does not run the constructor and leaves the counter unchanged.
        /// </summary>
        public static int newItemCounter = 1;
        public static string[] DropShadowTypes = new string[] { "Single", "Solid" };
        public static string[] BgndGeometryTypes = new string[] { "Rectangle", "Rounded Rectangle", "Ellipse" };
        /// <summary>
        /// Backing field for both Text and Name; ToString returns it as well.
        /// </summary>
        private string name = "Theme";

        public string Text
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Name of the Theme.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private int id2;

        public int Id2
        {
            get { return id2; }
            set { id2 = value; }
        }

        private int dropShadowType;

        public int DropShadowType
        {
            get { return dropShadowType; }
            set { dropShadowType = value; }
        }

        private bool useTextBgndMask;
        private bool useDropShadow;

        public bool UseDropShadow
        {
            get { return useDropShadow; }
            set { useDropShadow = value; }
        }

        private double dropShadowOpacity = 1.0;

        private int dropShdwOffset = 4;

        public int DropShdwOffset
        {
            get { return dropShdwOffset; }
            set { dropShdwOffset = value; }
        }

        /// <summary>
        /// Shadow direction stored as an index into SSUtils.AlignmentNames, which DescriptionGet
        /// reads.
        /// </summary>
        private int dropShdwAlign;

        public int DropShdwAlign
        {
            get { return dropShdwAlign; }
            set { dropShdwAlign = value; }
        }

        private Color dropShdwColor = Color.Black;

        public Color DropShdwColor
        {
            get { return dropShdwColor; }
            set { dropShdwColor = value; }
        }

        /// <summary>
        /// The constructor sets this to Arial 36 bold, but NameAutoGen still handles a null font.
        /// </summary>
        private System.Drawing.Font textFont;

        public System.Drawing.Font TextFont
        {
            get { return textFont; }
            set { textFont = value; }
        }

        public bool UseTextBgndMask
        {
            get { return useTextBgndMask; }
            set { useTextBgndMask = value; }
        }


        /// <summary>
        /// Size of the BgndSizeOverride image.
        /// </summary>
        private System.Drawing.Size bgndSizeOverride = new System.Drawing.Size(1920, 1080);

        private Color textBgndMaskColor = Color.Black;

        public Color TextBgndMaskColor
        {
            get { return textBgndMaskColor; }
            set { textBgndMaskColor = value; }
        }

        private double textOutlineOpacity = 1.0;
        /// <summary>
        /// Text outline is on by default, while the background outline, text background mask and
        /// drop shadow start off.
        /// </summary>
        private bool useTextOutline = true;
        private Color textOutlineColor = Color.Black;
        /// <summary>
        /// Default margin of 20 on every side, printed by DescriptionGet.
        /// </summary>
        private Padding margin = new Padding(20, 20, 20, 20);
        private Color bgndOutlineColor = Color.Black;

        private double textOutlineThickness = 1;
        private double bgndOutlineThickness = 2;
        private double bgndOutlineOpacity = 1;
        private bool bgndFill = true;
        private double bgndScale = 1.0;
        private int bgndGeometry;
        private bool useBgndSizeOverride;
        private bool useBgndOutline;
        private double bgndRotate;
        /// <summary>
        /// Separate RenderAttrs objects for background and text. Clone copies each one, so a cloned
        /// theme can change its colours without affecting the original.
        /// </summary>
        private RenderAttrs bgndRenderAttrs = new RenderAttrs();
        private RenderAttrs textRenderAttrs = new RenderAttrs();
        private double textBgndMaskOpacity = 1.0D;
        private Point textLines = new Point(1, 999);

        /// <summary>
        /// The Margin between the layout rectangle and the boundries in which to place text.
        /// </summary>
        public Padding Margin
        {
            get { return margin; }
            set { margin = value; }
        }

        public RenderAttrs BgndRenderAttrs
        {
            get { return bgndRenderAttrs; }
            set { bgndRenderAttrs = value; }
        }
        public RenderAttrs TextRenderAttrs
        {
            get { return textRenderAttrs; }
            set { textRenderAttrs = value; }
        }
        public double TextOutlineThickness
        {
            get { return textOutlineThickness; }
            set { textOutlineThickness = value; }
        }
        public Color TextOutlineColor
        {
            get { return textOutlineColor; }
            set { textOutlineColor = value; }
        }
        public bool UseTextOutline
        {
            get { return useTextOutline; }
            set { useTextOutline = value; }
        }
        public double DropShadowOpacity
        {
            get { return dropShadowOpacity; }
            set { dropShadowOpacity = value; }
        }
        public double TextBgndMaskOpacity
        {
            get { return textBgndMaskOpacity; }
            set { textBgndMaskOpacity = value; }
        }
        public double TextOutlineOpacity
        {
            get { return textOutlineOpacity; }
            set { textOutlineOpacity = value; }
        }
        public int BgndGeometry
        {
            get { return bgndGeometry; }
            set { bgndGeometry = value; }
        }
        public double BgndOutlineThickness
        {
            get { return bgndOutlineThickness; }
            set { bgndOutlineThickness = value; }
        }
        public Color BgndOutlineColor
        {
            get { return bgndOutlineColor; }
            set { bgndOutlineColor = value; }
        }
        public bool BgndFill
        {
            get { return bgndFill; }
            set { bgndFill = value; }
        }
        public double BgndOutlineOpacity
        {
            get { return bgndOutlineOpacity; }
            set { bgndOutlineOpacity = value; }
        }
        public double BgndRotate
        {
            get { return bgndRotate; }
            set { bgndRotate = value; }
        }
        public bool UseBgndOutline
        {
            get { return useBgndOutline; }
            set { useBgndOutline = value; }
        }
        public double BgndScale
        {
            get { return bgndScale; }
            set { bgndScale = value; }
        }
        public System.Drawing.Size BgndSizeOverride
        {
            get { return bgndSizeOverride; }
            set { bgndSizeOverride = value; }
        }
        public bool UseBgndSizeOverride
        {
            get { return useBgndSizeOverride; }
            set { useBgndSizeOverride = value; }
        }

        public TextScreen3()
        {
            Id2 = SSUtils.Id2RandomGet();

            // Post-increment: the current counter value goes into the name, then the counter
            // advances.
            name = "Theme"+(newItemCounter++);

            /* Text formatting */
            TriColors triColors = new TriColors
            {
                Color1 = Color.DodgerBlue,
                Color2 = Color.Red,
                Color3 = Color.ForestGreen
            };
            // Text starts with render style 0 and the background with style 2. NameAutoGen turns
            // the text style code into a name through UIUtils.RenderAttrsStyleNames, so the code
            // must be a valid index there.
            this.TextRenderAttrs.TriColorsObj = triColors;
            this.TextRenderAttrs.RenderStyle = 0;

            /* Background formatting */
            triColors = new TriColors
            {
                Color1 = Color.Aquamarine,
                Color2 = Color.LightBlue,
                Color3 = Color.Azure
            };
            this.BgndRenderAttrs.TriColorsObj = triColors;
            this.BgndRenderAttrs.RenderStyle = 2;
            // Stores the integer value of the WinForms ImageLayout.Center member.
            this.BgndRenderAttrs.ImageLayout = (int)ImageLayout.Center;

            this.textFont = new Font("Arial", 36F, FontStyle.Bold);

        }

        public static TextScreen3 FindById(int aId, List<TextScreen3> txtScrnList)
        {
            TextScreen3 retVal = null;

            // Id2 0 stands for no theme and returns null before any search, even if some theme in
            // the list holds 0.
            if (aId == 0)
                return retVal;

            // A null list gives null rather than throwing; otherwise the first theme with a
            // matching Id2 is returned.
            if (txtScrnList != null)
            {
                foreach (TextScreen3 tscrn in txtScrnList)
                {
                    if (tscrn.Id2 == aId)
                    {
                        retVal = tscrn;
                        break;
                    }
                }
            }

            return retVal;
        }

        public static int FindIndexById(int aId, List<TextScreen3> txtScrnList)
        {
            int retVal = -1;

            // Same rules as FindById, but the result is the position in the list, with -1 for Id2
            // 0, a null list or no match.
            if (aId == 0)
                return -1;

            if (txtScrnList != null)
            {
                int pos = 0;
                foreach (TextScreen3 tscrn in txtScrnList)
                {
                    if (tscrn.Id2 == aId)
                    {
                        retVal = pos;
                        break;
                    }
                    pos++;
                }
            }

            return retVal;
        }

        public static string FindNameById(int aId, List<TextScreen3> txtScrnList)
        {
            // Id2 0 maps to the default-theme label without a lookup.
            if (aId == 0)
                return "Default.";

            // This line reads Count before any null check, so unlike FindById the list must not be
            // null here; an empty list and an unknown Id2 both give the not-found text.
            if (txtScrnList.Count == 0)
                return themeNotFound;

            TextScreen3 ts3 = FindById(aId, txtScrnList);

            if (ts3 == null)
                return themeNotFound;

            return ts3.Name;

        }

        private const string themeNotFound = "Theme Id not found.";

        /// <summary>
        /// Returns one name per theme in list order, so index i of the result matches index i of
        /// the list; a null list throws.
        /// </summary>
        public static string[] NamesGet(List<TextScreen3> txtScrnList)
        {
            string[] theNames = new string[txtScrnList.Count];
            int count = 0;
            foreach (TextScreen3 ts3 in txtScrnList)
            {
                theNames[count] = ts3.Name;
                count++;
            }
            return theNames;
        }

        public object Clone()
        {

            // Both render attributes are cloned first and then swapped into the memberwise copy,
            // which would otherwise share them with this instance. TextFont is not replaced, so
            // the original and the copy keep the same Font object.
            RenderAttrs txtRndrAttrs = (RenderAttrs)this.TextRenderAttrs.Clone();
            RenderAttrs bkgndRndrAttrs = (RenderAttrs)this.BgndRenderAttrs.Clone();

            TextScreen3 txtScrn = (TextScreen3)MemberwiseClone();
            txtScrn.BgndRenderAttrs = bkgndRndrAttrs;
            txtScrn.TextRenderAttrs = txtRndrAttrs;

            // The copy keeps the original Name but gets a new Id2, so Id-based lookups can tell
            // the two apart.
            txtScrn.Id2 = SSUtils.Id2RandomGet();

            return txtScrn;
        }

        public override string ToString()
        {
            return this.name;
        }


        /// <summary>
        /// Produces a plain-text report with a background section and a text section. Each optional
        /// effect is either listed in full or replaced by a "Not applied." note.
        /// </summary>
        public string DescriptionGet()
        {

            StringBuilder txtScrnInfo = new StringBuilder();

            txtScrnInfo.AppendLine("Name: " + Name);
            txtScrnInfo.AppendLine("Id: " + id2);

            string fontAttrs = UIUtils.FontAttributesForPrint(textFont);

            txtScrnInfo.AppendLine("===== Screen Background =====");
            // bgndGeometry must be 0 to 2 to index BgndGeometryTypes; any other value throws.
            txtScrnInfo.AppendLine("Shape: " + TextScreen3.BgndGeometryTypes[bgndGeometry]);
            // The format "0.0" keeps one decimal place, so a rotation of 12.345 prints as 12.3.
            // Scale uses "0.00", so 1 prints as 1.00.
            txtScrnInfo.AppendLine("Rotate: " + string.Format("{0:0.0}", bgndRotate));
            txtScrnInfo.AppendLine("Scale: " + string.Format("{0:0.00}", bgndScale));
            txtScrnInfo.AppendLine("Apply Fill: " + bgndFill.ToString());
            txtScrnInfo.AppendLine("Margins: " + margin.ToString());
            txtScrnInfo.AppendLine("Apply Override Size: " + useBgndSizeOverride.ToString());
            txtScrnInfo.AppendLine("Override Size: " + bgndSizeOverride.ToString());
            txtScrnInfo.AppendLine(BgndRenderAttrs.DescriptionGet());

            if (useBgndOutline)
            {
                txtScrnInfo.AppendLine("----- Background Outline -----");
                txtScrnInfo.AppendLine("Apply Outline: " + useBgndOutline.ToString());
                txtScrnInfo.AppendLine("Color: " + SSUtils.ColorNearestNamed(bgndOutlineColor));
                txtScrnInfo.AppendLine("Opacity: " + string.Format("{0:0.00}", bgndOutlineOpacity));
                txtScrnInfo.AppendLine("Thickness: " + string.Format("{0:0.0}", bgndOutlineThickness));
            }
            else
            {
                txtScrnInfo.AppendLine("Background Outline: Not applied.");
            }

            txtScrnInfo.AppendLine("===== Text =====");

            txtScrnInfo.AppendLine("Font: " + fontAttrs);
            txtScrnInfo.AppendLine(TextRenderAttrs.DescriptionGet());

            if (useTextOutline)
            {
                txtScrnInfo.AppendLine("----- Text Outline -----");
                txtScrnInfo.AppendLine("Apply Outline: " + useTextOutline.ToString());
                txtScrnInfo.AppendLine("Color: " + SSUtils.ColorNearestNamed(textOutlineColor));
                txtScrnInfo.AppendLine("Opacity: " + string.Format("{0:0.00}", textOutlineOpacity));
                txtScrnInfo.AppendLine("Thickness: " + string.Format("{0:0.0}", textOutlineThickness));
            }
            else
            {
                // Disabled text effects get a blank line before their note, while the background
                // outline note above has none.
                txtScrnInfo.AppendLine("");
                txtScrnInfo.AppendLine("Text Outline: Not applied.");
            }

            if (useTextBgndMask)
            {
                txtScrnInfo.AppendLine("----- Text Background Mask -----");
                txtScrnInfo.AppendLine("Apply Mask: " + useTextBgndMask.ToString());
                txtScrnInfo.AppendLine("Color: " + SSUtils.ColorNearestNamed(textBgndMaskColor));
                txtScrnInfo.AppendLine("Opacity: " + string.Format("{0:0.00}", textBgndMaskOpacity));
            }
            else
            {
                txtScrnInfo.AppendLine("");
                txtScrnInfo.AppendLine("Text Background Mask: Not applied.");
            }

            if (useDropShadow)
            {
                txtScrnInfo.AppendLine("----- Drop Shadow -----");
                txtScrnInfo.AppendLine("Apply Drop Shadow: " + useDropShadow.ToString());
                txtScrnInfo.AppendLine("Color: " + SSUtils.ColorNearestNamed(dropShdwColor));
                txtScrnInfo.AppendLine("Opacity: " + string.Format("{0:0.00}", dropShadowOpacity));
                txtScrnInfo.AppendLine("Offset: " + dropShdwOffset.ToString());
                // dropShadowType must index DropShadowTypes, and dropShdwAlign must index
                // SSUtils.AlignmentNames.
                txtScrnInfo.AppendLine("Shadow Type: " + TextScreen3.DropShadowTypes[dropShadowType]);
                txtScrnInfo.AppendLine("Direction: " + SSUtils.AlignmentNames[dropShdwAlign]);
            }
            else
            {
                txtScrnInfo.AppendLine("");
                txtScrnInfo.AppendLine("Drop Shadow: Not applied.");
            }

            return txtScrnInfo.ToString();
        }

        /// <summary>
        /// Builds a label from the font description followed by ", Text: " and the name of the text
        /// render style. For example, with RenderStyle 0 and font description F, the result is F,
        /// then ", Text: ", then entry 0 of UIUtils.RenderAttrsStyleNames.
        /// </summary>
        public string NameAutoGen()
        {
            string generatedName = "";

            if (textFont != null)
            {
                generatedName = UIUtils.FontAttributesForPrint(textFont);
            }
            else
            {
                generatedName = "Default Font, Small";
            }

            string renderStyle = UIUtils.RenderAttrsStyleNames[TextRenderAttrs.RenderStyle];
            generatedName = generatedName + ", Text: " + renderStyle;

            return generatedName;
        }

        /// <summary>
        /// Passes the whole list to Identify.Id2GetUnique and returns its result.
        /// </summary>
        public static int IdGetUnique(List<TextScreen3> txtScrnList)
        {
            return Identify.Id2GetUnique(txtScrnList);
        }
    }

}
