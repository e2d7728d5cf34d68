/*
 * Runs eight peaking filters in series over every sample of a source's interleaved audio, with one
 * separate set of eight per channel. Band gains are stored by the BandN setters, which only raise
 * a flag. The next Read call applies the new gains to every filter before it filters that block.
 * Bands at or above half the sample rate are skipped at filter time.
 */
using NAudio.Dsp;
using NAudio.Wave;

namespace Sollemex.FxEffectsNA
{
    /// <summary>
    /// Eight band equalizer. Each band is a peaking EQ filter at FxUtils.EQFreqBands with the
    /// bandwidth FxUtils.EQBandWidth; the band values are gains in dB. Every channel has its own filters.
    /// </summary>
    public class EQSampleProvider : ISampleProvider
    {
        #region Fields
        private readonly ISampleProvider source;
        /// <summary>
        /// Indexed [channel, band]; each filter keeps its own history of past samples, so channels
        /// must not share one.
        /// </summary>
        private readonly BiQuadFilter[,] filters;
        /// <summary>
        /// Gains in dB, all zero at start, so the filters are built flat.
        /// </summary>
        private readonly float[] bands = new float[8];

        private bool enabled = true;
        private bool bandsChanged = false;
        private int numChannels = 2;
        #endregion

        public EQSampleProvider(ISampleProvider source)
        {
            this.source = source;
            this.numChannels = source.WaveFormat.Channels;
            this.filters = new BiQuadFilter[this.numChannels, this.bands.Length];

            for (int ch = 0; ch < this.numChannels; ch++)
            {
                for (int band = 0; band < this.bands.Length; band++)
                {
                    this.filters[ch, band] = BiQuadFilter.PeakingEQ(this.WaveFormat.SampleRate, FxUtils.EQFreqBands[band], FxUtils.EQBandWidth, this.bands[band]);
                }
            }
        }

        public int Read(float[] buffer, int offset, int count)
        {
            int samplesRead = this.source.Read(buffer, offset, count);

            if (!this.enabled)
            {
                return samplesRead;
            }

            // Clearing the flag before the update lets a setter called during FiltersSet still
            // mark the next block.
            if (this.bandsChanged)
            {
                this.bandsChanged = false;
                this.FiltersSet();
            }

            // a band at or above half the sample rate makes an unstable filter: left out
            int halfSampleRate = this.WaveFormat.SampleRate / 2;
            for (int n = 0; n < samplesRead; n++)
            {
                // The channel comes from the position in this block, so each block must begin on a
                // frame boundary: in stereo, n = 5 is channel 1.
                int ch = n % this.numChannels;

                // Each band filters the output of the one before, so gains of overlapping bands
                // add up in dB.
                for (int band = 0; band < this.bands.Length; band++)
                {
                    if (FxUtils.EQFreqBands[band] < halfSampleRate)
                    {
                        buffer[offset + n] = this.filters[ch, band].Transform(buffer[offset + n]);
                    }
                }
            }

            return samplesRead;
        }

        private void FiltersSet()
        {
            for (int ch = 0; ch < this.numChannels; ch++)
            {
                for (int band = 0; band < this.bands.Length; band++)
                {
                    this.filters[ch, band].SetPeakingEq(this.WaveFormat.SampleRate, FxUtils.EQFreqBands[band], FxUtils.EQBandWidth, this.bands[band]);
                }
            }
        }

        /// <summary>
        /// Only records the gain; the filters change at the start of the next Read, not here.
        /// </summary>
        private void BandSet(int bandIndex, float value)
        {
            this.bands[bandIndex] = value;
            this.bandsChanged = true;
        }

        public WaveFormat WaveFormat
        {
            get { return this.source.WaveFormat; }
        }

        /// <summary>
        /// If the effect is disabled then the samples provided will be identical as those from the underlying sample provider.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public float Band1
        {
            get { return this.bands[0]; }
            set { BandSet(0, value); }
        }

        public float Band2
        {
            get { return this.bands[1]; }
            set { BandSet(1, value); }
        }

        public float Band3
        {
            get { return this.bands[2]; }
            set { BandSet(2, value); }
        }

        public float Band4
        {
            get { return this.bands[3]; }
            set { BandSet(3, value); }
        }

        public float Band5
        {
            get { return this.bands[4]; }
            set { BandSet(4, value); }
        }

        public float Band6
        {
            get { return this.bands[5]; }
            set { BandSet(5, value); }
        }

        public float Band7
        {
            get { return this.bands[6]; }
            set { BandSet(6, value); }
        }

        public float Band8
        {
            get { return this.bands[7]; }
            set { BandSet(7, value); }
        }
    }
}
