using System;

namespace Sollemex.FxEffectsNA
{
    // Generates numeric sequence in current context.  Values are floats.
    // 0. Sine wave.  Values are in percent range of 0.000F thru 1.000F
    // 1. Square wave
    // 2. Sawtooth rising
    // 3. Sawtooth falling
    // 4. Triangle wave

    public class WaveValueGenerator
    {
        public const float PI2 = (float)(2 * Math.PI);

        private int waveType;   // 0=SINE, 1=SQUARE;  2=SAWTOOTH UP;  3=SAWTOOTH DOWN;  4=TRIANGLE

        private int samplePeriod = 44100;
        private int samplePeriodMidPt;
        private float samplePeriodFlt = 44100;
        private float waveHigh = 1F;
        private float waveLow = 0.0F;
        private bool adjustToWaveHeight = false;
        private float waveHeight = 1F;
        private float wavePosCtrMax;

        private float waveValue;
        private float currentValue = 1F;
        private float waveValueBump = 1F;
        private float waveValueReset;   // used to set back to wavelow or wavehigh when flips over
        private int sampleCtr;
        private int sampleCtrPeriod = 100;  // This is the max counter allows, before rolls back to zero.
        private int sampleCtrLastIdx = 100;  // One less than SampleCtrMax

        private bool ascendPhase = true;

        // For sine wave generation
        private float sineWaveAmplitude = 0.5F;

        //******************************************

        public WaveValueGenerator()
        {
        }

        public void Initialize()
        {
            this.waveHeight = this.waveHigh - this.waveLow;  // Ordinarily is 1 (1 - 0)

            // Adjust the sine amplitude if the wave height is not 1.
            if (this.waveHeight != 1)
            {
                this.adjustToWaveHeight = true;
            }

            this.samplePeriodMidPt = this.samplePeriod / 2;

            // Want these two to reach 100% across rise portion only 
            this.samplePeriodFlt = this.samplePeriod;  // Convert to float

            this.sampleCtrPeriod = this.samplePeriod;

            if ((this.waveType == FxUtils.WAVE_SQUARE) || (this.waveType == FxUtils.WAVE_TRIANGLE))  // square or triangle
            {
                this.samplePeriodFlt /= 2;
                this.sampleCtrPeriod = this.samplePeriod / 2;
            }

            this.sampleCtrLastIdx = this.sampleCtrPeriod - 1;
            this.wavePosCtrMax = this.samplePeriodFlt;

            this.waveValueBump = (this.waveHigh - this.waveLow) / this.samplePeriodFlt;

            this.ascendPhase = true;
            this.waveValueReset = this.waveLow;
            this.waveValue = this.waveLow;

            if (this.waveType == FxUtils.WAVE_SINE)  // sine
            {
                this.waveValueBump = PI2 / this.samplePeriod;  // 6.28 per sec or 0.0125664 per sample at 44100

                this.waveValue = 0;
                this.waveValueReset = 0;

                if(this.adjustToWaveHeight == true) {
                    this.sineWaveAmplitude = 0.5F * this.waveHeight;
                }
            }

            if (this.waveType == FxUtils.WAVE_SAWTOOTH_DESCEND)  // sawtooth down
            {
                this.waveValueBump = -this.waveValueBump;

                this.waveValue = this.waveHigh;
                this.waveValueReset = this.waveHigh;
            }

            this.sampleCtr = 0;
        }

        public float Next()
        {
            float result = 1F;

            switch (this.waveType)
            {
                case FxUtils.WAVE_SINE:  // sine
                    result = this.waveValue;  // range of 0 - PI2
                    result = (float)Math.Sin(result);  // -1 to +1

                    result = this.sineWaveAmplitude * result;
                    result += this.waveLow + this.sineWaveAmplitude;  // Convert from -amplitude-thru-+amplitude to WaveLow-thru-WaveHigh
                    break;

                case FxUtils.WAVE_SQUARE:  // square
                    if (this.ascendPhase == true)
                    {
                        result = this.waveHigh;
                    }
                    else
                    {
                        result = this.waveLow;
                    }
                    break;

                case FxUtils.WAVE_SAWTOOTH_ASCEND:  // sawtooth up
                    result = this.waveValue;
                    break;

                case FxUtils.WAVE_SAWTOOTH_DESCEND:  // sawtooth down
                    result = this.waveValue;
                    break;

                case FxUtils.WAVE_TRIANGLE:  // triangle
                    if (this.ascendPhase == true)
                    {
                        result = this.waveValue;
                    }
                    else
                    {
                        result = this.waveHigh - (this.waveValue - this.waveLow);
                    }
                    break;
            }

            this.waveValue = this.waveValue + this.waveValueBump;  // Bump value

            // Sample counter handling
            this.sampleCtr++;
            if (this.sampleCtr >= this.sampleCtrPeriod)  // At end of cycle.  Finished with Resets
            {
                this.sampleCtr = 0;

                this.ascendPhase = !this.ascendPhase;
                this.waveValue = this.waveValueReset;
            }

            this.currentValue = result;

            return result;
        }

        public int WaveType
        {
            get { return this.waveType; }
            set { this.waveType = value; }
        }

        public float WaveHigh
        {
            get { return this.waveHigh; }
            set { this.waveHigh = value; }
        }

        public float WaveLow
        {
            get { return this.waveLow; }
            set { this.waveLow = value; }
        }

        public int SamplePeriod
        {
            get { return this.samplePeriod; }
            set { this.samplePeriod = value; }
        }

        public float CurrentValue
        {
            get { return this.currentValue; }
        }

    }
}
