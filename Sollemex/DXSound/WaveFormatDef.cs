/*
 * Holds an audio format of channel count, bit depth and sample rate, defaulting to 2 channels, 16
 * bits and 48000 Hz.
 */
namespace Sollemex.DXSound
{
    using System;
    using Sollemex.DXSoundBase;

    [Serializable()]
    public class WaveFormatDef
    {
        int channels = 2;
        int bitDepth = 16;
        int sampleRate = 48000;

        public WaveFormatDef()
        {

        }

        public int Channels
        {
            set
            {
                channels = value;
            }
            get
            {
                return channels;
            }
        }

        public int BitDepth
        {
            set
            {
                bitDepth = value;
            }
            get
            {
                return bitDepth;
            }
        }

        public int SampleRate
        {
            set
            {
                sampleRate = value;
            }
            get
            {
                return sampleRate;
            }
        }

        public override string ToString()
        {
            string retVal = "";
            // channelsNames is indexed by channels - 1, so the default of 2 picks entry 1; a
            // channel count of 0, or one above the array length, throws.
            retVal = SampleRate.ToString() + "Hz " + BitDepth.ToString() + " bit " + SoundDXManager.channelsNames[channels - 1];
            return retVal;
        }

        /// <summary>
        /// Clone this WaveFormatDef
        /// </summary>
        public Object Clone()
        {
            // A field-wise copy is complete here because all three fields are ints.
            return (WaveFormatDef)this.MemberwiseClone();
        }

    }
}
