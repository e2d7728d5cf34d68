/*
 * Shifts the pitch of one channel of float samples with a phase vocoder. FIFOs and per-bin phase
 * arrays persist between calls, so buffers passed one after another form one continuous stream.
 * Each input sample goes into gInFIFO and one output sample comes out of gOutFIFO, which delays
 * the output by fftFrameSize - stepSize samples. When a frame fills, it is windowed and
 * transformed, and each bin's true frequency is estimated from its phase change. The bins are then
 * moved to k × pitchShift with their frequencies scaled, their phases are accumulated, and the
 * frame is inverse transformed and overlap-added. Because all of this state belongs to the
 * instance, each channel needs its own instance.
 */
using System;

namespace Sollemex.FxEffectsNA
    {
    public class PitchShifter
        {
        /// <summary>
        /// Sets the size of every buffer. fftFrameSize must be no larger than this and a power of
        /// two, so the largest usable size is 8192.
        /// </summary>
        private const int MAX_FRAME_LENGTH = 16000;

        /// <summary>
        /// gRover is the write position in gInFIFO, running from inFifoLatency up to fftFrameSize.
        /// A value of 0 means no call has been made yet.
        /// </summary>
        private long gRover;
        private long gInit;

        private float[] gInFIFO = new float[MAX_FRAME_LENGTH];
        private float[] gOutFIFO = new float[MAX_FRAME_LENGTH];

        /// <summary>
        /// Holds complex values interleaved as real, imaginary pairs, so it needs twice the frame
        /// length.
        /// </summary>
        private float[] gFFTworksp = new float[2 * MAX_FRAME_LENGTH];

        /// <summary>
        /// Indexed by bin 0 to fftFrameSize/2. gLastPhase keeps the previous frame's analysis
        /// phase, and gSumPhase keeps the running synthesis phase that carries over from frame to
        /// frame.
        /// </summary>
        private float[] gLastPhase = new float[MAX_FRAME_LENGTH / 2 + 1];
        private float[] gSumPhase = new float[MAX_FRAME_LENGTH / 2 + 1];
        /// <summary>
        /// The overlap-add accumulator. It is shifted left by stepSize after every frame.
        /// </summary>
        private float[] gOutputAccum = new float[2 * MAX_FRAME_LENGTH];

        /// <summary>
        /// Per-bin magnitude and true frequency: the Ana arrays come from the current frame, and
        /// the Syn arrays hold them after the bins are moved.
        /// </summary>
        private float[] gAnaFreq = new float[MAX_FRAME_LENGTH];
        private float[] gAnaMagn = new float[MAX_FRAME_LENGTH];
        private float[] gSynFreq = new float[MAX_FRAME_LENGTH];
        private float[] gSynMagn = new float[MAX_FRAME_LENGTH];

        public PitchShifter()                // Constructor
            {
            }


        //-----------------------------------------------------------------------------------------------------------------
        // PitchShift()
        // This routine calls ShortTimeFourierTransform() to perform pitch shifting, by first stretching(analysis) or
        // shrinking(synthesis) the signal by 1/PitchShiftFactor and then resampling it to the original size.
        // Sound quality deteriorates for factors bigger than 3 or smaller than 0.5 and increases with the latency (buffer size).
        public void PitchShift(float pitchShift, long numSampsToProcess, float sampleRate, float[] indata)
            {
            // The defaults are a 2048-point frame and osamp 10. Integer division gives stepSize
            // 204, so the output delay is 2048 - 204 = 1844 samples.
            PitchShift(pitchShift, numSampsToProcess, 2048, 10, sampleRate, indata);
            }


        /// <summary>
        /// Works in place: outdata is the same array as indata, so the shifted samples overwrite
        /// the input. numSampsToProcess must not exceed indata.Length.
        /// </summary>
        public void PitchShift(float pitchShift, long numSampsToProcess, long fftFrameSize, long osamp, float sampleRate, float[] indata)
            {
            double magn, phase, tmp, window, real, imag;
            double freqPerBin, expct;
            long i, k, qpd, index, inFifoLatency, stepSize, fftFrameSize2;
            float[] outdata = indata;

            // set up some handy variables
            fftFrameSize2 = fftFrameSize / 2;
            // Example with 2048 and osamp 4 at 44100 Hz: stepSize is 512, freqPerBin is about
            // 21.53 Hz, expct is π/2 and inFifoLatency is 1536.
            stepSize = fftFrameSize / osamp;
            freqPerBin = sampleRate / (double)fftFrameSize;
            expct = 2.0 * System.Math.PI * (double)stepSize / (double)fftFrameSize;
            inFifoLatency = fftFrameSize - stepSize;
            // Set only on the first call. Later calls must use the same fftFrameSize and osamp,
            // because gRover and the FIFO contents keep positions worked out from those values.
            if ( gRover == 0 )
                gRover = inFifoLatency;

            // main processing loop
            for ( i = 0; i < numSampsToProcess; i++ )
                {
                // As long as we have not yet collected enough data just read in
                gInFIFO[gRover] = indata[i];
                // The read index gRover - inFifoLatency runs from 0 to stepSize - 1, which is the
                // part of gOutFIFO refilled after each frame. Until the first frame completes, the
                // freshly allocated gOutFIFO yields zeros.
                outdata[i] = gOutFIFO[gRover - inFifoLatency];
                gRover++;

                // now we have enough data for processing
                if ( gRover >= fftFrameSize )
                    {
                    // The FIFO is shifted by stepSize at the end of the frame, so writing resumes
                    // just after the inFifoLatency samples that are kept.
                    gRover = inFifoLatency;

                    // do windowing for all fftFrameSize points and move into analysis memory "gFFTworksp"
                    for ( k = 0; k < fftFrameSize; k++ )
                        {
                        // A Hann window: 0 at k = 0 and 1 at k = fftFrameSize/2.
                        window = -0.5 * System.Math.Cos( 2.0 * System.Math.PI * (double)k / (double)fftFrameSize ) + 0.5;

                        gFFTworksp[2 * k] = (float)(gInFIFO[k] * window);
                        gFFTworksp[2 * k + 1] = (float)0.0;
                        }

                    // Perform Fourier Transform now
                    ShortTimeFourierTransform(gFFTworksp, fftFrameSize, -1);

                    // this is the analysis step
                    for ( k = 0; k <= fftFrameSize2; k++ )
                        {
                        // de-interlace FFT buffer
                        real = gFFTworksp[2 * k];
                        imag = gFFTworksp[2 * k + 1];

                        // compute magnitude and phase difference
                        magn = 2.0 * System.Math.Sqrt( real * real + imag * imag );
                        phase = System.Math.Atan2( imag, real );

                        // compute phase difference
                        tmp = phase - gLastPhase[k];
                        // Saved so that the next frame can measure how far this bin's phase moved.
                        gLastPhase[k] = (float)phase;

                        // subtract expected phase difference
                        tmp -= (double)k * expct;

                        // map delta phase into +/- Pi interval
                        qpd = (long)(tmp / System.Math.PI);
                        // tmp/π is truncated toward zero and then pushed to the even number
                        // further from zero, so subtracting π × qpd brings tmp into about ±π. For
                        // example, 3.4π gives qpd 3, which becomes 4, and tmp becomes -0.6π; -2.5π
                        // gives qpd -2, which stays, and tmp becomes -0.5π.
                        if ( qpd >= 0 )
                            qpd += qpd & 1;
                        else
                            qpd -= qpd & 1;

                        tmp -= System.Math.PI * qpd;

                        // get deviation from bin frequency from the +/- Pi interval
                        tmp = osamp * tmp / (2.0 * System.Math.PI);

                        // compute the k-th partials true frequency
                        tmp = (double)k * freqPerBin + tmp * freqPerBin;

                        // store magnitude and true frequency in analysis arrays
                        gAnaMagn[k] = (float)magn;
                        // Example: bin 10 with a deviation of 0.25 bins at 21.53 Hz per bin gives
                        // a true frequency of about 220.7 Hz.
                        gAnaFreq[k] = (float)tmp;
                        }

                    // processing is now DONE

                    // ***************** Pitch SHIFTING **********************************
                    // this does the actual pitch shifting
                    for ( int zero = 0; zero < fftFrameSize; zero++ )
                        {
                        // Cleared every frame because the mapping loop below adds magnitudes with
                        // +=.
                        gSynMagn[zero] = 0;
                        gSynFreq[zero] = 0;
                        }
                    for ( k = 0; k <= fftFrameSize2; k++ )
                        {
                        // With pitchShift 1.5, bin 10 moves to bin 15 and its frequency is
                        // multiplied by 1.5. Bins that land above fftFrameSize2 are dropped. With
                        // a factor below 1, several bins can land on the same index, for example
                        // bins 20 and 21 both go to 10 at 0.5. Their magnitudes add, and the last
                        // frequency written is kept.
                        index = (long)(k * pitchShift);
                        if ( index <= fftFrameSize2 )
                            {
                            gSynMagn[index] += gAnaMagn[k];
                            gSynFreq[index] = gAnaFreq[k] * pitchShift;
                            }
                        }

                    // ***************** PHASE PROPAGATION ***********************************
                    for ( k = 0; k <= fftFrameSize2; k++ )
                        {
                        // get magnitude and true frequency from synthesis arrays
                        magn = gSynMagn[k];
                        // These steps turn each frequency back into a per-frame phase advance,
                        // reversing the analysis steps.
                        tmp = gSynFreq[k];

                        // subtract bin mid frequency
                        tmp -= (double)k * freqPerBin;

                        // get bin deviation from the paramount core
                        tmp /= freqPerBin;

                        // subtract average phase advance
                        tmp = 2.0 * System.Math.PI * tmp / osamp;

                        // add the overlap phase advance back in
                        tmp += (double)k * expct;

                        // accummulate delta phase to get bin phase
                        gSumPhase[k] += (float)tmp;
                        // The phase accumulates across all frames, so each bin's output phase
                        // continues from the previous frame.
                        phase = gSumPhase[k];

                        // get real and imag part and re-interlave
                        gFFTworksp[2 * k] = (float)(magn * System.Math.Cos( phase ));
                        // Only bins 0 to fftFrameSize/2 are filled; the following loop clears the
                        // rest of the buffer.
                        gFFTworksp[2 * k + 1] = (float)(magn * System.Math.Sin( phase ));
                        }

                    // zero negative frequencies
                    for ( k = fftFrameSize + 2; k < 2 * fftFrameSize; k++ )
                        gFFTworksp[k] = 0;

                    // do inverse transform
                    ShortTimeFourierTransform(gFFTworksp, fftFrameSize, 1);

                    // do windowing and add to output accumulator
                    for ( k = 0; k < fftFrameSize; k++ )
                        {
                        window = -0.5 * System.Math.Cos( 2.0 * System.Math.PI * (double)k / (double)fftFrameSize ) + 0.5;
                        // The inverse transform applies no 1/N scaling, so the samples are divided
                        // here by fftFrameSize2 × osamp, which is 4096 for 2048 and 4. The
                        // synthesis window is applied again before overlap-adding.
                        gOutputAccum[k] += (float)(2.0 * window * gFFTworksp[2 * k] / (fftFrameSize2 * osamp));
                        }
                    // Only the first stepSize accumulated samples have received every overlapping
                    // frame, so only they go to gOutFIFO. The accumulator and input FIFO are then
                    // shifted left by stepSize for the next frame.
                    for ( k = 0; k < stepSize; k++ )
                        gOutFIFO[k] = gOutputAccum[k];

                    // shift accummulator
                    for ( k = 0; k < fftFrameSize; k++ )
                        gOutputAccum[k] = gOutputAccum[k + stepSize];

                    // move input FIFO
                    for ( k = 0; k < inFifoLatency; k++ )
                        gInFIFO[k] = gInFIFO[k + stepSize];
                    }
                }
            }


        // ******************* SHORT TIME FOURIER TRANSFORM *********************
        // FFT routine. Sign = -1 is FFT, 1 is iFFT (inverse)
        // Fills fftBuffer[0...2*fftFrameSize-1] with the Fourier transform of the time domain data in fftBuffer[0...2*fftFrameSize-1]. The FFT array takes and returns the cosine and sine parts in an interleaved manner,
        // ie. fftBuffer[0] = cosPart[0], fftBuffer[1] = sinPart[0], asf. fftFrameSize must be a power of 2. It expects a complex input signal, ie. when working with 'common' audio signals our input signal has to be
        // passed as {in[0],0.,in[1],0.,in[2],0.,...} asf. In that case, the transform of the frequencies of interest is in fftBuffer[0...fftFrameSize].
        public void ShortTimeFourierTransform(float[] fftBuffer, long fftFrameSize, long sign)
            {
            float wr, wi, arg, temp;
            float tr, ti, ur, ui;
            long i, bitm, j, le, le2, k;

            // Performs the bit-reversal reordering on complex pairs: j is built by reversing the
            // bits of i, and each pair is swapped only once, when i < j. For 8 points, complex
            // index 1 (i = 2) swaps with index 4 (j = 8).
            for ( i = 2; i < 2 * fftFrameSize - 2; i += 2 )
                {
                for ( bitm = 2, j = 0; bitm < 2 * fftFrameSize; bitm <<= 1 )
                    {
                    if ( (i & bitm) != 0 )
                        j++;
                    j <<= 1;
                    }
                if ( i < j )
                    {
                    temp = fftBuffer[i];
                    fftBuffer[i] = fftBuffer[j];
                    fftBuffer[j] = temp;
                    temp = fftBuffer[i + 1];
                    fftBuffer[i + 1] = fftBuffer[j + 1];
                    fftBuffer[j + 1] = temp;
                    }
                }
            // The number of butterfly stages, log2 of the frame size rounded: 11 for 2048.
            long max = (long)((System.Math.Log( fftFrameSize ) / System.Math.Log( 2.0 )) + .5);

            for ( k = 0, le = 2; k < max; k++ )
                {
                le <<= 1;
                le2 = le >> 1;
                ur = 1.0F;
                ui = 0.0F;
                // The first stage has le2 = 2 and arg π, so it runs 2-point butterflies. The next
                // has le2 = 4 and arg π/2, and so on, with the step angle halving at each stage.
                arg = (float)System.Math.PI / (le2 >> 1);
                wr = (float)System.Math.Cos( arg );
                // sign -1 gives the forward transform and +1 the inverse. No scaling is applied in
                // either direction.
                wi = (float)(sign * System.Math.Sin( arg ));
                for ( j = 0; j < le2; j += 2 )
                    {
                    i = j;
                    while ( i < 2 * fftFrameSize )
                        {
                        // Butterfly: multiplies the upper element by the current twiddle (ur, ui),
                        // then forms the difference and the sum in place.
                        tr = fftBuffer[i + le2] * ur - fftBuffer[i + le2 + 1] * ui;
                        ti = fftBuffer[i + le2] * ui + fftBuffer[i + le2 + 1] * ur;
                        fftBuffer[i + le2] = fftBuffer[i] - tr;
                        fftBuffer[i + le2 + 1] = fftBuffer[i + 1] - ti;
                        fftBuffer[i] += tr;
                        fftBuffer[i + 1] += ti;
                        i += le;
                        }
                    // Rotates the twiddle by one step by multiplying (ur, ui) by (wr, wi).
                    tr = ur * wr - ui * wi;
                    ui = ur * wi + ui * wr;
                    ur = tr;
                    }
                }
            }
        }
    }
