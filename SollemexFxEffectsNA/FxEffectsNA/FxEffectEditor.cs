/*
 * Runs a dialog that edits one audio effect and lets the user hear it on a test file while
 * editing. The constructor and ResetUI fill the eight parameter rows from the effect's names and
 * ranges, and each value-changed handler writes its value into aFxEffect and calls ValueChanged to
 * push it to the live sample provider. Play builds a fresh NAudio chain: file reader, optional
 * mono-to-stereo, volume provider, then one effect provider chosen by effType, all feeding a
 * WaveOutEvent. A 250 ms timer updates the position display and applies pending seeks from the
 * position slider. playStatus and formInitInProgress together decide when handlers may touch the
 * effect or the chain.
 */
using NAudio.Wave;
using NAudio.Wave.SampleProviders;

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Sollemex.Utils;
using Sollemex.UILib;
using Sollemex.UtilsBase;

namespace Sollemex.FxEffectsNA
{
    public partial class FxEffectEditor : OKCancelDialog
    {
        /// <summary>
        /// The working effect that every handler edits and ResultFxEffect returns; it is a reverb
        /// unless the constructor receives an effect.
        /// </summary>
        FxEffect aFxEffect = FxEffect.NewEffectGet(FxUtils.FX_REVERB);
        FxEffect aFxEffectReset = FxEffect.NewEffectGet(FxUtils.FX_REVERB);
        static int newObjCtr = 1;
        /// <summary>
        /// Starts true so the ValueChanged events raised while controls are first filled do not
        /// write into the effect; ResetUI sets it to true and back to false around its own control
        /// updates.
        /// </summary>
        bool formInitInProgress = true;
        /// <summary>
        /// Replaced by the designer height in the constructor; ResetUI subtracts space for hidden
        /// parameter rows from this value.
        /// </summary>
        int initialWindowHgt = 715;

        /// <summary>
        /// Effect type index matching comboBoxEffectType's selected index; it selects both the
        /// sample provider built in NACreateAndInitializeSoundBuffer and the cast made in
        /// ValueChanged.
        /// </summary>
        int effType;
        RangeFloat[] propRanges;

        string audioFile = "";

        /// <summary>
        /// Three parallel arrays mapping parameter index 0..7 to the designer rows, so parameter i
        /// always uses the value box, name label and range label at index i.
        /// </summary>
        NumericUpDown[] propValueNUDs = new NumericUpDown[8];
        Label[] propNamesLabels = new Label[8];
        Label[] propRangeLabels = new Label[8];

        /// <summary>
        /// Playback states: READY means a chain is built but not playing, and ValueChanged pushes
        /// values only in PLAYING or READY.
        /// </summary>
        const int UNKNOWN = -1;
        const int PLAYING = 0;
        const int PAUSED = 1;
        const int READY = 2;

        int playStatus = UNKNOWN;

        private IWavePlayer waveOutDevice;
        private WaveStream mainOutputStream;
        private WaveChannel32 volumeStream;
        private WaveChannel32 inputStream;
        private ISampleProvider mediaFileSamplr;
        private MediaFoundationReader mediaFileReader;
        /// <summary>
        /// Volume provider that sits between the file source and every effect provider, so the
        /// volume slider applies whatever effect is chosen.
        /// </summary>
        private VolumePanSampleProvider volumePanSamplr;

        private AdsrEnvelopeSampleProvider adsrSamplr;
        private DistortionSampleProvider distSamplr;
        private FuzzSampleProvider fuzzSamplr;
        private ReverbSampleProvider reverbSamplr;
        private VolumeWaveSampleProvider volumeWaveSamplr;

        private PitchShifterSampleProvider pitchShiftSamplr;
        private EchoSampleProvider echoSamplr;
        private EQSampleProvider eqSamplr;

        private TimeSpan audioTotalDurTS;
        /// <summary>
        /// Length of the loaded file in milliseconds, set when a buffer is built; the position
        /// slider maps onto this value.
        /// </summary>
        private int audioTotalDurMs = 0;

        private TimeSpan currPosTS;
        private int progBarPos = 0;

        /// <summary>
        /// Suffix appended to the position label, replaced with " / " plus the file length once a
        /// buffer is built.
        /// </summary>
        string durationStr = " / :00";

        /// <summary>
        /// Gates the 250 ms timer ticks so the position display and pending seeks are handled only
        /// after this checker's interval expires, then it is restarted.
        /// </summary>
        TimeIntervalChecker playPosTimeChecker = new TimeIntervalChecker(1000);
        private PlaybackState waveOutPlayState;

        private bool isFXEnabled = true;
        private int trackBarPosMaxValue = 100;
        /// <summary>
        /// Set when the user releases the position slider; the timer tick seeks only if the slider
        /// still holds trackBarTrackMarkScrollValuePrev, then clears the flag.
        /// </summary>
        private bool trackBarTrackMarkScrolled = false;
        private int trackBarTrackMarkScrollValuePrev = 0;

        /// <summary>
        /// Volume in percent, 0 to 100, matching trackBarVolume's range.
        /// </summary>
        private int volPct = 100;

        /// <summary>
        /// Works on clones of the given effect so the dialog edits the object returned by Clone;
        /// with null it keeps the default reverb.
        /// </summary>
        public FxEffectEditor(FxEffect aFxEffectIn)
        {
            this.InitializeComponent();

            // Moves the designer's outer table into the work area supplied by the OKCancelDialog
            // base.
            this.panelWorkArea.Controls.Add(tableLayoutPanelOuter);
            this.DescriptionVisible = false;
            // Taken after InitializeComponent so ResetUI can shrink the form relative to its
            // designed height.
            this.initialWindowHgt = this.Height;

            if (aFxEffectIn != null)
            {
                this.aFxEffect = (FxEffect)aFxEffectIn.Clone();
                this.aFxEffectReset = (FxEffect)aFxEffectIn.Clone();
            }

            this.tbId.Text = aFxEffect.Id2.ToString();
            this.comboBoxEffectType.Items.AddRange(FxUtils.FxNames);
            this.effType = aFxEffect.FxType;
            // Setting the index raises comboBoxEffectType_SelectedIndexChanged, but
            // formInitInProgress is still true, so it only runs Stop and does not replace the
            // effect.
            this.comboBoxEffectType.SelectedIndex = this.aFxEffect.FxType;

            propNamesLabels[0] = this.lbParmName1;
            propNamesLabels[1] = this.lbParmName2;
            propNamesLabels[2] = this.lbParmName3;
            propNamesLabels[3] = this.lbParmName4;
            propNamesLabels[4] = this.lbParmName5;
            propNamesLabels[5] = this.lbParmName6;
            propNamesLabels[6] = this.lbParmName7;
            propNamesLabels[7] = this.lbParmName8;

            propRangeLabels[0] = this.lbParmRange1;
            propRangeLabels[1] = this.lbParmRange2;
            propRangeLabels[2] = this.lbParmRange3;
            propRangeLabels[3] = this.lbParmRange4;
            propRangeLabels[4] = this.lbParmRange5;
            propRangeLabels[5] = this.lbParmRange6;
            propRangeLabels[6] = this.lbParmRange7;
            propRangeLabels[7] = this.lbParmRange8;

            propValueNUDs[0] = this.numericUpDnParm1;
            propValueNUDs[1] = this.numericUpDnParm2;
            propValueNUDs[2] = this.numericUpDnParm3;
            propValueNUDs[3] = this.numericUpDnParm4;
            propValueNUDs[4] = this.numericUpDnParm5;
            propValueNUDs[5] = this.numericUpDnParm6;
            propValueNUDs[6] = this.numericUpDnParm7;
            propValueNUDs[7] = this.numericUpDnParm8;

            // Latency bounds must be set before ResetUI assigns the latency value, since a
            // NumericUpDown rejects values outside Minimum..Maximum.
            NumericUpDownLatencySetUI();
            
            // Cached so GetTimeMilliSecFromTrackBarValue maps slider values as fractions of this
            // maximum.
            trackBarPosMaxValue = trackBarPos.Maximum;

            // Runs while formInitInProgress is true, so an empty file name produces no warning
            // here.
            this.FilenameSet();
            trackBarVolume.Value = volPct;
            VolumeSet();
            // ResetUI runs last because it needs the arrays filled above and it ends
            // initialization by clearing formInitInProgress.
            this.ResetUI();
        }

        /// <summary>
        /// Setting the file path also refreshes the read-only file name box through FilenameSet.
        /// </summary>
        public string AudioFile
        {
            get { return this.audioFile; }
            set {
                this.audioFile = value;
                this.FilenameSet();
            }
        }

        /// <summary>
        /// The edited effect, read by the caller after the dialog closes.
        /// </summary>
        public FxEffect ResultFxEffect
        {
            get
            {
                return this.aFxEffect;
            }
        }

        /// <summary>
        /// Rebuilds all editor controls from aFxEffect with handlers muted by formInitInProgress,
        /// so filling the value boxes does not write back into the effect or the live chain.
        /// </summary>
        public void ResetUI()
        {
            formInitInProgress = true;
            this.comboBoxEffectType.SelectedIndex = this.aFxEffect.FxType;
            this.effType = this.aFxEffect.FxType;

            this.tbEffectName.Text = this.aFxEffect.Name;

            string[] propNames = this.aFxEffect.PropertyNamesGet();
            this.propRanges = this.aFxEffect.PropertyRangesGet();

            // Effects must have at most eight properties, one per row in the arrays.
            for (int i = 0; i < propNames.Length; i++)
            {
                this.propNamesLabels[i].Visible = true;
                this.propRangeLabels[i].Visible = true;
                this.propValueNUDs[i].Visible = true;

                this.propNamesLabels[i].Text = propNames[i];
                this.propRangeLabels[i].Text = this.propRanges[i].ToString();

                // Range and step must be set before the value, or a value outside the old range
                // would be rejected by the NumericUpDown.
                this.NumericUpDownSetUI(i);

                this.propValueNUDs[i].Value = (decimal)this.aFxEffect.ParmValueGet(i);
            }

            int latency = (int)this.aFxEffect.Latency;
            // Latency is snapped into FxUtils.LatencyRange first so the assignment below cannot
            // fall outside the box's limits.
            latency = FxUtils.LatencyRange.ClosestInRangeValue(latency);
            this.numericUpDnLatency.Value = latency;

            {
                // Rows from index propNames.Length to 7 are hidden; for a 3-property effect rows 3
                // through 7 disappear.
                int startPos = propNames.Length - 1;

                for (int j = startPos + 1; j < this.propNamesLabels.Length; j++)
                {
                    this.propNamesLabels[j].Visible = false;
                    this.propRangeLabels[j].Visible = false;
                    this.propValueNUDs[j].Visible = false;
                }
            }

            this.cbEnabled.Checked = isFXEnabled;

            // For the volume wave effect the first range label shows the wave type name instead of
            // a numeric range.
            if (effType == FxUtils.FX_VOLUMEWAVE)
            {
                lbParmRange1.Text = FxEffectVolumeWave.WaveTypeNameGet((int)aFxEffect.ParmFlt1);
            }

            int lastEntry = propNames.Length;
            // Each hidden row removes twice the default label height; a 3-property effect hides 5
            // rows, so the form becomes 10 label heights shorter than its initial height.
            int heightDif = (propRangeLabels.Length - lastEntry) * UIUtils.LabelDefaultSize.Height * 2;
            this.Height = this.initialWindowHgt - heightDif;

            // From here on, value-box changes made by the user update the effect and the live
            // chain.
            formInitInProgress = false;
        }

        /// <summary>
        /// Configures the latency box from FxUtils limits as whole numbers stepped by
        /// LatencyInterval, and shows the range beside it.
        /// </summary>
        public void NumericUpDownLatencySetUI()
        {
            numericUpDnLatency.Maximum = FxUtils.LatencyRange.High;
            numericUpDnLatency.Minimum = FxUtils.LatencyRange.Low;
            numericUpDnLatency.DecimalPlaces = 0;
            numericUpDnLatency.Increment = FxUtils.LatencyInterval;

            lbLatencyRange.Text = FxUtils.LatencyRange.ToString();
        }
        
        /// <summary>
        /// Sets limits, decimal places and step of one parameter box from propRanges, which ResetUI
        /// must have filled for the current effect.
        /// </summary>
        public void NumericUpDownSetUI(int controlIndex)
        {
            float parmRangeHigh = propRanges[controlIndex].High;
            decimal increment = 1;
            NumericUpDown numericUpDnControl = propValueNUDs[controlIndex];

            numericUpDnControl.Maximum = (decimal)propRanges[controlIndex].High;
            numericUpDnControl.Minimum = (decimal)propRanges[controlIndex].Low;

            // Integer properties get no decimals and a step of 1, regardless of their range.
            if (FxUtils.IsPropertyInteger(effType, controlIndex))
            {
                numericUpDnControl.DecimalPlaces = 0;
                numericUpDnControl.Increment = 1;
                return;
            }

            numericUpDnControl.DecimalPlaces = 2;

            // Step grows with the upper limit: a high of 2 gives 0.1, 4 gives 0.5, 8 gives 1, and
            // above 10 the step is a tenth of the high, so 100 steps by 10.
            if (parmRangeHigh <= 2f)
            {
                increment = 0.1m;
            }
            else if (parmRangeHigh <= 5f)
            {
                increment = 0.5m;
            }
            else if (parmRangeHigh <= 10f)
            {
                increment = 1m;
            }
            else
            {
                increment = (decimal)(parmRangeHigh / 10f);
            }

            numericUpDnControl.Increment = increment;
        }

        /// <summary>
        /// Replaces only aFxEffect; effType, the controls and any built chain keep their current
        /// state until ResetUI or a new Play.
        /// </summary>
        public void NewEffectGet(int fxTypeIndex)
        {
            aFxEffect = FxEffect.NewEffectGet(fxTypeIndex);
        }

        /// <summary>
        /// Keeps the effect's name in step with the text box, including changes made by the
        /// auto-name button.
        /// </summary>
        private void tbEffectName_TextChanged(object sender, EventArgs e)
        {
            this.aFxEffect.Name = this.tbEffectName.Text;
        }

        /// <summary>
        /// Switching type stops playback and swaps in a new effect of the chosen type, carrying
        /// over the name and Id2.
        /// </summary>
        private void comboBoxEffectType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Stop();
            // UNKNOWN stops ValueChanged from casting to or writing into provider fields of the
            // old type until a new buffer is built.
            playStatus = UNKNOWN;

            // Skipped while ResetUI or the constructor sets the index, which prevents a nested
            // replacement of the effect.
            if (!this.formInitInProgress)
            {
                string currName = this.aFxEffect.Name;
                int currId2 = this.aFxEffect.Id2;
                int index = this.comboBoxEffectType.SelectedIndex;

                // The combo index doubles as the effect type, since the items come from
                // FxUtils.FxNames in type order.
                if (index != -1)
                {
                    effType = index;
                    this.aFxEffect = FxEffect.NewEffectGet(index);
                    this.aFxEffect.Name = currName;
                    this.aFxEffect.Id2 = currId2;
                    this.ResetUI();
                }
            }
        }

        /// <summary>
        /// Does nothing without a file; otherwise rewinds a slider left at the end, copies all box
        /// values into the effect, then builds and starts a new chain.
        /// </summary>
        private void toolStripBtPlay_Click(object sender, EventArgs e)
        {
            if (!IsAudioFileSet())
            {
                return;
            }

            TrackBarPosAdjustForPlay();
            UpdateFxFromUI();
            Play();
        }

        /// <summary>
        /// A slider at its maximum would start playback at the very end, so it is moved to the
        /// start and marked as a pending seek.
        /// </summary>
        private void TrackBarPosAdjustForPlay()
        {
            if (trackBarPos.Value == trackBarPos.Maximum)
            {
                trackBarPos.Value = trackBarPos.Minimum;
                TrackMarkPosSetText();
                TrackBarControlUp();
            }
        }

        /// <summary>
        /// Returns false and shows a warning when no test file path is set.
        /// </summary>
        private bool IsAudioFileSet()
        {
            bool audioFileIsSet = true;

            if (string.IsNullOrEmpty(this.AudioFile))
            {
                audioFileIsSet = false;
                this.StatusMessageSet("Audio File is not set. Pick a file.", Severity.Warning);
            }

            return audioFileIsSet;
        }

        private void toolStripBtStop_Click(object sender, EventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Halts the device if a sound was playing or paused, then always releases the device and
        /// reader and resets the position label, progress bar and pause icon.
        /// </summary>
        private void Stop()
        {
            // Only in this branch does the status become READY; otherwise playStatus stays as it
            // was.
            if ((this.playStatus == PAUSED | this.playStatus == PLAYING) & this.waveOutDevice != null)
            {
                playPosTimeChecker.Reset();
                this.timerAppPulse.Stop();
                this.playStatus = READY;
                waveOutDevice.Stop();
            }

            // Runs even when nothing was playing, so each Play starts from a released device and
            // reader.
            this.DisposeReader();

            lbPosition.Text = ":00" + durationStr;
            this.progressBar1.Value = 0;
            lbPauseState.Visible = false;
        }

        /// <summary>
        /// Pauses whenever a device exists and sets PAUSED without checking the previous status.
        /// </summary>
        private void toolStripBtPause_Click(object sender, EventArgs e)
        {
            if (waveOutDevice != null)
            {
                playStatus = PAUSED;
                waveOutDevice.Pause();
                lbPauseState.Visible = true;
            }
        }

        /// <summary>
        /// Resumes only from PAUSED, so it cannot restart a stopped or never-started chain.
        /// </summary>
        private void toolStripBtResume_Click(object sender, EventArgs e)
        {
            if (waveOutDevice != null && this.playStatus == PAUSED)
            {
                this.playStatus = PLAYING;
                waveOutDevice.Play();
                lbPauseState.Visible = false;
            }
        }

        /// <summary>
        /// Play the test audio file. Add the effect defined by aFxEffect to it.
        /// </summary>
        public void Play()
        {
            // Tears down any previous chain first, since each Play builds a new device and reader
            // for the current effect settings.
            Stop();

            if (string.IsNullOrEmpty(this.AudioFile))
            {
                this.StatusMessageSet("Audio Test File is not set. Pick a file.", Severity.Warning);
                return;
            }

            // If building fails the status becomes UNKNOWN, so NAPlay below starts nothing and the
            // timer ticks do no work.
            this.NACreateAndInitializeSoundBuffer();
            this.NAPlay();
            playPosTimeChecker.Start();
            this.timerAppPulse.Start();
            lbPauseState.Visible = false;
        }

        /// <summary>
        /// Starts the built chain only in READY, first seeking the reader to the position slider's
        /// time when the slider is not at zero.
        /// </summary>
        public void NAPlay()
        {
            if (this.waveOutDevice != null && this.playStatus == READY)
            {

                // With a 180000 ms file and the slider at 50 of 100, playback starts at 90000 ms.
                if (this.trackBarPos.Value != 0)
                {
                    int newPositionMs = GetTimeMilliSecFromTrackBarValue(this.trackBarPos.Value);
                    mediaFileReader.CurrentTime = TimeSpanExt.GetTimeSpanFromMilliseconds(newPositionMs);
                }

                this.playStatus = PLAYING;
                waveOutDevice.Play();
            }
        }


        /// <summary>
        /// Raised by the device when playback ends, including at the end of the file, and resets
        /// the editor through Stop.
        /// </summary>
        private void OnPlaybackStopped(object sender, StoppedEventArgs stoppedEventArgs)
        {
            this.Stop();
        }


        /// <summary>
        /// Builds the device and provider chain for the current file and effect type and returns
        /// whether it succeeded; errors are reported in the status bar and leave playStatus
        /// UNKNOWN.
        /// </summary>
        public bool NACreateAndInitializeSoundBuffer()
        {
            string msg = "";
            bool success = false;

            try
            {

                int desiredLatencyInt = (int)this.aFxEffect.Latency;
                // The effect's latency is rounded with LatencyInterval and never allowed below
                // LatencyMin before it is given to the device.
                desiredLatencyInt = SSUtils.RoundOffToNearestInterval(desiredLatencyInt, FxUtils.LatencyInterval);

                if (desiredLatencyInt < FxUtils.LatencyMin)
                {
                    desiredLatencyInt = FxUtils.LatencyMin;
                }

                // Latency is fixed when the device is created, which is why latency edits during
                // playback apply only on the next Play.
                WaveOutEvent waveOutDev = new WaveOutEvent() { DesiredLatency = desiredLatencyInt, NumberOfBuffers = 2 };

                waveOutDev.DeviceNumber = 0;
                waveOutDev.PlaybackStopped += OnPlaybackStopped;
                waveOutDevice = waveOutDev;

                msg = "";


                mediaFileReader = new MediaFoundationReader(AudioFile);
                int mediaFileReaderChannelCount = mediaFileReader.WaveFormat.Channels;
                // Mono sources are widened to stereo so every provider downstream receives two
                // channels.
                mediaFileSamplr = mediaFileReader.ToSampleProvider();

                if (mediaFileReaderChannelCount == 1)
                {
                    mediaFileSamplr = mediaFileSamplr.ToStereo();
                }

                volumePanSamplr = new VolumePanSampleProvider(mediaFileSamplr);

                // Set before the switch because ValueChanged pushes values only in PLAYING or
                // READY, so each new effect provider starts with the effect's current settings.
                playStatus = READY;

                // Each case creates the provider for effType on top of the volume provider, loads
                // it with ValueChanged and gives it to the device; FX_OFF plays the volume
                // provider directly.
                switch (effType)
                {
                    case (FxUtils.FX_ADSR):
                        adsrSamplr = new AdsrEnvelopeSampleProvider(volumePanSamplr);
                        this.ValueChanged();
                        waveOutDevice.Init(adsrSamplr);
                        break;
                    case (FxUtils.FX_DISTORTION):
                        distSamplr = new DistortionSampleProvider(volumePanSamplr);
                        this.ValueChanged();
                        waveOutDevice.Init(distSamplr);
                        break;
                    case (FxUtils.FX_VOLUMEWAVE):
                        volumeWaveSamplr = new VolumeWaveSampleProvider(volumePanSamplr);
                        this.ValueChanged();
                        volumeWaveSamplr.Initialize();
                        waveOutDevice.Init(volumeWaveSamplr);
                        break;
                    case (FxUtils.FX_FUZZ):
                        fuzzSamplr = new FuzzSampleProvider(volumePanSamplr);
                        this.ValueChanged();
                        waveOutDevice.Init(fuzzSamplr);
                        break;
                    case (FxUtils.FX_EQ):
                        eqSamplr = new EQSampleProvider(volumePanSamplr);
                        this.ValueChanged();
                        waveOutDevice.Init(eqSamplr);
                        break;
                    case (FxUtils.FX_REVERB):
                        reverbSamplr = new ReverbSampleProvider(volumePanSamplr);
                        this.ValueChanged();
                        waveOutDevice.Init(reverbSamplr);
                        break;
                    case (FxUtils.FX_ECHO):
                        echoSamplr = new EchoSampleProvider(volumePanSamplr);
                        this.ValueChanged();
                        waveOutDevice.Init(echoSamplr);
                        break;
                    case (FxUtils.FX_PITCHSHIFT):
                        pitchShiftSamplr = new PitchShifterSampleProvider(volumePanSamplr, 4096, 8, 1.5f);
                        this.ValueChanged();
                        waveOutDevice.Init(pitchShiftSamplr);
                        break;
                    case (FxUtils.FX_OFF):
                        waveOutDevice.Init(volumePanSamplr);
                        break;
                    default:
                        waveOutDevice.Init(mainOutputStream);
                        break;
                }

                // Applies the current volume slider to the newly created volume provider.
                VolumeSet();

                audioTotalDurTS = mediaFileReader.TotalTime;
                this.audioTotalDurMs = (int)audioTotalDurTS.TotalMilliseconds;

                this.progressBar1.Value = 0;

                // The length text is built here, so before the first buffer the position label
                // ends with " / :00".
                this.durationStr = " / " + SSUtils.TimeNoLeadZerosToString(audioTotalDurTS);
                success = true;
                this.playStatus = READY;

            }
            catch (Exception ex)
            {
                // UNKNOWN keeps NAPlay and ValueChanged away from a chain that may be only partly
                // built.
                this.playStatus = UNKNOWN;
                msg = SSUtils.audioDriverNames[1] + ": Initialize audio failed. Message: " + ex.Message + " Audio File=" + this.AudioFile;
                this.StatusMessageSet(msg, Severity.Error, true);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Releases the device and then the file reader and nulls both, so later checks for null
        /// see that no chain exists.
        /// </summary>
        public void DisposeReader()
        {
            if (waveOutDevice != null)
            {
                waveOutDevice.PlaybackStopped -= OnPlaybackStopped;   // its late stopped event must not stop the next device
                waveOutDevice.Stop();
                waveOutDevice.Dispose();
                waveOutDevice = null;
            }

            if (mediaFileReader != null)
            {
                mediaFileReader.Close();
                mediaFileReader.Dispose();
                mediaFileReader = null;
            }
        }

        /// <summary>
        /// Asks for a file path; on cancel the current file is kept.
        /// </summary>
        private void toolStripBtFileOpen_Click(object sender, EventArgs e)
        {
            string title = "Test Audio File";
            string msg = "Ex: C:\\Media\\aVideo.mp4 or click Browse button.";

            string result = UIUtils.EZTextBoxDialog(title, msg, this.AudioFile, true, true);

            if (result != UIUtils.DIALOG_CANCELLED)
            {
                this.AudioFile = result;
                // Zeroing the length makes the timer skip progress-bar updates until Play builds a
                // buffer for the new file.
                this.audioTotalDurTS = new TimeSpan();
            }
        }

        /// <summary>
        /// After initialization an empty path only shows a warning and leaves the box unchanged;
        /// otherwise the box shows only the file name, so "C:\Media\aVideo.mp4" displays as
        /// "aVideo.mp4".
        /// </summary>
        public void FilenameSet()
        {
            if (!this.formInitInProgress && string.IsNullOrEmpty(this.AudioFile))
            {
                this.StatusMessageSet("Audio Test File is not set. Pick a file.", Severity.Warning);
                return;
            }

            // During initialization an empty path reaches here and the box is set to the file name
            // of an empty string.
            string filename = Path.GetFileName(this.AudioFile);
            this.tbFilename.Text = filename;
        }

        /// <summary>
        /// Value changes also arrive from ResetUI and the reset button; the effect is updated only
        /// once initialization is done.
        /// </summary>
        private void numericUpDnParm1_ValueChanged(object sender, EventArgs e)
        {
            if (!this.formInitInProgress)
            {
                this.aFxEffect.ParmFlt1 = (float)numericUpDnParm1.Value;
                this.ValueChanged();
            }

            // Runs even during initialization so the range label always names the selected volume
            // wave type.
            if (this.effType == FxUtils.FX_VOLUMEWAVE)
            {
                lbParmRange1.Text = FxEffectVolumeWave.WaveTypeNameGet((int)aFxEffect.ParmFlt1);
            }

            this.UIWarnToStopPlay();
        }

        private void numericUpDnParm2_ValueChanged(object sender, EventArgs e)
        {
            if (!this.formInitInProgress)
            {
                this.aFxEffect.ParmFlt2 = (float)numericUpDnParm2.Value;
                this.ValueChanged();
                this.UIWarnToStopPlay();
            }

        }

        /// <summary>
        /// Parameters 3 and 4 also check the volume wave's high and low values after each change.
        /// </summary>
        private void numericUpDnParm3_ValueChanged(object sender, EventArgs e)
        {
            if (!this.formInitInProgress)
            {
                this.aFxEffect.ParmFlt3 = (float)numericUpDnParm3.Value;
                this.ValueChanged();
                this.UIWarnHighLowError();
            }
        }

        private void numericUpDnParm4_ValueChanged(object sender, EventArgs e)
        {
            if (!this.formInitInProgress)
            {
                this.aFxEffect.ParmFlt4 = (float)numericUpDnParm4.Value;
                this.ValueChanged();
                this.UIWarnHighLowError();
            }
        }

        // Update the position label and progress bar while playing
        private void timerAppPulse_Tick(object sender, EventArgs e)
        {
            // Works only while PLAYING and once the checker has expired, so a paused or stopped
            // sound leaves the display unchanged.
            if (playStatus == PLAYING && playPosTimeChecker.IsExpired)
            {
                currPosTS = mediaFileReader.CurrentTime;
                lbPosition.Text = SSUtils.TimeNoLeadZerosToString(currPosTS) + durationStr;

                playPosTimeChecker.Start();
                if (this.audioTotalDurTS.TotalMilliseconds != 0)
                {
                    // Progress is a percentage of the file length: 30 s into a 120 s file gives
                    // 25.
                    progBarPos = (int)( (currPosTS.TotalMilliseconds / this.audioTotalDurTS.TotalMilliseconds) * 100 );
                    this.progressBar1.Value = progBarPos;
                    waveOutPlayState = waveOutDevice.PlaybackState;
                }

                // A pending seek is applied only if the slider has not moved since it was
                // released, then the flag is cleared so the seek happens once.
                if (trackBarTrackMarkScrolled & trackBarTrackMarkScrollValuePrev == trackBarPos.Value)
                {
                    trackBarTrackMarkScrolled = false;
                    int newPosition = GetTimeMilliSecFromTrackBarValue(trackBarPos.Value);
                    this.PlayPositionSet(newPosition);
                }
            }
        }

        /// <summary>
        /// Copies the working effect's settings and the Enabled flag into the provider for effType;
        /// it relies on aFxEffect matching effType and on that provider having been created.
        /// </summary>
        public void ValueChanged()
        {

            // While paused or in UNKNOWN nothing is pushed; the stored values reach the audio when
            // Play rebuilds the chain.
            if (playStatus == PLAYING | this.playStatus == READY)
            {
                switch (this.effType)
                {
                    case (FxUtils.FX_ADSR):

                        FxEffectADSR adsr = (FxEffectADSR)this.aFxEffect;
                        adsrSamplr.Attack = adsr.Attack;
                        adsrSamplr.DecayRate = adsr.Decay;
                        adsrSamplr.Sustain = adsr.Sustain;
                        adsrSamplr.Release = adsr.Release;
                        adsrSamplr.Enabled = isFXEnabled;
                        break;

                    case (FxUtils.FX_DISTORTION):

                        FxEffectDistortion dist = (FxEffectDistortion)this.aFxEffect;
                        distSamplr.Threshold = dist.Threshold;
                        distSamplr.Enabled = isFXEnabled;
                        break;

                    case (FxUtils.FX_VOLUMEWAVE):

                        FxEffectVolumeWave eff = (FxEffectVolumeWave)this.aFxEffect;
                        volumeWaveSamplr.WaveType = (int)eff.WaveType;
                        volumeWaveSamplr.WaveLength = eff.WaveLength;
                        volumeWaveSamplr.WaveHigh = eff.WaveHigh;
                        volumeWaveSamplr.WaveLow = eff.WaveLow;
                        // The volume wave provider is reinitialized after its wave fields change
                        // so the new shape is used.
                        volumeWaveSamplr.Initialize();
                        volumeWaveSamplr.Enabled = isFXEnabled;
                        break;

                    case (FxUtils.FX_FUZZ):

                        FxEffectFuzz effF = (FxEffectFuzz)this.aFxEffect;
                        fuzzSamplr.Gain = effF.Gain;
                        fuzzSamplr.Level = effF.Level;
                        fuzzSamplr.Enabled = isFXEnabled;
                        break;

                    case (FxUtils.FX_EQ):

                        FxEffectEQ effEQ = (FxEffectEQ)this.aFxEffect;
                        eqSamplr.Band1 = effEQ.Band1;
                        eqSamplr.Band2 = effEQ.Band2;
                        eqSamplr.Band3 = effEQ.Band3;
                        eqSamplr.Band4 = effEQ.Band4;
                        eqSamplr.Band5 = effEQ.Band5;
                        eqSamplr.Band6 = effEQ.Band6;
                        eqSamplr.Band7 = effEQ.Band7;
                        eqSamplr.Band8 = effEQ.Band8;
                        eqSamplr.Enabled = isFXEnabled;
                        break;

                    case (FxUtils.FX_REVERB):

                        FxEffectReverb effR = (FxEffectReverb)this.aFxEffect;
                        reverbSamplr.Gain = effR.Gain;
                        reverbSamplr.ReverbDepth = (int)effR.Depth;
                        reverbSamplr.ReverbLevel = effR.Level;
                        reverbSamplr.Enabled = isFXEnabled;
                        break;


                    case (FxUtils.FX_ECHO):

                        FxEffectEcho effE = (FxEffectEcho)this.aFxEffect;
                        echoSamplr.Gain = effE.Gain;
                        echoSamplr.EchoDepth = (int)effE.Depth;
                        echoSamplr.EchoLevel = effE.Level;
                        echoSamplr.ReflectionTime = effE.ReflectionTime;
                        echoSamplr.Enabled = isFXEnabled;
                        break;

                    case (FxUtils.FX_PITCHSHIFT):

                        FxEffectPitchShift effPS = (FxEffectPitchShift)this.aFxEffect;
                        pitchShiftSamplr.PitchFactor = effPS.PitchFactor;
                        pitchShiftSamplr.Gain = effPS.Gain;
                        pitchShiftSamplr.Enabled = isFXEnabled;
                        break;
                }
            }
        }

        /// <summary>
        /// The checkbox turns the effect on or off in the live provider without changing the
        /// effect's parameters.
        /// </summary>
        private void cbEnabled_CheckedChanged(object sender, EventArgs e)
        {
            isFXEnabled = cbEnabled.Checked;
            ValueChanged();
        }

        /// <summary>
        /// Stops and releases the device and reader before the dialog closes.
        /// </summary>
        private void FxEffectEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Restores the effect's default values and pushes them into the boxes, whose handlers then
        /// update the effect and any live chain.
        /// </summary>
        private void toolStripBtReset_Click(object sender, EventArgs e)
        {
            float wavePropHolder = 0;

            // For the volume wave effect the selected wave type in parameter 1 survives the reset.
            if (this.effType == FxUtils.FX_VOLUMEWAVE)
            {
                wavePropHolder = aFxEffect.ParmFlt1;
            }

            aFxEffect.Reset();

            if (this.effType == FxUtils.FX_VOLUMEWAVE)
            {
                aFxEffect.ParmFlt1 = wavePropHolder;
            }

            int propCount = aFxEffect.PropertiesCount();

            // Setting a box raises its handler only when the value differs, so unchanged
            // parameters cause no update.
            for (int i = 0; i < propCount; i++)
            {
                propValueNUDs[i].Value = (decimal) aFxEffect.ParmValueGet(i);
            }

            // The latency box handler stores the default latency in the effect and warns if
            // playing.
            this.numericUpDnLatency.Value = (decimal)FxEffect.LatencyDefault;
        }

        /// <summary>
        /// Copies every visible box value into the effect through ParmValueSet so the effect
        /// matches the controls before Play builds a chain.
        /// </summary>
        public void UpdateFxFromUI()
        {
            int nudCount = this.aFxEffect.PropertiesCount();
            float val;

            for (int i = 0; i < nudCount; i++)
            {
                val = (float)propValueNUDs[i].Value;
                aFxEffect.ParmValueSet(i, val);
            }
        }

        /// <summary>
        /// Warns only for the volume wave effect while a sound is playing or paused.
        /// </summary>
        public void UIWarnToStopPlay()
        {
            if (this.effType == FxUtils.FX_VOLUMEWAVE && (playStatus == PLAYING || playStatus == PAUSED))
            {
                string msg = "Stop playback to apply changes to Volume Wave effect.";
                this.StatusMessageSet(msg, Severity.Warning);
            }
        }

        /// <summary>
        /// For the volume wave, parameter 3 must exceed parameter 4; equal values such as 0.5 and
        /// 0.5 also raise the warning.
        /// </summary>
        public void UIWarnHighLowError()
        {
            if (this.effType == FxUtils.FX_VOLUMEWAVE && aFxEffect.ParmFlt3 <= aFxEffect.ParmFlt4)
            {
                string msg = "Wave High should be greater than Wave Low.";
                this.StatusMessageSet(msg, Severity.Warning);
            }
        }

        /// <summary>
        /// While dragging only the time label follows the slider; the seek is requested on key or
        /// mouse release.
        /// </summary>
        private void trackBarPos_Scroll(object sender, EventArgs e)
        {
            TrackMarkPosSetText();
        }

        /// <summary>
        /// Release handlers update the label and mark a pending seek that the next eligible timer
        /// tick applies.
        /// </summary>
        private void trackBarPos_KeyUp(object sender, KeyEventArgs e)
        {
            TrackMarkPosSetText();
            TrackBarControlUp();
        }

        private void trackBarPos_MouseUp(object sender, MouseEventArgs e)
        {
            TrackMarkPosSetText();
            TrackBarControlUp();
        }

        /// <summary>
        /// Records the slider value at release so the timer can check that it has not changed
        /// before seeking.
        /// </summary>
        public void TrackBarControlUp()
        {
            trackBarTrackMarkScrolled = true;
            trackBarTrackMarkScrollValuePrev = trackBarPos.Value;
        }

        private void TrackMarkPosSetText()
        {
            int posInMs = GetTimeMilliSecFromTrackBarValue(trackBarPos.Value);
            TimeSpan currTimePos = TimeSpanExt.GetTimeSpanFromMilliseconds(posInMs);
            this.lbTrackbarPos.Text = SSUtils.TimeNoLeadZerosToString(currTimePos);
        }

        /// <summary>
        /// Converts a slider value to a time in the file as a fraction of trackBarPosMaxValue; with
        /// a 200000 ms file, 25 of 100 gives 50000 ms, and a slider at zero gives 0.
        /// </summary>
        private int GetTimeMilliSecFromTrackBarValue(int trackBarValue)
        {
            if (trackBarPos.Value == 0)
            {
                return 0;
            }

            // The length is known only after a buffer is built, so before the first Play every
            // slider value maps to 0.
            double trackBarFactor = (double)trackBarValue / (double)trackBarPosMaxValue;
            return (int)(this.audioTotalDurMs * trackBarFactor);
        }

        /// <summary>
        /// Seeks by moving the file reader at the start of the chain, only when a sound is playing
        /// or paused.
        /// </summary>
        private void PlayPositionSet(int newPosition)
        {
            if ((this.playStatus == PLAYING | this.playStatus == PAUSED))
            {
                mediaFileReader.CurrentTime = TimeSpanExt.GetTimeSpanFromMilliseconds(newPosition);
            }
        }

        /// <summary>
        /// Names the effect after its type; the volume wave uses "Volume " plus the selected wave
        /// type name, and the text change also renames the effect.
        /// </summary>
        private void toolStripBtAutoName_Click(object sender, EventArgs e)
        {
            if (this.effType == FxUtils.FX_VOLUMEWAVE)
            {
                tbEffectName.Text = "Volume " + FxUtils.WaveTypeNames[(int)this.aFxEffect.ParmFlt1];
                return;
            }

            tbEffectName.Text = aFxEffect.TypeName;
        }

        private void trackBarVolume_Scroll(object sender, EventArgs e)
        {
            volPct = trackBarVolume.Value;
            VolumeSet();
        }

        /// <summary>
        /// Converts the percentage to a gain from 0 to 1, so 50 gives 0.5 and the label "50%", and
        /// applies it only when a chain exists.
        /// </summary>
        private void VolumeSet()
        {
            float normVol = volPct / 100f;
            lbVolume.Text = volPct.ToString() + "%";

            if (this.volumePanSamplr != null)
            {
                this.volumePanSamplr.Volume = normVol;
            }
        }

        /// <summary>
        /// The slider's Scroll event is not raised when Value is set in code, so the label update
        /// and pending seek are done explicitly here.
        /// </summary>
        private void btPosMin_Click(object sender, EventArgs e)
        {
            this.trackBarPos.Value = 0;
            TrackMarkPosSetText();
            TrackBarControlUp();
        }

        private void btPosMidway_Click(object sender, EventArgs e)
        {
            this.trackBarPos.Value = trackBarPos.Maximum / 2;
            TrackMarkPosSetText();
            TrackBarControlUp();
        }

        private void btPosMax_Click(object sender, EventArgs e)
        {
            this.trackBarPos.Value = trackBarPos.Maximum;
            TrackMarkPosSetText();
            TrackBarControlUp();
        }

        /// <summary>
        /// The volume slider's Scroll event does not fire for values set in code, so VolumeSet is
        /// called directly.
        /// </summary>
        private void btVolMin_Click(object sender, EventArgs e)
        {
            this.volPct = 0;
            trackBarVolume.Value = this.volPct;
            VolumeSet();
        }

        private void btVolMidway_Click(object sender, EventArgs e)
        {
            this.volPct = 50;
            trackBarVolume.Value = this.volPct;
            VolumeSet();
        }

        private void btVolMax_Click(object sender, EventArgs e)
        {
            this.volPct = 100;
            trackBarVolume.Value = this.volPct;
            VolumeSet();
        }

        /// <summary>
        /// Stores the new latency in the effect; a running device keeps its latency until the next
        /// Play.
        /// </summary>
        private void numericUpDnLatency_ValueChanged(object sender, EventArgs e)
        {
            if (!formInitInProgress)
            {
                this.aFxEffect.Latency = (float)numericUpDnLatency.Value;
                this.UIWarnToStopPlayForLatency();
            }
        }

        /// <summary>
        /// Warns during playing or paused only, since a stopped chain is rebuilt with the stored
        /// latency anyway.
        /// </summary>
        public void UIWarnToStopPlayForLatency()
        {
            if (playStatus == PLAYING || playStatus == PAUSED)
            {
                string msg = "New Latency will be used next time Play is started.";
                this.StatusMessageSet(msg, Severity.Warning);
            }
        }

        /// <summary>
        /// Parameters 5 to 8 update the effect and the live provider with no extra warnings.
        /// </summary>
        private void numericUpDnParm5_ValueChanged(object sender, EventArgs e)
        {
            if (!this.formInitInProgress)
            {
                this.aFxEffect.ParmFlt5 = (float)numericUpDnParm5.Value;
                this.ValueChanged();
            }
        }

        private void numericUpDnParm6_ValueChanged(object sender, EventArgs e)
        {
            if (!this.formInitInProgress)
            {
                this.aFxEffect.ParmFlt6 = (float)numericUpDnParm6.Value;
                this.ValueChanged();
            }
        }

        private void numericUpDnParm7_ValueChanged(object sender, EventArgs e)
        {
            if (!this.formInitInProgress)
            {
                this.aFxEffect.ParmFlt7 = (float)numericUpDnParm7.Value;
                this.ValueChanged();
            }
        }

        private void numericUpDnParm8_ValueChanged(object sender, EventArgs e)
        {
            if (!this.formInitInProgress)
            {
                this.aFxEffect.ParmFlt8 = (float)numericUpDnParm8.Value;
                this.ValueChanged();
            }
        }
    }
}
