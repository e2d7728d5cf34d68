/*
 * Holds the settings of one playback cue and keeps a few derived values in step as its properties
 * change. Setting SoundFile trims the path and fills a blank Name from the file name. Setting
 * LoopSeamless rewrites BufferFlags. Format falls back to FORMAT_MP whenever IsDirectXCapable is
 * false, so SetDirectXCapable has to run before Format is assigned. The constructor takes its id
 * and script position from SoundDXManager and builds a DirectSound BufferDescription; that
 * description is NonSerialized, so after a load it stays null until RefreshBufferDescription runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using Microsoft.DirectX.DirectSound;

using Sollemex.UtilsBase;
using Sollemex.DXSoundBase;


namespace Sollemex.DXSound
{
    /// <summary>
    /// Serialization saves every instance field except buffDesc, so the effect lists, markers and
    /// public fields such as volAutoSpeed and versionRel are all stored with the item.
    /// </summary>
    [Serializable]
    public class SoundItem
    {
        public const int PRE_DELAY = 1;
        public const int POST_DELAY = 2;

        #region Constructor
        public SoundItem()
        {            
            // The effect list has to exist before RefreshBufferDescription below, because that
            // method reads siEffects.Count and would throw on a null list.
            siEffects = new List<SiEffect>();
            siEffect3D = new SiEffect3D();
            id = SoundDXManager.UniqueId;
            RefreshBufferDescription();
            InitializeSoundItem();
            // New items copy the current act, scene and page from SoundDXManager, so a cue created
            // while page 12 is current starts on page 12 rather than the field default of "1".
            act = SoundDXManager.SoundItemAct;
            scene = SoundDXManager.SoundItemScene;
            scriptPage = SoundDXManager.SoundItemScriptPage;
            markers = new List<Marker>();
            // These markers keep whatever MarkerType a new Marker has, whereas InitNullMarkers and
            // ReInitStartEndMarkers set 1 for start and 2 for end.
            markerStart = new Marker();
            markerEnd = new Marker();
        }

        /// <summary>
        /// Only null members are replaced, so markers already restored by deserialization are kept
        /// as they are.
        /// </summary>
        public void InitNullMarkers()
        {
            if (markers == null)
                markers = new List<Marker>();

            if (markerEnd == null)
            {
                markerEnd = new Marker();
                markerEnd.MarkerType = Marker.END_AT;
            }

            if (markerStart == null)
            {
                markerStart = new Marker();
                markerStart.MarkerType = Marker.START_AT;
            }
        }
        #endregion

        #region EffectMethods
        /// <summary>
        /// Resets the FX list if DSP states dont match up
        /// </summary>
        public void SetFXEffectsToDefault()
        { 
            // A new list is assigned rather than clearing the old one, so a clone made with Clone
            // keeps the effects it shared with this item.
            siEffects = new List<SiEffect>();
        }

        /// <summary>
        /// Resets the effect list and sets it to 'empty'
        /// </summary>
        public void Set3DEffectsToDefault()
        {
            siEffect3D = new SiEffect3D();
        }

        public void SetDirectXCapable()
        {
            // The flag starts false and becomes true only for a .WAV extension in any case:
            // "intro.wav" gives true, while "intro.mp3" or an empty SoundFile gives false. Format
            // is not recomputed here.
            isDirectXCapable = false;

            if (SoundFile != string.Empty)
            {
                string ext = Path.GetExtension(SoundFile);
                ext = ext.ToUpper();
                if (ext == ".WAV")
                {
                    isDirectXCapable = true;
                }
            }
        }
        #endregion  //EffectMethods

        public void InitializeSoundItem()
        {
            // This sets BufferFlags back to Default even when loopSeamless is true;
            // SetLoopingFlags puts the Looping flag back.
            bufferFlags = BufferPlayFlags.Default;
        }

        public void ResetToDefaults()
        {
            // Only post-delay, multi-play and looping are reset, and a new Id is read from
            // SoundDXManager; pre-delay, volume, pan and markers are left unchanged.
            UsePostDelay = false;
            IsMultiPlay = false;
            Looping = false;
            PostDelay = 0;
            PlayMultipler = 2;
            Id = SoundDXManager.UniqueId;
        }

        #region PlayFlags
        private void SetSoundFilename()
        {
            // The SoundFile setter calls this after it has stored the value, so SoundFile already
            // returns the new path here and is trimmed in place.
            soundFile = SoundFile.Trim();
            // A Name that is already set is kept; with a blank name, " C:\cues\thunder.wav "
            // becomes the name "thunder".
            if (name.Trim() == "")
            {
                name = Path.GetFileNameWithoutExtension(SoundFile);
            }
        }
        bool loopSeamless = false;
        /// <summary>
        /// LoopSeamless drives the DirectSound play flags. Looping is a separate flag that in this
        /// class only feeds the summary text.
        /// </summary>
        public bool LoopSeamless
        {
            get { return loopSeamless; }
            set 
            {
                loopSeamless = value;
                SetLoopingFlags();
            }
        }
        public void SetLoopingFlags()
        {
            if (loopSeamless)
            {   
               bufferFlags = BufferPlayFlags.Looping;
            }
            else
            {
               bufferFlags = BufferPlayFlags.Default;
            }
        }        
        #endregion PlayFlags
      
        /// <summary> 
        /// To be called after load from disk
        /// </summary>
        public void ResetBufferSizesAndMarkers()
        {
            // InitNullMarkers runs first so that the marker list exists. ReInitStartEndMarkers
            // then replaces the start and end markers unconditionally, which drops any saved
            // positions. NaturalDuration should therefore be set first, because the end marker is
            // placed from it.
            InitNullMarkers();
            ReInitStartEndMarkers();
        }
      
        #region Misc
        public string GetModifierSummary()
        {
            string sumString = "";
            StringBuilder sb = new StringBuilder();
            // The output group is always appended, so the builder is never empty and the result
            // always starts with " Output N". For output 2 with looping and a multi-play of 3, the
            // result is " Output 2, Loop, Multi-Play 3".
            sb.Append(" Output " + outputGroupIndex.ToString());
            if (looping)
            {
                sb.Append(", Loop");
            }
            if (isMultiPlay)
                sb.Append(", Multi-Play " + playMultipler.ToString());
            // Post-delay is listed before pre-delay. Both times are formatted by
            // SSUtils.GetFormattedTime at SoundDXManager's display precision.
            if (useDelay)
                sb.Append(", Post-Delay " + SSUtils.GetFormattedTime(delayInMilliSeconds, 
                    SoundDXManager.DisplayMilliPrecision, 
                    1));
           
            if (usePreDelay)
                sb.Append(", Pre-Delay " + SSUtils.GetFormattedTime(preDelayInMilliSeconds
                    , SoundDXManager.DisplayMilliPrecision
                    , 1));
           
            if (isPreemptive)
                sb.Append(", Preemptive");           

            if (sb.Length > 0)
                sumString = sb.ToString();

            return sumString;
        }

        public void RefreshBufferDescription()
        {
            // A fresh description is built on every call, so an earlier ControlEffects setting
            // never carries over.
            buffDesc = new BufferDescription();
            buffDesc.PrimaryBuffer = false;
            buffDesc.CanGetCurrentPosition = true;        
            buffDesc.GlobalFocus = true;
            buffDesc.ControlVolume = true;
            buffDesc.ControlPan = true;
            buffDesc.ControlPositionNotify = false;             

            // The non-short-circuit & evaluates both sides, so siEffects must not be null here.
            // Effects control is enabled only when effects are applied globally and the item has
            // at least one effect.
            if( SoundDXManager.ApplyFxEffects & siEffects.Count > 0)
            {
                buffDesc.ControlEffects = true;
            }
        } 

        public object Clone()
        {
            // MemberwiseClone copies references, so the clone shares siEffects, siEffect3D, the
            // marker list and the marker objects with this item. Only Id is given a new value.
            SoundItem si = (SoundItem)this.MemberwiseClone();
            si.Id = SoundDXManager.UniqueId;
            return si;
        }

        [NonSerialized]
        static bool includeIndexInToString = true;
        public static bool IncludeIndexInToString
        {
            get { return includeIndexInToString; }
            set { includeIndexInToString = value; } 
        }
        public override string ToString()
        {  
            string s = "";
            string indexStr = "";
            string retStr;
            if ( SoundDXManager.ShowIds)
                s = " Id: " + id.ToString();

            // Index is zero-based but shown one-based: index 0, name "Thunder", ShowIds on and id
            // 17 give "1. Thunder Id: 17".
            if (includeIndexInToString)
                indexStr = (index + 1).ToString() + ". ";

            retStr = indexStr + name + s;
            return retStr;
       }
        #endregion  // Misc

        /// <summary>
        /// The field is set to the construction time and is changed only through the setter.
        /// </summary>
        DateTime lastUpdate = DateTime.Now;
        public DateTime LastUpdate
        {
            get { return lastUpdate; }
            set { lastUpdate = value; }
        }
        public string versionRel = "0.0";

        List<Marker> markers;
        public List<Marker> Markers
        {
            get { return markers; }
            set { markers = value; }
        }

        Marker markerStart;
        public Marker MarkerStart
        {
            get { return markerStart; }
            set { markerStart = value; }
        }

        Marker markerEnd;
        public Marker MarkerEnd
        {
            get { return markerEnd; }
            set { markerEnd = value; }
        }

        /// <summary>
        /// Filtering Aid & Grouping Info
        /// </summary>
        private int category = 0;
        public int Category
        {
            get { return category; }
            set { category = value; }
        }

        /// <summary>
        /// Length of Buffer in Seconds
        /// </summary>
        private int bufferLength = 0;
        /// <summary>
        /// Size of the sample in memory of the buffer
        /// </summary>
        public int BufferLengthV1
        {
            get { return bufferLength; }
            set { bufferLength = value; }
        }

        private int bufferLocation = 0;
        public int BufferLocation
        {
            get { return bufferLocation; }
            set { bufferLocation = value; }
        }

        /// <summary>
        /// GroupMapping stored here to allow soft accessing from all snd items to keep track,
        /// should also be stored in groupdata.
        /// </summary>
        private int outputGroupIndex = 0;
        public int OutputGroupIndex
        {
            get { return outputGroupIndex; }
            set { outputGroupIndex = value; }
        }

        /// <summary>
        /// When set, PlayerPlugin plays an NAudio item on every device of its output group;
        /// otherwise on device 0.
        /// </summary>
        private bool useOutputGroup = true;
        public bool UseOutputGroup
        {
            get { return useOutputGroup; }
            set { useOutputGroup = value; }
        }

        private BufferPlayFlags bufferFlags = BufferPlayFlags.Default;
        public BufferPlayFlags BufferFlags
        {
            get { return bufferFlags; }
            set { bufferFlags = value; }
        }

        /// <summary>
        /// DirectX description.
        /// </summary>
        [NonSerialized]
        BufferDescription buffDesc;
        public BufferDescription BufferDescription
        {
            get { return buffDesc; }
            set { buffDesc = value; }
        }

        /// <summary>
        /// DEF = 80  RANGE = 96  (-1 to -96)
        /// </summary>
        public int volAutoSpeed = 10;
        /// <summary>
        /// The default comes from SoundDXManager.VolumeHighEnd, read when each instance is created,
        /// because field initializers run before the constructor body.
        /// </summary>
        public int volume = SoundDXManager.VolumeHighEnd;
        public int Volume
        {
            get { return volume; }
            set { volume = value; }
        }

        /// <summary>
        /// Top of the item's volume scale; a value of 0 read from an old file is reset to 1000 by
        /// its owner.
        /// </summary>
        private int volumeMax = SoundDXManager.VolumeHighEnd;
        public int VolumeMax
        {
            get { return volumeMax; }
            set { volumeMax = value; }
        }

        public int panAutoSpeed = 10;
        private int pan = 0;
        /// <summary>
        /// L33 to R33
        /// 0 100%
        /// </summary>
        public int Pan
        {
            get { return pan; }
            set { pan = value; }
        }

        private TimeSpan naturalDuration = new TimeSpan(0);
        public TimeSpan NaturalDuration
        {
            get { return naturalDuration; }
            set { naturalDuration = value; }
        }  

        /// <summary>
        /// True once a duration has been read for the file; a zero NaturalDuration is unknown.
        /// </summary>
        public bool IsDurationAcquired()
        {
            return naturalDuration.Ticks != 0;
        }

        private int bufferSize = 0;
        public int BufferSize
        {
            // The value is derived from NaturalDuration in whole milliseconds, truncated, rather
            // than read from the bufferSize field: 2.5 s gives 2500.
            get { return (int)naturalDuration.TotalMilliseconds; }
        }

        private bool useFxEffects = false;
        public bool UseFxEffects
        {
            get { return useFxEffects; }
            set { useFxEffects = value; }
        }

        private string scriptPage = "1";
        public string ScriptPage
        {
            get { return scriptPage; }
            set { scriptPage = value; }
        }

        private string act = "1";
        public string Act
        {
            get { return act; }
            set { act = value; }
        }

        private string scene = "1";
        public string Scene
        {
            get { return scene; }
            set { scene = value; }
        }

        private int id = 0;
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        private int index = 0;
        public int Index
        {
            get { return index; }
            set { index = value; }
        }               

        private int scriptId = 0;
        public int ScriptId
        {
            get { return scriptId; }
            set { scriptId = value; }
        }  

        /// <summary>
        /// 0 = DirectX, 1= Media Player.
        /// If not directxcapable, then format = 1
        /// </summary>
#pragma warning disable
        public const int FORMAT_DX = 0;
        public const int FORMAT_MP = 1;
#pragma warning restore
        private int format = 0;
        /// <summary>
        /// The driver that plays this item: FORMAT_DX plays through DirectSound, FORMAT_MP through
        /// NAudio.
        /// </summary>
        public SoundDriverType Driver
        {
            get { return (format == FORMAT_DX) ? SoundDriverType.DirectX : SoundDriverType.NAudio; }
        }
        public int Format
        {
            get { return format; }
            set 
            { 
                // Any assigned value is overridden by FORMAT_MP while the item is not DirectX
                // capable, so assigning FORMAT_DX to a non-WAV item yields 1. Changing
                // IsDirectXCapable later does not revisit format.
                format = value;
                if (!isDirectXCapable)
                    format = FORMAT_MP;
            }
        } 

        /// <summary>
        /// If playing back from URL source, isDX should be 'false'. 
        /// </summary>
        private bool isDirectXCapable = false;
        public bool IsDirectXCapable
        {
            get { return isDirectXCapable; }
            set { isDirectXCapable = value; }
        }   

        /// <summary>
        /// 0 = SoundItem, Music.  1= RunScript.  See cst.
        /// </summary>
#pragma warning disable
        public const int TYPE_SOUNDITEM = 0;
        public const int TYPE_RUNSCRIPT = 1;
#pragma warning restore
        /// <summary>
        /// The item type is one of the TYPE_ constants above and starts as TYPE_SOUNDITEM.
        /// </summary>
        private int itemType = TYPE_SOUNDITEM;
        public int ItemType
        {
            get { return itemType; }
            set { itemType = value; }
        }

        private bool fadeInAuto = false;
        public bool FadeInAuto
        {
            get { return fadeInAuto; }
            set { fadeInAuto = value; }
        }

        private bool fadeOutAuto = false;
        public bool FadeOutAuto
        {
            get { return fadeOutAuto; }
            set { fadeOutAuto = value; }
        }

        private bool looping = false;
        public bool Looping
        {
            get { return looping; }
            set { looping = value; }
        }

        private bool restoreVolumeOnReplay = true;
        public bool RestoreVolumeOnReplay
        {
            get { return restoreVolumeOnReplay; }
            set { restoreVolumeOnReplay = value; }
        }

        private bool isMultiPlay = false;
        public bool IsMultiPlay
        {
            get { return isMultiPlay; }
            set { isMultiPlay = value; }
        }

        /// <summary>
        /// The multiplier default of 2 matches the value ResetToDefaults restores.
        /// GetModifierSummary shows it only while IsMultiPlay is true.
        /// </summary>
        private int playMultipler = 2;
        public int PlayMultipler
        {
            get { return playMultipler; }
            set { playMultipler = value; }
        }

        private bool isPreemptive = false;
        public bool IsPreemptive
        {
            get { return isPreemptive; }
            set { isPreemptive = value; }
        }
        
        /// <summary>
        /// formally useDelay
        /// </summary>
        private bool usePreDelay = false;
        public bool UsePreDelay
        {
            get { return usePreDelay; }
            set { usePreDelay = value; }
        }  

        /// <summary>
        /// The delay is held in milliseconds and appears in the summary only while UsePreDelay is
        /// true.
        /// </summary>
        private int preDelayInMilliSeconds = 0;
        public int PreDelay
        {
            get { return preDelayInMilliSeconds; }
            set { preDelayInMilliSeconds = value; }
        } 

        /// <summary>
        /// delay - formally 'usepause' in VB version
        /// </summary>
        private bool useDelay = false;
        public bool UsePostDelay
        {
            get { return useDelay; }
            set { useDelay = value; }
        }

        /// <summary>
        /// The delay is held in milliseconds and appears in the summary only while UsePostDelay is
        /// true.
        /// </summary>
        private int delayInMilliSeconds = 0;
        public int PostDelay
        {
            get { return delayInMilliSeconds; }
            set { delayInMilliSeconds = value; }
        }                

        private string soundFile = string.Empty;
        public string SoundFile
        {
            get { return soundFile; }
            set
            {
                // The value is stored before SetSoundFilename runs, because that method reads it
                // back through SoundFile.
                soundFile = value;
                SetSoundFilename();
            }
        }

        private string description = "";
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        private string name = "";
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// This is the public effect list that RefreshBufferDescription counts to decide whether
        /// effects control is enabled.
        /// </summary>
        public List<SiEffect> siEffects;

        public SiEffect3D siEffect3D;

        #region MarkerHelpers
        void ReInitStartEndMarkers()
        {
            // The end marker's At is set from BufferSize, the natural duration in milliseconds,
            // and it gets MarkerType 2. The start marker gets type 1 and keeps Marker's default
            // position.
            markerEnd = new Marker();
            markerEnd.At = BufferSize;
            markerEnd.MarkerType = Marker.END_AT;

            // Start Marker
            markerStart = new Marker();
            markerStart.MarkerType = Marker.START_AT;

            // An existing marker list is kept, and only a null one is replaced with an empty list.
            if (markers == null)
                markers = new List<Marker>();
        }
        #endregion  
    }   
}
