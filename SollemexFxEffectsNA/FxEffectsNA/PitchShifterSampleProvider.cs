/*
 * An NAudio ISampleProvider that reads from a source provider and pitch-shifts the samples in
 * place in the caller's buffer, using one PitchShifter per channel. Mono and interleaved stereo
 * are handled; any other channel count throws. Read and the PitchFactor and Gain setters share PitchLock, so
 * a block is processed with one matching pair of Pitch and volScale. When Pitch is exactly 1 or
 * the provider is disabled, samples pass through untouched and the shifters are not fed, so their
 * FIFOs keep whatever they last held.
 */
using System;
using NAudio.Wave;


namespace Sollemex.FxEffectsNA
    {
    public class PitchShifterSampleProvider: ISampleProvider
        {
        bool enabled = true;
        /// <summary>
        /// Exactly 1 makes Read skip processing altogether.
        /// </summary>
        float Pitch = 1f;               //the initial pitch setting
        /// <summary>
        /// Each channel has its own instance because every shifter carries FIFO and phase state
        /// from one block to the next.
        /// </summary>
        PitchShifter ShifterLeft = new PitchShifter();
        PitchShifter ShifterRight = new PitchShifter();
        private ISampleProvider SourceStream;
        private WaveFormat WFormat;
        /// <summary>
        /// Derived by ScaleVolume from Pitch and gain, and applied to every processed sample.
        /// </summary>
        float volScale = 1.0f;
        float gain = 1.0f;

        private int _FFTSize;
        private long _osamp;



        /// <summary>
        /// Taken by Read and by the PitchFactor and Gain setters.
        /// </summary>
        private object PitchLock = new object();

        //-----------------------------------------------------------------------------------------------------------------
        //Constructor
        //sets up the pitch shifter on the source provider.
        //
        //Parameters:
        //    SourceProvider: input stream
        //    InitialPitch: initial pitch - default = 1.0 (normal speed)
        //
        public PitchShifterSampleProvider( ISampleProvider SourceProvider,
                                              int FFTSize, long osamp,
                                              float InitialPitch = 1.0f )
            {
            SourceStream = SourceProvider;
            WFormat = SourceProvider.WaveFormat;
            _FFTSize = FFTSize;
            _osamp = osamp;

            // Assigning through the property runs ScaleVolume while gain is still 1, so an
            // InitialPitch of 0.8 gives volScale 0.8. FFTSize must meet PitchShifter's limits:
            // a power of two no larger than 8192.
            PitchFactor = InitialPitch;
            }


        public int Read( float[] buffer, int offset, int count )
            {
            lock ( PitchLock )
                {
                // The source fills the caller's buffer first, and the processing below overwrites
                // that same region.
                int samplesRead = SourceStream.Read( buffer, offset, count );

                // Quick bailouts... saves a BunchO'math if we don't need it
                if ( Pitch == 1f )                                              // If no pitch shift
                    return samplesRead;                                         // Then return early
                // Both early exits return the source samples unscaled: neither volScale nor 0.707
                // is applied.
                if ( !enabled )                                                 // Same thing if we're not enabled
                    return samplesRead;

                if ( WFormat.Channels == 1 )
                    {
                    // A new array sized to this block is allocated on every call.
                    float[] ProcessArrayLeft = new float[ samplesRead ];
                    int ProcessArrayLeftIndex = 0;

                    // Move the data from our buffer into the "process array"
                    for ( int i = offset; i < offset + samplesRead; i++ )
                        {
                        ProcessArrayLeft[ ProcessArrayLeftIndex ] = buffer[ i ];
                        ProcessArrayLeftIndex++;
                        }

                    ShifterLeft.PitchShift( Pitch, samplesRead, _FFTSize,
                                    _osamp, WFormat.SampleRate, ProcessArrayLeft );

                    ProcessArrayLeftIndex = 0;

                    // Move the pitch shifted data back into the buffer
                    for ( int i = offset; i < offset + samplesRead; i++ )
                        {
                        // Each sample is multiplied by volScale and by 0.707.
                        buffer[ i ] = ProcessArrayLeft[ ProcessArrayLeftIndex ] * volScale * 0.707f; // Only scaling 1/2 lifts problem of AM 52Hz on a 2 Hz 0.5 amp Sine Wave
                        ProcessArrayLeftIndex++;
                        }
                    }
                else
                    {
                    // Samples are interleaved left, right. With an odd samplesRead the loops stop
                    // before the final sample, which is returned as read.
                    float[] ProcessArrayLeft = new float[ samplesRead / 2 ];
                    float[] ProcessArrayRight = new float[ samplesRead / 2 ];
                    int ProcessArrayIndex = 0;

                    // The exception is raised only after the source read, so the source stream has
                    // already advanced.
                    if ( WFormat.Channels == 2 )
                        {
                        // Move the data from our buffer into the "process array"
                        for ( int i = offset; i < offset + samplesRead - 1; i += 2 )
                            {
                            ProcessArrayLeft[ ProcessArrayIndex ] = buffer[ i ];
                            ProcessArrayRight[ ProcessArrayIndex ] = buffer[ i + 1 ];
                            ProcessArrayIndex++;
                            }

                        /* Process the data */
                        ShifterLeft.PitchShift( Pitch, samplesRead >> 1,
                            _FFTSize, _osamp, WFormat.SampleRate, ProcessArrayLeft );
                        // Both shifters get the same count, which keeps their delays and frame
                        // boundaries aligned.
                        ShifterRight.PitchShift( Pitch, samplesRead >> 1,
                            _FFTSize, _osamp, WFormat.SampleRate, ProcessArrayRight );

                        ProcessArrayIndex = 0;

                        for ( int i = offset; i < offset + samplesRead - 1; i += 2 )
                            {
                            buffer[ i ] = ProcessArrayLeft[ ProcessArrayIndex ] * volScale * 0.707f;
                            buffer[ i + 1 ] = ProcessArrayRight[ ProcessArrayIndex ] * volScale * 0.707f;
                            ProcessArrayIndex++;
                            }
                        }
                    else
                        throw new Exception( "Shifting of more than 2 channels is currently not supported." );
                    }

                // Processing never changes the count, so this is always what the source returned.
                return samplesRead;
                }
            }


        /// <summary>
        /// Processing does not change the format, so this is the source's format.
        /// </summary>
        public WaveFormat WaveFormat => WFormat;


        public bool Enabled
            {
            get => enabled;
            set => enabled = value;
            }


        /// <summary>
        /// Updating Pitch and volScale together under the lock means Read never pairs a new pitch
        /// with the old scale.
        /// </summary>
        public float PitchFactor
            {
            get => Pitch;
            set
                {
                lock ( PitchLock )
                    {
                    Pitch = value;
                    ScaleVolume();
                    };
                }
            }


        /// <summary>
        /// Scales output down as pitch moves away from 1 in either direction. Pitch 2 with gain 1.5
        /// gives 0.75, Pitch 0.5 with gain 1.5 also gives 0.75, and Pitch 1 gives gain itself.
        /// </summary>
        private void ScaleVolume()
            {
            if ( Pitch > 1 )
                volScale = 1.0f / Pitch * gain;
            else
                volScale = Pitch * gain;
            }


        public float Gain
            {
            get => gain;
            set
                {
                // Recomputes volScale right away, so the next processed block uses the new gain.
                lock ( PitchLock )
                    {
                    gain = value;
                    ScaleVolume();
                    }
                }
            }
        }
    }
