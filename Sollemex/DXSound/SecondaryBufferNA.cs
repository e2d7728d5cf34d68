using Sollemex.Utils;
using Sollemex.UtilsBase;
using Sollemex.DXSoundBase;

using System;
using System.Linq;
using NAudio.Wave;

namespace Sollemex.DXSound
{
	public class SecondaryBufferNA : ISecondaryBuffer
	{
		private const int NOT_FOUND = -1;

		#region Properties
		
		SoundBufferThread parentSoundBufferThread;
		public SoundBufferThread ParentSoundBufferThread { get => parentSoundBufferThread; set => parentSoundBufferThread = value; }
		
		SoundItem soundItem;
		internal SoundItem SoundItemObj { get => soundItem; set => soundItem = value; }

		IWavePlayer waveOutDevice;

		WaveStream mainOutputStream;
		WaveChannel32 volumeStream;
		
		private const int VOL_NORMALIZED_RANGE = 1000;
		private const int PAN_NORMALIZED_RANGE = 10000;

		private const uint MASK_BIT1 = 0x01;
		private const uint MASK_BIT2 = 0x02;
		private const uint MASK_BIT3 = 0x04;
		private const uint MASK_BIT4 = 0x08;

		private bool isDurationAcquired;

		uint bitFlags;
		public bool IsPaused { get => bitFlags.IsBitSet(MASK_BIT2); set => bitFlags = bitFlags.BitFlagSetExclusive(MASK_BIT2, value);  }
		public bool IsCompleted { get => bitFlags.IsBitSet(MASK_BIT3); set => bitFlags = bitFlags.BitFlagSetExclusive(MASK_BIT3, value) ; }
		public bool IsPlaying { get => bitFlags.IsBitSet(MASK_BIT1); set => bitFlags = bitFlags.BitFlagSetExclusive(MASK_BIT1, value) ; }
		
		int positionOnPause;

		int volumeOnPause;

		bool isPausedPrivate;

		int id;
		public int Id { get => id; set => id = value; }
		
		int muteRestoreVolume;
		public int MuteRestoreVolume { get => muteRestoreVolume; set => muteRestoreVolume = value; }

		int outputDevice;
		public int OutputDevice { get => outputDevice; set => outputDevice = value; }
		
		public int BufferSize { get => soundItem.BufferSize; }

		public TimeSpan NaturalDuration { get => soundItem.NaturalDuration; }
		public TimeSpan PositionTimeSpan { get
			{
				if (isBufferValid)
				{
					positionTimeSpan = mainOutputStream.CurrentTime;
				}
				return positionTimeSpan;
			} }

		int position;
		public int Position
		{
			get
			{
				if (isBufferValid)
				{
					position = (int) this.PositionTimeSpan.TotalMilliseconds;
				}
				return position;
			}
			set
			{
				if (isBufferValid)
				{
					position = value;
					long positionInTicks = (long) position * (long) TimeSpanMod.OneMilliSecInSystemTicks;
					positionTimeSpan = new TimeSpan(positionInTicks);
					mainOutputStream.CurrentTime = positionTimeSpan;
				}
			}
		}

		bool isBufferValid;
		public bool IsBufferValid { get => isBufferValid; set => isBufferValid = value; }

		int volume;
		public int Volume
		{
			get
			{
				return volume;
			}
			set
			{
				if (isBufferValid)
				{
					if (NAudioManager.IsMuted)
						{
							muteRestoreVolume = value;
							return;
						}

					volume = value;
					float naVol = GetNAVolume(volume);
					volumeStream.Volume = naVol;
				}
			}
		}
		#endregion Properties

		TimeIntervalChecker oneSecTimer = new TimeIntervalChecker(1000);

		TimeSpan positionTSOnPause = new TimeSpan(0);

		int loadTimeOut = 30000;

		TimeSpan positionTimeSpan = new TimeSpan(0);

		public SecondaryBufferNA(SoundItem si)
		{
			soundItem = si;
			
			isDurationAcquired = si.IsDurationAcquired();
			oneSecTimer.Reset();
		}

		private float GetNAVolume(int volumeIn)
		{
			//Linear volume scales from 0.0 (silent) to 1.0 (full volume).
			// Tested askew - Using Volume = value * value / (MAX_VOL * MAX_VOL); works with Dx
			// We will assume being linear is better and normalization is more difficult
			float result = ((float)volumeIn/VOL_NORMALIZED_RANGE);

            return result;
		}

		public void MuteChanged()
		{
			if (isBufferValid & !IsCompleted)
			{
				if (NAudioManager.IsMuted)
				{
					muteRestoreVolume = volume;
					
					if (isBufferValid)
					{
						volumeStream.Volume = 0f;
					}
				}
				else
				{
					this.Volume = muteRestoreVolume;
				}
			}
		}

		public bool CreateAndInitializeSoundBuffer()
		{
			string msg = "";
			bool result = false;
			
			if (soundItem == null)
			{
				return false;
			}

			if (String.IsNullOrEmpty(soundItem.SoundFile))
			{
				return false;
			}

			// Assumes NAudio.WaveOut.DeviceCount has been called previous to setting the device index.
			int devId = this.outputDevice;
			int device = NAudioManager.DeviceIdVerifyValid(devId);
			if (device == NOT_FOUND)
			{
				msg = SSUtils.audioDriverNames[1] + " Error: Requested device is invalid. Device=" + devId.ToString();
				NAudioManager.MessageUICallbackHandler.Invoke(msg, Severity.Error, true);
				devId = NOT_FOUND;	// Tells Waveout to use default device.
									//	Also forces code to be triggered below that will try the default device in case
									//	the requested device failed for some reason
				if (!SoundDXManager.TryDefaultDeviceAsAlternate)
				{
					return false;
				}
			}


			try
			{
				WaveOut wo = new WaveOut();

				wo.DesiredLatency = 100;
				wo.NumberOfBuffers = 2;
				
				if (devId != NOT_FOUND)
				{
					wo.DeviceNumber = devId;
				}

				waveOutDevice = wo;
				
				this.mainOutputStream = CreateInputStream(this.soundItem.SoundFile);
				
				waveOutDevice.Init(this.mainOutputStream);

				isBufferValid = true;
				IsCompleted = false;
				result = true;
			}
			catch (Exception excp)
			{
				msg = SSUtils.audioDriverNames[1] + ": Initialize audio failed. Message: " + excp.Message + " SoundItem=" + this.soundItem.Name;
				NAudioManager.MessageUICallbackHandler.Invoke(msg, Severity.Error, true);
				Dispose();
				result = false;
			}

			if (isBufferValid)
			{
				if (NAudioManager.IsMuted)
				{
					volumeStream.Volume = 0f;
				}
			}
			return result;
		}

		public bool ReOpenSoundBuffer()
		{
			bool result = false;
			
			if (isBufferValid)
			{
				waveOutDevice.Stop();
				this.Position = 0;
				IsCompleted = false;
				result = true;
			}
			else
			{
				result = CreateAndInitializeSoundBuffer();
			}
			
			return result;
		}

		WaveStream CreateInputStream(string fileName)
		{
			string msg = "";
			WaveChannel32 channelStream = null;

			channelStream =  new WaveChannel32(new MediaFoundationReader(fileName));
			volumeStream = channelStream;
			
			if (channelStream == null)
			{
				msg = SSUtils.audioDriverNames[1] + "Error: Read Media of audio file Failed. Filename= " + fileName;
				NAudioManager.MessageUICallbackHandler.Invoke(msg, Severity.Error, true);
			}

			return channelStream;
		}
		public int Pan 
		{
			get
			{
				return pan;
			}
			set
			{
				if (isBufferValid)
				{
					pan = value;
					float naPan = GetNAPan(pan);
					volumeStream.Pan = naPan;
				}
			}
		}

		int pan;

		private float GetNAPan(int panValue)
		{
			float result = (float)panValue / PAN_NORMALIZED_RANGE;
			return result;
		}

		public bool CheckCompletion()
		{
			if (IsCompleted)
			{
				return IsCompleted;
			}

			if (!IsCompleted)
			{
				// No longer have a method to determine if WaveOut is playing but
				//	we have to try something.
				if (waveOutDevice == null)
				{
					this.IsCompleted = true;
					return IsCompleted;
				}

				PlaybackState pbs = waveOutDevice.PlaybackState;
				if (pbs == PlaybackState.Stopped)
				{
					this.IsCompleted = true;
					return IsCompleted;
				}


				if(!isDurationAcquired)
				{
					DurationAcquiredCheck();
				}
			}

			if (this.PositionTimeSpan >= this.NaturalDuration)
			{
				this.Dispose();
				this.IsCompleted = true;
			}

			return IsCompleted;
		}

		public void DurationAcquiredCheck()
		{
			if (isDurationAcquired)
			{
				return;
			}

			if (!isBufferValid)
			{
				return;
			}

			if (oneSecTimer.IsExpired)
			{
				oneSecTimer.Reset();

				long totalDuration = this.mainOutputStream.TotalTime.Ticks;

				if (totalDuration != 0)
				{
					this.isDurationAcquired = true;
					this.soundItem.NaturalDuration = new TimeSpan(totalDuration);
					this.parentSoundBufferThread.MediaOpened = true;
					this.parentSoundBufferThread.NaturalDurationChanged = true;
				}

				if (oneSecTimer.ExpirationsTotal >= SoundDXManager.NatDurCheckTimeout)
				{
					this.isDurationAcquired = true;
				}
			}

		}
		public void Play()
		{
				if (isBufferValid & !IsCompleted)
				{
					// NAudio has no methods for controlling the pan, volume, lfrecuency while in the stopped sstate, thus
					//	no saving of thise settings is needed. Also, they seemed to be retained across threads, so we
					//	should not have to set them here either.

					if (isPausedPrivate)
					{
						if (this.volumeOnPause != this.ParentSoundBufferThread.Volume)
						{
							// Volume has changed, so you have to merely stop the waveout
							//  That would make the next start be from the beginning throw the following
							//	reposition to the paused position with a volume that equals
							//	the sound being played in (almost) real time

							waveOutDevice.Stop();
							mainOutputStream.CurrentTime = positionTSOnPause;
							//	Now same result to we just call Play
						}
					}

					this.Volume = ParentSoundBufferThread.Volume;

					bool isPlayValid = true;
					try
					{
						waveOutDevice.Play();
					}
					catch (Exception excp)
					{
						isPlayValid = false;
						string msg = SSUtils.audioDriverNames[1] + "Error: Media play failed. Message: " + excp.Message + " Filename= " + soundItem.SoundFile;
						NAudioManager.MessageUICallbackHandler.Invoke(msg, Severity.Error, true);
					}

				if (isPlayValid)
					{
						IsPlaying = true;
						isPausedPrivate = false;
					}
					
				}
			
		}

		public void Stop()
		{
			if (isBufferValid)
			{
				// Do not call CheckCompletion() because the next time Play is called, the object
				//  will be found completed and not play. 
				// To avoid this situation the waveOut object is dertroyed below. This will also prevent
				//	consuming system resources.
				waveOutDevice.Stop();
			}
			IsCompleted = true;
			Dispose();
		}
		public void Pause()
		{
			if (isBufferValid & !IsCompleted)
			{
				waveOutDevice.Pause();
				IsPaused = true;
				isPausedPrivate = true;
				positionTSOnPause = this.PositionTimeSpan;
				volumeOnPause = volume;
			}
		}

		public void Resume()
		{
			if (isBufferValid & !IsCompleted)
			{
				if (IsPaused)
				{
					Play();
				}
			}
		}

		public void Dispose()
		{
			IsCompleted = true;
			isBufferValid = false;

			// Docs said that you could call the Dispose method of the MainOutputStream but when I did,
			//	waveOut.Stop sometimes alternately hung and or crashed.
			//
			//	On doc page, it merely said, if you are the owner of the outputStream, which I am,
			//	then call it.

			if (waveOutDevice != null)
			{
				waveOutDevice.Stop();
			}

			if (mainOutputStream != null)
			{
				this.volumeStream.Close();
				this.volumeStream = null;

				this.mainOutputStream.Close();
				this.mainOutputStream = null;
			}

			if (waveOutDevice != null)
			{	
				//	If we reset the properties waveoutdevice will be null
				//	To avoid reset crash, check before use
				waveOutDevice.Dispose();
				waveOutDevice = null;			
			}			
		}

		// The length of the opened media as the reader reports it; zero when the buffer did not open.
		public TimeSpan GetOriginalNaturalDuration()
		{
			if (isBufferValid)
			{
				return mainOutputStream.TotalTime;
			}
			return new TimeSpan(0);
		}

		public bool WaitForOpenToComplete(int timeoutInMillisecIn)
		{
			return true;
		}
	}
}
