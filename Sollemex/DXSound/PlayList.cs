/*
 * Defines the serializable data behind a cue player. A PlayList holds layout and display settings
 * plus a list of PlayerCtrl buttons, and each button points by Id and ItemType at a sound item or
 * a script of a SoundList. PlayList tracks edits through IsModified, which most property setters
 * raise, and static helpers check or reset that flag across a list of playlists. DurationCalc and
 * GetSummary look up the buttons' targets in a SoundList to total their durations or describe
 * their actions. Clone on both classes copies the nested attribute objects rather than sharing
 * them.
 */
namespace Sollemex.DXSound
{
    using Sollemex.DXSoundBase;
    using Sollemex.UILib;
    using Sollemex.UtilsBase;
    using Sollemex.Utils;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Text;

    #region PlayerCtrl

    /// <summary>
    /// One cue button: its display attributes, plus ItemType and Id naming the target it plays or
    /// runs.
    /// </summary>
    [Serializable()]
    public class PlayerCtrl : ICloneable, IIdentify
    {
        public DispAttrs buttonAttrs = new DispAttrs();
        int itemType;
        int id;
        int id2;
        int cmdType;
        /// <summary>
        /// Shared by all buttons and read only through NewCounter to number the default button
        /// names.
        /// </summary>
        static int newCounter;

        public PlayerCtrl()
        {
            // Each construction reads NewCounter once, so buttons are named Button1, Button2 and
            // so on in the order they are made. This sets buttonAttrs.Name, while Text and Name
            // below both map to buttonAttrs.Text.
            buttonAttrs.Name = "Button" + NewCounter;
            Id2 = SSUtils.Id2RandomGet();
        }

        /// <summary>
        /// The getter increments before returning, so a read after setting 5 returns 6, and every
        /// read has that side effect.
        /// </summary>
        public static int NewCounter
        {
            set
            {
                newCounter = value;
            }
            get
            {
                newCounter++;
                return newCounter;
            }
        }

        public int ItemType
        {
            set
            {
                itemType = value;
            }
            get
            {
                return itemType;
            }
        }

        public int Id
        {
            set
            {
                id = value;
            }
            get
            {
                return id;
            }
        }

        public int Id2
        {
            set
            {
                id2 = value;
            }
            get
            {
                return id2;
            }
        }

        public string Text
        {
            set
            {
                Name = value;
            }
            get
            {
                return Name;
            }
        }

        public string Name
        {
            set
            {
                buttonAttrs.Text = value;
            }
            get
            {
                return buttonAttrs.Text;
            }
        }

        /// <summary>
        /// Copies the fields, then gives the copy its own buttonAttrs so that display edits don't
        /// reach the source; Id and Id2 are copied unchanged, unlike in PlayList.Clone.
        /// </summary>
        public Object Clone()
        {
            PlayerCtrl workObj = (PlayerCtrl)this.MemberwiseClone();
            DispAttrs attrs = (DispAttrs)buttonAttrs.Clone();
            workObj.buttonAttrs = attrs;
            return workObj;
        }

        public override string ToString()
        {
            return buttonAttrs.Text;
        }

        /// <summary>
        /// Passes the object's runtime type and the object itself to SSUtils and returns the
        /// resulting text unchanged.
        /// </summary>
        public static string GetDescription(PlayerCtrl aTypeObj, int numberOfTabs)
        {
            StringBuilder sbProps = SSUtils.GetPropertyNamesValuesFromObject(aTypeObj.GetType(), aTypeObj, numberOfTabs);
            return sbProps.ToString();
        }

        /// <summary>
        /// Describes the button's target using SoundDXManager.CurrSoundList. TYPE_RUNSCRIPT looks
        /// up a script and any other ItemType looks up a sound item. A missing target still yields
        /// text, with its id, for example Play (Target SoundItem not found. Id=7).
        /// </summary>
        public string ActionGet()
        {
            string retVal = "";
            string targetName = "";
            if (itemType == SoundItem.TYPE_RUNSCRIPT)
            {
                AutoScript audioObj = SoundDXManager.CurrSoundList.ScriptFindById(id);
                if (audioObj != null)
                {
                    targetName = audioObj.Name;
                }
                else
                {
                    targetName = "Target Script not found. Id=" + id.ToString();
                }
                retVal = "Run Script (" + targetName + ")";

            }
            else
            {
                SoundItem audioObj = SoundDXManager.CurrSoundList.SoundItemFindById(id);
                if (audioObj != null)
                {
                    targetName = audioObj.Name;
                }
                else
                {
                    targetName = "Target SoundItem not found. Id=" + id.ToString();
                }
                retVal = "Play (" + targetName + ")";
            }
            return retVal;
        }


    }

    #endregion PlayerCtrl

    #region PlayListExportData

    /// <summary>
    /// Bundles a playlist with a list of file names; FileNames starts as an empty array rather than
    /// null.
    /// </summary>
    [Serializable()]
    public class PlayListExportData
    {
        public PlayList PlayListObj;
        public string[] FileNames = new string[0];

    }

    #endregion PlayListExportData


    #region PlayList

    /// <summary>
    /// One player page: ordered cue buttons, display attribute groups and layout settings, with
    /// IsModified tracking unsaved edits.
    /// </summary>
    [Serializable()]
    public class PlayList : ICloneable, IIdentify
    {
        /// <summary>
        /// These static defaults are shared by every playlist. The constructor copies the color
        /// theme into each attribute group but assigns FontDefault by reference, and fontDefault
        /// stays null until it is set.
        /// </summary>
        static ColorGroup colorThemeDefault = new ColorGroup();
        static Font fontDefault;
        [NonSerialized]
        static string nameDefault = "PlayList";
        string name = "";
        int id2;
        /// <summary>
        /// Starts true, but the constructor ends by setting it false, so a new playlist counts as
        /// unmodified; most property setters raise it, even when the value is unchanged.
        /// </summary>
        bool isModified = true;

        public List<PlayerCtrl> playerCtrls = new List<PlayerCtrl>();
        TimeSpan duration;

        public DispAttrs titleTextAttrs = new DispAttrs();
        public DispAttrs descriptionAttrs = new DispAttrs();
        public DispAttrs buttonAttrs = new DispAttrs();
        public DispAttrs marqueeAttrs = new DispAttrs();
        public DispAttrs playListAttrs = new DispAttrs();

        /// <summary>
        /// May be null: Clone copies it only when it is present, and InitNullValues leaves it as it
        /// is.
        /// </summary>
        public List<Sollemex.Utils.CommandKey> specialCmdKeysList;
        bool useDefaultPlayerBackImage = true;
        bool showPlayerBackImage;
        bool useDefaultMarqueeImage = true;
        bool showButtonBackImage = true;
        PlayerButtonSizeMode buttonSizeMode;
        bool showMarqueeImage = true;
        bool showTitle = true;
        bool showDescription = true;
        PlayerColumnWidthMode columnWidthMode;
        PlayerRowHeightMode rowHeightMode= PlayerRowHeightMode.Size_to_Number_of_Rows;
        Size tableCellSize = new Size(64, 32);
        TableLayoutPanelCellBorderStyle tableCellBorderStyle;
        /// <summary>
        /// A new playlist defaults to a 3 by 3 grid of buttons with 64 by 32 cells, and rows sized
        /// to the number of rows.
        /// </summary>
        int rowsOfButtons = 3;
        int columnsOfButtons = 3;
        ColorGroup buttonSelectedColorDefault = new ColorGroup();
        PlayerSelectedButtonHighlight selectedButtonHighlight= PlayerSelectedButtonHighlight.Reverse_Video;
        PlayerButtonDisplayStyle buttonDisplayStyle = PlayerButtonDisplayStyle.Text_Only;

        public PlayList()
        {
            id2 = SSUtils.Id2RandomGet();
            playListAttrs.Name = "Player Background Attributes";
            playListAttrs.BackgroundImage = "";
            // Each group gets its own clone of the theme, so changing one group's colors changes
            // neither the other groups nor the static default.
            playListAttrs.Colors = (ColorGroup)ColorThemeDefault.Clone();

            buttonAttrs.Name = "Cue Button Attributes";
            buttonAttrs.Size = new Size(64, 32);
            buttonAttrs.Colors = (ColorGroup)ColorThemeDefault.Clone();
            buttonAttrs.Font = FontDefault;

            titleTextAttrs.Name = "Title Text Attributes";
            titleTextAttrs.Text = "Title Text";
            titleTextAttrs.AnchorStyle = AnchorStyles.None;
            titleTextAttrs.TransparentBack = true;
            titleTextAttrs.Colors = (ColorGroup)ColorThemeDefault.Clone();
            titleTextAttrs.Font = FontDefault;

            descriptionAttrs.Name = "Description Text Attributes";
            descriptionAttrs.Text = "Description Text";
            descriptionAttrs.TransparentBack = true;
            descriptionAttrs.Colors = (ColorGroup)ColorThemeDefault.Clone();
            descriptionAttrs.Font = FontDefault;

            marqueeAttrs.Name = "Marquee Image Attributes";
            marqueeAttrs.Image = "";
            marqueeAttrs.TransparentBack = true;
            marqueeAttrs.Colors = (ColorGroup)ColorThemeDefault.Clone();
            marqueeAttrs.Font = FontDefault;

            IsModified = false;
        }

        static string defaultPlaybackBackImage = "";
        static string defaultMarqueeImage = "";
        static string defaultPlayerBackImage = "";
        static string defaultButtonBackImage = "";

        /// <summary>
        /// An empty backing value falls back to Image\DefaultPlaybackBackImage.png under the
        /// startup folder. Unlike the three properties below, this one compares only against an
        /// empty string, so a null value is returned as null.
        /// </summary>
        public static string DefaultPlaybackBackImage
        {
            get
            {
                String retVal = defaultPlaybackBackImage;
                if (retVal == "")
                {
                    retVal = System.Windows.Forms.Application.StartupPath + @"\Image\DefaultPlaybackBackImage.png";
                }
                return retVal;
            }
            set
            {
                defaultPlaybackBackImage = value;
            }
        }

        public static string DefaultMarqueeImage
        {
            get
            {
                String retVal = defaultMarqueeImage;
                if (String.IsNullOrEmpty(retVal))
                {
                    retVal = System.Windows.Forms.Application.StartupPath + @"\Image\DefaultMarqueeImage.png";
                }
                return retVal;
            }
            set
            {
                defaultMarqueeImage = value;
            }
        }

        public static string DefaultPlayerBackImage
        {
            get
            {
                String retVal = defaultPlayerBackImage;
                if (String.IsNullOrEmpty(retVal))
                {
                    retVal = System.Windows.Forms.Application.StartupPath + @"\Image\DefaultPlayerBackImage.png";
                }
                return retVal;
            }
            set
            {
                defaultPlayerBackImage = value;
            }
        }

        public static string DefaultButtonBackImage
        {
            get
            {
                String retVal = defaultButtonBackImage;
                if (String.IsNullOrEmpty(retVal))
                {
                    retVal = System.Windows.Forms.Application.StartupPath + @"\Image\DefaultButtonBackImage.png";
                }
                return retVal;
            }
            set
            {
                defaultButtonBackImage = value;
            }
        }

        /// <summary>
        /// Returns true as soon as any playlist is modified; the loop stops at the first one, and
        /// an empty list gives false.
        /// </summary>
        public static bool IsListModified(List<PlayList> aList)
        {
            bool retVal = false;
            foreach (PlayList item in aList)
            {
                retVal |= item.IsModified;
                if (retVal)
                {
                    break;
                }

            }
            return retVal;
        }

        /// <summary>
        /// Clears the flag on every playlist in the list.
        /// </summary>
        public static void ListModifiedReset(List<PlayList> aList)
        {
            foreach (PlayList item in aList)
            {
                item.IsModified = false;
            }
        }

        #region Public Functions
        /// <summary>
        /// Replaces missing sub-objects with plain new instances, without the names, colors and
        /// fonts the constructor sets, and marks the playlist modified.
        /// </summary>
        public void InitNullValues()
        {
            if (titleTextAttrs == null)
            {
                titleTextAttrs = new DispAttrs();
            }
            if (descriptionAttrs == null)
            {
                descriptionAttrs = new DispAttrs();
            }
            if (buttonAttrs == null)
            {
                buttonAttrs = new DispAttrs();
            }
            if (marqueeAttrs == null)
            {
                marqueeAttrs = new DispAttrs();
            }
            if (playListAttrs == null)
            {
                playListAttrs = new DispAttrs();
            }
            if (playerCtrls == null)
            {
                playerCtrls = new List<PlayerCtrl>();
            }
            if (buttonSelectedColorDefault == null)
            {
                buttonSelectedColorDefault = new ColorGroup();
            }
            IsModified = true;
        }
        /// <summary>
        /// Get a summary of the Playlist as a StringBuilder.
        /// </summary>
        public StringBuilder GetSummary()
        {
            StringBuilder workObjSb = new StringBuilder();
            string lineItemStr = "";

            workObjSb.AppendLine("Playlist Name: " + Name);
            // Reading Id2 assigns a random id if none has been set.
            workObjSb.AppendLine("Id: " + Id2);
            string durationStr = "Duration: " + SSUtils.GetFormattedTime(Duration, 0, 1);
            workObjSb.AppendLine(durationStr);
            workObjSb.AppendLine();
            // Buttons are numbered from 1, with one line each of number, name and action, for
            // example 1. Intro,  Play (Song A).
            int cntr = 1;
            if (playerCtrls.Count > 0)
            {
                workObjSb.AppendLine("Cue Buttons: Name, Action");
                foreach (PlayerCtrl item in playerCtrls)
                {
                    lineItemStr = cntr.ToString() + ". " + item.Name + ",  " + item.ActionGet();
                    workObjSb.AppendLine(lineItemStr);
                    cntr++;
                }
            }
            else
            {
                workObjSb.AppendLine("No Cue Buttons.");
            }
            return workObjSb;
        }
        /// <summary>
        /// Both parameters are ignored; every call returns a new blue and white group named by
        /// NameAutoGen.
        /// </summary>
        public static ColorGroup DefaultColorSchemeGet(SoundList aSoundList, PlayList aPlayList)
        {
            ColorGroup retVal = new ColorGroup();
            retVal.Color1 = Color.Blue;
            retVal.Color2 = Color.White;
            retVal.NameAutoGen();
            return retVal;
        }
        /// <summary>
        /// Totals the durations of all button targets: a sound item adds its NaturalDuration and a
        /// script adds its Duration. A target that is not found, or any other ItemType, adds
        /// nothing. For example, sound items of 30 s and 45 s plus a script of 15 s give 90 s.
        /// </summary>
        public static void DurationCalc(SoundList aSoundList, PlayList aPlayList)
        {
            SoundItem soundItem;
            AutoScript script;
            Int64 totalTickSpan = 0;
            Int64 durationTicks = aPlayList.Duration.Ticks;
            foreach (PlayerCtrl item in aPlayList.playerCtrls)
            {
                if (item.ItemType == SoundItem.TYPE_SOUNDITEM)
                {
                    soundItem = aSoundList.SoundItemFindById(item.Id);
                    if (soundItem != null)
                    {
                        totalTickSpan += soundItem.NaturalDuration.Ticks;
                    }
                }

                if (item.ItemType == SoundItem.TYPE_RUNSCRIPT)
                {
                    script = aSoundList.ScriptFindById(item.Id);
                    if (script != null)
                    {
                        totalTickSpan += script.Duration.Ticks;
                    }
                }
            }
            // Assigns only when the total has changed, so recomputing an unchanged total does not
            // raise IsModified through the Duration setter.
            if (totalTickSpan != durationTicks)
            {
                aPlayList.Duration = new TimeSpan(totalTickSpan);
            }
        }
        /// <summary>
        /// Makes a field-wise copy, then separate copies of every attribute group, the
        /// selected-button colors, the button list and, when present, the command keys, so that
        /// edits to the copy leave the source untouched.
        /// </summary>
        public Object Clone()
        {
            PlayList workObj = (PlayList)this.MemberwiseClone();
            // The copy gets a new id, and the Id2 setter also marks the copy modified.
            workObj.Id2 = SSUtils.Id2RandomGet();
            ColorGroup colors = (ColorGroup)buttonSelectedColorDefault.Clone();
            workObj.buttonSelectedColorDefault = colors;
            DispAttrs attrs = (DispAttrs)descriptionAttrs.Clone();
            workObj.descriptionAttrs = attrs;
            attrs = (DispAttrs)titleTextAttrs.Clone();
            workObj.titleTextAttrs = attrs;
            attrs = (DispAttrs)buttonAttrs.Clone();
            workObj.buttonAttrs = attrs;
            attrs = (DispAttrs)marqueeAttrs.Clone();
            workObj.marqueeAttrs = attrs;
            attrs = (DispAttrs)playListAttrs.Clone();
            workObj.playListAttrs = attrs;
            List<PlayerCtrl> listObj = SSUtils.CloneGenericList<PlayerCtrl>(playerCtrls);
            workObj.playerCtrls = listObj;
            if (specialCmdKeysList != null)
                workObj.specialCmdKeysList = Sollemex.Utils.CommandKey.CloneListOfCommands(specialCmdKeysList);
            return workObj;
        }

        public override string ToString()
        {
            string retVal="";
            // Reads the id2 field directly, so a zero id is shown as 0 instead of being generated
            // as the Id2 getter would.
            if (SoundDXManager.ShowIds)
            {
                retVal = " Id: " + id2.ToString();
            }
            return Name + retVal;
        }
        #endregion Public Functions

        #region Public Properties

        public static ColorGroup ColorThemeDefault
        {
            set
            {
                colorThemeDefault = value;
            }
            get
            {
                return colorThemeDefault;
            }
        }


        public static Font FontDefault
        {
            set { fontDefault = value; }
            get { return fontDefault; }
        }

        public static string NameDefault
        {
            set
            {
                nameDefault = value;
            }
            get
            {
                return nameDefault;
            }
        }

        /// <summary>
        /// Sets the same name as Name but does not raise IsModified.
        /// </summary>
        public string Text
        {
            set
            {
                name = value;
            }
            get
            {
                return name;
            }
        }

        public string Name
        {
            set
            {
                name = value;
                IsModified = true;
            }
            get
            {
                return name;
            }
        }

        public int Id2
        {
            set
            {
                id2 = value;
                IsModified = true;
            }
            get
            {
                // Zero counts as unassigned: the getter creates and stores a random id on first
                // read, without raising IsModified.
                if (id2 == 0)
                {
                    id2 = SSUtils.Id2RandomGet();
                }
                return id2;
            }
        }

        public bool IsModified
        {
            set
            {
                isModified = value;
            }
            get
            {
                return isModified;
            }
        }

        public TimeSpan Duration
        {
            set
            {
                duration = value;
                IsModified = true;
            }
            get
            {
                return duration;
            }
        }
        /// <summary>
        /// Every setter from here down stores the value and raises IsModified.
        /// </summary>
        public bool UseDefaultPlayerBackImage
        {
            set
            {
                useDefaultPlayerBackImage = value;
                IsModified = true;
            }
            get
            {
                return useDefaultPlayerBackImage;
            }
        }
        public bool UseDefaultMarqueeImage
        {
            set
            {
                useDefaultMarqueeImage = value;
                IsModified = true;
            }
            get
            {
                return useDefaultMarqueeImage;
            }
        }

        public bool ShowButtonBackImage
        {
            set
            {
                showButtonBackImage = value;
                IsModified = true;
            }
            get
            {
                return showButtonBackImage;
            }
        }

        public bool ShowPlayerBackImage
        {
            set
            {
                showPlayerBackImage = value;
                IsModified = true;
            }
            get
            {
                return showPlayerBackImage;
            }
        }

        public bool ShowMarqueeImage
        {
            set
            {
                showMarqueeImage = value;
                IsModified = true;
            }
            get
            {
                return showMarqueeImage;
            }
        }
        public bool ShowTitle
        {
            set
            {
                showTitle = value;
                IsModified = true;
            }
            get
            {
                return showTitle;
            }
        }

        public bool ShowDescription
        {
            set
            {
                showDescription = value;
                IsModified = true;
            }
            get
            {
                return showDescription;
            }
        }

        public PlayerButtonSizeMode ButtonSizeMode
        {
            set
            {
                buttonSizeMode = value;
                IsModified = true;
            }
            get
            {
                return buttonSizeMode;
            }
        }

        public PlayerColumnWidthMode ColumnWidthMode
        {
            set
            {
                columnWidthMode = value;
                IsModified = true;
            }
            get
            {
                return columnWidthMode;
            }
        }

        public PlayerRowHeightMode RowHeightMode
        {
            set
            {
                rowHeightMode = value;
                IsModified = true;
            }
            get
            {
                return rowHeightMode;
            }
        }
        public TableLayoutPanelCellBorderStyle TableCellBorderStyle
        {
            set
            {
                tableCellBorderStyle = value;
                IsModified = true;
            }
            get
            {
                return tableCellBorderStyle;
            }
        }
        public Size TableCellSize
        {
            set
            {
                tableCellSize = value;
                IsModified = true;
            }
            get
            {
                return tableCellSize;
            }
        }
        public int RowsOfButtons
        {
            set
            {
                rowsOfButtons = value;
                IsModified = true;
            }
            get
            {
                return rowsOfButtons;
            }

        }

        public int ColumnsOfButtons
        {
            set
            {
                columnsOfButtons = value;
                IsModified = true;
            }
            get
            {
                return columnsOfButtons;
            }

        }

        /// <summary>
        /// Only assigning a new group marks the playlist modified; changing the contents of the
        /// returned group does not.
        /// </summary>
        public ColorGroup ButtonSelectedColorDefault
        {
            set
            {
                buttonSelectedColorDefault = value;
                IsModified = true;
            }
            get
            {
                return buttonSelectedColorDefault;
            }
        }
        
        public PlayerSelectedButtonHighlight SelectedButtonHighlight
        {
            set
            {
                selectedButtonHighlight = value;
                IsModified = true;
            }
            get
            {
                return selectedButtonHighlight;
            }
        }
        public PlayerButtonDisplayStyle ButtonDisplayStyle
        {
            set
            {
                buttonDisplayStyle = value;
                IsModified = true;
            }
            get
            {
                return buttonDisplayStyle;
            }
        }

        #endregion Public Properties

        #region Public Static Functions

        /// <summary>
        /// Writes a header line with the name and a blank line, followed by the listing SSUtils
        /// builds from the playlist's runtime type and values.
        /// </summary>
        public static string GetDescription(PlayList aPlayList, int numberOfTabs)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Playlist: " + aPlayList.Name);
            sb.AppendLine("");
            StringBuilder sbProps = SSUtils.GetPropertyNamesValuesFromObject(aPlayList.GetType(), aPlayList, numberOfTabs);
            sb.AppendLine(sbProps.ToString());
            return sb.ToString();
        }
        #endregion Public Static Functions

    }

    #endregion PlayList

}
