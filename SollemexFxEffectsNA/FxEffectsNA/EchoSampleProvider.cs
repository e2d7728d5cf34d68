using System;
using System.Linq;
using NAudio.Wave;
using Sollemex.Utils;

namespace Sollemex.FxEffectsNA
{
    /// <summary>
    /// Reverberation/Echo effect.
    /// 
    /// The delayed signals (echoes or delayed sounds) are fed
    /// back for multiple-echo or reverberation effect. This is
    /// called a comb filter. This algorithm simulates multiple 
    /// teps/emulates how sound actually travels around the room 
    /// before it reaches the destination.
    /// Source - SBAGEN
    /// </summary>
    /// 
    public class EchoSampleProvider : ISampleProvider
    {
        private int Max_Buffers = 5;
        private int Max_Depth = 6;
        int copyBufferIndex;
        float[] signalBuffer;
        int signalBufferLastIdx;
        int currOffset;
        int copyBufferOffset;
        int readNum;

        #region Fields
        private readonly ISampleProvider source;   // The signal being fed into this provider.

        private TimeIntervalChecker timeCkr;

        private bool enabled = true;    // If false then the effect is disabled and the source is passed through
        private int numChannels = 2;
        private int samplesPerSec = 44100;

        private float reflectionTimeMax = 3.0f; //in seconds
        private float reflectionTimeMin = 0.05f; //in seconds

        float effectLevelTotal = 5.0f;     // Total level for all combs.Range - 0 .. 1
        float[] combLevel = new float[7];  // Individual levels per comb;

        private float[] combTimeAdd = new float[7];
        private float combTimeAddTotal = 1f;
        private float[] reflectionTime = new float[7];

        private float gain = 1.0f;
        #endregion

        #region Props
        public NAudio.Wave.WaveFormat WaveFormat
        {
            get
            {
                return this.source.WaveFormat;
            }
        }

        /// <summary>
        /// Enable or disable the effect.
        /// If the effect is disabled then the samples provided will be identical as those from the underlying sample provider.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Get/set the total echo level for all echoes
        /// </summary>
        public float EchoLevel
        {
            get { return this.effectLevelTotal; }
            set
            {
                EchoLevelsCalc(value);
            }
        }

        /// <summary>
        /// The number of echoes. This is not the repeat count.
        /// </summary>
        public int EchoDepth
        {
            get { return this.echoDepth; }
            set
            {
                this.echoDepth = value;
                if (this.echoDepth < 1)
                {
                    this.echoDepth = 1;
                }
                if (this.echoDepth > this.Max_Depth)
                {
                    this.echoDepth = this.Max_Depth;
                }

                EchoLevelsByDepth();
            }
        }

        /// <summary>
        /// Adjust the gain.  Range 0-1
        /// </summary>
        public float Gain
        {
            get { return this.gain; }
            set
            {
                this.gain = value;
            }
        }

        /// <summary>
        /// Get/set the time for the first reflection.  Range 0.05 - 3 seconds
        /// </summary>
        public float ReflectionTime
        {
            get { return this.reflectionTime[1]; }
            set
            {
                float aVal = value;

                if (aVal > this.reflectionTimeMax)
                {
                    aVal = this.reflectionTimeMax;
                }

                if (aVal < this.reflectionTimeMin)
                {
                    aVal = this.reflectionTimeMin;
                }

                this.reflectionTime[1] = aVal;

                ReflectionTimesCalc();
            }
        }

        #endregion


        float directSignalLevel = 0.5f;  // Straight out, unechoed signal.  Range - 0 .. 1
        int echoDepth = 1;              // How many levels of echo
        int numBuffers = 3;             // Number of buffers to hold samples

        int[] combOffset = new int[7];  // Number of samples between this comb and the current sample
        int[] combStartIdx = new int[7];// combOffset adjusted for underflow


        public EchoSampleProvider(ISampleProvider source)
        {
            this.source = source;

            this.numChannels = source.WaveFormat.Channels;
            this.samplesPerSec = source.WaveFormat.SampleRate;

            this.combTimeAdd[2] = 0.10f;
            this.combTimeAdd[3] = 0.20f;
            this.combTimeAdd[4] = 0.30f;
            this.combTimeAdd[5] = 0.45f;
            this.combTimeAdd[6] = 0.6f;

            // Precalc totalReflectionTime
            for (int i = 0; i < this.combTimeAdd.Length; i++)
            {
                this.combTimeAddTotal += this.combTimeAdd[i];
            }

            this.numBuffers = this.Max_Buffers;

            //set some defaults
            this.EchoLevel =0.5f;
            this.EchoDepth = this.Max_Depth;
            this.ReflectionTime = 0.5f;
        }

        /// <summary>
        /// Audio Processor method.  This takes in samples and returns processed ones.
        /// </summary>
        public int Read(float[] buffer, int offset, int count)
        {
            int samplesRead = this.source.Read(buffer, offset, count);   // read some of the source track

            #region Setup/do initialization of signal buffer and other stuff
            if (this.signalBuffer == null || this.signalBuffer.Length != this.numBuffers * count)
            {
                this.copyBufferIndex = 0;   // a new ring for this read size
                SignalBufferCalc(count);

                // Precalc.  CombXTime too big for AddSetValFromOffsetArrays().
                // If CombXTime are changed dynamically, then move this to Process()
                ReflectionTimesCalc();
            }
            #endregion Init

            #region  Copy samples from the buffer to outBuffer
            // Less the offset, as the combs add the position in the caller's buffer.
            this.copyBufferOffset = copyBufferIndex * count - offset;

            // Copy the samples from inBuffer to copyBuffer
            for (int i = 0; i < count; i++)
            {
                this.signalBuffer[this.copyBufferOffset + offset + i] = buffer[offset + i];
            }
            #endregion Copy

            #region Copy from sigBuffer to outBuffer

            #region Setup start indexes to read from signal buffer for mix with out buffer
            CombsStartOffsetSet();

            #endregion

            float outSample = 0.0f;
            float inSample = 0.0f;
            int readEnd = offset + samplesRead;
            while (offset < readEnd)
            {
                for (int n = 0; n < this.numChannels; n++)
                {
                    this.currOffset = offset++;

                    inSample = buffer[this.currOffset];
                    outSample = Process(inSample);
                    buffer[this.currOffset] = outSample;
                }
            }
            #endregion

            //
            //... advance and wrap buffer indexes
            //

            copyBufferIndex++;

            // Start back at first copy buffer after we get to last
            if (copyBufferIndex >= this.numBuffers)
            {
                copyBufferIndex = 0;
            }

            return samplesRead;
        }

        private void SignalBufferCalc(int readCount)
        {
            int readsPerSecond = (int)Math.Ceiling((double)(this.samplesPerSec * this.numChannels) / readCount);

            // Need time to match the sample rate for this to work.
            // The last signal must be able to reach the end of  the readBuffer
            float historySeconds = this.reflectionTimeMax + this.combTimeAddTotal;
            historySeconds = (float)Math.Ceiling(historySeconds);

            this.numBuffers = (int)historySeconds * readsPerSecond;
            this.numBuffers++;

            int bufferSamples = this.numBuffers * readCount;

            this.Max_Buffers = this.numBuffers;

            this.signalBuffer = new float[bufferSamples];
            this.signalBufferLastIdx = this.signalBuffer.Length - 1;
        }

        private void ReflectionTimesCalc()
        {
            // First reflection time is set from the property

            // Calculate the reflection time for each reflection
            for (int i = 2; i < this.reflectionTime.Length; i++)
            {
                this.reflectionTime[i] = this.reflectionTime[1] + this.combTimeAdd[i];
            }

            // Calculate the sample buffer offset for each reflection
            for (int i = 1; i < this.reflectionTime.Length; i++)
            {
                this.combOffset[i] = (int)(this.samplesPerSec * this.numChannels * this.reflectionTime[i]);
            }
        }

        /// <summary>
        /// Echo/reverberation effect.
        /// 
        /// The delayed signals (echoes or delayed sounds) are fed
        /// back for multiple-echo or reverberation effect. This is
        /// called a comb filter (from the shape of frequency response).
        /// Echo signals are fed out from the buffer and at the same time
        /// fed exactly into the buffer from the same position.
        /// 
        /// Basic routine to process sample values,
        /// ie, one step of processing for one channel only
        /// </summary>
        public float Process(float inValue)
        {
            if (!enabled)
            {
                return inValue;
            }

            float total = 0;
            float combSample = 0;
            float directSample = 0;

            int sampleIndex = 0;

            for (int i = 1; i <= this.echoDepth; i++)
            {
                sampleIndex = CombSampleIndexGet(i);

                combSample = (this.signalBuffer[sampleIndex]) * (this.combLevel[i]);
                total += combSample;
            }

            directSample = inValue * this.directSignalLevel;
            total = this.gain * (total + directSample);

            return total;
        }

        private void CombsStartOffsetSet()
        {
            int anOffset = 0;

            for (int i = 1; i < this.combStartIdx.Length; i++)
            {
                anOffset = this.copyBufferOffset - this.combOffset[i];
                this.combStartIdx[i] = CombStartAdjustForRange(anOffset);
            }
        }

        private int CombStartAdjustForRange(int aCombStart)
        {
            if (aCombStart < 0)
            {
                aCombStart = this.signalBuffer.Length + aCombStart;
            }

            return aCombStart;
        }

        private int CombSampleIndexGet(int combNumber)
        {
            int idxToRtrn = 0;

            idxToRtrn = this.currOffset + this.combStartIdx[combNumber];

            if (idxToRtrn > this.signalBufferLastIdx)
            {
                idxToRtrn -= this.signalBuffer.Length;
            }

            return idxToRtrn;
        }

        /// <summary>
        /// Input value should range from 0<->1.0 so that the direct and echo signal level will total to 1.0 always;
        /// </summary>
        private float ClipTo01(float inValue)
        {
            float rtnVal = inValue;
            if (rtnVal >= 0.0f & rtnVal <= 1.0f)
            {
                return rtnVal;
            }

            return rtnVal < 0.0f ? 0.0f : 1.0f;
        }

        private void EchoLevelsCalc(float inValue)
        {
            inValue = ClipTo01(inValue);

            this.directSignalLevel = 1.0f - inValue;
            this.effectLevelTotal = inValue;

            EchoLevelsByDepth();
        }

        private void EchoLevelsByDepth()
        {
            switch (this.echoDepth)
            {
                #region case 1
                case 1:
                    // 100% of echo
                    combLevel[1] = effectLevelTotal;

                    break;
                #endregion case 1

                #region case 2
                case 2:
                    // 60% of echo
                    combLevel[1] = effectLevelTotal * 0.6f;
                    // 40% of echo
                    combLevel[2] = effectLevelTotal * 0.4f;

                    break;
                #endregion case 2

                #region case 3
                case 3:
                    // 50% of echo
                    combLevel[1] = effectLevelTotal * 0.5f;
                    // 35% of echo
                    combLevel[2] = effectLevelTotal * 0.35f;
                    // 15% of echo
                    combLevel[3] = effectLevelTotal * 0.15f;
                    break;
                #endregion case 3

                #region case 4
                case 4:
                    // 40% of echo
                    combLevel[1] = effectLevelTotal * 0.40f;
                    // 30% of echo
                    combLevel[2] = effectLevelTotal * 0.30f;
                    // 20% of echo
                    combLevel[3] = effectLevelTotal * 0.20f;
                    // 10% of echo
                    combLevel[4] = effectLevelTotal * 0.1f;
                    break;
                #endregion case 4

                #region case 5
                case 5:
                    // 40% of echo
                    combLevel[1] = effectLevelTotal * 0.40f;
                    // 30% of echo
                    combLevel[2] = effectLevelTotal * 0.30f;
                    // 15% of echo
                    combLevel[3] = effectLevelTotal * 0.15f;
                    // 10% of echo
                    combLevel[4] = effectLevelTotal * 0.10f;
                    // 5% of echo
                    combLevel[5] = effectLevelTotal * 0.05f;
                    break;
                #endregion case 5

                #region case 6
                case 6:
                    // 40% of echo
                    combLevel[1] = effectLevelTotal * 0.40f;
                    //  25% of echo
                    combLevel[2] = effectLevelTotal * 0.25f;
                    // 15% of echo
                    combLevel[3] = effectLevelTotal * 0.15f;
                    // 10% of echo
                    combLevel[4] = effectLevelTotal * 0.1f;
                    // 5% of echo
                    combLevel[5] = effectLevelTotal * 0.05f;
                    // 5% of echo
                    combLevel[6] = effectLevelTotal * 0.05f;

                    break;
                #endregion case 6
            }
        }

        /// <summary>
        /// The names of the Echo properties
        /// </summary>
        public static string[] PropertyNames = { "Echo Level", "Echo Depth", "Reflection Time", "Gain" };
    }
}
