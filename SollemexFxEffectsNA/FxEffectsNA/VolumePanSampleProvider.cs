/*
 * Applies a volume gain and a left/right pan balance in place to float samples read from a wrapped
 * provider. Setting Volume or Pan recomputes the processing flags; while volume is 1 and pan has
 * no effect, Read returns the source samples untouched. Pan applies only to two-channel sources,
 * whose samples are taken as interleaved left/right pairs.
 */
using System.Linq.Expressions;
using System.Windows.Forms;

using NAudio.MediaFoundation;
using NAudio.Dmo;
using NAudio.Dmo.Effect;
using NAudio.Wave;

namespace Sollemex.FxEffectsNA
{
    public class VolumePanSampleProvider : ISampleProvider
    {
        private readonly ISampleProvider source;

        private bool processPan = false;
        private bool processVolume = false;

        private float pan;
        /// <summary>
        /// Starts true to match the defaults of volume 1 and pan 0, so Read changes nothing until a
        /// setter alters either value.
        /// </summary>
        private bool passThru = true;
        private float volume = 1f;
        private int numChannels = 2;

        private float leftMultiplier = 1f;
        private float rightMultiplier = 1f;

        public VolumePanSampleProvider(ISampleProvider source)
        {
            this.source = source;
            this.numChannels = source.WaveFormat.Channels;
            this.volume = 1f;
        }

        public WaveFormat WaveFormat
        {
            get { return this.source.WaveFormat; }
        }

        public int Read(float[] buffer, int offset, int sampleCount)
        {
            int samplesRead = this.source.Read(buffer, offset, sampleCount);
            if (passThru == true)
            {
                return samplesRead;
            }

            if ((this.processVolume == true) && (this.processPan == false))
            {
                for (int n = 0; n < sampleCount; n++)
                {
                    buffer[offset + n] *= volume;
                }
            }

            else
            {
                // Reached only when pan applies, so volume is folded into each side's gain; for
                // example, volume 0.5 and pan 0.5 give 0.25 on the left and 0.5 on the right.
                float volLeft = volume * leftMultiplier;
                float volRight = volume * rightMultiplier;

                // Steps by two so each pair is scaled as left, then right.
                for (int n = 0; n < sampleCount; n+=2)
                {
                    buffer[offset + n] *= volLeft;
                    buffer[offset + n+1] *= volRight;
                }
            }

            return samplesRead;
        }

        public float Volume
        {
            get { return this.volume; }
            set {
                this.volume = value;
                ProcessCheck();
            }
        }

        public float Pan
        {
            get { return this.pan; }
            set
            {
                pan = value;
                GetPanMultipliers();
                ProcessCheck();
            }
        }

        private void GetPanMultipliers()
        {
            // Positive pan lowers only the left side and negative pan lowers only the right; pan
            // 0.25 gives left 0.75 and right 1.
            this.leftMultiplier = pan <= 0 ? 1f : 1f - pan;
            this.rightMultiplier = pan >= 0 ? 1f : pan + 1f;
        }

        private void ProcessCheck()
        {
            if (volume == 1)
            {
                processVolume = false;
            }

            else
            {
                processVolume = true;
            }

            // A source that is not stereo never pans, even with a nonzero pan, so only volume can
            // apply to it.
            if ((pan == 0) | (this.numChannels != 2)) {
                processPan = false;
            }
            else {
                processPan = true;
            }

            if ((processVolume == true) | (processPan == true))
            {
                passThru = false;
            }

            else
            {
                passThru = true;
            }
        }
    }
}
