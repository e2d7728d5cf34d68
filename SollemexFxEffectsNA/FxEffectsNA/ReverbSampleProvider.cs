/*
 * Adds an echo-style reverb to an NAudio sample stream by mixing each sample with the sample at
 * the same position in up to four earlier blocks. Read copies each block from the source into a
 * ring of block-sized slots in signalBuffer. It then works out which slot holds the block from 1
 * to 4 reads back, and runs every sample through Process, which sums the scaled direct signal and
 * the delayed samples and applies gain. The delay is counted in calls to Read rather than in
 * samples, so it depends on the count the caller passes. ReverbLevel and ReverbDepth both go
 * through ReverbLevelsByDepth, and ReverbDepth also sets how many slots the ring uses.
 */
using System.Diagnostics;
using System.Linq.Expressions;
using System.Windows.Forms;

using NAudio.MediaFoundation;
using NAudio.Dmo;
using NAudio.Dmo.Effect;
using NAudio.Wave;

namespace Sollemex.FxEffectsNA
{
    // THIS IS THE REVERB FILTER. ORIGINALLY DID COMBINATION OF REVERB AND DELAY BUT NOW JUST REVERB

    //  *************************************** HAS TO USE CIRCULAR BUFFER !!!  NOT SIGNAL STORED WITH DELAY !!!

    public class ReverbSampleProvider : ISampleProvider
    {
        private readonly ISampleProvider source;

        /// <summary>
        /// Sets how many block slots signalBuffer is allocated with, whatever the current depth;
        /// only numBuffers of them are cycled through.
        /// </summary>
        private const int MAX_BUFFERS = 5;  // should always be 1 more than of reverb depth

        /// <summary>
        /// The slot the current block is written into; Read advances it after processing and wraps
        /// it at numBuffers.
        /// </summary>
        private int copyBufferIndex;
        private float[] signalBuffer;
        /// <summary>
        /// Set by Read before each Process call, and used by Process to find the same position in
        /// each delayed slot.
        /// </summary>
        private int currOffset;

        /// <summary>
        /// Base indexes into signalBuffer, recomputed on every Read; adding currOffset gives the
        /// sample at the same place in an earlier block.
        /// </summary>
        private int combOffset1;
        private int combOffset2;
        private int combOffset3;
        private int combOffset4;

        private bool enabled = true;
        private int numChannels = 2;
        private float reverbLevelTotal = 5;

        private float reverbLevel1 = 0.5F;
        private float reverbLevel2 = 0.25F;
        private float reverbLevel3 = 0.15F;
        private float reverbLevel4 = 0.1F;
        private float gain = 1F;
        private float directSignalLevel = 0.5F;
        private int reverbDepth = 1;  // min is 1; max is 4

        private int numBuffers = 3;  // 2 for depth 1, 3 for depth 2, 4 for depth 3; 5 for depth 4;

        public ReverbSampleProvider(ISampleProvider source)
        {
            this.source = source;
            this.numChannels = source.WaveFormat.Channels;

            this.numBuffers = MAX_BUFFERS;

            // ReverbLevel is set while reverbDepth is still 1. ReverbDepth 4 then sets numBuffers
            // to 5 and splits the stored 0.5 into 0.25, 0.125, 0.075 and 0.05.
            this.ReverbLevel = 0.5F;
            this.ReverbDepth = 4;
        }

        public int Read(float[] buffer, int offset, int count)
        {
            int index1 = 0;
            int index2 = 0;
            int index3 = 0;
            int index4 = 0;

            int samplesRead = this.source.Read(buffer, offset, count);  // returns count; also updates buffer

            // A count larger than any before replaces the array with a zeroed one, so the stored
            // blocks are dropped and the echoes restart.
            if (this.signalBuffer == null || this.signalBuffer.Length < MAX_BUFFERS * count)
            {
                this.signalBuffer = new float[MAX_BUFFERS * count];
            }

            // The full count is copied here, not just samplesRead.
            int idxOffset = this.copyBufferIndex * count;
            for (int n = 0; n < count; n++)
            {
                this.signalBuffer[idxOffset + n] = buffer[offset + n];
            }

            // Less the offset, as Process adds the position in the caller's buffer.
            index1 = GetCombIndex(1);
            // With copyBufferIndex 0, numBuffers 5 and count 1000, comb 1 maps to slot 4, so
            // combOffset1 is 4000 - offset and the sample at offset + 7 reads signalBuffer[4007].
            this.combOffset1 = index1 * count - offset;

            index2 = GetCombIndex(2);
            this.combOffset2 = index2 * count - offset;

            index3 = GetCombIndex(3);
            this.combOffset3 = index3 * count - offset;

            index4 = GetCombIndex(4);
            this.combOffset4 = index4 * count - offset;

            float outValue = 0;
            float inValue = 0;

            int readEnd = offset + samplesRead;
            while (offset < readEnd)
            {
                for (int n = 0; n < this.numChannels; n++)
                {
                    // Every channel gets the same treatment, and interleaving is kept because each
                    // slot has the same layout as the buffer.
                    this.currOffset = offset++;
                    inValue = buffer[this.currOffset];
                    outValue = Process(inValue);

                    buffer[this.currOffset] = outValue;
                }
            }

            // Advanced only after processing, so the slot just written becomes comb 1 on the next
            // call.
            this.copyBufferIndex++;
            if (this.copyBufferIndex >= this.numBuffers)
            {
                this.copyBufferIndex = 0;
            }

            return samplesRead;
        }

        /// <summary>
        /// Relies on currOffset and the comb offsets that Read sets. When disabled it returns the
        /// input unchanged, without gain.
        /// </summary>
        public float Process(float inValue)
        {
            if (!this.enabled)
            {
                return inValue;
            }

            // With depth 4, level 0.5 and gain 1, an input of 0.4 and a one-block-old sample of
            // 0.8 give 0.2 + 0.8 × 0.25 = 0.4, plus any older terms.
            float outValue = this.directSignalLevel * inValue;

            float signal1 = 0;
            float signal2 = 0;
            float signal3 = 0;
            float signal4 = 0;

            // Get the delayed signal from the circular buffer for each comb.
            signal1 = this.signalBuffer[this.combOffset1 + this.currOffset] * this.reverbLevel1;
            outValue += signal1;

            if (this.reverbDepth >= 2)
            {
                signal2 = this.signalBuffer[this.combOffset2 + this.currOffset] * this.reverbLevel2;
                outValue += signal2;
            }

            if (this.reverbDepth >= 3)
            {
                signal3 = this.signalBuffer[this.combOffset3 + this.currOffset] * this.reverbLevel3;
                outValue += signal3;
            }

            if (this.reverbDepth >= 4)
            {
                signal4 = this.signalBuffer[this.combOffset4 + this.currOffset] * this.reverbLevel4;
                outValue += signal4;
            }

            outValue = this.gain * outValue;

            return outValue;
        }

        private int GetCombIndex(int combNumber)
        {
            // With copyBufferIndex 1, comb 3 and numBuffers 5, idx is -2 and becomes 3.
            int idx = this.copyBufferIndex - combNumber;

            if (idx < 0) {
                idx = this.numBuffers + idx;
            }

            return idx;
        }

        private float ClipTo01(float inValue)
        {
            // Values from -1 to 1 pass unchanged; any other value returns 1.
            float x = inValue;
            if ((x >= -1) && (x <= 1))
            {
                return x;  // NO CLIPPING REQD
            }

            return 1;
        }

        private void ReverbLevelsCalc(float inValue)
        {
            inValue = ClipTo01(inValue);
            // The clipped value is stored, so setting ReverbLevel to 3 reads back as 1.
            this.reverbLevelTotal = inValue;

            ReverbLevelsByDepth();
        }

        private void ReverbLevelsByDepth()
        {
            // The shares for each depth add up to 1, so the echoes together keep reverbLevelTotal.
            // Depth 2 with a total of 0.5 gives 0.35 and 0.15. Levels beyond the depth are left as
            // they were, and Process does not read them.
            switch (this.reverbDepth)
            {
                case 1:
                    this.reverbLevel1 = this.reverbLevelTotal;
                    break;

                case 2:
                    this.reverbLevel1 = this.reverbLevelTotal * 0.7F;
                    this.reverbLevel2 = this.reverbLevelTotal * 0.3F;
                    break;

                case 3:
                    this.reverbLevel1 = this.reverbLevelTotal * 0.6F;
                    this.reverbLevel2 = this.reverbLevelTotal * 0.25F;
                    this.reverbLevel3 = this.reverbLevelTotal * 0.15F;
                    break;

                case 4:
                    this.reverbLevel1 = this.reverbLevelTotal * 0.5F;
                    this.reverbLevel2 = this.reverbLevelTotal * 0.25F;
                    this.reverbLevel3 = this.reverbLevelTotal * 0.15F;
                    this.reverbLevel4 = this.reverbLevelTotal * 0.1F;
                    break;
            }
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

        public float ReverbLevel
        {
            get { return this.reverbLevelTotal; }
            set { ReverbLevelsCalc(value); }
        }

        public int ReverbDepth
        {
            get { return this.reverbDepth; }

            set
            {
                // Values below 1 become 1 and values of 5 or more become 4. Setting 7 stores 4 and
                // makes numBuffers 5: one slot for the current block plus one per comb.
                this.reverbDepth = value;

                if (value < 1)
                { this.reverbDepth = 1; }

                if (value >= 5)
                { this.reverbDepth = 4; }

                this.numBuffers = this.reverbDepth + 1;

                // Rerun because the split of reverbLevelTotal depends on the depth.
                ReverbLevelsByDepth();
            }
        }

        public float Gain
        {
            get { return this.gain; }
            set { this.gain = value; }
        }
    }
}
