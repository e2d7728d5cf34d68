/*
 * Plays the items of a SoundList in turn, or one chosen item, on the output devices each item
 * names. PlayInternal asks SoundDXManager to create one sound buffer thread per target device and
 * keeps them in playingSndBuffs. A System.Timers poller then watches the first buffer and, when it
 * completes, starts the next item or runs end-of-list handling (delay, loop, repeat or stop).
 * CurrSoundList must be set before Play, because its setter sizes the index counter and clears the
 * empty flag. Play, Pause, Resume, ForceStop and the tick handler are marked Synchronized, so they
 * lock the instance and never overlap one another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using Sollemex.Utils;
using Sollemex.UtilsBase;
using System.Timers;
using Sollemex.DXSoundBase;
using Sollemex.CLibBase;

namespace Sollemex.DXSound {
	//====================================================
	// PlayerPlugin Class
	//----------------------------------------------------
	public class PlayerPlugin {
		private const int NOT_FOUND = -1;

		/// <summary>
		/// The poller compares playerState, and the value a buffer returns from StateGet, against
		/// these numbers.
		/// </summary>
		public static int STATE_COMPLETED = 0;
		public static int STATE_PAUSED = 1;
		public static int STATE_PLAYING = 2;
		public static int STATE_STARTED = 3;
		public static int STATE_PRELOADED = 4;
		public static int STATE_UNKNOWN = 5;
		public static int STATE_INDELAY = 6;
		
		/// <summary>
		/// InitForSoundListChange sets STATE_READY for a non-empty list, and the poller does
		/// nothing while the player is in that state.
		/// </summary>
		public static int STATE_INIT = 7;
		public static int STATE_READY = 8;


		// indicates whether the player should only play single item
		#region Public Properties
		private bool isSingleItemPlayMode;
		/// <summary>
		/// Turning the mode off rebuilds the index range over the whole list. Turning it on changes
		/// nothing until Play narrows the range to the chosen item.
		/// </summary>
		public bool IsSingleItemPlayMode {
			get { return isSingleItemPlayMode; }
			set {
				isSingleItemPlayMode = value;
				if (!isSingleItemPlayMode) {
					InitForSoundListChange();
				}
			}
		}


		private bool autoPlayIndexChanged;
		/// <summary>
		/// The poller and PlaylistEndProcessing set this to true whenever they move to another
		/// item. Nothing in this class clears it, so the reader has to reset it.
		/// </summary>
		public bool AutoPlayIndexChanged {
			get { return autoPlayIndexChanged; }
			set { autoPlayIndexChanged = value; }
		}


		/// <summary>
		/// This is the natural duration, in milliseconds, of the last item for which PlayInternal
		/// got a started buffer.
		/// </summary>
		private int currentPlayingLenght;
		public int CurrentPlayingLenght {
			get { return currentPlayingLenght; }
			set { currentPlayingLenght = value; }
		}


		/// <summary>
		/// Setting this only moves the counter. It does not start playback.
		/// </summary>
		public int CurrentPlayingIndex {
			get { return currPlayIdxRangeCtr.Value; }
			set { currPlayIdxRangeCtr.Value = value; }
		}		
		
		
		/// <summary>
		/// This is set once the repeats are used up and ForceStop runs. PlayBeginInits clears it.
		/// </summary>
		private bool playlistRunEnded;
		public bool PlaylistRunEnded {
			get { return playlistRunEnded; }
			set { playlistRunEnded = value; }
		}


		// indicates whether the player has any records to operate on
		private bool isSoundListEmpty = true;
		/// <summary>
		/// Play and the poller return at once while this is true.
		/// </summary>
		public bool IsSoundListEmpty {
			get { return isSoundListEmpty; }
			set { isSoundListEmpty = value; }
		}


		public bool IsPlayerInUse {
			get { return PlayerInUse(); }
		}


		// interval of player poller tick
		private int playerPulseInterval = 50;
		/// <summary>
		/// The setter also changes the interval of the running timer.
		/// </summary>
		public int PlayerPulseInterval {
			get { return playerPulseInterval; }
			set {
				playerPulseInterval = value;
				timerPlayerPoller.Interval = playerPulseInterval;
			}
		}


		private int playerState = STATE_UNKNOWN;
		public int PlayerState {
			get { return playerState; }
			set { playerState = value; }
		}


		/// <summary>
		/// When this is on, the end of the list moves on to the next item without end, and the
		/// repeat count is never used.
		/// </summary>
		private bool playlistLoop;
		public bool PlaylistLoop {
			get { return playlistLoop; }
			set { playlistLoop = value; }
		}


		/// <summary>
		/// This is copied to repeatsLeft. For example, with 2, the first pass decrements it to 1,
		/// which is greater than 0, so the list plays again; the second pass takes it to 0 and the
		/// player stops. With 1 or less, the list plays once.
		/// </summary>
		private int playlistRepeatNumber = 1;
		public int PlaylistRepeatNumber {
			get { return playlistRepeatNumber; }
			set { playlistRepeatNumber = value; }
		}


		/// <summary>
		/// This waits PlaylistDelayMillisec after the last item before looping, repeating or
		/// stopping.
		/// </summary>
		private bool playlistApplyDelay;
		public bool PlaylistApplyDelay {
			get { return playlistApplyDelay; }
			set { playlistApplyDelay = value; }
		}


		private int playlistDelayMillisec = 1000;
		public int PlaylistDelayMillisec {
			get { return playlistDelayMillisec; }
			set { playlistDelayMillisec = value; }
		}


		private SoundBufferThreadCB currSndBufferThrdCB;
		public SoundBufferThreadCB CurrSndBufferThrdCB {
			get { return currSndBufferThrdCB; }
			set { currSndBufferThrdCB = value; }
		}


		//The Current Play list and the Play Index
		private SoundList currSoundList = new SoundList();
		/// <summary>
		/// The setter resets the index range, lastSoundItemIdx and repeatsLeft. It does not cancel
		/// the sounds that are already playing.
		/// </summary>
		public SoundList CurrSoundList {
			get { return currSoundList; }
			set {
				currSoundList = value;
				InitForSoundListChange();
			}
		}


		private bool logAllPlayActivity;
		public bool LogAllPlayActivity {
			get { return logAllPlayActivity; }
			set { logAllPlayActivity = value; }
		}


		private string playLogFileName = "";
		public string PlayLogFileName {
			get { return playLogFileName; }
			set { playLogFileName = value; }
		}


		private int bufferPosition = 0;
		/// <summary>
		/// BufferPositionMark refreshes this value and the text below it.
		/// </summary>
		public int BufferPosition {
			get { return bufferPosition; }
			set { bufferPosition = value; }
		}


		private string bufferPositionText = "";
		public string BufferPositionText {
			get { return bufferPositionText; }
			set { bufferPositionText = value; }
		}

		#endregion


		#region Private Functions ************************************************************
		// internal members, not exposed as properties
		private RangeCounter currPlayIdxRangeCtr = new RangeCounter();
		/// <summary>
		/// PlaylistEndProcessing overwrites this interval with playlistDelayMillisec each time the
		/// delay starts.
		/// </summary>
		private TimeIntervalChecker delayTimeChecker = new TimeIntervalChecker(1000);
		/// <summary>
		/// Elapsed runs on a thread-pool thread. The handler is Synchronized, which serialises it
		/// with the public calls.
		/// </summary>
		private Timer timerPlayerPoller = new Timer();  // Uses System.Timers NOTE: You must inport this namespace

		/// <summary>
		/// This holds one entry per device that the current item plays on. Only the first entry
		/// decides when the item is finished.
		/// </summary>
		private List<SoundBufferThreadCB> playingSndBuffs = new List<SoundBufferThreadCB>();
		/// <summary>
		/// The poller treats the pass as over when the counter's value equals this index.
		/// </summary>
		private int lastSoundItemIdx = 0;

		private int repeatsLeft;
		private bool postDelayWasProcessed;
		private bool isStopped;


		// constructor
		public PlayerPlugin() {
			// The handler is wired once here, but the timer only starts in Play.
			ReInitPollerTimer();
		}


		/// <summary>
		/// The range becomes a single index, and lastSoundItemIdx is set to that index. The first
		/// completion therefore goes straight to PlaylistEndProcessing.
		/// </summary>
		private void SingleItemPlayModeInit(int itemIndexToPlay) {
			if (isSingleItemPlayMode) {
				currPlayIdxRangeCtr = new RangeCounter(itemIndexToPlay, itemIndexToPlay);
				currPlayIdxRangeCtr.Value = itemIndexToPlay;
				lastSoundItemIdx = itemIndexToPlay;
			}
		}


		/// <summary>
		/// For example, 3 items give the range 0..2 and a last index of 2. An empty list gives the
		/// range 0..-1, and playerState is left unchanged.
		/// </summary>
		private void InitForSoundListChange() {
			int cnt = currSoundList.soundItems.Count;

			currPlayIdxRangeCtr = new RangeCounter(0, cnt - 1);
			lastSoundItemIdx = cnt - 1;

			if (cnt == 0) {
				isSoundListEmpty = true;
			} else {
				isSoundListEmpty = false;
			}

			repeatsLeft = playlistRepeatNumber;

			if (cnt > 0)
				playerState = STATE_READY;
		}


		private SoundItem SoundItemGet(int aSoundItemIndex) {
			SoundItem retSoundItem = null;

			if (CurrSoundList != null && CurrSoundList.soundItems.Count > 0) {
				retSoundItem = CurrSoundList.soundItems[aSoundItemIndex];
			}
			return retSoundItem;
		}


		/// <summary>
		/// This resets the per-run flags. If isStopped stayed true from an earlier ForceStop, the
		/// next tick would stop the timer at once.
		/// </summary>
		private void PlayBeginInits() {
			repeatsLeft = playlistRepeatNumber;
			playlistRunEnded = false;
			postDelayWasProcessed = false;
			isStopped = false;
		}
		#endregion


		#region Public Functions ************************
		// plays single item from its passed index
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void Play(int soundItemIndex) {
			if (isSoundListEmpty)
				return;

			if (isSingleItemPlayMode) {
				SingleItemPlayModeInit(soundItemIndex);
			} else {
				// The pass ends on the item just before the start index. Play(0) gives -1, which
				// is replaced by MaxValue, so all items play once.
				lastSoundItemIdx = soundItemIndex - 1;
				if (lastSoundItemIdx < 0) {
					lastSoundItemIdx = currPlayIdxRangeCtr.MaxValue; // wraps playing to the beginning
				}
				currPlayIdxRangeCtr.Value = soundItemIndex;
			}

			PlayBeginInits();
			PlayInternal(soundItemIndex);
			// The timer starts after the first item has started, so the first tick sees the state
			// that PlayInternal set.
			timerPlayerPoller.Start();
		}


		/// <summary>
		/// The old buffers are cancelled first, so only the new item's buffers are tracked. An
		/// early return leaves the state COMPLETED with no buffers, and the poller treats that as
		/// finished and moves on.
		/// </summary>
		private void PlayInternal(int soundItemIndex) {
			SoundBufferThreadCB sndBuffThrdCB = null;

			// Clear playing buffers
			CancelAllSounds();

			SoundItem si = SoundItemGetFromSoundList(soundItemIndex);
			if (si == null) {
				return;
			}

			// check to see if the file actually exists
			if (string.IsNullOrEmpty(si.SoundFile))
				return;

			if (!SSUtils.FileExists(si.SoundFile, true))
				return;

			int outputGroupIdx = si.OutputGroupIndex;
			// Only non-DirectX items that use an output group get one buffer for each device in
			// the group.
			if (si.UseOutputGroup && si.Driver != SoundDriverType.DirectX) {

				// check to see if output group is valid (not deleted or no devices)
				outputGroupIdx = SoundDXManager.OutputGroupVerifyValidIndex(outputGroupIdx);

				// At this point, the sound may have an invalid output group. Substitute Default Group if allowed
				if (outputGroupIdx == NOT_FOUND && SoundDXManager.TryDefaultOutputAsAlternate && SoundDXManager.IsOutputGroupDefaultValid) {
					// The default output group is used only when SoundDXManager both allows it and
					// reports it as valid.
					outputGroupIdx = SoundDXManager.DefaultOutput;
					string errMsg = "Play: Output Group is not valid. Check Output Group for this SoundItem=" + si.Name + ",  Output Group=" + si.OutputGroupIndex.ToString() + SSUtils.crlf + "Substituting Default Output Group.";
					NAudioManager.MessageUICallbackHandler.Invoke(errMsg, Severity.Warning, true);
				}

				if (outputGroupIdx != NOT_FOUND) {
					foreach (int tDevId in SoundDXManager.outputGroups[outputGroupIdx].devices) {
						sndBuffThrdCB = SoundBufferThreadCreate(si, tDevId);
					}
				} else {
					string errMsg = "Play: Unable to create sound buffer. Output group is invalid. SoundItem=" + si.Name;
					NAudioManager.MessageUICallbackHandler.Invoke(errMsg, Severity.Error, true);
				}
			} else {
				// DirectX items and items with no group pass 0, which SoundBufferThreadCreate then
				// maps or checks.
				sndBuffThrdCB = SoundBufferThreadCreate(si, 0);
			}

			// sndBuffThrdCB holds only the last buffer created in the loop, so the state becomes
			// PLAYING only if that buffer started.
			if (sndBuffThrdCB != null) {
				playerState = STATE_PLAYING;
				currentPlayingLenght = (int)si.NaturalDuration.TotalMilliseconds;
			}
		}


		private SoundBufferThreadCB SoundBufferThreadCreate(SoundItem si, int devIdx) {
			SoundBufferThreadCB sndBuffThrdCB = null;
			int originalDevIdx = devIdx;

            //------------------------
            // Verify playback device
            if (si.Driver == SoundDriverType.DirectX) {
                // DirectX items always play on the default device index.
                devIdx = SoundDXManager.DefaultDeviceIndex;
            } else {
                if (si.Driver == SoundDriverType.NAudio) {
                    // The NAudio device list starts with the default-device entry, so the check
                    // accepts 0 to Count-2. For example, 4 entries allow 0, 1 and 2. Other driver
                    // types keep the passed index.
                    devIdx = NAudioManager.DeviceIdVerifyValid(originalDevIdx);
                    if (devIdx == NOT_FOUND && SoundDXManager.TryDefaultDeviceAsAlternate) {
                        devIdx = SoundDXManager.DefaultDeviceIndex;
                        string errMsg = "Play: Device not found. Check Output Group for this SoundItem=" + si.Name + ", Device index=" + originalDevIdx.ToString() + SSUtils.crlf + "Substituting Windows Default Playback Device.";
                        NAudioManager.MessageUICallbackHandler.Invoke(errMsg, Severity.Warning, true);
                    }
                }
            }

			if (devIdx != NOT_FOUND) {
				// A buffer that does not report IsStarted is discarded, and the method returns
				// null.
				sndBuffThrdCB = SoundDXManager.SoundBufferThreadCreate(si);
				sndBuffThrdCB.OutputDevice = devIdx;

				if (sndBuffThrdCB.IsStarted) {
					sndBuffThrdCB.SndBuffThread.Play();
					playingSndBuffs.Add(sndBuffThrdCB);
				} else {
					sndBuffThrdCB = null;
					string errMsg = "Play: Sound Buffer did not initialize. SoundItem=" + si.Name;
					NAudioManager.MessageUICallbackHandler.Invoke(errMsg, Severity.Error, true);
				}

			} else {
				string errMsg = "Play: Device not initialized and or cannot be found. Check Output Group for this SoundItem=" + si.Name + ", Device index=" + originalDevIdx.ToString();
				NAudioManager.MessageUICallbackHandler.Invoke(errMsg, Severity.Error, true);
			}
			return sndBuffThrdCB;
		}


		private void PlayingListRemoveStoppedSounds() {
			// The loop walks backwards so that RemoveAt does not skip the entry that shifts into
			// the removed slot.
			for (int i = playingSndBuffs.Count - 1; i > -1; i--) {
				if (playingSndBuffs[i].IsCompleted) {
					playingSndBuffs.RemoveAt(i);
				}
			}
		}


		private SoundItem SoundItemGetFromSoundList(int soundItemIndex) {
			SoundItem retSI = null;
			if (soundItemIndex >= 0 && soundItemIndex < currSoundList.soundItems.Count) {
				retSI = currSoundList.soundItems[soundItemIndex];
			}
			return retSI;
		}


		private void CancelAllSounds() {
			// This only flags each buffer as completed and killed, and the buffer threads act on
			// the flags. The Clear then empties the list whatever the flags did.
			foreach (SoundBufferThreadCB sndBuffThrdCB in playingSndBuffs) {
				sndBuffThrdCB.IsCompleted = true;
				sndBuffThrdCB.KillIt = true;
			}
			PlayingListRemoveStoppedSounds();
			playingSndBuffs.Clear();
			playerState = STATE_COMPLETED;
		}


		[MethodImpl(MethodImplOptions.Synchronized)]
		public void Pause() {
			// Pause works only from PLAYING, so it has no effect during the playlist delay.
			// Buffers in their own delay are paused too.
			if (playerState == STATE_PLAYING) {
				playerState = STATE_PAUSED;
				foreach (SoundBufferThreadCB sndBuffThrdCB in playingSndBuffs) {
					if (sndBuffThrdCB.IsPlaying | sndBuffThrdCB.IsInDelay) {
						sndBuffThrdCB.IsPaused = true;
					}
				}
			}
		}


		[MethodImpl(MethodImplOptions.Synchronized)]
		public void Resume() {
			// Resume is the counterpart of Pause and only acts after it.
			if (playerState == STATE_PAUSED) {
				playerState = STATE_PLAYING;
				foreach (SoundBufferThreadCB sndBuffThrdCB in playingSndBuffs) {
					if (sndBuffThrdCB.IsPaused) {
						sndBuffThrdCB.IsPaused = false;
					}
				}
			}
		}


		[MethodImpl(MethodImplOptions.Synchronized)]
		public int BufferPositionMark() {
			bool isOK = false;

			// The position comes from the first buffer that has not completed. With none, the
			// value is 0 and the text is ":00".
			foreach (SoundBufferThreadCB sndBuffThrdCB in playingSndBuffs) {
				if (!sndBuffThrdCB.IsCompleted) {
					TimeSpan ts = sndBuffThrdCB.PositionTimeSpan;
					bufferPosition = (int)ts.TotalMilliseconds;
					bufferPositionText = SSUtils.GetFormattedTime(ts, 0, 1);
					isOK = true;
					break;
				}
			}

			if (!isOK) {
				bufferPosition = 0;
				bufferPositionText = ":00";
			}
			return bufferPosition;
		}


		// Returns the state of the first playing buffer, or STATE_UNKNOWN when nothing is playing
		private int PlayStateCheck() {
			// Only the first buffer is checked, so an item on several devices ends when the first
			// device's buffer completes.
			int retVal = STATE_UNKNOWN;
			if (playingSndBuffs.Count > 0) {
				retVal = playingSndBuffs[0].StateGet();
			}
			return retVal;
		}


		[MethodImpl(MethodImplOptions.Synchronized)]
		public void PositionSet(int newPosInMillsec) {
			// set the play position, purposefully using foreach to make it easier for future enhancements to center ase between sounds
			foreach (SoundBufferThreadCB sndBuffThrdCB in playingSndBuffs) {
				// The new position is in milliseconds and is passed to playing or paused buffers
				// only.
				if (sndBuffThrdCB.IsPlaying | sndBuffThrdCB.IsPaused) {
					sndBuffThrdCB.SndBuffThread.PositionSet = newPosInMillsec;
				}
			}
		}


		[MethodImpl(MethodImplOptions.Synchronized)]
		public void Mute(bool mute) {
			// The global flag is set before the buffers are notified, so MuteChanged can read the
			// new value.
			SoundDXManager.IsMuted = mute;

			// mute, purposefully using foreach to make it easier for future enhancements to center asset between sounds
			foreach (SoundBufferThreadCB sndBuffThrdCB in playingSndBuffs) {
				if (sndBuffThrdCB.IsPlaying | sndBuffThrdCB.IsInDelay | sndBuffThrdCB.IsPaused) {
					sndBuffThrdCB.MuteChanged();
				}
			}
		}


		[MethodImpl(MethodImplOptions.Synchronized)]
		public void VolumeSet(int newMasterVolume) {
			bool useDevice = SoundDXManager.ApplyVolumeFromDevice;
			// set the volume, purposefully using foreach to make it easier for future enhancements to center asset between sounds
			foreach (SoundBufferThreadCB sndBuffThrdCB in playingSndBuffs) {
				if (sndBuffThrdCB.IsPlaying | sndBuffThrdCB.IsPaused) {
					// When the volume comes from the device, newMasterVolume is not used.
					if (useDevice) {
						sndBuffThrdCB.SndBuffThread.VolumeSetToDeviceValue();
					} else {
						sndBuffThrdCB.SndBuffThread.Volume = newMasterVolume;
					}
				}
			}
		}


		private void ReInitPollerTimer() {
			timerPlayerPoller.Interval = playerPulseInterval;
			// Each call adds another Elapsed subscription. The constructor calls it once.
			timerPlayerPoller.Elapsed += new ElapsedEventHandler(timerPlayerPoller_Tick);
		}


		[MethodImpl(MethodImplOptions.Synchronized)]
		public void ForceStop() {
			playerState = STATE_COMPLETED;
			CancelAllSounds();
			// isStopped makes the next tick stop the timer.
			isStopped = true;
		}


		// Used to prevent operations in a mutli-thrededed environment
		private bool PlayerInUse() {
			bool retVal = false;
			if (playerState == STATE_INDELAY || playerState == STATE_PLAYING || playerState == STATE_PAUSED) {
				retVal = true;
			}
			return retVal;
		}


		private void PlaylistEndProcessing() {
			// 1st check for last item with a delay between play loops
			if (playlistApplyDelay && !postDelayWasProcessed) {
				delayTimeChecker.IntervalInMillisecs = playlistDelayMillisec;
				delayTimeChecker.Reset();
				playerState = STATE_INDELAY;
				postDelayWasProcessed = false;
				return;
			}

			// The loop path runs before the repeat count, so looping never decrements repeatsLeft.
			if (playlistLoop) {
				currPlayIdxRangeCtr.Bump();
				PlayInternal(currPlayIdxRangeCtr.Value);
				autoPlayIndexChanged = true;
				// The flag is cleared so that the next pass waits again before it ends.
				postDelayWasProcessed = false;
				return;
			}

			repeatsLeft--;
			if (repeatsLeft > 0) {
				currPlayIdxRangeCtr.Bump();
				PlayInternal(currPlayIdxRangeCtr.Value);
				autoPlayIndexChanged = true;
				postDelayWasProcessed = false;
				return;
			}

			// The run is flagged as ended before ForceStop, and the timer stops on the next tick.
			playlistRunEnded = true;
			ForceStop();
		}
		#endregion
		#region Private Functions ********************
		// Resposnsible for ending playback 
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void timerPlayerPoller_Tick(Object sender, EventArgs e) {
			// This is checked first, so a stopped player halts the timer even when the list is
			// empty.
			if (isStopped) {
				playerState = STATE_COMPLETED;
				timerPlayerPoller.Stop();
				return;
			}
			if (isSoundListEmpty)
				return;

			if (playerState == STATE_READY)
				return;

			// After the delay, the state becomes PLAYING and the check below runs in the same
			// tick.
			if (playerState == STATE_INDELAY) {
				if (delayTimeChecker.IsExpired) {
					postDelayWasProcessed = true;
					playerState = STATE_PLAYING;
				} else {
					return;
				}
			}

			// An item that could not be started (no file, no buffer) leaves the state completed and no buffer: the list goes on past it.
			if ((playerState == STATE_PLAYING || playerState == STATE_COMPLETED) && (playingSndBuffs.Count == 0 || PlayStateCheck() == STATE_COMPLETED)) {

				// if not all items on list are played
				if (currPlayIdxRangeCtr.Value != lastSoundItemIdx) {
					// Bump returns the advanced index, and that item starts at once.
					PlayInternal(currPlayIdxRangeCtr.Bump());
					autoPlayIndexChanged = true;

				// else restart it
				} else if (currPlayIdxRangeCtr.Value == lastSoundItemIdx) {
					// The counter is on the last item of the pass, so the delay, loop, repeat or
					// stop handling runs.
					PlaylistEndProcessing();
				}
			}
		}
		#endregion
	}
}
