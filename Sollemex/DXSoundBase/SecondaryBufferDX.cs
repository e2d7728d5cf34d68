/*
 * The DirectSound buffer of one FORMAT_DX sound item, as SoundBufferThread drives it. The buffer is
 * created on the device of OutputDevice, opened for the worker thread's own control, with the
 * item's BufferDescription and, when that description asks for effects, the item's effects. Volume
 * 0-1000 and pan -10000 to 10000 are mapped to DirectSound's scales, positions are milliseconds,
 * and completion is read from the buffer's Status.
 */
using System;
using System.Windows.Forms;

using Microsoft.DirectX.DirectSound;
using Sollemex.DXSound;
using Sollemex.UtilsBase;

namespace Sollemex.DXSoundBase
{
	public class SecondaryBufferDX : ISecondaryBuffer
	{
		private const int NOT_FOUND = -1;
		private const int VOL_NORMALIZED_RANGE = 1000;
		/// <summary>
		/// DirectSound volume is an attenuation in hundredths of a dB, from -10000 (silent) to 0.
		/// </summary>
		private const int DX_VOLUME_MIN = -10000;
		private const int DX_VOLUME_MAX = 0;

		private Control controlAnchor = null;
		private SoundItem soundItem = null;
		private Device device = null;
		private SecondaryBuffer secondaryBuffer = null;
		private bool isBufferValid = false;
		private int bytesPerSecond = 1;
		private int bufferBytes = 0;

		private int id;
		public int Id { get { return id; } set { id = value; } }

		private int outputDevice;
		public int OutputDevice { get { return outputDevice; } set { outputDevice = value; } }

		public bool IsCompleted { get; set; }
		public bool IsPlaying { get; set; }
		public bool IsPaused { get; set; }

		private int muteRestoreVolume;

		public TimeSpan NaturalDuration
		{
			get { return new TimeSpan((long)bufferBytes * TimeSpan.TicksPerSecond / bytesPerSecond); }
		}

		public int BufferSize
		{
			get { return (int)NaturalDuration.TotalMilliseconds; }
		}

		public TimeSpan PositionTimeSpan
		{
			get
			{
				if (!isBufferValid)
					return new TimeSpan(0);
				return new TimeSpan((long)secondaryBuffer.PlayPosition * TimeSpan.TicksPerSecond / bytesPerSecond);
			}
		}

		public int Position
		{
			get { return (int)PositionTimeSpan.TotalMilliseconds; }
			set
			{
				if (isBufferValid)
				{
					// A position at or past the end is put on the buffer's last byte.
					long positionInBytes = (long)value * bytesPerSecond / 1000;
					positionInBytes = Math.Max(0, Math.Min(positionInBytes, bufferBytes - 1));
					secondaryBuffer.SetCurrentPosition((int)positionInBytes);
				}
			}
		}

		private int volume = VOL_NORMALIZED_RANGE;
		public int Volume
		{
			get { return volume; }
			set
			{
				if (isBufferValid)
				{
					if (SoundDXManager.IsMuted)
					{
						muteRestoreVolume = value;
						return;
					}
					volume = value;
					secondaryBuffer.Volume = GetDXVolume(volume);
				}
			}
		}

		private int pan = 0;
		public int Pan
		{
			get { return pan; }
			set
			{
				if (isBufferValid)
				{
					pan = value;
					secondaryBuffer.Pan = pan;
				}
			}
		}

		public SecondaryBufferDX(Control controlAnchorIn, SoundItem si)
		{
			controlAnchor = controlAnchorIn;
			soundItem = si;
		}

		/// <summary>
		/// Linear 0-1000 as an amplitude ratio in hundredths of a dB: 1000 gives 0, 500 gives -602,
		/// 0 gives -10000.
		/// </summary>
		private int GetDXVolume(int volumeIn)
		{
			if (volumeIn <= 0)
				return DX_VOLUME_MIN;
			int dxVolume = (int)(2000 * Math.Log10((double)volumeIn / VOL_NORMALIZED_RANGE));
			return Math.Max(DX_VOLUME_MIN, Math.Min(DX_VOLUME_MAX, dxVolume));
		}

		public bool CreateAndInitializeSoundBuffer()
		{
			string msg = "";
			if (soundItem == null || String.IsNullOrEmpty(soundItem.SoundFile))
				return false;

			int devIdx = SoundDXManager.VerifyValidDevice(outputDevice);
			if (devIdx == NOT_FOUND)
			{
				msg = SSUtils.audioDriverNames[0] + " Error: Requested device is invalid. Device=" + outputDevice.ToString();
				NAudioManager.MessageUICallbackHandler.Invoke(msg, Severity.Error, true);
				return false;
			}

			try
			{
				device = new Device(new Guid(SoundDXManager.SoundDeviceAttrs[devIdx].DriverGuid));
				device.SetCooperativeLevel(controlAnchor, CooperativeLevel.Priority);

				// The description is not serialized, so it is rebuilt from the item's current state.
				soundItem.RefreshBufferDescription();
				BufferDescription buffDesc = soundItem.BufferDescription;
				secondaryBuffer = new SecondaryBuffer(soundItem.SoundFile, buffDesc, device);
				if (buffDesc.ControlEffects)
				{
					secondaryBuffer.SetEffects(SiEffect.GetEffectDescription(soundItem.siEffects));
					SiEffect.SetEffectsOnSecondaryBuffer(secondaryBuffer, soundItem.siEffects);
				}
				bytesPerSecond = secondaryBuffer.Format.AverageBytesPerSecond;
				bufferBytes = secondaryBuffer.Caps.BufferBytes;

				isBufferValid = true;
				IsCompleted = false;
				IsPlaying = false;
				IsPaused = false;
				if (SoundDXManager.IsMuted)
					secondaryBuffer.Volume = DX_VOLUME_MIN;
			}
			catch (Exception excp)
			{
				msg = SSUtils.audioDriverNames[0] + ": Initialize audio failed. Message: " + excp.Message + " SoundItem=" + soundItem.Name;
				NAudioManager.MessageUICallbackHandler.Invoke(msg, Severity.Error, true);
				Dispose();
			}
			return isBufferValid;
		}

		public bool ReOpenSoundBuffer()
		{
			if (!isBufferValid)
				return CreateAndInitializeSoundBuffer();

			secondaryBuffer.Stop();
			secondaryBuffer.SetCurrentPosition(0);
			IsCompleted = false;
			IsPlaying = false;
			IsPaused = false;
			return true;
		}

		public void MuteChanged()
		{
			if (isBufferValid & !IsCompleted)
			{
				if (SoundDXManager.IsMuted)
				{
					muteRestoreVolume = volume;
					secondaryBuffer.Volume = DX_VOLUME_MIN;
				}
				else
				{
					this.Volume = muteRestoreVolume;
				}
			}
		}

		/// <summary>
		/// A started buffer that DirectSound no longer reports as playing has reached its end.
		/// </summary>
		public bool CheckCompletion()
		{
			if (isBufferValid && !IsCompleted && IsPlaying && !IsPaused)
			{
				if (!secondaryBuffer.Status.Playing)
					IsCompleted = true;
			}
			return IsCompleted;
		}

		/// <summary>
		/// Starts, or resumes after Pause, from the play cursor with the item's play flags.
		/// </summary>
		public void Play()
		{
			if (isBufferValid & !IsCompleted)
			{
				secondaryBuffer.Play(0, soundItem.BufferFlags);
				IsPlaying = true;
				IsPaused = false;
			}
		}

		/// <summary>
		/// DirectSound's Stop keeps the play cursor, so Play resumes from here.
		/// </summary>
		public void Pause()
		{
			if (isBufferValid & !IsCompleted)
			{
				secondaryBuffer.Stop();
				IsPaused = true;
			}
		}

		public void Stop()
		{
			if (isBufferValid)
				secondaryBuffer.Stop();
			IsCompleted = true;
		}

		public void Dispose()
		{
			IsCompleted = true;
			isBufferValid = false;
			if (secondaryBuffer != null)
			{
				secondaryBuffer.Dispose();
				secondaryBuffer = null;
			}
			device = null;
		}
	}
}
