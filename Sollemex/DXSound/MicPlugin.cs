/*
 * Routes live audio from one capture device to every output device of an OutputGroup through
 * NAudio. BroadcastStart opens a WaveIn in the format given by WaveFormatDef. For each valid
 * output it also opens a WaveOut fed by that output's own BufferedWaveProvider, and
 * waveIn_DataAvailable copies each captured block into all of those buffers. BroadcastStop tears
 * this down, while Mute and VolumeSet adjust the outputs that are running. The isCapturing flag
 * makes a repeated start or stop do nothing, and the outputs, their buffers and their device-list
 * indexes are kept in three lists filled in step.
 */
namespace Sollemex.DXSound
{
    using Sollemex.DXSoundBase;
    using Sollemex.Utils;
    using NAudio.Wave;
    using System.Collections.Generic;

    public class MicPlugin {
        const int NOT_FOUND = -1; // constant used for 'not found' situations 
         
        private List<BufferedWaveProvider> bufferedWaves = new List<BufferedWaveProvider>();
        List<DeviceAttrs> deviceAttrsList;
        bool isCapturing;
        int captureDeviceIndex;
        /// <summary>
        /// Holds an index into deviceAttrsList for each output, in the same order as
        /// captureWaveOuts; Mute and VolumeSet pair the two lists by position to find each output's
        /// own volume.
        /// </summary>
        List<int> captureDevsIdx = new List<int>();
        /// <summary>
        /// The MasterVolume setter keeps this in step with masterVolume by converting the integer
        /// through NAudioManager.GetNAVolume; this float is the value applied to the outputs.
        /// </summary>
        float masterVolumeFlt = 1.0f;
        int masterVolume = 1000;

        int latency;
        List<WaveOut> captureWaveOuts = new List<WaveOut>();
        WaveIn waveIn;
        OutputGroup targetOutputGroup;
        WaveFormatDef waveFormatDef = new WaveFormatDef();

        public MicPlugin()
        {
            
        }

        public bool IsCapturing
        {
            set
            {
                isCapturing = value;
            }
            get
            {
                return isCapturing;
            }
        }

        public int MasterVolume
        {
            set
            {
                masterVolume = value;
                masterVolumeFlt = NAudioManager.GetNAVolume(masterVolume);
            }
            get
            {
                return masterVolume;
            }
        }

        public int CaptureDeviceIndex
        {
            set
            {
                captureDeviceIndex = value;
            }
            get
            {
                return captureDeviceIndex;
            }
        }
        public int Latency
        {
            set
            {
                latency = value;
            }
            get
            {
                return latency;
            }

        }

        public OutputGroup TargetOutputGroup
        {
            set
            {
                targetOutputGroup = value;
            }
            get
            {
                return targetOutputGroup;
            }
        }

        public WaveFormatDef WaveFormatDef
        {
            set
            {
                waveFormatDef = value;
            }
            get
            {
                return waveFormatDef;
            }
        }
        public void BroadcastStart()
        {
            if (isCapturing)
            {
                return;
            }
            // Keeps a reference to the current device attribute list; the indexes stored in
            // captureDevsIdx point into it.
            deviceAttrsList = SoundDXManager.SoundDeviceAttrs;
            captureDevsIdx.Clear();

            waveIn = new WaveIn();
            waveIn.DeviceNumber = captureDeviceIndex;
            waveIn.DataAvailable += waveIn_DataAvailable;
            waveIn.WaveFormat = new WaveFormat(waveFormatDef.SampleRate, waveFormatDef.BitDepth, waveFormatDef.Channels);

            // Recording starts before the outputs are built, so blocks that arrive in the meantime
            // reach only the buffers already added to bufferedWaves.
            waveIn.StartRecording();
            WaveOut waveOut;
            BufferedWaveProvider buffWaveProvider;
            int intArryLen = targetOutputGroup.devices.Length;
            int deviceIdx = 0;
            for (int i = 0; i < intArryLen; i++)
            {
                deviceIdx = targetOutputGroup.devices[i];
                deviceIdx = NAudioManager.DeviceIdVerifyValid(deviceIdx); // After a device change, the device id might be different. If the original device id is not found, set it to something valid.
                if (deviceIdx == NOT_FOUND)
                {
                    continue; // if the device id was not found, skip it.
                }
                waveOut = new WaveOut();
                // Each output gets a buffer in the same format as the input, so captured bytes are
                // added unchanged; with DiscardOnBufferOverflow set, a full buffer drops new data
                // instead of throwing.
                buffWaveProvider = new BufferedWaveProvider(new WaveFormat(waveFormatDef.SampleRate, waveFormatDef.BitDepth, waveFormatDef.Channels));
                buffWaveProvider.DiscardOnBufferOverflow = true;

                // The group holds indexes into deviceAttrsList, and this line turns each one into
                // an NAudio device number; DesiredLatency is given in milliseconds.
                waveOut.DeviceNumber = deviceAttrsList[deviceIdx].DeviceId;
                waveOut.DesiredLatency = latency;
                waveOut.Init(buffWaveProvider);
                captureWaveOuts.Add(waveOut);
                bufferedWaves.Add(buffWaveProvider);
                captureDevsIdx.Add(deviceIdx);
            }
            foreach (WaveOut waveOutItem in captureWaveOuts)
            {
                waveOutItem.Play();
            }
            isCapturing = true;
        }

        /// <summary>
        /// Sends each captured block to every output buffer. Only the first BytesRecorded bytes are
        /// valid, which can be fewer than the length of the buffer.
        /// </summary>
        void waveIn_DataAvailable(object sender, WaveInEventArgs e)
        {
            foreach (var waveProvider in bufferedWaves)
            {
                waveProvider.AddSamples(e.Buffer, 0, e.BytesRecorded);
            }
        }

        public void BroadcastStop()
        {
            if (!isCapturing)
            {
                return;
            }
            // Recording stops first, so no further blocks are added to buffers that are about to
            // be cleared.
            if (waveIn != null)
            {
                waveIn.StopRecording();
            }
            foreach (WaveOut waveOutItem in captureWaveOuts)
            {
                waveOutItem.Stop();
                waveOutItem.Dispose();
            }
            captureWaveOuts.Clear();
            bufferedWaves.Clear();
            if (waveIn != null)
            {
                waveIn.Dispose();
                waveIn = null;
            }
            isCapturing = false;
        }
        /// <summary>
        /// Muting sets every running output to zero. Unmuting restores either each device's own
        /// stored volume, when SoundDXManager.ApplyVolumeFromDevice is set, or the master volume.
        /// Capture continues either way, and nothing happens when not capturing.
        /// </summary>
        public void Mute(bool mute)
        {
            if (!isCapturing)
            {
                return;
            }
            int listIdx = 0;
            float desiredVolume = 0;
            bool applyVolumeFromDevice = SoundDXManager.ApplyVolumeFromDevice;
            int counter = 0;
            foreach (WaveOut waveOutItem in captureWaveOuts)
            {
                if (mute)
                {
                    waveOutItem.Volume = 0;
                }
                else
                {
                    if (applyVolumeFromDevice)
                    {
                        listIdx = captureDevsIdx[counter];
                        desiredVolume = NAudioManager.GetNAVolume(deviceAttrsList[listIdx].Volume);
                        waveOutItem.Volume = desiredVolume;
                    }
                    else
                    {
                        waveOutItem.Volume = masterVolumeFlt;
                    }
                }
                counter++;
            }
        }

        /// <summary>
        /// Always stores the new master volume, even when idle. While capturing, the master volume
        /// is applied to the outputs only when ApplyVolumeFromDevice is off; otherwise each output
        /// gets its device's volume. Either way this overrides an earlier Mute.
        /// </summary>
        public void VolumeSet(int newMasterVolume)
        {
            MasterVolume = newMasterVolume;
            if (!isCapturing)
            {
                return;
            }
            int listIdx = 0;
            float desiredVolume = 0;
            bool applyVolumeFromDevice = SoundDXManager.ApplyVolumeFromDevice;
            int counter = 0;
            foreach (WaveOut waveOutItem in captureWaveOuts)
            {
                if (applyVolumeFromDevice)
                {
                    listIdx = captureDevsIdx[counter];
                    desiredVolume = NAudioManager.GetNAVolume(deviceAttrsList[listIdx].Volume);
                    waveOutItem.Volume = desiredVolume;
                }
                else
                {
                    waveOutItem.Volume = masterVolumeFlt;
                }
                counter++;
            }
        }

    }
}
