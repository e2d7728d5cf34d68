using System;
using NAudio.Wave;
using Sollemex.Utils;

namespace Sollemex.FxEffectsNA
{
    public class DistortionSampleProvider : ISampleProvider
    {
        #region Fields
        private readonly ISampleProvider source;

        private float threshold = defaultThreshold;
        private static float defaultThreshold = 0.5f;

        private int sampleIndex;
        private float lastValue;
        private bool enabled = true;

        private int numChannels = 2;
        private int sampleRate = 1;
        private float frequency = 6.0f;             // carrier frequency, Hz
        int samplePeriod = 44100;       // in samples

        private float prevSample = 1.0f;
        RangeCounter levelCtr = new RangeCounter(1, 10);
        private float gain = 11.0f;
        private double gainDbl = 11.0;
        private float mix = 1.0f;
        private double mixDbl = 1.0;

        #endregion

        public DistortionSampleProvider(ISampleProvider source)
        {
            this.source = source;

            this.numChannels = this.source.WaveFormat.Channels;
            this.sampleRate = this.source.WaveFormat.SampleRate;

            this.samplePeriod = (int)(this.frequency * this.sampleRate);

            #region Notes

            // https://swh.readthedocs.io/en/latest/plugins/overdrive_1_header_1_2_name.html
            // Waveshaping distortion: alters the shape of the waveform to enhance the upper harmonics. Values out-of-scale saturate the signal, creating a distortion effect. Mostly useful with DC-biased or asymmetrical signals.

            // For the waveshaper to work with guitars, some EQing ought to be done before processing as guitars tends to produce more harmonics than waveshapers like distorting.
            #endregion
        }

        public int Read(float[] buffer, int offset, int count)
        {
            var samplesRead = this.source.Read(buffer, offset, count);

            if (!this.enabled)
            {
                return samplesRead;
            }

            float outSample = 0.0f;
            float inSample = 0.0f;
            int currOffset = 0;

            int readEnd = offset + samplesRead;
            while (offset < readEnd)
            {
                for (int n = 0; n < this.numChannels; n++)
                {
                    currOffset = offset++;
                    inSample = buffer[currOffset];
                    outSample = Process(inSample); // channel 1
                    buffer[currOffset] = outSample;
                }
            } // next outbuf

            return samplesRead;
        }

        public float Process(float inValue)
        {
            if (inValue == 0.0)
            {
                return inValue;
            }

            float div = Math.Abs(inValue);
            float sign = Math.Sign(inValue);
            double v = inValue;
            double z2 = Math.Pow(v, 2.0);
            double z3 = Math.Exp(-(this.gainDbl * z2) / div);
            double sig = (1.0 - z3) * sign;   // shaped: the sign of the input, below 1 in size

            double res = this.threshold * sig + (1.0 - this.threshold) * v;

            return (float)res;
        }

        /// <summary>
        /// Part of IEffect interface
        /// </summary>
        public void Stop()
        {
        }

        /// <summary>
        /// Part of IEffect interface.
        /// </summary>
        public void Restart()
        {
        }

        /// <summary>
        /// Format of the resulting PCM data
        /// </summary>
        public WaveFormat WaveFormat
        {
            get
            {
                return this.source.WaveFormat;
            }
        }

        /// <summary>
        /// Getter and setter whether this sample provider is enabled or not
        /// If the effect is disabled then the samples provided will be identical
        /// as those from the underlying sample provider.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public float Threshold
        {
            get { return threshold; }
            set
            {
                if (!FxUtils.Range0to1.IsInRange(value))
                {
                    value = FxUtils.Range0to1.ClosestInRangeValue(value);
                }

                this.threshold = value;
            }
        }

        public static float DefaultThreshold
        {
            get { return DistortionSampleProvider.defaultThreshold; }
            set { DistortionSampleProvider.defaultThreshold = value; }
        }
    }
}
