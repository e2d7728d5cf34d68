/*
 * Plays one sound on a worker thread that polls every 10 ms. StartSoundBufferThread idles until
 * Play or PreLoad raises a flag, then PlayBegin runs the whole playback on that thread, and the
 * worker exits once the shared callback object reports completion. Other threads steer it only
 * through flags and fields: Stop, Pause and Resume set state on the shared SoundBufferThreadCB,
 * while Volume, Pan and PositionSet are plain fields read on the next pulse. Each pulse reads the
 * buffer position in milliseconds and uses it to apply the end marker, seeks, fade markers, volume
 * and pan, in a fixed order.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO;

using Microsoft.DirectX.DirectSound;
using Sollemex.DXSound;
using Sollemex.Utils;


namespace Sollemex.DXSoundBase
{

    /// <summary>
    /// Owns at most one secondary buffer at a time, created on first need and released in Dispose;
    /// all playback state lives in instance fields that the worker loop writes.
    /// </summary>
    public class SoundBufferThread
    {
        /// <summary>
        /// Marks both "no marker index" and "nothing applied yet"; FadeFindNextEnabled(NOT_FOUND)
        /// starts its search at index 0.
        /// </summary>
        internal const int NOT_FOUND = -1;
        private const int NO_DELAY = 0;
        private const int PRE_DELAY = 1;
        private const int POST_DELAY = 2;

        /// <summary>
        /// Top of the volume scale used by fades.
        /// </summary>
        private const int VOL_REAL_RANGE = 1000;

        /// <summary>
        /// Marker.MarkerType values that decide the sign of the fade step and which side of the
        /// target volume ends a fade.
        /// </summary>


        private SoundBufferThreadCB sndBuffThdCB = null;
        private ISecondaryBuffer secondaryBuffer;
        internal SoundBufferThreadCB SndBuffCB
        {
            get { return sndBuffThdCB; }
            set { sndBuffThdCB = value; }
        }


        private int loopCtr = 0;
        private int format = 0;

        /// <summary>
        /// Seek target written from outside. It is applied only when it differs from
        /// positionSetPrev, so writing the value already applied, including the initial 0, causes
        /// no seek.
        /// </summary>
        private int positionSet = 0;
        public int PositionSet
        {
            set { positionSet = value; }
        }
        private int positionSetPrev = 0;

        /// <summary>
        /// Poll interval in milliseconds for every wait loop here; fade steps are computed per
        /// pulse, so changing it changes how many pulses make up a second.
        /// </summary>
        private static int threadPulseInterval = 10;

        private Range volumeRange = new Range(0, VOL_REAL_RANGE);

        private bool fadeInEffect = false;
        private int fadeStep = 1;

        /// <summary>
        /// Index of the marker that currently drives the fade and of the next enabled marker after
        /// it; both are NOT_FOUND when no fade applies.
        /// </summary>
        private int currFadeIdx = NOT_FOUND;
        private int nextFadeIdx = NOT_FOUND;

        private int prevPan = NOT_FOUND;
        private int pan = 0;
        public int Pan
        {
            get { return pan; }
            set { pan = value; }
        }
        private int volume = VOL_REAL_RANGE;
        public int Volume
        {
            get { return volume; }
            set { volume = value; }
        }
        private int prePauseVolume = 0;
        /// <summary>
        /// Last volume actually sent to the buffer. NOT_FOUND forces the first VolumeChangeCheck to
        /// push a value, and comparing against it keeps an unchanged volume from being resent every
        /// pulse.
        /// </summary>
        private int prevVolume = NOT_FOUND;


        /// <summary>
        /// Playback position in whole milliseconds, refreshed every pulse and compared against
        /// marker At values and the end marker.
        /// </summary>
        private int positionReadFromBuffer = 0;

        private bool endAtApply = false;
        private bool startAtApply = false;
        private int initialStartAt = 0;
        private int endAt = 0;

        private Marker currMarker = null;
        /// <summary>
        /// Signed volume change per pulse for the current fade: positive for fade-in, negated for
        /// fade-out.
        /// </summary>
        private int fadeStepAmt = 1;
        /// <summary>
        /// Pulses per second; the constructor recomputes it from threadPulseInterval, so this
        /// initial value is replaced.
        /// </summary>
        private int clockTicksPerSec = 20;
        private bool fadesExist = false;
        private int fadeMarkerIdx = 0;

        private Thread threadObject = null;
        internal Thread ThreadObject
        {
            get { return threadObject; }
            set { threadObject = value; }
        }

        private bool testFlagOn = false;

        private int multiPlayCounter = 0;

        /// <summary>
        /// Shared by all instances and incremented both per instance and per created buffer, which
        /// gives name suffixes and buffer Ids.
        /// </summary>
        private static int mpBuffCtr = 0;
        private SecondaryBufferNA secondaryBufferNA = null;

        private SecondaryBufferDX secondaryBufferDX = null;

        private SoundItem soundItem = null;
        internal SoundItem SoundItemObj
        {
            get { return soundItem; }
            set { soundItem = value; }
        }

        private TimeSpan naturalDuration = new TimeSpan(0);
        public TimeSpan NaturalDuration
        {
            get { return naturalDuration; }
        }

        /// <summary>
        /// Set by SecondaryBufferNA once its media has opened and its duration is known.
        /// </summary>
        private bool mediaOpened = false;
        public bool MediaOpened
        {
            get { return mediaOpened; }
            set { mediaOpened = value; }
        }
        private bool naturalDurationChanged = false;
        public bool NaturalDurationChanged
        {
            get { return naturalDurationChanged; }
            set { naturalDurationChanged = value; }
        }

        private TimeSpan positionTimeSpan = new TimeSpan(0);
        public TimeSpan PositionTimeSpan
        {
            get { return positionTimeSpan; }
        }
        private int bufferSize = 0;
        public int BufferSize
        {
            get { return bufferSize; }
        }

        private string name = "SoundBufferThread";
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Set by Play and PreLoad on the caller's thread and consumed by the worker loop, which
        /// clears each one when it acts on it.
        /// </summary>
        private bool playSignalRecieved = false;
        private bool preloadSignalRecieved = false;

        private Control controlAnchor = null;

        private string soundFile = "";
        public string SoundFile
        {
            get { return soundFile; }
            set { soundFile = value; }
        }

        public SoundBufferThread(SoundBufferThreadCB SoundBufferThreadCBIn)
        {
            threadObject = Thread.CurrentThread;
            sndBuffThdCB = SoundBufferThreadCBIn;

            soundItem = sndBuffThdCB.SoundItem;
            naturalDuration = soundItem.NaturalDuration;
            bufferSize = soundItem.BufferSize;

            // With the default interval: 1 / (10 / 1000) = 100 pulses per second.
            clockTicksPerSec = (int)(1 / ((decimal)threadPulseInterval / 1000m));

            mpBuffCtr++;
            name += mpBuffCtr.ToString();
        }

        internal void StartSoundBufferThread()
        {
            sndBuffThdCB.IsStarted = true;
            playSignalRecieved = false;
            preloadSignalRecieved = false;
            try
            {
                // keepLooping turns false once StopCheck sees IsCompleted.
                bool keepLooping = true;
                do
                {
                    Thread.Sleep(threadPulseInterval);
                    if (keepLooping)
                        keepLooping = !StopCheck();
                    // PlayBegin blocks for the whole playback and sets IsCompleted at its end, so
                    // the next pulse leaves this loop.
                    if (keepLooping && playSignalRecieved)
                        PlayBegin();
                    if (keepLooping && preloadSignalRecieved)
                        EnsureValidSoundBuffer();
                }
                while (keepLooping);
                // Dispose clears IsCompleted, so the flag is set again afterwards to report the
                // finished state.
                Dispose();
                sndBuffThdCB.IsCompleted = true;
            }
            catch (ThreadAbortException)
            {
                Dispose();
                // ResetAbort cancels the automatic rethrow of the abort, so the thread ends
                // normally after cleanup.
                Thread.ResetAbort();
                sndBuffThdCB.IsCompleted = true;
            }
        }

        private bool GetNewSoundBuffer(bool forceNABuffer)
        {
            // A missing file returns false before any buffer is built or the counter is touched.
            bool itWorked = File.Exists(soundItem.SoundFile);
            if (!itWorked)
                return itWorked;

            mpBuffCtr++;
            format = soundItem.Format;
            // Format 1, or a forced request, uses the NAudio buffer SecondaryBufferNA; any other
            // format gets a SecondaryBufferDX tied to a new Control created on this thread.
            if ((format == SoundItem.FORMAT_MP) || (forceNABuffer))
            {
                secondaryBufferNA = new SecondaryBufferNA(soundItem);
                secondaryBufferNA.ParentSoundBufferThread = this;
                secondaryBuffer = secondaryBufferNA;
            }
            else
            {
                controlAnchor = new Control();
                secondaryBufferDX = new SecondaryBufferDX(controlAnchor, soundItem);
                secondaryBuffer = secondaryBufferDX;
            }

            secondaryBuffer.Id = mpBuffCtr;
            secondaryBuffer.OutputDevice = sndBuffThdCB.OutputDevice;
            itWorked = secondaryBuffer.CreateAndInitializeSoundBuffer();

            // Only a successful initialisation marks the item preloaded and clears the preload
            // flag. On failure the buffer is dropped and the flag stays set, so the worker retries
            // with a new buffer on every pulse.
            if (itWorked)
            {
                sndBuffThdCB.IsPreLoaded = true;
                preloadSignalRecieved = false;
                // Duration and size are taken from the opened buffer and replace the values copied
                // from the SoundItem in the constructor.
                naturalDuration = secondaryBuffer.NaturalDuration;
                bufferSize = secondaryBuffer.BufferSize;
            }
            else
            {
                secondaryBuffer = null;
            }

            return itWorked;
        }

        public TimeSpan GetOriginalNaturalDuration()
        {
            TimeSpan returnTimeSpan = new TimeSpan(0);
            if (sndBuffThdCB.SoundItem.SoundFile != "")
            {
                // Always builds a new SecondaryBufferNA, disposing a buffer that already exists, and
                // reads the duration from it; an empty file path returns zero.
                if (secondaryBuffer != null)
                    secondaryBuffer.Dispose();
                GetNewSoundBuffer(true);
                if (secondaryBufferNA != null)
                    returnTimeSpan = secondaryBufferNA.GetOriginalNaturalDuration();
            }
            return returnTimeSpan;
        }

        /// <summary>
        /// Reuses an existing buffer; otherwise it builds one with the format that the item
        /// selects.
        /// </summary>
        public bool EnsureValidSoundBuffer()
        {
            bool itsOK = true;
            if (secondaryBuffer == null)
            {
                itsOK = GetNewSoundBuffer(false);
            }
            return itsOK;
        }

        public void Dispose()
        {
            if (secondaryBuffer != null)
            {
                secondaryBuffer.Dispose();
            }
            if (controlAnchor != null)
            {
                controlAnchor.Dispose();
                controlAnchor = null;
            }
            sndBuffThdCB.IsCompleted = false;
            // Nulling the field makes the next EnsureValidSoundBuffer build a fresh buffer.
            secondaryBuffer = null;
        }

        private void SecondaryBufferSetVolume(int newVolume)
        {
            secondaryBuffer.Volume = newVolume;
        }

        private void SecondaryBufferSetPan(int newPan)
        {
            secondaryBuffer.Pan = newPan;
        }

        /// <summary>
        /// Recording prevVolume together with the write is what lets VolumeChangeCheck skip
        /// unchanged values.
        /// </summary>
        private void SetVolume(int newVolume)
        {
            volume = newVolume;
            prevVolume = volume;
            SecondaryBufferSetVolume(volume);
        }

        private void SetPan(int newPan)
        {
            pan = newPan;
            prevPan = pan;
            SecondaryBufferSetPan(pan);
        }

        /// <summary>
        /// Stops the buffer as soon as completion is requested and returns true, so callers end
        /// their loops.
        /// </summary>
        private bool StopCheck()
        {
            if (sndBuffThdCB.IsCompleted)
            {
                if (secondaryBuffer != null)
                {
                    secondaryBuffer.Stop();
                }
            }
            return sndBuffThdCB.IsCompleted;
        }

        private void PauseCheck()
        {
            // Mutes and pauses, then blocks the worker in 10 ms sleeps until IsPaused is cleared.
            // This wait checks only IsPaused, so a Stop that arrives during the pause takes effect
            // after Resume.
            if (sndBuffThdCB.IsPaused)
            {
                SecondaryBufferSetVolume(0);
                secondaryBuffer.Pause();
                bool stillPaused = true;
                do
                {
                    Thread.Sleep(threadPulseInterval);
                    if (! sndBuffThdCB.IsPaused)
                        stillPaused = false;
                }
                while (stillPaused);

                // SecondaryBufferPlay restarts output and reapplies the current volume field,
                // which undoes the mute.
                if (! sndBuffThdCB.IsCompleted)
                    SecondaryBufferPlay();        
            }
        }

        /// <summary>
        /// Waits in 10 ms pulses and handles pause and stop along the way. Because timeStart is
        /// fixed, time spent paused counts toward the delay. It always sleeps at least one pulse,
        /// even for 0; a 250 ms delay takes about 25 pulses.
        /// </summary>
        private void Delay(int delayInMillisec)
        {
            DateTime timeStart = DateTime.Now;
            DateTime timeNow = DateTime.Now;
            TimeSpan timeDiff = timeNow - timeStart;
            TimeSpan delay = new TimeSpan((long)delayInMillisec * TimeSpanMod.OneMilliSecInSystemTicks);
            bool keepWaiting = true;
            sndBuffThdCB.IsInDelay = true;
            do
            {
                Thread.Sleep(threadPulseInterval);
                PauseCheck();
                if (keepWaiting)
                    keepWaiting = !StopCheck();
                timeNow = DateTime.Now;
                timeDiff = timeNow - timeStart;
                if (timeDiff >= delay)
                    keepWaiting = false;
            }
            while (keepWaiting);
            sndBuffThdCB.IsInDelay = false;
        }

        /// <summary>
        /// Scans forward recursively from searchStartIdx + 1 for the first marker with Apply set
        /// and returns NOT_FOUND past the end. For markers [off, on, on], FadeFindNextEnabled(-1)
        /// rejects index 0 and returns 1.
        /// </summary>
        private int FadeFindNextEnabled(int searchStartIdx)
        {
            int foundIdx = NOT_FOUND;
            int endRange = searchStartIdx + 1;
            if (endRange < soundItem.Markers.Count)
            {
                Marker nextCandidate = soundItem.Markers[endRange];
                if (nextCandidate.Apply)
                {
                    foundIdx = endRange;
                }
                else
                {
                    foundIdx = FadeFindNextEnabled(endRange);
                }
            }
            return foundIdx;
        }


        /// <summary>
        /// Once playback reaches the next enabled marker's At, that marker takes over even if the
        /// current fade has not reached its target.
        /// </summary>
        private void FadeCheckTimeForNext()
        {
            if (fadesExist)
            {
                if (nextFadeIdx != NOT_FOUND)
                {
                    Marker nextCandidate = soundItem.Markers[nextFadeIdx];
                    if (positionReadFromBuffer >= nextCandidate.At)
                    {
                        currFadeIdx = nextFadeIdx;
                        FadeSetForNewCurrent(currFadeIdx);
                    }
                }
            }
        }

        /// <summary>
        /// On each pulse after the current marker's At, moves volume by fadeStepAmt. When a fade-in
        /// would pass its target, or a fade-out would drop below it, volume is clamped to the
        /// target and the next enabled marker becomes current.
        /// </summary>
        private void FadeCheckBump()
        {
            int nextPossibleVol = 0;
            bool foundExceedMax = false;

            if (fadesExist)
            {
                // At speed 50 the step is 5 per pulse, so a rise of 1000 units takes 200 pulses,
                // about two seconds.
                if (positionReadFromBuffer >= currMarker.At)
                {
                    nextPossibleVol = volume + fadeStepAmt;
                    if ((nextPossibleVol > currMarker.Volume)
                       && (currMarker.MarkerType == Marker.FADE_IN))
                    {
                        foundExceedMax = true;
                    }
                    if ((nextPossibleVol < currMarker.Volume)
                        && (currMarker.MarkerType == Marker.FADE_OUT))
                    {
                        foundExceedMax = true;
                    }
                    if (foundExceedMax)
                    {
                        // VolumeChangeCheck sends the volume set here to the buffer later in the
                        // same pulse.
                        volume = currMarker.Volume;
                        currFadeIdx = FadeFindNextEnabled(currFadeIdx);
                        FadeSetForNewCurrent(currFadeIdx);
                    }
                    else
                    {
                        volume = nextPossibleVol;
                    }
                }
            }
        }

        /// <summary>
        /// Volume is reset on the first pass or when RestoreVolumeOnReplay is set; otherwise the
        /// volume a fade left behind carries into the next repetition. Pan is always reset. The
        /// global master-control switches choose SoundItemProperties values over the item's own
        /// values.
        /// </summary>
        private void InitsForVolumeAndFades(int loopNumber)
        {
            if ((loopNumber == 0) || (soundItem.RestoreVolumeOnReplay))
            {
                if (SoundDXManager.ApplyVolumeAsMasterControl)
                    volume = SoundItemProperties.volume;
                else
                    volume = soundItem.Volume;
            }

            if (SoundDXManager.ApplyPanAsMasterControl)
                pan = SoundItemProperties.pan;
            else
                pan = soundItem.Pan;

            // Resetting the last-applied values to NOT_FOUND forces volume and pan to be pushed on
            // the first pulse of this pass.
            prevVolume = NOT_FOUND;
            prevPan = NOT_FOUND;

            currMarker = null;
            fadeStepAmt = 100;
            fadesExist = false;
            fadeMarkerIdx = 0;

            currFadeIdx = NOT_FOUND;
            nextFadeIdx = NOT_FOUND;

            // Fades are armed only when they are enabled globally and markers exist; the first
            // marker with Apply set becomes current.
            if (SoundDXManager.ApplyFadeEffects)
            {
                if (soundItem.Markers.Count > 0)
                {
                    currFadeIdx = FadeFindNextEnabled(NOT_FOUND);
                    FadeSetForNewCurrent(currFadeIdx);
                }
            }
        }

        /// <summary>
        /// Makes the given marker current, computes its step and looks up the enabled marker after
        /// it. NOT_FOUND switches fades off for the rest of this pass.
        /// </summary>
        private void FadeSetForNewCurrent(int newFadeIdx)
        {
            if (newFadeIdx != NOT_FOUND)
            {
                fadesExist = true;
                currMarker = soundItem.Markers[newFadeIdx];
                CalcCurrStepAmountAndRange();
                nextFadeIdx = FadeFindNextEnabled(newFadeIdx);
            }
            else
            {
                fadesExist = false;
                currMarker = null;
            }
        }

        /// <summary>
        /// Start and end markers are used only when both the marker and the global switch are on.
        /// Otherwise playback starts at 0 and the end check is disabled, so the BufferSize value in
        /// endAt is never compared.
        /// </summary>
        private void InitializeForBeginPlay()
        {
            if (soundItem.MarkerStart.Apply
                && SoundDXManager.ApplyStartAndEndMarkers)
            {
                initialStartAt = soundItem.MarkerStart.At;
                startAtApply = true;
            }
            else
            {
                initialStartAt = 0;
                startAtApply = false;
            }

            if (soundItem.MarkerEnd.Apply
                && SoundDXManager.ApplyStartAndEndMarkers)
            {
                endAt = soundItem.MarkerEnd.At;
                endAtApply = true;
            }
            else
            {
                endAt = soundItem.BufferSize;
                endAtApply = false;
            }
        }

        /// <summary>
        /// Mutes the buffer, marks it playing and starts it, then writes the volume field and
        /// records it as applied.
        /// </summary>
        private void SecondaryBufferPlay()
        {
            SecondaryBufferSetVolume(0);
            sndBuffThdCB.IsPlaying = true;
            secondaryBuffer.Play();
            SetVolume(volume);
        }

        /// <summary>
        /// Runs the whole playback on the worker. Every repetition reinitialises volume and fades,
        /// waits the pre-delay, seeks to the start marker, plays and polls until the end, then
        /// waits the post-delay.
        /// </summary>
        private bool PlayBegin()
        {

            playSignalRecieved = false;
            int delayTime = 0;
            
            bool couldPlay = EnsureValidSoundBuffer();
            if (couldPlay)
            {
                delayTime = 0;
                InitializeForBeginPlay();

                // Repetition count: 1 by default, PlayMultipler for multi-play, and 2,000,000 when
                // looping, which overrides multi-play; values below 1 are raised to 1.
                multiPlayCounter = 1;
                if (soundItem.IsMultiPlay)
                    multiPlayCounter = soundItem.PlayMultipler;
                if (soundItem.Looping)
                    multiPlayCounter = 2000000;

                if (multiPlayCounter < 1)
                    multiPlayCounter = 1;

                for(int loopctr = 0; loopctr < multiPlayCounter; loopctr++)
                {
        
                    if (sndBuffThdCB.IsCompleted)
                    {
                        break;
                    }
                    InitsForVolumeAndFades(loopctr);
                
                    if (soundItem.UsePreDelay)
                    {
                        delayTime = soundItem.PreDelay;
                        Delay(delayTime);
                    }


                    if (!sndBuffThdCB.IsCompleted)
                    {
                        if (loopctr == 0)
                        {
                            secondaryBuffer.Position = initialStartAt;
                            SecondaryBufferPlay();
                        }
                        // Later repetitions reopen the buffer before seeking back to the start
                        // marker.
                        if (loopctr > 0)
                        {
                            secondaryBuffer.ReOpenSoundBuffer();
                            secondaryBuffer.Position = initialStartAt;
                            SecondaryBufferPlay();
                        }
                    }

                    bool keepPlaying = true;
                    if (!sndBuffThdCB.IsCompleted)
                    {
                        do
                        {
                            Thread.Sleep(threadPulseInterval);
                            secondaryBuffer.CheckCompletion();

                            if (secondaryBuffer.IsCompleted)
                                keepPlaying = false;
                            // The NAudio buffer learns its duration only after it opens.
                            if (naturalDurationChanged)
                            {
                                naturalDurationChanged = false;
                                naturalDuration = secondaryBuffer.NaturalDuration;
                            }
                            // EndAtReachedCheck compares the position read on the previous pulse,
                            // so the stop comes up to one pulse after the marker.
                            if (keepPlaying)
                                keepPlaying = EndAtReachedCheck();
                            loopCtr++;
                            positionTimeSpan = secondaryBuffer.PositionTimeSpan;
                            positionReadFromBuffer = (int)positionTimeSpan.TotalMilliseconds;
                            if (keepPlaying)
                                PauseCheck();
                            if (keepPlaying)
                                keepPlaying = !StopCheck();
                            // Order matters: a pending seek is applied first, then fade timing,
                            // then the fade step changes volume, and only then are volume and pan
                            // pushed to the buffer.
                            if (keepPlaying)
                            {
                                PositionChangeCheck();
                                FadeCheckTimeForNext();
                                FadeCheckBump();
                                VolumeChangeCheck();
                                PanChangeCheck();
                            }
                        }
                        while (keepPlaying);
                    }
                    if ((soundItem.UsePostDelay) && (!sndBuffThdCB.IsCompleted))
                    {
                        delayTime = soundItem.PostDelay;
                        Delay(delayTime);
                    }                
                }
            }
            // Marks the run complete, also when no buffer could be built, so the worker loop
            // exits and disposes the buffer.
            sndBuffThdCB.IsCompleted = true;
            return couldPlay;
        }

        /// <summary>
        /// Stops the buffer once the millisecond position reaches the end marker; without an
        /// applied end marker it always returns true.
        /// </summary>
        private bool EndAtReachedCheck()
        {
            bool keepPlaying = true;
            if (endAtApply)
            {
                if (positionReadFromBuffer >= endAt)
                {
                    secondaryBuffer.Stop();
                    keepPlaying = false;
                }
            }
            return keepPlaying;
        }

        /// <summary>
        /// Pan follows the same compare-and-push pattern as volume, so writes to the Pan property
        /// take effect on the next pulse.
        /// </summary>
        private void PanChangeCheck()
        {
            if (prevPan != pan)
            {
                SetPan(pan);
            }
        }

        private void PositionChangeCheck()
        {
            if (positionSet != positionSetPrev)
            {
                secondaryBuffer.Position = positionSet;
                positionSetPrev = positionSet;
            }
        }

        private void VolumeChangeCheck()
        {
            FadeChangeCheck();
            if (prevVolume != volume)
            {
                SetVolume(volume);
            }
        }

        private void FadeChangeCheck()
        {
            if (fadeInEffect)
            {
                volume += fadeStep;
            }
        }


        /// <summary>
        /// Stop, Pause, Resume, Play and PreLoad only set flags that the worker polls, so each
        /// takes effect on its next pulse, within about 10 ms.
        /// </summary>
        public void Stop()
        {
            sndBuffThdCB.IsCompleted = true;
        }

        public void Resume()
        {
            if (sndBuffThdCB.IsPaused)
                sndBuffThdCB.IsPaused = false;
        }

        public void Pause()
        {
            // Pause is ignored unless playback has started.
            if (sndBuffThdCB.IsPlaying)
            {
                prePauseVolume = volume;
                sndBuffThdCB.IsPaused = true;
            }
        }

        /// <summary>
        /// Takes the volume of the output device's attributes; the next pulse sends it to the
        /// buffer.
        /// </summary>
        public void VolumeSetToDeviceValue()
        {
            DeviceAttrs devAttrs = SoundDXManager.GetDeviceAttr(sndBuffThdCB.OutputDevice);
            if (devAttrs != null)
                volume = devAttrs.Volume;
        }

        /// <summary>
        /// Hands a change of SoundDXManager.IsMuted to the buffer, which silences or restores itself.
        /// </summary>
        public void MuteChanged()
        {
            ISecondaryBuffer buffer = secondaryBuffer;
            if (buffer != null)
                buffer.MuteChanged();
        }

        public void Play()
        {
            // Play is accepted once the worker is running or the buffer is preloaded; otherwise
            // the call is dropped, not queued.
            if (sndBuffThdCB.IsStarted | sndBuffThdCB.IsPreLoaded)
                playSignalRecieved = true;
        }

        public void PreLoad()
        {
            if (sndBuffThdCB.IsStarted)
                preloadSignalRecieved = true;
        }

        /// <summary>
        /// Converts a speed given as percent of range per second into a whole step per pulse,
        /// truncating and never returning less than 1. With range 1000, 50 percent and 100 pulses
        /// per second: 1000 × 0.5 / 100 = 5. At 5 percent the result is 0.5, which is raised to 1.
        /// </summary>
        private int CalcStepForOneSecRangeTraversal(int clockTicksPerSec, int rangeSize, int percentToTraverseInSec)
        {
            int step = 1;
            decimal percentToUse = percentToTraverseInSec/ (decimal)100;
            decimal amountPerClockTic = ((rangeSize*percentToUse)/(decimal)clockTicksPerSec);
            step = (int)(amountPerClockTic);
            
            if (step == 0) step = 1;

            return step;
        }

        private void CalcCurrStepAmountAndRange()
        {
            int percentToTraverse = currMarker.Speed;
            fadeStepAmt = CalcStepForOneSecRangeTraversal(clockTicksPerSec, VOL_REAL_RANGE, percentToTraverse);
            // Fade-out negates the step so that FadeCheckBump subtracts it.
            if (currMarker.MarkerType == Marker.FADE_OUT)
            {
                fadeStepAmt *= (-1);
                volumeRange = new Range(VOL_REAL_RANGE, currMarker.Volume);
            }
            else
            {
                            volumeRange = new Range(0, currMarker.Volume);
            }
        }
    }
}
