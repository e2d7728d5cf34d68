using NAudio.Dsp;
using NAudio.Wave;

namespace Sollemex.FxEffectsNA
{
    /// <summary>
    /// Adds an Attack-Decay-Sustain-Release effect to a source sample provider
    /// To set the envelope, call note on followed by note off.
    /// To do an AHR, call note on followed by note off instantly.
    /// </summary>
    public class AdsrEnvelopeSampleProvider : ISampleProvider
    {
        #region Fields
        private readonly ISampleProvider source;
        private readonly EnvelopeGenerator adsr;

        private float attack;
        private float release;
        private float sustain;
        private float decayRate;
        private float lastValue;

        private static float defaultAttack = 0.1f;
        private static float defaultRelease = 5.0f;
        private static float defaultSustain = 1.0f;
        private static float defaultDecay = 0.3f;

        private bool enabled = true;
        #endregion

        public AdsrEnvelopeSampleProvider(ISampleProvider source)
        {
            this.source = source;
            this.adsr = new EnvelopeGenerator();

            // initialize to defaults for swells
            this.Attack = DefaultAttack;
            this.Sustain = DefaultSustain;
            this.DecayRate = DefaultDecay;
            this.Release = DefaultRelease;

            // cause the anv to move into it's attack phase.;
            this.adsr.Gate(true);
        }

        public float DecayRate
        {
            get { return decayRate; }
            set
            {
                if (!FxUtils.Range0to200.IsInRange(value))
                {
                    value = FxUtils.Range0to200.ClosestInRangeValue(value);
                }

                this.decayRate = value;
                this.adsr.DecayRate = this.decayRate * this.WaveFormat.SampleRate;
            }
        }

        public float Sustain
        {
            get { return sustain; }
            set {
                if (!FxUtils.Range0to1.IsInRange(value))
                {
                    value = FxUtils.Range0to1.ClosestInRangeValue(value);
                }

                this.sustain = value;
                this.adsr.SustainLevel = this.sustain;
            }
        }

        public float Attack
        {
            get { return attack; }
            set {
                if (!FxUtils.Range0to200.IsInRange(value))
                {
                    value = FxUtils.Range0to200.ClosestInRangeValue(value);
                }

                this.attack = value;
                this.adsr.AttackRate = this.attack * this.WaveFormat.SampleRate;
            }
        }

        public float Release
        {
            get { return release; }
            set {
                if (!FxUtils.Range0to200.IsInRange(value))
                {
                    value = FxUtils.Range0to200.ClosestInRangeValue(value);
                }

                this.release = value;
                this.adsr.ReleaseRate = this.release * this.WaveFormat.SampleRate;
            }
        }

        /// <summary>
        /// Process the samples in the stream
        /// </summary>
        public int Read(float[] buffer, int offset, int count)
        {
            // Nothing is playing
            if (this.adsr.State == EnvelopeGenerator.EnvelopeState.Idle)
            {
                return 0;
            }

            // Read from the source file
            var samplesRead = this.source.Read(buffer, offset, count);
            if (!this.enabled)
            {
                return samplesRead;
            }

            int j = 0;
            int channels = this.source.WaveFormat.Channels;

            //The pseudo code for this part comes from CodeProject
            float outVal = 1f;
            while(j < samplesRead)
            {
                outVal = adsr.Process();
                outVal = FxUtils.NormalizeTo1toNeg1(outVal);

                for (int ch = 0; ch < channels; ch++)
                {
                    buffer[offset + j++] *= outVal;
                    this.lastValue = outVal;
                }
            }

            return samplesRead;
        }

        /// <summary>
        /// Stop and turn off the effect. The sample won't play with the effect unless it is restarted
        /// </summary>
        public void Stop()
        {
            // the gate will actually reset when at the end of release phase
            this.adsr.Gate(false);
        }

        /// <summary>
        /// Restart the sample from the attack position
        /// </summary>
        public void Restart()
        {
            this.adsr.Gate(true);
        }

        /// <summary>
        /// Formaqt of the resulting PCM data
        /// </summary>
        public WaveFormat WaveFormat { get { return this.source.WaveFormat; } }

        /// <summary>
        /// Getter and setter whether this sample provider is enabled or not.
        /// If the effect is disabled then the samples provided will be identical as those from the underlying sample provider
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public static float DefaultAttack
        {
            get { return AdsrEnvelopeSampleProvider.defaultAttack; }
            set { AdsrEnvelopeSampleProvider.defaultAttack = value; }
        }

        public static float DefaultRelease
        {
            get { return AdsrEnvelopeSampleProvider.defaultRelease; }
            set { AdsrEnvelopeSampleProvider.defaultRelease = value; }
        }

        public static float DefaultSustain
        {
            get { return AdsrEnvelopeSampleProvider.defaultSustain; }
            set { AdsrEnvelopeSampleProvider.defaultSustain = value; }
        }

        public static float DefaultDecay
        {
            get { return AdsrEnvelopeSampleProvider.defaultDecay; }
            set { AdsrEnvelopeSampleProvider.defaultDecay = value; }
        }


    }
}
