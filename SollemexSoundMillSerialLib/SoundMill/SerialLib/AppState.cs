/*
 * AppState keeps the application's persistent settings as public serializable fields with inline
 * defaults, plus a few lazily created or cloned sub-objects behind properties. The constructor
 * sets the defaults, seeds random position and id values, derives three identity strings from XPos
 * through CUtils and SSUtils, and builds the default skin colours. It then runs MigrationCheck.
 * InitNullValues can be run again after a saved state is loaded: it replaces null references and
 * zero numbers with defaults. MigrationCheck calls it whenever the stored versionRel differs from
 * the current VersionRelease. Clone gives a shallow copy, so lists, fonts and other reference
 * members are shared with the original.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using System.Collections.Generic; 
using Sollemex.CLib;
using Sollemex.CLibBase;
using Sollemex.UILib;
using Sollemex.Utils;
using Sollemex.UtilsBase;
using Sollemex.DXSound;

namespace Sollemex.SoundMill.SerialLib
{
    /// <summary>
    /// The Serialization Library containing the AppState class definition and all its dependent classes. AppState is the 
    /// Persistent Model of the Application. Also part of the Persistent Model are the settings in the value store which
    /// are a key-value pair collections of primative types, e.g. Int, Boolean, Date, 
    /// </summary>
    [Serializable()]
    public class AppState : ICloneable
    {

        #region TheFields

        /// <summary>
        /// The constructor overwrites this default with a timestamped name, so only states built
        /// some other way keep the plain "AppState".
        /// </summary>
        public string name = "AppState"; // name is used in serialization, eg to identify different states
        public Size clientSize = new Size(620, 620); // a default size that fits nicely on 600 x 700 screen
        public int clientTop = 100;
        public int clientLeft = 100;
        public int logFileSize = 100000;

        /// <summary>
        /// MigrationCheck compares this with the current VersionRelease and overwrites it with the
        /// current version string when they differ, so a new instance rarely keeps "0.0".
        /// </summary>
        public string versionRel = "0.0"; // the version (and optional release) string built like this ("4.8.1","5.1b") 

        public const int FOCUS_HILITE_NONE = 0;
        public const int FOCUS_HILITE_REVERSE_VIDEO = 1;
        public const int FOCUS_HILITE_DEFAULT_COLOR = 2;


        /// <summary>
        /// InitNullValues replaces only the empty string with SSUtils.appUserDocsPath; a null value
        /// is left as it is.
        /// </summary>
        public string lastSoundFileOpenFolder=""; // initial open value set in InitNullValues
        /// <summary>
        /// The constructor creates this as an empty list; InitNullValues does not recreate it if a
        /// loaded state leaves it null.
        /// </summary>
        public List<String> mruFilesList;
        public int mruListMax = 10;
        public bool mruShowFileNameOnly;

        public bool useOppsSavePrompt = true;

        public bool showTooltips = true;
        public bool resetToolStripManager = true;
        /// <summary>
        /// This and toolStripAttrsAutoMgr stay null until InitNullValues creates empty lists for
        /// them.
        /// </summary>
        public List<ToolStripAttrs> toolStripAttrsMain;
        public List<ToolStripAttrs> toolStripAttrsAutoMgr;

        /// <summary>
        /// These flags default to true, so a fresh state never runs their migrations.
        /// MigrationCheck reads only sched2Migrated.
        /// </summary>
        public bool id2MigratedV1 = true;
        public bool id2MigratedV2 = true;
        public bool id2MigratedV3 = true;
        public bool sched2Migrated = true;

        public string pw = "DEFAULT_PASSWORD_PLACEHOLDER";
        public string lastFolderBrowsed = ""; // initial open value set in InitNullValues
        
        public bool showRepairInfoPrompt = true;
        public string folderSearchPath;
        /// <summary>
        /// Starts null; InitNullValues fills it from SSUtils.appUserDocsPath when it is null or
        /// empty.
        /// </summary>
        public string appUserDocsPath=null;
        public Size textEditorSize = new Size(488, 365);
        public Font textEditorFont;

        public Size autoMgrSize = new Size(648, 448);
        public Point autoMgrLocation = new Point(100, 100);

        public Size ezPlayerSize = new Size(648, 448);
        public Point ezPlayerLocation = new Point(100, 100);

        /// <summary>
        /// Created empty by the constructor but not restored by InitNullValues, unlike
        /// deviceAttrsList and extPrograms below.
        /// </summary>
        public List<OutputGroup> outputGroups;
        public List<DeviceAttrs> deviceAttrsList = new List<DeviceAttrs>();
        public List<ExternalProgram> extPrograms = new List<ExternalProgram>();
        public bool setAccessibleShortcuts = false;

        /// <summary>
        /// Null until InitNullValues seeds it with a clone of UIUtils.ColorGroupAppDefault rather
        /// than the shared default instance itself.
        /// </summary>
        public List<ColorGroup> favoriteColors;
        public List<Font> favoriteFonts = new List<Font>();

        public IPCClient ipcClientOrigin, ipcClientRemote;
        /// <summary>
        /// A zero in either port is put back to its default (52011 or 52010) by InitNullValues.
        /// </summary>
        public int ipcPortDfltVideoMill = 52011;
        public int ipcPortDfltSoundMill = 52010;
        public bool ipcUseIPV6;
        public bool ipcCommsInitOnStartup;

        /// <summary>
        /// InitNullValues replaces a zero with 8000, so a zero survives only until the next
        /// InitNullValues call.
        /// </summary>
        public int msgPersistTime = 8000; // how long the msg display persists in msecs - when 0 there is no timer - never disappears
        /// <summary>
        /// Being static, it is shared by all AppState instances and is not part of a serialized
        /// instance.
        /// </summary>
        public static int msgPersistInSecs = 10;

        //---------------------------------------
        //  PLAYER HMI PREFERENCES:

        // Player MODE: either PLAYER_MODE_STANDARD, or PLAYER_MODE_REMOTE where it allows JogWheel and Remote to control it.
        public int playerPlayMode;
        /// <summary>
        /// The two values playerPlayMode can take.
        /// </summary>
        public const int PLAYER_MODE_STANDARD = 0;
        public const int PLAYER_MODE_REMOTE = 1;

        public bool slePlayPauseMode;
        public bool promptForSchedulerChange;

        // Player Control Mode: either Keyboard operated or Touchscreen operated
        public int playerShortcutKeysMode;
        public bool playerKeyboardOpMode = true; // DEPRECATED: see playerShortcutKeysMode

        public bool playerAllowESCShowMode = true;
        public bool playerAutoPlayCue1;
        public bool playerShowVolumeBar = true;
        public int playerVolumeBarHgt = 24;
        public ColorGroup playerCurrPlayingColors;
        public bool playerUseCurrPlayingColors = true; // Display: whether to use CurrPlayingColors or the normal ColorGroup

        public bool sleUseCustomShortcuts = false;
        public List<CommandKey> sleCmdKeysList;

        public List<CommandKey> plrCmdKeysList;
        /// <summary>
        /// Kept for loading older states. When plrCmdKeysFavs comes back null, InitNullValues moves
        /// this list into a new favourites group and sets this field to null.
        /// </summary>
        public List<CommandKey> plrCustomCmdKeysList = null;
        /// <summary>
        /// Created non-null here, so the custom-keys migration in InitNullValues runs only when a
        /// loaded state sets this to null.
        /// </summary>
        public List<CommandKeyGroup> plrCmdKeysFavs = new List<CommandKeyGroup>();

        public bool playerPreserveTitleOnNew;
        public bool playerPlayOnClick;
        public bool playerPlayOnMoveCueFocus;
        
        public bool playerAdvancedEdit;
        public PlayList playListDefault = new PlayList();

        public string playerDefaultPlayerBackImage = "";
        public string playerDefaultMarqueeImage = "";
        public string playerDefaultButtonBackImage = "";
        public string playerDefaultPlaybackBackImage = "";

        public int playerNumRowsInPage = 3;
        public int streamQualMax = 2;

        public bool playerContinuousShuffle;
        public bool playerContinuousRepeat;
        public bool playerAutoMoveCueFocusAfterPlay;
        public bool playerAutoMoveCueFocusIncludesStop;
        public bool playerKeepNextCueVisible;

        // this flag overrides the When-Triggered settings for the respective window.
        public int extPgmFocusWindow = 0; // 0=Not Used, 1=Player Window, 2=Auto Mgr Window
        public int extPgmFocusWindowWaitTime = 500;
        //---------------------------------------
        

        public double toolbarScale = 2;
        public double eZPCtrlScale = 1;
        public int splitterDistance = 150;

        /// <summary>
        /// These arrays come from field initializers; Clone copies the array references, so a clone
        /// and its original share the same elements.
        /// </summary>
        public string[] locatorNames = { "Act", "Scene", "Page" };
        public string[] categoryNames = { "Sound-Cue", "Music", "Announcement" };

        /// <summary>
        /// The getter creates an AutoScript on first read when the backing field is null, so
        /// callers never receive null. The setter accepts null, and the next read then replaces it
        /// with a new instance.
        /// </summary>
        public AutoScript DefaultAutoScript
        {
            get
            {
                if (defaultAutoScript == null)
                {
                    defaultAutoScript = new AutoScript();
                }
                return defaultAutoScript;
            }
            set
            {
                defaultAutoScript = value;
            }
        }

        /// <summary>
        /// This getter and the one below lazily create an AutoStep in the same way, so reading
        /// never yields null even after null was assigned.
        /// </summary>
        public AutoStep DefaultAutoStepPlay
        {
            get
            {
                if (defaultAutoStepPlay == null)
                {
                    defaultAutoStepPlay = new AutoStep();
                }
                return defaultAutoStepPlay;
            }
            set
            {
                defaultAutoStepPlay = value;
            }
        }
        public AutoStep DefaultAutoStepRunScript
        {
            get
            {
                if (defaultAutoStepRunScript == null)
                {
                    defaultAutoStepRunScript = new AutoStep();
                }
                return defaultAutoStepRunScript;
            }
            set
            {
                defaultAutoStepRunScript = value;
            }
        }

        /// <summary>
        /// These backing fields are replaced with fresh objects by the constructor and by
        /// InitAllScriptDefaults.
        /// </summary>
        private AutoScript defaultAutoScript;
        private AutoStep defaultAutoStepPlay;
        private AutoStep defaultAutoStepRunScript;

        /// <summary>
        /// The getter returns a clone, so a caller that edits the returned Schedule does not change
        /// the stored favourite. To change it, assign through the setter, which stores the given
        /// reference as is. A null stored value is replaced with a new Schedule on the next read.
        /// </summary>
        public Schedule ScheduleFavorite
        {
            get
            {
                if (scheduleFavorite == null)
                {
                    scheduleFavorite = new Schedule();
                }
                return (Schedule)scheduleFavorite.Clone();
            }
            set { scheduleFavorite = value; }
        }
        private Schedule scheduleFavorite = new Schedule();
        
        /// <summary>
        /// The YPos setter keeps the private string yLoc in step with this value. Writing this
        /// field directly would leave yLoc holding the old text.
        /// </summary>
        private int yPos = 2050985707;
        /// <summary>
        /// The constructor assigns a random value through this property, so yLoc is refreshed at
        /// construction.
        /// </summary>
        public int YPos
        {
            get
            {
                return yPos;
            }
            set
            {
                yPos = value;
                yLoc = yPos.ToString();
            }
        }
        private int xPos = 1067227045;
        /// <summary>
        /// The setter updates xLoc the same way. The constructor sets XPos before hashing it, so
        /// the identity strings derived there depend on this value.
        /// </summary>
        public int XPos
        {
            get
            {
                return xPos;
            }
            set
            {
                xPos = value;
                xLoc = xPos.ToString();
            }
        }
        public int defaultDelayStepAmount = 1000;
        public int volumeBumpInPct = 10;

        // DEPRECATED: but keep it for migration (See id2)
        private SoundItem defaultSoundItem;
        /// <summary>
        /// Plain accessors with no lazy creation; a non-null value relies on the constructor and on
        /// InitNullValues.
        /// </summary>
        public SoundItem DefaultSoundItem
        {
            get
            {
                return defaultSoundItem;
            }
            set
            {
                defaultSoundItem = value;
            }
        }

        /// <summary>
        /// These private strings are written only by the XPos and YPos setters, each as the decimal
        /// text of the matching number.
        /// </summary>
        private string yLoc = "2050985707";
        private string xLoc = "1067227045";

        // Number Formatting and Preferences:
        public int volumeAutoSpeed = 10; 
        public int panAutoSpeed = 10;
        /// <summary>
        /// 3600000 ms is one hour. InitNullValues restores this value when it is zero.
        /// </summary>
        public int streamDfltMs = 3600000;

        public int preDelayForPreemptsSL = 3000;
        public int postDelayForPreemptsSL = 3000;

        public bool tryDefaultOutputAsAlternate = true;
        public bool tryDefaultDeviceAsAlternate = true;

        public bool applyPauseResumeAsMasterControl = true;
        public bool applyVolumeAsMasterControl = true;
        public bool applyPanAsMasterControl = true;

        public bool allowConcurrentSounds = true;
        
        public bool schedulerApplyMasterVolume = true;
        public bool schedulerApplyMasterPauseResume = true;

        public bool stopAllStopsScheduler = true;

        public bool timeIsPosition = true;
        public bool aMgrTimeIsPosition = true;

        public bool numberEffectList = true;
        public int displayMilliPrecision = 1; // To the nearest msec - 100 if .1 precision
        public bool includeFilenameOnTitlebar = true;

        public string lastFindString = "";

        public bool findIsCaseSensitive = true;

        public bool appAllowEditMode = true;
        public bool defaultOpsApplyPerSoundList = true;

        public bool enableFadeEffects = true;
        public bool enableStartAndEndMarkers = true;
        public bool promptForDelAllFades = true;
        public bool autoFadeExcludePreempts = true;

        // AUTO MANAGER SETTINGS:
        public bool aMgrCrossFade = false;


        // the number of milliseconds overlap given to two successive scriptSteps when they start a process
        // this allows a Deck(end) to be finished and Flow() to be started without introducing a gap
        public int overlapTimeForAutoSteps = 10000;

        // Guides and ramp-in gain default
        public int markersRightGuidePos = 10000;
        /// <summary>
        /// MarkersGuidePositionReinit resets both guides to 0 and 10000. InitNullValues restores
        /// only the right guide, and only when it is zero.
        /// </summary>
        public int markersLeftGuidePos = 0;
        public int markersInitialFadeInVolume = 0;

        public bool allowAppSkinColor = false;
        public bool useAppSkinColor;
        /// <summary>
        /// Holds ColorGroup entries in an untyped ArrayList; SkinColorGetCurrent casts each entry
        /// it returns back to ColorGroup.
        /// </summary>
        public ArrayList skinColors;
        /// <summary>
        /// SkinColorGetCurrent clamps this to 0 when it falls outside the list.
        /// </summary>
        public int currSkinColorsIndex = 0;

        //These are for unique TraceId generation.
        public string uiContext = "";
        /// <summary>
        /// Set by the constructor. InitNullValues also keeps cide equal to SSUtils.cide on every
        /// call.
        /// </summary>
        public string owner2 = "";
        public string cide = "";

        public int soundBufferPollingInterval = 10;
        public int bufferPollingInterval = 50;
        /// <summary>
        /// InitNullValues restores 5000 when this is zero.
        /// </summary>
        public int bufferCreateTimeout = 5000;

        public string defaultAutoScriptName = "Script";
        public string playListLogFolder = "";
        public string playLogFileName = "";

        public string defaultSoundItemName = "Blank";
        /// <summary>
        /// 5 * 60000 = 300000 ms, which is five minutes; InitNullValues restores the same 300000
        /// when this is zero.
        /// </summary>
        public int offsetStepIntervalDflt = 5*60000;

        public bool schedShowDateDescription;
        public bool showIds = false;
        public DateTime schedStepStartDflt;
        public bool schedSoS;
        public bool schedDailyRestart = false;
        /// <summary>
        /// The field initializer runs when each instance is created, so this holds midnight of the
        /// creation day.
        /// </summary>
        public DateTime schedDailyRestartTime = DateTime.Today;
        public int nowTimeAddMillsec;

        public int schedTimeFormat; //12 hr=1 24hr=2

        public bool schedPlanShowExp = true;

        public List<TimePeriod> timePeriods;

        /// <summary>
        /// Replaced by a random value in the constructor, so the 99 is seen only if construction
        /// bypasses the constructor.
        /// </summary>
        public int id = 99;
        public bool globalEditWarning = true;
        public bool prompt4PWOnShowModeChange = true;
        public bool displayProperties = true; // renamed Properties filterButton
        public bool displayTODclock = true;
        public bool isExpandedTrackMarks;
        public bool isExpandedPlayModifiers;
        public bool isExpandedClassifiers;
        public bool sortAscending = true;

        public bool fadeInAlwaysFrom0 = false;
        public bool fadeInOnPlay;
        public bool fadeInOnResume = false;
        public bool fadeOutOnPause = false;
        public bool fadeOutOnStop = false;

        public bool applyVolumeFromDevice = false;

        public bool scriptsAlwaysPlayConcurrent = false;

        public bool playOnClick;
        public bool runScriptOnClick;

        public bool allowConcurrentScripts;
        public bool applyFxEffects;

        /// <summary>
        /// InitNullValues restores 2000 when this is zero.
        /// </summary>
        public int autoFadeDuration = 2000;

        public bool volMaxMstrUse;
        public bool volMaxPrmtUse;

        public int volMaxMstr = 100;
        public int volMaxPrmt = 100;

        /// <summary>
        /// When these are null, ListFontGet and MenuFontGet return Control.DefaultFont instead.
        /// </summary>
        public Font menuFont;
        public Font listFont;

        public bool volumePopAdjust;

        public int msgLevel;
        public int defaultOutput=0;
        /// <summary>
        /// InitNullValues sets this to true on every call, whatever the loaded value was.
        /// </summary>
        public bool authCode1;

        public bool formatOfTimeIs24Hour;
        public bool overridePreDelayForPreemptsSL;
        public bool overridePostDelayForPreemptsSL;
        public bool showOutputInAutostepDesc;

        public bool logAllPlayActivity;


        public bool groupBoxPlayModifiersVisible = true;
        public bool groupBoxAdvEffectsVisible = true;
        public bool groupBox3DEffectsVisible = true;
        public bool isExpandedPlayPosition = true;
        public bool isExpandedPlayControls = true;
        public bool isExpandedDescriptors = true;

        public bool toolbarShowAttributes = true;

        public bool reportWavFilenameAddPath;
        public bool reportIncludeMarkers;
        public bool reportIncludeExtPgms;
        public bool reportIncludePlaylists;
        public bool reportIncludeScripts;

        public int scheduleTestDuration = 180;

        public int clrGrpEdtrOpcInc = 10;

        public bool reportIncludeName = true;
        public bool reportIncludeDesc = true;
        public bool reportIncludeWavFilename = true;
        public bool reportIncludeModifiers = true;
        public bool reportIncludeEffects = true;
        public bool reportIncludeScriptLocators = true;

        public bool expandSectionScrEdGeneral = true;
        public bool expandSectionScrEdSchedule = true;
        public bool expandSectionScrEdSpecial = true;
        public bool expandSectionScrEdAutomation = true;

        public bool expandSectionStepEdCommand = true;
        public bool expandSectionStepEdOffsetTime = true;
        public bool expandSectionStepEdSchedule = true;

        public bool expandSectionSchedTimeSet = true;
        public bool expandSectionSchedRepeatType = true;
        public bool expandSectionSchedDateRange = true;
        public bool expandSectionSchedFavorites = true;
        public bool expandSectionSchedMonthlybyDateOptions = true;
        public bool expandSectionSchedWeeklyOptions = true;

        #endregion // The Fields

        #region The CTOR

        // Constructor:
        public AppState()
        {
            // DateTime.Now.ToString() uses the current culture's format, so the name's text
            // depends on the machine's settings.
            name = "AppState-" + DateTime.Now.ToString();

            // The collections and the default sound item exist before InitNullValues runs.
            // InitNullValues dereferences defaultSoundItem, although it also creates one when it
            // is missing.
            mruFilesList = new List<string>();
            defaultSoundItem = new SoundItem();
            outputGroups = new List<OutputGroup>();
            extPrograms = new List<ExternalProgram>();

            // Assigned through the properties so that xLoc and yLoc are refreshed. XPos must be
            // set before the hash step below reads it.
            XPos = SSUtils.GetRandomInt();
            YPos = SSUtils.GetRandomInt();

            id = SSUtils.GetRandomInt();

            // InitNullValues also fills the folder paths from SSUtils.appUserDocsPath, because
            // they start as empty strings.
            InitNullValues();

            // skinColors must exist before SkinResetToDefaults runs, because that method calls
            // Clear on it without a null check.
            skinColors = new ArrayList();
            SkinResetToDefaults();

            defaultSoundItem = new SoundItem();

            // Puts both marker guides back to 0 and 10000.
            MarkersGuidePositionReinit();

            bufferPollingInterval = 50;

            mruFilesList = new List<String>();
            defaultSoundItemName = "Blank";
            // Created eagerly here, so the lazy getters find the backing fields already set.
            defaultAutoScript = new AutoScript();
            defaultAutoStepPlay = new AutoStep();
            defaultAutoStepRunScript = new AutoStep();

            if (versionRel == null)
            {
                versionRel = "0.0";
            }
            // Each of the three strings below comes from XPos, directly or through its hash, or is
            // copied from SSUtils. A new AppState with a new random XPos therefore gets new
            // values.
            string hashCode = CUtils.Ch(XPos.ToString(), CLib.HashType.MD5);
            uiContext = CUtils.KNP(XPos);
            owner2 = CUtils.Ec(SSUtils.di, CUtils.Gbck(hashCode));
            cide = SSUtils.cide;
            // Runs last, after every default is in place. Unless the current VersionRelease equals
            // "0.0", it runs InitNullValues again and stores the current version string.
            MigrationCheck();

        }

        #endregion

        #region Deferred CTOR Initializations

        /// <summary>
        /// Resets both marker guides to their defaults; it is called only by the constructor.
        /// </summary>
        public void MarkersGuidePositionReinit()
        {
            markersRightGuidePos = 10000;
            markersLeftGuidePos = 0;
        }

        /// <summary>
        /// Dark background colours used by the default skin presets.
        /// </summary>
        private static Color DEEP_GREEN = Color.FromArgb(0, 47, 0);
        private static Color DEEP_BLUE = Color.FromArgb(0, 0, 72);
        private static Color DEEP_BROWN = Color.FromArgb(64, 0, 0);

        /// <summary>
        /// Rebuilds the list with four presets in a fixed order, with "Aqua on Black" at index 0.
        /// It does not touch currSkinColorsIndex, and it requires skinColors to be non-null.
        /// </summary>
        public void SkinResetToDefaults()
        {
            skinColors.Clear();
            ColorGroup skinColor = new ColorGroup();
            skinColor.Color1 = Color.Aqua;
            skinColor.Color2 = Color.Black;
            skinColor.Name = "Aqua on Black";

            skinColors.Add(skinColor);

            skinColor = new ColorGroup();
            skinColor.Color1 = Color.LightGreen;
            skinColor.Color2 = AppState.DEEP_GREEN;
            skinColor.Name = "Light Green on Dark Green";

            skinColors.Add(skinColor);

            skinColor = new ColorGroup();
            skinColor.Color1 = Color.Salmon;
            skinColor.Color2 = AppState.DEEP_BROWN;
            skinColor.Name = "Pink Rose on Brown";

            skinColors.Add(skinColor);

            skinColor = new ColorGroup();
            skinColor.Color1 = Color.Cyan;
            skinColor.Color2 = AppState.DEEP_BLUE;
            skinColor.Name = "Cyan on Dark Blue";

            skinColors.Add(skinColor);
        }

        /// <summary>
        /// Repairs the state before reading. A null list is created and an empty list is refilled
        /// with the four presets. An index outside the list is set back to 0 and stored. For
        /// example, an index of 5 with four entries becomes 0 and returns "Aqua on Black".
        /// </summary>
        public ColorGroup SkinColorGetCurrent()
        {
            if (skinColors == null)
            {
                skinColors = new ArrayList();
            }
            if (skinColors.Count == 0)
            {
                SkinResetToDefaults();
            }
            if (currSkinColorsIndex < 0 || currSkinColorsIndex >= skinColors.Count)
            {
                currSkinColorsIndex = 0;
            }
            return (ColorGroup)skinColors[currSkinColorsIndex];
        }

        /// <summary>
        /// Discards the current default script and steps and installs new empty ones;
        /// MigrationCheck calls it when sched2Migrated is false.
        /// </summary>
        public void InitAllScriptDefaults()
        {
            defaultAutoScript = new AutoScript();
            defaultAutoStepPlay = new AutoStep();
            defaultAutoStepRunScript = new AutoStep();
        }



        /// <summary>
        /// Replaces null references and zero numeric values with defaults, so a zero loaded from
        /// storage cannot be kept for these fields. Empty and null strings are handled differently
        /// from field to field, as each check shows. It can run more than once; apart from
        /// authCode1, a second run changes only values that are still null or zero.
        /// </summary>
        public void InitNullValues()
        {
            authCode1 = true;

            // Without allowAppSkinColor, the skin colour is switched off whatever the loaded
            // setting was.
            if (!allowAppSkinColor)
            {
                useAppSkinColor = false;	
            }


            if (streamDfltMs == 0)
            {
                streamDfltMs = 3600000; // the time to allocate streams by default: on MASTER, SLAVE
            }
            if (clrGrpEdtrOpcInc == 0)
            {
                clrGrpEdtrOpcInc = 10;
            }
            if (ipcPortDfltVideoMill == 0)
            {
                ipcPortDfltVideoMill = 52011;
            }
            if (ipcPortDfltSoundMill == 0)
            {
                ipcPortDfltSoundMill = 52010;
            }

            if (toolbarScale == 0)
            {
                toolbarScale = 2;
            }
            if (eZPCtrlScale == 0)
            {
                eZPCtrlScale = 1;
            }


            if (lastSoundFileOpenFolder == "")
            {
                lastSoundFileOpenFolder = SSUtils.appUserDocsPath;
            }

            if (lastFolderBrowsed == "")
            {
                lastFolderBrowsed = SSUtils.appUserDocsPath;
            }

            // Together with the null check further down, this covers both an empty and a null log
            // folder.
            if (playListLogFolder == "")
            {
                playListLogFolder = SSUtils.appUserDocsPath;
            }

            if (string.IsNullOrEmpty(appUserDocsPath))
            {
                appUserDocsPath = SSUtils.appUserDocsPath;
            }

            if (defaultSoundItem == null)
            {
                defaultSoundItem = new SoundItem();
            }

            if (deviceAttrsList == null)
            {
                deviceAttrsList = new List<DeviceAttrs>();
            }

            if (toolStripAttrsMain == null)
            {
                toolStripAttrsMain = new List<ToolStripAttrs>(); 
            }

            if (toolStripAttrsAutoMgr == null)
            {
                toolStripAttrsAutoMgr = new List<ToolStripAttrs>();
            }
            if (playListLogFolder == null)
            {
                playListLogFolder = SSUtils.appUserDocsPath;
            }
            if (msgPersistTime == 0)
            {
                msgPersistTime = 8000;
            }
            if (bufferCreateTimeout == 0)
            {
                bufferCreateTimeout = 5000;
            }
            if (playLogFileName == null)
            {
                playLogFileName = "";
            }
            if (timePeriods == null)
            {
                timePeriods = TimePeriod.GetDefaultTimePeriods();
            }
            if (offsetStepIntervalDflt == 0)
            {
                offsetStepIntervalDflt = 300000;
            }
            if (extPrograms == null)
            {
                extPrograms = new List<ExternalProgram>();
            }

            // Migrate to plrCmdKeysFavs
            if (plrCmdKeysFavs == null)
            {
                // The old custom list becomes the single group "Action Shortcuts A". It is then
                // set to null, so the migration cannot run twice.
                plrCmdKeysFavs = new List<CommandKeyGroup>();
                if (plrCustomCmdKeysList != null) {
                    CommandKeyGroup ckg = new CommandKeyGroup();
                    ckg.Name = "Action Shortcuts A";
                    ckg.CommandKeyList = this.plrCustomCmdKeysList;
                    plrCmdKeysFavs.Add(ckg);
                    this.plrCustomCmdKeysList = null;
                }
            }

            if (sleCmdKeysList == null)
            {
                sleCmdKeysList = new List<CommandKey>();
            }

            if (markersRightGuidePos == 0)
            {
                markersRightGuidePos = 10000;
            }

            if (overlapTimeForAutoSteps == 0)
            {
                overlapTimeForAutoSteps = 10000;
            }

            // Keeps the stored value equal to the current SSUtils.cide whenever this runs.
            if (cide != SSUtils.cide)
            {
                cide = SSUtils.cide;
            }

            if (favoriteColors == null)
            {
                favoriteColors = new List<ColorGroup>();
                favoriteColors.Add((ColorGroup)UIUtils.ColorGroupAppDefault.Clone());
            }

            if (playerCurrPlayingColors == null)
            {
                playerCurrPlayingColors = new ColorGroup();
                playerCurrPlayingColors.Name = "EZ Player Current Playing Cue";
                playerCurrPlayingColors.Color1 = Color.Black;
                playerCurrPlayingColors.Color2 = Color.Lime;
            }

            if (favoriteFonts == null)
            {
                favoriteFonts = new List<Font>();
            }

            if (playListDefault == null)
            {
                playListDefault = new PlayList();
            }
            if (playerDefaultPlayerBackImage == null)
            {
                playerDefaultPlayerBackImage = "";
            }
            if (playerDefaultMarqueeImage == null)
            {
                playerDefaultMarqueeImage = "";
            }
            if (playerDefaultButtonBackImage == null)
            {
                playerDefaultButtonBackImage = "";
            }
            if (playerDefaultPlaybackBackImage == null)
            {
                playerDefaultPlaybackBackImage = "";
            }
            if (playerNumRowsInPage == 0)
            {
                playerNumRowsInPage = 3;
            }
            if (volumeBumpInPct == 0)
            {
                volumeBumpInPct = 10;
            }

            // Safe to dereference only because the null check above has already created
            // defaultSoundItem when it was missing.
            if (defaultSoundItem.VolumeMax == 0)
            {
                defaultSoundItem.VolumeMax = 1000;
            }

            if (autoFadeDuration == 0)
            {
                autoFadeDuration = 2000;
            }
        }

        /// <summary>
        /// Any version difference, older or newer, triggers InitNullValues and stamps the state
        /// with the current version. A false sched2Migrated flag resets the script defaults and the
        /// favourite schedule, then sets the flag to true so this does not repeat.
        /// </summary>
        public void MigrationCheck()
        {
            if (versionRel == null)
            {
                versionRel = "0.0";
            }
            VersionRelease currVer = new VersionRelease();
            VersionRelease myVer = new VersionRelease(versionRel);
            // CompareTo returns non-zero for any mismatch, so this branch also runs for states
            // saved by a newer version.
            if (myVer.CompareTo(currVer) != 0)
            {
                InitNullValues();
                versionRel = currVer.ToString();
            }
            if (!sched2Migrated)
            {
                InitAllScriptDefaults();
                scheduleFavorite = new Schedule();
                sched2Migrated = true;
            }
        }

        #endregion

        #region GET METHODS

        /// <summary>
        /// Falls back to Control.DefaultFont without storing it, so listFont stays null and later
        /// calls fall back again.
        /// </summary>
        public Font ListFontGet()
        {
            Font currFont = null;

            if (listFont != null)
            {
                currFont = listFont;
            }
            else
            {
                currFont = Control.DefaultFont;
            }

            return currFont;
        }

        /// <summary>
        /// Works the same way as ListFontGet, but reads menuFont.
        /// </summary>
        public Font MenuFontGet()
        {
            Font currFont = null;

            if (menuFont != null)
            {
                currFont = menuFont;
            }
            else
            {
                currFont = Control.DefaultFont;
            }

            return currFont;
        }

        #endregion

        /// <summary>
        /// MemberwiseClone copies the fields one level deep. Lists, fonts, ColorGroups and the
        /// script defaults are shared, so adding to the clone's mruFilesList also changes the
        /// original's list.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

    }
}
