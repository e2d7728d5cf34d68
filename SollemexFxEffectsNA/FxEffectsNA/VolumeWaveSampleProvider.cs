using System.Diagnostics;
using System.Linq.Expressions;
using System.Windows.Forms;

using NAudio.MediaFoundation;
using NAudio.Dmo;
using NAudio.Dmo.Effect;
using NAudio.Wave;

namespace Sollemex.FxEffectsNA
{
    // Generates sine wave, square wave, sawtooth wave or triangle wave in processing the
    //  current element. Sine in volume range of 0.0-1.0.
    //
    // Note: ALL volumes are floats in range of 0.0 thru 1.0.
    //       Protocol flutter is a scene element of a channel sample.
    //
    // FOR USING IN SCENE FLUTTER ENVELOPE
    //  Flutter is defined in protocol envelopes as cycles per second and as flutter depth.
    //  This translates to a count of cycles per cue element and 
    //  sequencer (sine wave gen).  Sample period is cycle period.
    //
    public class VolumeWaveSampleProvider : ISampleProvider
    {
        private readonly ISampleProvider source;

        private static float defaultWaveLength = 6f;

        private float lastValue = 0;
        private bool enabled = true;
        private int numChannels = 2;
        private int sampleRate = 1;

        private int waveType;   // 0=SINE, 1=SQUARE;  2=SAWTOOTH UP;  3=SAWTOOTH DOWN;  4=TRIANGLE

        private float waveLength = 6f;   // in floating point seconds

        private int samplePeriod = 44100;  // Calced from WaveLength; default based on sample rate
        private int samplePeriodMidPt;

        private float waveHigh = 1f;
        private float waveLow;

        WaveValueGenerator waveGen;

        public VolumeWaveSampleProvider(ISampleProvider source )
        {
            this.source = source;
            this.numChannels = source.WaveFormat.Channels;
            this.sampleRate = source.WaveFormat.SampleRate;
        }

        public int Read(float[] buffer, int offset, int count)
        {
            int samplesRead  = this.source.Read(buffer, offset, count);

            float outValue = 0;
            float inValue = 0;
            int idx = 0;

            int readEnd = offset + samplesRead;
            while (offset < readEnd)
            {
                for (int n = 0; n < numChannels; n++)
                {
                    idx = offset++;
                    inValue = buffer[idx];
                    outValue = Process(inValue);
                    
                    buffer[idx] = outValue;
                    this.lastValue = outValue;
                }
            }

            return samplesRead;
        }

        private void SamplePeriodReset()
        {
            // Determine sample period based on sample rate.
            samplePeriod = (int)(WaveLength * sampleRate);

            // Samples are interleaved, so the period counts every channel.
            this.samplePeriod *= this.numChannels;
            this.samplePeriodMidPt = this.samplePeriod / 2;
        }

        public void Initialize()
        {
            SamplePeriodReset();
            this.waveGen = new WaveValueGenerator();

            this.waveGen.WaveLow = this.WaveLow;
            this.waveGen.WaveHigh = this.WaveHigh;
            this.waveGen.SamplePeriod = this.samplePeriod;
            this.waveGen.WaveType = this.WaveType;

            this.waveGen.Initialize();
        }

        public float Process(float inValue)
        {
            if (!this.enabled)
            {
                return inValue;
            }

            float outValue = inValue;
            float waveValue = this.waveGen.Next();

            outValue = outValue * waveValue;

            return outValue;
        }

        public WaveFormat WaveFormat
        {
            get { return this.source.WaveFormat; }
        }

        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        public static float DefaultWaveLength
        {
            get { return defaultWaveLength; }
            set { defaultWaveLength = value; }
        }

        public float WaveLength 
        { 
            get { return this.waveLength; } 
            set { 
                this.waveLength = value;
                SamplePeriodReset();
            }
        }

        public int WaveType
        {
            get { return this.waveType; }
            set { this.waveType = value; }
        }   // 0=SINE, 1=SQUARE;  2=SAWTOOTH UP;  3=SAWTOOTH DOWN;  4=TRIANGLE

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

    }
}
