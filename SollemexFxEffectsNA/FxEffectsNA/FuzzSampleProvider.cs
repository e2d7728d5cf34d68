/*
 * Waveshaping fuzz: each sample read from the source is pushed through an exponential curve that
 * pulls it toward plus or minus one. The shaped value is then blended with the dry sample by
 * Level. Gain sets how hard the curve bends. Zero samples and a disabled effect pass through
 * unchanged.
 */
using NAudio.Dsp;
using NAudio.Wave;
using System;

namespace Sollemex.FxEffectsNA
{
    public class FuzzSampleProvider : ISampleProvider
    {

        public FuzzSampleProvider(ISampleProvider source)
        {
            this.source = source;
            numChannels = source.WaveFormat.Channels;
        }

        public int Read(float[] buffer, int offset, int count)
        {
            int read = this.source.Read(buffer, offset, count);

            float value = 0;
            float inValue = 0;
            int i = 0;
            int offsetEnd = offset + read;
            while (offset < offsetEnd)
            {
                // Every channel gets the same Process call; the loop only steps offset through one
                // frame at a time.
                for (int c = 0; c < numChannels; c++)
                {
                    i = offset++;
                    inValue = buffer[i];
                    value = this.Process(inValue);
                    buffer[i] = value;
                }
            }
            return read; 
        }

        /// <summary>
        /// Conputes the fuzz effect on in input sample value 
        /// </summary>
        /// <param name="inValue"></param>
        /// <returns></returns>
        public float Process(float inValue)
        {
            // Returning early on zero keeps the division by absIn below from computing 0/0.
            if (inValue == 0f)
            {
                return inValue;
            }
            if (!this.enabled)
            {
                //you got here because the enabled is false and you don't want to add
                //fuzz effect to this sample.
                //just return the original value
                return inValue;
            }

            double inValueDbl = inValue;
            double absIn = Math.Abs(inValueDbl);
            double signIn = Math.Sign(inValueDbl);
            // gain * x² / |x| equals gain * |x|; with gain 11 and x = 0.1, term1 = 1.1, exp(-1.1)
            // ≈ 0.333, so term2 ≈ 0.667.
            double term1 = gainDbl * Math.Pow(inValueDbl, 2.0) / absIn;
            double term2 = signIn * (1 - Math.Exp(-term1));   // shaped: the sign of the input, below 1 in size

            // Level 1 gives only the shaped value, level 0 gives the dry input, values in between
            // mix the two linearly.
            double outValue = levelDbl * term2 + (1 - levelDbl) * inValueDbl;
            return (float)outValue;

        }

        public WaveFormat WaveFormat
        {
            get { return source.WaveFormat; }
        }

        public bool Enabled
        {
            set
            {
                this.enabled = value;
            }
            get {
                return enabled;
            }
        }
        public float Gain
        {
            set
            {
                // The double copy is the one Process reads, so both fields must be set together.
                this.gain = value;
                this.gainDbl = gain;
            }
            get
            {
                return this.gain;
            }
        }

        public float Level
        {
            set { 
                this.level = value;
                levelDbl = level;
            }
            get { return this.level; }
        }


        private readonly ISampleProvider source;


        private bool enabled = true;
        private int numChannels = 2;

        private float gain = 11f;
        private double gainDbl = 11d;

        private float level = 1f;
        private double levelDbl = 1d;

    }
}
