/*
 * A control block shared between the code that starts a sound and the SoundBufferThread worker
 * playing it. It holds the worker object, its Thread, the SoundItem and the state that both sides
 * read. Five states are bits in one stateFlags word, while IsInDelay and KillIt are separate
 * booleans, and StateGet folds all of them into a single PlayerPlugin state code. Volume, Pan,
 * position, duration, buffer size and mute changes are passed straight to the SoundBufferThread,
 * so SndBuffThread must be set before any of them is used.
 */
using System;
using System.Threading;
using DX = Microsoft.DirectX;
using DXDS = Microsoft.DirectX.DirectSound;

namespace Sollemex.DXSoundBase
{
	public class SoundBufferThreadCB
	{
		private SoundBufferThread sndBuffThread = null;
		private DXSound.SoundItem soundItemObj = null;
		private Thread threadObject = null;
		/// <summary>
		/// Bit 0 means started, bit 1 preloaded, bit 2 paused, bit 3 completed and bit 4 playing,
		/// each picked through SSUtils.MASK_BIT; the word is read and written only through the five
		/// flag properties below.
		/// </summary>
		private uint stateFlags = 0;
		private int outputDevice = 0;
		private int volume = 1000;
		private int pan = 0;

		public SoundBufferThreadCB()
		{
		}

		public SoundBufferThread SndBuffThread
		{ 
			get { return sndBuffThread; } 
			set { sndBuffThread = value; } 
		}
		public Thread ThreadObject 
		{ 
			get { return threadObject; } 
			set { threadObject = value; } 
		}
		public DXSound.SoundItem SoundItem 
		{ 
			get { return soundItemObj; } 
			set { soundItemObj = value; } 
		}
		public bool IsStarted 
		{ 
			get { return UtilsBase.SSUtils.IsBitSet(stateFlags, UtilsBase.SSUtils.MASK_BIT[0]); } 
			// The setter passes the current word, the mask and the bool to
			// SSUtils.BitFlagSetExclusive and stores the word it returns; the other flag
			// properties do the same with their own bit.
			set { stateFlags = UtilsBase.SSUtils.BitFlagSetExclusive(stateFlags, UtilsBase.SSUtils.MASK_BIT[0], value); } 
		}
		public bool IsPreLoaded 
		{ 
			get { return UtilsBase.SSUtils.IsBitSet(stateFlags, UtilsBase.SSUtils.MASK_BIT[1]); } 
			set { stateFlags = UtilsBase.SSUtils.BitFlagSetExclusive(stateFlags, UtilsBase.SSUtils.MASK_BIT[1], value); }
		}
		public bool IsPaused 
		{ 
			get { return UtilsBase.SSUtils.IsBitSet(stateFlags, UtilsBase.SSUtils.MASK_BIT[2]); } 
			set { stateFlags = UtilsBase.SSUtils.BitFlagSetExclusive(stateFlags, UtilsBase.SSUtils.MASK_BIT[2], value); } 
		}
		public bool IsCompleted 
		{ 
			get { return UtilsBase.SSUtils.IsBitSet(stateFlags, UtilsBase.SSUtils.MASK_BIT[3]); } 
			set { stateFlags = UtilsBase.SSUtils.BitFlagSetExclusive(stateFlags, UtilsBase.SSUtils.MASK_BIT[3], value); } 
		}
		public bool IsPlaying 
		{ 
			get { return UtilsBase.SSUtils.IsBitSet(stateFlags, UtilsBase.SSUtils.MASK_BIT[4]); } 
			set { stateFlags = UtilsBase.SSUtils.BitFlagSetExclusive(stateFlags, UtilsBase.SSUtils.MASK_BIT[4], value); } 
		}
		/// <summary>
		/// True while SoundBufferThread waits out a pre- or post-delay.
		/// </summary>
		private bool isInDelay = false;
		public bool IsInDelay
		{
			get { return isInDelay; }
			set { isInDelay = value; }
		}
		/// <summary>
		/// Setting true aborts the worker thread at once, even in a pause, where IsCompleted alone
		/// waits for Resume; SoundBufferThread disposes its buffer on the abort.
		/// </summary>
		private bool killIt = false;
		public bool KillIt
		{
			get { return killIt; }
			set
			{
				killIt = value;
				// Abort is tried only when a thread is attached and still alive; setting false, or
				// setting true with no live thread, just records the flag.
				if (killIt && (threadObject != null) && threadObject.IsAlive)
					threadObject.Abort();
			}
		}

		/// <summary>
		/// The state as one PlayerPlugin.STATE_* value, the most advanced state first.
		/// </summary>
		public int StateGet()
		{
			// States are checked from completed down to started. For example, a sound marked both
			// playing and paused reports STATE_PAUSED, and one with no bit set and not in a delay
			// reports STATE_UNKNOWN.
			if (IsCompleted)
				return DXSound.PlayerPlugin.STATE_COMPLETED;
			if (IsPaused)
				return DXSound.PlayerPlugin.STATE_PAUSED;
			if (IsInDelay)
				return DXSound.PlayerPlugin.STATE_INDELAY;
			if (IsPlaying)
				return DXSound.PlayerPlugin.STATE_PLAYING;
			if (IsPreLoaded)
				return DXSound.PlayerPlugin.STATE_PRELOADED;
			if (IsStarted)
				return DXSound.PlayerPlugin.STATE_STARTED;
			return DXSound.PlayerPlugin.STATE_UNKNOWN;
		}

		/// <summary>
		/// Passes a change of SoundDXManager.IsMuted on to the playing buffer.
		/// </summary>
		public void MuteChanged()
		{
			// Throws NullReferenceException if no SoundBufferThread is attached yet, as do the
			// pass-through properties below.
			sndBuffThread.MuteChanged();
		}
		public TimeSpan PositionTimeSpan
		{
			get { return sndBuffThread.PositionTimeSpan; }
		}
		public TimeSpan NaturalDuration
		{
			get { return sndBuffThread.NaturalDuration; }
		}
		public int BufferSize 
		{ 
			get { return sndBuffThread.BufferSize; } 
		}
		public int OutputDevice 
		{ 
			// OutputDevice is only stored here; unlike Volume and Pan, it is not handed to the
			// worker.
			get { return outputDevice; } 
			set { outputDevice = value;  } 
		}
		public int Volume 
		{ 
			// Volume and Pan read and write the worker's values directly, so they keep no value of
			// their own here and need SndBuffThread to be set.
			get { return sndBuffThread.Volume; } 
			set { sndBuffThread.Volume = value; } 
		}
		public int Pan 
		{ 
			get { return sndBuffThread.Pan; } 
			set { sndBuffThread.Pan = value; } 
		}

	}
}
