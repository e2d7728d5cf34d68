/*
 * Holds the sound system's shared static state: settings, user callback delegates, counters that
 * hand out ids and names, capture format tables, and the DirectSound output devices. The
 * constructor stores the owner control and calls AcquireDevices, which enumerates Windows devices
 * into descriptions, builds one DeviceAttrs per description, then creates a DirectSound Device for
 * each and takes the first that reaches priority cooperative level as the default. Device lookups
 * such as VerifyValidDevice, SetDefaultDevice and GetDeviceDescription index soundDeviceAttrs and
 * applicationDevices side by side, so they depend on AcquireDevices having run. Per-item work
 * starts a background SoundBufferThread and waits until it reports started or completed, and the
 * file helpers build sound-file dialog settings and remember the last folder opened.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices; 
using System.Threading;
using System.IO;
using System.Text;

using Microsoft.DirectX.DirectSound;

using Sollemex.UILib;
using Sollemex.UtilsBase;
using Sollemex.Utils;
using Sollemex.DXSound;
using Sollemex.SolneTix;

namespace Sollemex.DXSoundBase
{
    // ****************************************
    // The **SoundDXManager** class. Contains globals and high level methods
    // for the sound system. Methods here are entered by any class in the application
    // so should perform as few operations as possible, for thread safety/wait.
    // ****************************************

    public class SoundDXManager
    {
        /// <summary>
        /// Marks an absent device or output group index; the range checks below test "&gt;
        /// NOT_FOUND", which admits only zero and above.
        /// </summary>
        public const int NOT_FOUND = -1;

        /// <summary>
        /// Entries are upper case with a leading dot because IsAllowedSoundFormat upper-cases the
        /// Path.GetExtension result before comparing; formats added through AllowedSoundFormatAdd
        /// must have the same form to match.
        /// </summary>
        public static string[] validFiletypes = new string[] { ".WAV", ".MP3", ".WMA", ".MID", ".MIDI", ".AU",
                                                               ".AIFF", ".AIF", ".MPG", ".MPEG", ".WMV" };

        public static string[] locatorNames           = new string[] { "Act", "Scene", "Page" };
        public static string[] categoryNames          = new string[] { "Sound-Cue", "Music", "Announcement" };
        public static string[] categoryNamesInits     = new string[] { "Sound-Cue", "Music", "Announcement" };

        /// <summary>
        /// The index stays NOT_FOUND until a device initializes or is set as default.
        /// </summary>
        private static int defaultDeviceIndex       = NOT_FOUND;
        /// <summary>
        /// Kept in step with defaultDeviceIndex: both are set together, by SetDefaultDevice or by
        /// InitializeDevices, so defaultDevice is the Device at
        /// applicationDevices[defaultDeviceIndex].
        /// </summary>
        private static Microsoft.DirectX.DirectSound.Device defaultDevice = null;

        /// <summary>
        /// Replaced by each AcquireDevices call; FindSoundDeviceByGuid searches this collection.
        /// </summary>
        public static DevicesCollection windowsSoundDevices = null;
        /// <summary>
        /// One description per enumerated device, in enumeration order; a description's position
        /// becomes its DeviceAttrs.DeviceIndex and its slot in applicationDevices.
        /// </summary>
        public static List<SoundDeviceDescription> soundDevicesDescs = new List<SoundDeviceDescription>();

        private static bool useAppSkinColor = false;
        private static ColorGroup skinColor = new ColorGroup();

        private static bool showIds = false;
        private static bool findIsCaseSensitive = true;

        private static string soundItemAct = "1";
        private static string soundItemScene = "1";
        private static string soundItemScriptPage = "1";
        private static string defaultSoundItemName = "Blank";

        /// <summary>
        /// Delegate types for the callbacks stored below; the volume and pan handlers receive the
        /// new value as an int, and the script handler receives a script id.
        /// </summary>
        public delegate void theStopAllSoundsCallbackHandler();
        public delegate void theSoundFileChangedCallbackHandler();

        public delegate void thePauseCallbackHandler();
        public delegate void theResumeCallbackHandler();
        public delegate void thePlayCallbackHandler();
        public delegate void theVolumeCallbackHandler(int newVolume);
        public delegate void thePanCallbackHandler(int newPan);

        public delegate void theScriptContinueCallbackHandler(int scriptId);
        public delegate void theStopCallbackHandler();

        /// <summary>
        /// Each callback is a single stored delegate that its property setter replaces rather than
        /// combines; it stays null until the application assigns one.
        /// </summary>
        private static theStopAllSoundsCallbackHandler stopAllSoundsCallbackHandler = null;
        private static theSoundFileChangedCallbackHandler soundFileChangedCallbackHandler = null;

        private static thePauseCallbackHandler pauseCallbackHandler = null;
        private static theResumeCallbackHandler resumeCallbackHandler = null;
        private static thePlayCallbackHandler playCallbackHandler = null;
        private static theVolumeCallbackHandler volumeCallbackHandler = null;
        private static thePanCallbackHandler panCallbackHandler = null;

        private static theScriptContinueCallbackHandler scriptContinueCallbackHandler = null;
        private static theStopCallbackHandler stopCallbackHandler = null;

        private static int soundBufferPollingInterval = 10;
        private static int siPropsUIPollingInterval = 100;
        private static int volumeLowEndLimit = 0;
        private static int volumeHighEnd = 1000;
        private static int formatDefault = 1;

        /// <summary>
        /// Indices into this list are checked by OutputGroupVerifyValidIndex and
        /// VerifyValidOutputGroup.
        /// </summary>
        public static List<OutputGroup> outputGroups = new List<OutputGroup>();
        /// <summary>
        /// Not range-checked when set; IsOutputGroupDefaultValid reports whether it currently names
        /// a group in outputGroups.
        /// </summary>
        private static int defaultOutput = 0;
        public static int DefaultDeviceIndex
        {
            get { return defaultDeviceIndex; }
            // Setting goes through SetDefaultDevice, so an out-of-range or uninitialized index is
            // logged and ignored, and the previous default stays; the bool result is discarded
            // here.
            set { SetDefaultDevice(value); }
        }
        public static Device DefaultDevice
        {
            get { return defaultDevice; }
        }

        /// <summary>
        /// When true, VerifyValidDevice substitutes defaultDeviceIndex for a bad index; that
        /// fallback can itself still be NOT_FOUND if no device initialized.
        /// </summary>
        private static bool tryDefaultDeviceAsAlternate = true;
        public static bool TryDefaultDeviceAsAlternate
        {
            get { return tryDefaultDeviceAsAlternate; }
            set { tryDefaultDeviceAsAlternate = value; }
        }

        /// <summary>
        /// When true, VerifyValidOutputGroup substitutes defaultOutput for an index past the end of
        /// outputGroups.
        /// </summary>
        private static bool tryDefaultOutputAsAlternate = true;
        public static bool TryDefaultOutputAsAlternate
        {
            get { return tryDefaultOutputAsAlternate; }
            set { tryDefaultOutputAsAlternate = value; }
        }

        /// <summary>
        /// Element i describes the device in applicationDevices[i]; replacing this list through the
        /// setter without rebuilding applicationDevices breaks that pairing.
        /// </summary>
        private static List<DeviceAttrs> soundDeviceAttrs = new List<DeviceAttrs>();
        public static List<DeviceAttrs> SoundDeviceAttrs
        {
            get { return soundDeviceAttrs; }
            set { soundDeviceAttrs = value; }
        }

        /// <summary>
        /// A slot is null for a device whose creation or cooperative level setup failed;
        /// DeviceAttrs.IsInitialized tells which slots hold a device.
        /// </summary>
        public static Microsoft.DirectX.DirectSound.Device[] applicationDevices = null;

        private static int displayMilliPrecision = 1;
        public static int DisplayMilliPrecision { get { return displayMilliPrecision; } set { displayMilliPrecision = value; } }

        private static int nextFilenameIndex = 0;
        public static int NextFilenameIndex
        {
            // The getter pre-increments, so every read hands out a new number: after start the
            // first read returns 1 and the next 2, and after setting 10 the next read returns 11.
            // Any read, even one only for display, uses up a number.
            get
            {
                nextFilenameIndex++;
                return nextFilenameIndex;
            }
            set
            {
                nextFilenameIndex = value;
            }
        }

        private static int nextEffectNameIndex = 0;
        public static int NextEffectNameIndex
        {
            // Same pre-increment scheme as NextFilenameIndex: each read returns one more than the
            // last value.
            get
            {
                nextEffectNameIndex++;
                return nextEffectNameIndex;
            }
            set
            {
                nextEffectNameIndex = value;
            }
        }

        private static int formatOfSoundBufferDefault = 1;
        public static int FormatOfSoundBufferDefaultx { get { return formatOfSoundBufferDefault; } set { formatOfSoundBufferDefault = value; } }

        private static int uniqueId = 0;
        public static int UniqueId
        {
            // Pre-increment as well: each read returns a fresh id, and after setting n the next
            // read returns n + 1.
            get
            {
                uniqueId++;
                return uniqueId;
            }
            set
            {
                uniqueId = value;
            }
        }

        private static string soundListFileExt = "slt";
        public static string SoundListFileExt { get { return soundListFileExt; } set { soundListFileExt = value; } }

        private static SoundList currSoundList = null;
        public static SoundList CurrSoundList { get { return currSoundList; } set { currSoundList = value; } }

        /// <summary>
        /// Indexed by an SiEffectType value cast to int, giving the DirectSound effect GUID for
        /// that effect; filled by the constructor.
        /// </summary>
        public static Guid[] dSoundHelper;
        /// <summary>
        /// Passed to SetCooperativeLevel in InitializeADevice, so it must be set before devices are
        /// initialized.
        /// </summary>
        private static Control owner;

        private static string lastSoundFileOpenFolder = "";
        public static string LastSoundFileOpenFolder { get { return lastSoundFileOpenFolder; } set { lastSoundFileOpenFolder = value; } }
        private static Icon dXSoundIcon;
        public static Icon DXSoundIcon { get { return dXSoundIcon; } set { dXSoundIcon = value; } }
        private static TimeSpanMod timeSpanSound;

        public static bool UseAppSkinColor
        {
            get { return useAppSkinColor; }
            set { useAppSkinColor = value; }
        }

        public static ColorGroup SkinColor
        {
            get { return skinColor; }
            set { skinColor = value; }
        }

        public static bool ShowIds
        {
            get { return showIds; }
            set { showIds = value; }
        }

        public static bool FindIsCaseSensitive
        {
            get { return findIsCaseSensitive; }
            set { findIsCaseSensitive = value; }
        }

        public static string SoundItemAct
        {
            get { return soundItemAct; }
            set { soundItemAct = value; }
        }

        public static string SoundItemScene
        {
            get { return soundItemScene; }
            set { soundItemScene = value; }
        }

        public static string SoundItemScriptPage
        {
            get { return soundItemScriptPage; }
            set { soundItemScriptPage = value; }
        }

        public static string DefaultSoundItemName
        {
            get { return defaultSoundItemName; }
            set { defaultSoundItemName = value; }
        }

        public static theStopAllSoundsCallbackHandler StopAllSoundsCallbackHandler // Begin Stop All Sounds
        {
            get { return stopAllSoundsCallbackHandler; }
            set { stopAllSoundsCallbackHandler = value; }
        }

        public static theSoundFileChangedCallbackHandler SoundFileChangedCallbackHandler // Sound File is reset by user (browse).
        {
            get { return soundFileChangedCallbackHandler; }
            set { soundFileChangedCallbackHandler = value; }
        }

        public static thePauseCallbackHandler PauseCallbackHandler // Begin Pause.
        {
            get { return pauseCallbackHandler; }
            set { pauseCallbackHandler = value; }
        }

        public static theResumeCallbackHandler ResumeCallbackHandler // Begin Resume.
        {
            get { return resumeCallbackHandler; }
            set { resumeCallbackHandler = value; }
        }

        public static thePlayCallbackHandler PlayCallbackHandler // Begin Play.
        {
            get { return playCallbackHandler; }
            set { playCallbackHandler = value; }
        }

        public static theVolumeCallbackHandler VolumeCallbackHandler // Volume is reset by user.
        {
            get { return volumeCallbackHandler; }
            set { volumeCallbackHandler = value; }
        }

        public static thePanCallbackHandler PanCallbackHandler // Pan is reset by user.
        {
            get { return panCallbackHandler; }
            set { panCallbackHandler = value; }
        }

        public static theScriptContinueCallbackHandler ScriptContinueCallbackHandler // Callback to external interface for play of Script. 
        {
            get { return scriptContinueCallbackHandler; }
            set { scriptContinueCallbackHandler = value; }
        }

        public static theStopCallbackHandler StopCallbackHandler // Begin Stop.
        {
            get { return stopCallbackHandler; }
            set { stopCallbackHandler = value; }
        }


        /// <summary>
        /// The setter raises any value below 10 to 10, so 10 is both the starting value and the
        /// floor; setting 4 stores 10, setting 25 stores 25.
        /// </summary>
        public static int SoundBufferPollingInterval { get { return soundBufferPollingInterval; }
                                                       set { soundBufferPollingInterval = value;
                                                             if (soundBufferPollingInterval < 10) soundBufferPollingInterval = 10; } }
        public static int SIPropsUIPollingInterval { get { return siPropsUIPollingInterval; } set { siPropsUIPollingInterval = value; } }
        public static int VolumeLowEndLimit { get { return volumeLowEndLimit; } set { volumeLowEndLimit = value; } }
        public static int VolumeHighEnd { get { return volumeHighEnd; } set { volumeHighEnd = value; } }
        public static int FormatDefault { get { return formatDefault; } set { formatDefault = value; } }
        public static int DefaultOutput { get { return defaultOutput; } set { defaultOutput = value; } }

        private static bool showTooltips = true;
        public static bool ShowTooltips { get { return showTooltips; } set { showTooltips = value; } }

        private static bool applyStartAndEndMarkers = true;
        public static bool ApplyStartAndEndMarkers { get { return applyStartAndEndMarkers; } set { applyStartAndEndMarkers = value; } }

        private static bool applyFadeEffects = true;
        public static bool ApplyFadeEffects { get { return applyFadeEffects; } set { applyFadeEffects = value; } }

        private static bool applyPauseResumeAsMasterControl = true;
        public static bool ApplyPauseResumeAsMasterControl { get { return applyPauseResumeAsMasterControl; } set { applyPauseResumeAsMasterControl = value; } }

        private static bool applyVolumeAsMasterControl = true;
        public static bool ApplyVolumeAsMasterControl
        {
            get { return applyVolumeAsMasterControl; }
            set { applyVolumeAsMasterControl = value; }
        }

        private static bool applyPanAsMasterControl = true;
        public static bool ApplyPanAsMasterControl
        {
            get { return applyPanAsMasterControl; }
            set { applyPanAsMasterControl = value; }
        }

        private static bool applyFxEffects = false;
        public static bool ApplyFxEffects { get { return applyFxEffects; } set { applyFxEffects = value; } }

        /// <summary>
        /// When set, PlayerPlugin and MicPlugin take the volume of each output device's attributes
        /// instead of the master volume.
        /// </summary>
        private static bool applyVolumeFromDevice = false;
        public static bool ApplyVolumeFromDevice { get { return applyVolumeFromDevice; } set { applyVolumeFromDevice = value; } }

        /// <summary>
        /// One mute for every buffer: SecondaryBufferNA and SecondaryBufferDX read it from
        /// NAudioManager.
        /// </summary>
        public static bool IsMuted { get { return NAudioManager.IsMuted; } set { NAudioManager.IsMuted = value; } }

        public static readonly TimeSpan ZeroTimeSpan = new TimeSpan(0);

        /// <summary>
        /// Seconds an NAudio buffer keeps asking its media for the duration before it gives up,
        /// SecondaryBufferNA's load timeout of 30000 ms.
        /// </summary>
        public static int NatDurCheckTimeout = 30;

        /// <summary>
        /// Capture formats offered by WaveFormatEditor; the names and values are parallel, and the
        /// channel index is the channel count minus one.
        /// </summary>
        public static string[] channelsNames = new string[] { "Mono", "Stereo" };
        public static int[] channelsValues = new int[] { 1, 2 };
        public static string[] bitDepthNames = new string[] { "8 bit", "16 bit", "24 bit", "32 bit" };
        public static int[] bitDepthValues = new int[] { 8, 16, 24, 32 };
        public static string[] sampleRateNames = new string[] { "11025 Hz", "22050 Hz", "44100 Hz", "48000 Hz", "96000 Hz" };
        public static int[] sampleRateValues = new int[] { 11025, 22050, 44100, 48000, 96000 };

        // *************************
        // Construct
        // *************************
        public SoundDXManager(Control ownerIn)
        {
            // Must come before AcquireDevices, because InitializeADevice passes owner to
            // SetCooperativeLevel.
            owner = ownerIn;

            AcquireDevices();

            // The array length is the numeric value of SiEffectType.None, so each effect assigned
            // below must come before None in the enum or its assignment falls outside the array.
            dSoundHelper = new Guid[(int)SiEffectType.None];
            dSoundHelper[(int)SiEffectType.Chorus] = DSoundHelper.StandardChorusGuid;
            dSoundHelper[(int)SiEffectType.Compressor] = DSoundHelper.StandardCompressorGuid;
            dSoundHelper[(int)SiEffectType.Distortion] = DSoundHelper.StandardDistortionGuid;
            dSoundHelper[(int)SiEffectType.Echo] = DSoundHelper.StandardEchoGuid;
            dSoundHelper[(int)SiEffectType.Flanger] = DSoundHelper.StandardFlangerGuid;
            dSoundHelper[(int)SiEffectType.Gargle] = DSoundHelper.StandardGargleGuid;
            dSoundHelper[(int)SiEffectType.WavesReverb] = DSoundHelper.StandardWavesReverbGuid;
            dSoundHelper[(int)SiEffectType.ParamEq] = DSoundHelper.StandardParamEqGuid;

            // Shared duration formatter, set to always show minutes, seconds and milliseconds.
            timeSpanSound = new TimeSpanMod(0);
            timeSpanSound.ShowSecondsAlways = true;
            timeSpanSound.ShowMinutesAlways = true;
            timeSpanSound.ShowMilliseconds = true;
        }

        /// <summary>
        /// The steps must run in this order: descriptions, then attributes built from those
        /// descriptions, then devices built from the attributes. Descriptions replace what
        /// soundDevicesDescs held, so a second call refreshes the devices.
        /// </summary>
        public static void AcquireDevices()
        {
            // ** Build list of devices for Windows. ***
            windowsSoundDevices = new DevicesCollection();
            // Clearing first keeps descriptions from piling up over repeated calls, so positions
            // again match enumeration order.
            soundDevicesDescs.Clear();

            foreach (DeviceInformation diInfo in windowsSoundDevices)
            {
                // Only the driver GUID and the description are kept; the GUID later reaches the
                // Device constructor through DeviceAttrs.DriverGuid.
                SoundDeviceDescription soundDevice = new SoundDeviceDescription(diInfo.DriverGuid, diInfo.Description);
                soundDevicesDescs.Add(soundDevice);
            }

            // Replaces the previous DeviceAttrs objects with new ones built from the fresh
            // descriptions.
            soundDeviceAttrs = GetAttrsForAllWindowsDevices();
            // InitializeDevices sizes applicationDevices from soundDeviceAttrs, so it must run
            // after the assignment above.
            InitializeDevices();

            // NAudio's playback and capture device lists follow (winmm and Core Audio, Windows only).
            try
            {
                // An NAudio failure is logged and not rethrown, so the DirectSound devices set up
                // above stay usable.
                NAudioManager.DevicesAcquire();
                NAudioManager.DevicesAcquireWaveIn();
            }
            catch (Exception eNA)
            {
                string message = "Error: " + SSUtils.audioDriverNames[1] + " device acquisition failed. Message: " + eNA.Message;
                SSUtils.WriteMessageToAppLog(message);
            }
        }

        /// <summary>
        /// A copy of the default device's attributes, heading NAudioManager's playback device list.
        /// </summary>
        public static DeviceAttrs DeviceAttrForDefaultPlaybackGet()
        {
            // With no default device a new DeviceAttrs comes back instead of null; otherwise the
            // clone gives the caller its own object rather than the list's entry.
            if (defaultDeviceIndex == NOT_FOUND)
                return new DeviceAttrs();
            return (DeviceAttrs)soundDeviceAttrs[defaultDeviceIndex].Clone();
        }

        /// <summary>
        /// Reads the item's duration from its file with TagLib and stores it on the item; with
        /// resetMarkers the start and end markers are then placed for that length, as
        /// InitSoundFileNaturalDuration does.
        /// </summary>
        public static void InitNatDurationAndTagsByWinApi(SoundItem aSoundItem, bool resetMarkers)
        {
            TagLibMediaInfo mediaInfo = new TagLibMediaInfo();
            TagUtils.MediaInfoGet(aSoundItem.SoundFile, mediaInfo);
            // When TagLib reports the media as not valid, the item's duration and markers are left
            // as they were.
            if (mediaInfo.IsValid)
            {
                aSoundItem.NaturalDuration = mediaInfo.Duration;
                if (resetMarkers)
                    aSoundItem.ResetBufferSizesAndMarkers();
            }
        }

        /// <summary>
        /// Starts a SoundBufferThread for the item on a new background thread and blocks the caller
        /// until the shared control block reports IsStarted or IsCompleted; the returned block
        /// holds both the SoundBufferThread and its Thread.
        /// </summary>
        public static SoundBufferThreadCB SoundBufferThreadCreate(SoundItem aSoundItem)
        {
            SoundBufferThreadCB sbtCB = new SoundBufferThreadCB();
            sbtCB.SoundItem = aSoundItem;

            SoundBufferThread soundBufferThread = new SoundBufferThread(sbtCB);
            ThreadStart sbStart = new ThreadStart(soundBufferThread.StartSoundBufferThread);

            Thread soundBufferThreadObject = new Thread(sbStart);
            // SndBuffThread and ThreadObject are filled in before Start, so they are in place when
            // the new thread begins.
            sbtCB.SndBuffThread = soundBufferThread;
            sbtCB.ThreadObject = soundBufferThreadObject;

            // A background thread does not keep the process alive when the application exits.
            sbtCB.ThreadObject.IsBackground = true;
            sbtCB.ThreadObject.Start();

            // Yields the rest of the time slice so the new thread can begin running.
            Thread.Sleep(0);
            int nCount = 0;
            bool bret = true;
            // The wait ends only when the worker sets IsStarted or IsCompleted, checked about once
            // a millisecond; until then the calling thread stays in this loop.
            do
            {
                Thread.Sleep(1);
                if (sbtCB.IsStarted) 
                    bret = false;
                if (sbtCB.IsCompleted)
                    bret = false;
                nCount++;
            } while (bret);

            return sbtCB;
        }

        public static TimeSpan InitSoundFileNaturalDuration(SoundItem aSoundItem)
        {
            TimeSpan tsx;
            // A temporary buffer thread is created only to read the file's length.
            SoundBufferThreadCB sbtCB = SoundDXManager.SoundBufferThreadCreate(aSoundItem);

            // The duration must be read before Dispose; afterwards the item gets the duration and
            // its buffer sizes and markers are reset to fit it.
            tsx = sbtCB.SndBuffThread.GetOriginalNaturalDuration();
            sbtCB.SndBuffThread.Dispose();
            aSoundItem.NaturalDuration = tsx;

            aSoundItem.ResetBufferSizesAndMarkers();
            return tsx;
        }

        public static void AllowedSoundFormatAdd(string[] newFormats)
        {
            // A duplicate entry does not change IsAllowedSoundFormat's result, since its search
            // stops at the first match.
            validFiletypes = SSUtils.CombineArrays(validFiletypes, newFormats);
        }

        public static bool IsAllowedSoundFormat(string fileName)
        {
            bool bret = false;
            // Path.GetExtension keeps the dot, so "song.mp3" becomes ".mp3" and then ".MP3", which
            // matches; a name without an extension matches no entry.
            string ext = Path.GetExtension(fileName);
            ext = ext.ToUpper();
            bool bfound = false;
            foreach (string valExt in validFiletypes)
            {
                if (ext == valExt)
                {
                    bfound = true;
                    break;
                }
            }
            return bfound;
        }

        public static int VerifyValidDevice(int deviceIdx)
        {
            // The index is checked against applicationDevices but the flag is read from
            // soundDeviceAttrs; both have the same length after InitializeDevices. With 3 devices,
            // index 1 initialized returns 1, while index 5 returns defaultDeviceIndex or NOT_FOUND
            // depending on tryDefaultDeviceAsAlternate.
            int iret = deviceIdx;
            if ((iret > NOT_FOUND) && (iret < applicationDevices.Length))
            {
                if (soundDeviceAttrs[iret].IsInitialized == true)
                {
                    return iret;
                }
            }
            if (tryDefaultDeviceAsAlternate == true)
            {
                return defaultDeviceIndex;
            }
            return NOT_FOUND;
        }

        /// <summary>
        /// The index when it names an output group, otherwise NOT_FOUND; the caller decides
        /// whether to substitute the default group.
        /// </summary>
        public static int OutputGroupVerifyValidIndex(int outputGroupIdx)
        {
            if ((outputGroupIdx > NOT_FOUND) && (outputGroupIdx < outputGroups.Count))
                return outputGroupIdx;
            return NOT_FOUND;
        }

        public static bool IsOutputGroupDefaultValid
        {
            get { return OutputGroupVerifyValidIndex(defaultOutput) != NOT_FOUND; }
        }

        public static int VerifyValidOutputGroup(int outputGroupIdx)
        {
            int iret = outputGroupIdx;
            // Only the upper bound is tested, so a negative index is returned as given. With 3
            // groups, index 2 returns 2 and index 5 returns defaultOutput or NOT_FOUND depending
            // on tryDefaultOutputAsAlternate.
            if (iret < outputGroups.Count)
            {
                return iret;
            }

            if (tryDefaultOutputAsAlternate == true)
            {
                return defaultOutput;
            }
            return NOT_FOUND;
        }

        public static bool SetDefaultDevice(int deviceIdx)
        {
            string message = "";
            bool bret = true;
            // With 3 devices, indices -1 and 3 are both logged and rejected, leaving the current
            // default unchanged.
            if ((deviceIdx <= NOT_FOUND) || (deviceIdx >= applicationDevices.Length))
            {
                message = "Error: Set Default Device failed. Out of range. Reset by Tools--Output/Devices. Device=" + deviceIdx.ToString();
                SSUtils.WriteMessageToAppLog(message);
                return false;
            }
            DeviceAttrs soundDevice = soundDeviceAttrs[deviceIdx];
            // An uninitialized device leaves defaultDevice and defaultDeviceIndex as they were.
            if (soundDevice.IsInitialized == true)
            {
                defaultDevice = applicationDevices[deviceIdx];
                defaultDeviceIndex = deviceIdx;
            }
            else
            {
                message = "Error: Set Default Device failed. Device is not initialized and cannot be used. Reset by Tools -- Output/Devices. Device=" + deviceIdx.ToString();
                SSUtils.WriteMessageToAppLog(message);
                bret = false;
            }

            return bret;
        }

        private static bool InitializeDevices()
        {
            // A new array the same length as soundDeviceAttrs, so index i in each refers to the
            // same device.
            applicationDevices = new Device[soundDeviceAttrs.Count];
            bool bRet = true;

            // Device initialization can fail due to OS systems issues. It is never tried again
            // until the application is restarted.
            int i = 0;
            bool bInit = false;
            foreach (DeviceAttrs deviceAttrs in soundDeviceAttrs)
            {
                // The result goes into the device's IsInitialized flag, which the lookup methods
                // check before touching applicationDevices[i].
                bInit = InitializeADevice(i, new Guid(deviceAttrs.DriverGuid));
                deviceAttrs.IsInitialized = bInit;
                // Only the first device to initialize becomes default, and only while
                // defaultDevice is null; it is not cleared beforehand, so on a repeated call an
                // earlier default is kept.
                if ((deviceAttrs.IsInitialized == true) && (defaultDevice == null))
                {
                    defaultDevice = applicationDevices[i];
                    defaultDeviceIndex = i;
                }
               i++;
            }
            return bRet;
        }

        private static bool InitializeADevice(int deviceIndex, Guid driverGuid)
        {
            bool bRet = true;
            // Keeps the index within applicationDevices; larger values count as a failed
            // initialization.
            if (deviceIndex > (applicationDevices.Length - 1) )
                return false;
            try
            {
                applicationDevices[deviceIndex] = new Device(driverGuid);
                // Priority level requires a window handle, which comes from the owner control. If
                // this fails, the device is released, the exception is logged, the method returns
                // false, and the device is marked not initialized.
                applicationDevices[deviceIndex].SetCooperativeLevel(owner, CooperativeLevel.Priority);
            }
            catch (Exception eLoop)
            {
                bRet = false;
                // If the Device constructor throws, the slot is still null; if SetCooperativeLevel
                // throws, the created device is disposed and the slot cleared, so a failed slot
                // never holds a half-set-up device.
                if (applicationDevices[deviceIndex] != null)
                {
                    applicationDevices[deviceIndex].Dispose();
                    applicationDevices[deviceIndex] = null;
                }
                string message = "Error: Device initialization failed. Message: " + eLoop.Message +
                                 ", Device index=" + deviceIndex.ToString() + ", GUID=" + driverGuid.ToString();
                SSUtils.WriteMessageToAppLog(message);
            }
            return bRet;
        }

        private static List<DeviceAttrs> GetAttrsForAllWindowsDevices()
        {
            // This local list shares the field's name and hides it; the method builds a new list
            // and AcquireDevices assigns the result to the field.
            List<DeviceAttrs> soundDeviceAttrs = new List<DeviceAttrs>();
            DeviceAttrs soundDeviceAttr;
            int i = 0;
            foreach (SoundDeviceDescription soundDevDesc in soundDevicesDescs)
            {
                soundDeviceAttr = new DeviceAttrs(soundDevDesc);
                // DeviceIndex is the position in enumeration order, the same index used for
                // applicationDevices.
                soundDeviceAttr.DeviceIndex = i;
                soundDeviceAttrs.Add(soundDeviceAttr);
                i++;
            }
            return soundDeviceAttrs;
        }

        private static DeviceInformation FindSoundDeviceByGuid(Guid aGuid)
        {
            // When no GUID matches, a new DeviceInformation comes back instead of null, so callers
            // cannot detect a miss by a null check.
            DeviceInformation diX = new DeviceInformation();
            foreach (DeviceInformation di in windowsSoundDevices)
            {
                if (di.DriverGuid == aGuid)
                {
                    diX = di;
                    break;
                }
            }
            return diX;
        }

        public static bool IsDeviceInitialized(int deviceIndex)
        {
            DeviceAttrs dAttr = null;
            // With 2 devices, index 2 or higher returns false and index 1 returns that device's
            // flag.
            if (deviceIndex > (soundDeviceAttrs.Count - 1))
            {
                return false;
            }
            dAttr = soundDeviceAttrs[deviceIndex];
            return dAttr.IsInitialized;
        }

        public static DeviceAttrs GetDeviceAttr(int deviceIndex)
        {
            DeviceAttrs dAttr = null;
            // Returns null past the end of the list; otherwise the stored object itself, so
            // changes to it alter soundDeviceAttrs, unlike DeviceAttrForDefaultPlaybackGet.
            if (deviceIndex > (soundDeviceAttrs.Count - 1))
            {
                return dAttr;
            }
            dAttr = soundDeviceAttrs[deviceIndex];
            return dAttr;
        }

        public static string GetDeviceDescription(int deviceIndex)
        {
            string desc = "";
            StringBuilder sb = new StringBuilder();

            // No range check here, so deviceIndex must already be a valid index into
            // soundDeviceAttrs.
            DeviceAttrs devAttrs = soundDeviceAttrs[deviceIndex];
            if (devAttrs.IsInitialized == true)
            {
                // Caps are read only for initialized devices because the applicationDevices slot
                // of an uninitialized one is null; AppendLine adds a line break after the Caps
                // text.
                Microsoft.DirectX.DirectSound.Caps builtInAttrs = applicationDevices[deviceIndex].Caps;
                sb.AppendLine(builtInAttrs.ToString());
                desc = sb.ToString();
            }
            else
            {
                desc = "Device is not initialized. Device=" + devAttrs.LogicalName; 
            }
            return desc;
        }

        public static void SetDeviceLogicalNames(string [] logicalNames)
        {
            int i = 0;
            int lastIdx = 0;
            if (logicalNames.Length != 0)
            { 
                // Names are assigned by position up to the shorter length: 3 names for 5 devices
                // rename devices 0 to 2 and leave 3 and 4 alone, while 5 names for 2 devices use
                // only the first two. An empty array changes nothing.
                lastIdx = Math.Min(logicalNames.Length, soundDeviceAttrs.Count);
                foreach (DeviceAttrs devAttrs in soundDeviceAttrs)
                {
                    devAttrs.LogicalName = logicalNames[i];
                    i++;
                    if (i >= lastIdx) break;
                }
            }
        }

        public static string[] GetDeviceSystemNames()
        {
            // Returned in device index order with one entry per DeviceAttrs, so position i matches
            // device i, as SetDeviceLogicalNames expects of its input.
            string[] systemNames = new string[soundDeviceAttrs.Count];
            int i = 0;
            foreach (DeviceAttrs devAttrs in soundDeviceAttrs)
            {
                systemNames[i] = devAttrs.SystemName;
                i++;
            }
            return systemNames;
        }

        public static string[] GetDeviceLogicalNames()
        {
            // Same order and length as GetDeviceSystemNames, so the two arrays line up entry by
            // entry.
            string[] logicalNames = new string[soundDeviceAttrs.Count];
            int i = 0;
            foreach (DeviceAttrs devAttrs in soundDeviceAttrs)
            {
                logicalNames[i] = devAttrs.LogicalName;
                i++;
            }
            return logicalNames;
        }

        // *********************************
        // **** File functions ****
        // *********************************
        public static FileDialogParms GetNewFileDialogParmsForWAV(string aFileName)
        {
            FileDialogParms dlgData = new FileDialogParms();
            dlgData.FileName = aFileName;
            // The remembered folder is applied only when no file name is given.
            if (aFileName == "")
                dlgData.InitialDirectory = lastSoundFileOpenFolder;

            const string cFilterFile1 = "Wav (*.wav)|*.wav";
            const string cFilterFile2 = "MP3 (*.mp3)|*.mp3";
            const string cFilterFile3 = "WMA (*.wma)|*.wma";
            const string cFilterFile4 = "AIFF (*.aiff)|*.aiff";
            const string cFilterFile5 = "AU (*.au)|*.au";

            // The filters name only five of the extensions in validFiletypes; the all-files filter
            // placed first still lets the other formats be chosen.
            dlgData.AddAllFilesFilterFirst = true;
            dlgData.AddFilter(cFilterFile1);
            dlgData.AddFilter(cFilterFile2);
            dlgData.AddFilter(cFilterFile3);
            dlgData.AddFilter(cFilterFile4);
            dlgData.AddFilter(cFilterFile5);
            dlgData.BuildFilter();

            dlgData.Title = "Sound files";
            dlgData.DefaultExt = "Wav";
            return dlgData;
        }

        public static string GetFileOpenNameForWAV(string fileNameIn)
        {
            // If the dialog is not confirmed, the name passed in is returned unchanged and the
            // remembered folder stays as it was.
            string fileName = fileNameIn;
            FileDialogParms dlgData = GetNewFileDialogParmsForWAV(fileNameIn);

            dlgData.Title = "Open " + dlgData.Title;
            DialogResult result = UIUtils.EZOpenFileDialog(dlgData);
            if (result == DialogResult.OK)
            {
                fileName = dlgData.FileName;
                // The remembered folder becomes the starting folder for the next dialog opened
                // with an empty name.
                lastSoundFileOpenFolder = Path.GetDirectoryName(fileName);
            }
            return fileName;
        }


    }

}
