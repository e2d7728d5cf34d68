/*
 * Central tables for the effect classes: type ids, display names, per-type property names and
 * value ranges, which each effect class points its static arrays at. It also derives the EQ band
 * labels from a list of band frequencies. EQBandFrequenciesSet replaces that list and rebuilds the
 * labels, and pushes the new array into FxEffectEQ.EffPropNames. It holds one shared default EQ
 * instance with the reserved id, and provides small helpers for clamping values and for telling
 * whether a property takes whole numbers.
 */
using Sollemex.Utils;
using System;
using System.Text;

namespace Sollemex.FxEffectsNA
    {
    public class FxUtils
        {
        /// <summary>
        /// These are the FxType index values; each effect class's fxTypeIndex equals one of them.
        /// </summary>
        public const int FX_REVERB = 0;
        public const int FX_VOLUMEWAVE = 1;         // Changed to basically a tremolo (was magnitude) 2016-01-09
        public const int FX_FUZZ = 2;
        public const int FX_ECHO = 3;
        public const int FX_PITCHSHIFT = 4;
        public const int FX_EQ = 5;
        public const int FX_DISTORTION = 6;
        public const int FX_ADSR = 7;
        public const int FX_OFF = -1;

        /// <summary>
        /// Indexed by the FX_ constants above.
        /// </summary>
        public static string[] FxNames =
            {
            "Reverb",
            "Volume Wave",
            "Fuzz",
            "Echo",
            "Pitch Shifter",
            "Equalize",
            "Distortion",
            "ADSR"
            };

        public static string[] FxBasePropNames =
            {
        "Parm1",
        "Parm2",
        "Parm3",
        "Parm4"
        };

        public static string[] AdsrPropNames =
            {
        "Attack",
        "Decay",
        "Sustain",
        "Release"
        };

        public static string[] DistortionPropNames =
            {
        "Threshold"
        };

        public static string[] VolumeWavePropNames =
            {
        "Wave Type",
        "Wave Length",
        "Wave High",
        "Wave Low"
        };

        public static string[] FuzzPropNames =
            {
        "Gain",
        "Level"
        };

        public static string[] ReverbPropNames =
            {
        "Level",
        "Depth",
        "Gain"
        };

        public static string[] PitchShifterPropNames =
            {
        "Pitch Factor",
        "Gain"
        };

        public static string[] EchoPropNames =
            {
        "Level",
        "Depth",
        "Reflection Time",
        "Gain"
        };

        /// <summary>
        /// These index WaveTypeNames in order.
        /// </summary>
        public const int WAVE_SINE = 0;
        public const int WAVE_SQUARE = 1;
        public const int WAVE_SAWTOOTH_ASCEND = 2;
        public const int WAVE_SAWTOOTH_DESCEND = 3;
        public const int WAVE_TRIANGLE = 4;
        public static string[] WaveTypeNames =
            {
            "Sine Wave",
            "Square Wave",
            "Sawtooth Ascend Wave",
            "Sawtooth Descend Wave",
            "Triangle Wave"
            };

        /// <summary>
        /// Starting labels, replaced with frequency names such as "250Hz" by
        /// EQBandFrequencyNamesSet.
        /// </summary>
        public static string[] EQPropNames =
            {
            "Band1",
            "Band2",
            "Band3",
            "Band4",
            "Band5",
            "Band6",
            "Band7",
            "Band8"
            };

        /// <summary>
        /// Single shared instances that several range arrays below reuse.
        /// </summary>
        public static RangeFloat Range0to1 = new RangeFloat(0f, 1f);
        public static RangeFloat Range0to2 = new RangeFloat(0f, 2f);
        public static RangeFloat Range05to2 = new RangeFloat(.05f, 2f);
        public static RangeFloat Range05to3 = new RangeFloat(.05f, 3f);
        public static RangeFloat Range0to4 = new RangeFloat(0f, 4f);
        public static RangeFloat Range0to10 = new RangeFloat(0f, 10f);
        public static RangeFloat Range01to10 = new RangeFloat(.01f, 10f);
        public static RangeFloat Range1to4 = new RangeFloat(1f, 4f);
        public static RangeFloat Range1to6 = new RangeFloat(1f, 6f);
        public static RangeFloat Range1to600 = new RangeFloat(1, 600f);
        public static RangeFloat Range0to200 = new RangeFloat(0f, 200f);
        public static RangeFloat RangeNeg30to30 = new RangeFloat(-30f, 30f);

        /// <summary>
        /// LatencyMin is declared below, but as a const its value 100 is fixed at compile time, so
        /// it is available during static initialisation.
        /// </summary>
        public static Range LatencyRange = new Range(LatencyMin, 1200);
        public const int LatencyMin = 100;                                  // Should correspond to LatencyEffect value in UIlib.
        public const int LatencyInterval = 50;

        /// <summary>
        /// Each range array matches its names array position by position; for example
        /// ReverbPropRange[1] is the range of "Depth".
        /// </summary>
        public static RangeFloat[] ReverbPropRange =
            {
            Range0to1,
            Range1to4,
            Range01to10
            };

        public static RangeFloat[] VolumeWaveRange =
            {
            Range0to4,
            Range1to600,
            Range0to1,
            Range0to1
            };

        public static RangeFloat[] FuzzPropRange =
            {
            Range01to10,
            Range0to1
            };

        public static RangeFloat[] AdsrPropRange =
            {
            Range0to200,
            Range0to200,
            Range0to1,
            Range0to200
            };

        public static RangeFloat[] PitchShifterPropRange =
            {
            Range05to2,
            Range01to10
            };

        public static RangeFloat[] EchoPropRange =
            {
            Range0to1,
            Range1to6,
            Range05to3,
            Range01to10
            };

        public static RangeFloat[] DistortionPropRange =
            {
            Range0to1
            };

        public static RangeFloat[] EQPropRange =
            {
            RangeNeg30to30,
            RangeNeg30to30,
            RangeNeg30to30,
            RangeNeg30to30,
            RangeNeg30to30,
            RangeNeg30to30,
            RangeNeg30to30,
            RangeNeg30to30
            };

        public static int[] EQFreqBands = { 100, 250, 500, 1000, 2000, 4000, 8000, 16000 };         // Band1 is generally always 100Hz, however it's Band value is not the same as the others (different formula)
        /// <summary>
        /// A separate array; EQBandFrequenciesSet replaces EQFreqBands and leaves this one
        /// unchanged.
        /// </summary>
        public static int[] EQFreqBandsDflts = { 100, 250, 500, 1000, 2000, 4000, 8000, 16000 };
        public static float EQBandWidth = 0.8f;
        public static StringBuilder sb = new StringBuilder();

        /// <summary>
        /// Static field initialisers run in text order before the static constructor, which then
        /// replaces this instance.
        /// </summary>
        public static FxEffectEQ EQEffDflt = new FxEffectEQ();

        public static string FloatFormat1 = "{0:0.0}";


        /// <summary>
        /// Replaces the instance from the field initialiser with one that has the default name and
        /// the reserved DefaultEQId2.
        /// </summary>
        static FxUtils()
            {
            EQEffDfltNewGet();
            }


        /// <summary>
        /// Keeps the caller's array itself, so later changes the caller makes to it affect
        /// EQFreqBands. It needs at least 8 entries, or BandNameGet throws when the names are
        /// rebuilt.
        /// </summary>
        public static void EQBandFrequenciesSet(int[] newBandFreqs)
            {
            EQFreqBands = newBandFreqs;
            EQBandFrequencyNamesSet();
            }


        /// <summary>
        /// Builds a new array instead of editing the old one, and FxEffectEQ.EffPropNames is
        /// reassigned because it still refers to the old array. Existing EQ instances read the
        /// static field, so they see the new names at once.
        /// </summary>
        public static void EQBandFrequencyNamesSet()
            {
            // Set EQPropNames
            string[] strNames = new string[8];

            for ( int bandIndx = 0 ; bandIndx < strNames.Length ; bandIndx++ )
                {
                strNames[bandIndx] = BandNameGet(bandIndx + 1);
                }

            FxUtils.EQPropNames = strNames;
            FxEffectEQ.EffPropNames = FxUtils.EQPropNames;  // To be used with Effect NOT the instrument, to omit the type
            }


        /// <summary>
        /// Each call replaces EQEffDflt with a fresh instance at default settings; code that kept
        /// the earlier instance keeps the old object.
        /// </summary>
        public static FxEffect EQEffDfltNewGet()
            {
            EQEffDflt = new FxEffectEQ();
            EQEffDflt.Name = "Equalize Default";
            EQEffDflt.Id2 = FxEffectEQ.DefaultEQId2;
            return EQEffDflt;
            }


        /// <summary>
        /// bandIndex is one-based. Frequencies below 1000 print in Hz, for example 250 becomes
        /// "250Hz". Others are divided by 1000 and printed with one decimal, so 4000 becomes
        /// "4.0kHz" and 16000 becomes "16.0kHz".
        /// </summary>
        private static string BandNameGet(int bandIndex)
            {
            bandIndex = bandIndex - 1;
            int freqVal = EQFreqBands[bandIndex];

            string bandName = "";

            if ( freqVal < 1000 )
                {
                bandName = freqVal.ToString() + "Hz";
                }
            else
                {
                float fVal = freqVal / 1000.0f;
                bandName = String.Format(FloatFormat1, fVal) + "kHz";
                }

            return bandName;

            }


        /// <summary>
        /// Values from -1 to 1 are returned unchanged. NaN fails that test and returns 0. A
        /// magnitude above 200, including infinity, becomes plus or minus 1. For a magnitude
        /// between 1 and 200 the formula works out to 1 - 0.001 × magnitude with the sign kept, so
        /// 50 gives 0.95 and -150 gives -0.85.
        /// </summary>
        public static float NormalizeTo1toNeg1(float aValue)
            {
            float newVal = aValue;

            if ( (aValue >= -1.0) & (aValue <= 1.0) )
                {
                return aValue;
                }

            if ( float.IsNaN(aValue) )
                {
                return 0.0f;
                }

            float valSign = Math.Sign(aValue);
            float valAbs = Math.Abs(aValue);

            if ( valAbs > 1.0 )
                {
                if ( valAbs > 200 )
                    {
                    newVal = 1f;
                    }
                else
                    {
                    newVal = valAbs * (1f / valAbs - 0.001f);

                    }
                }

            newVal *= valSign;
            return newVal;
            }


        /// <summary>
        /// Clamps to 0 to 1. NaN fails both comparisons and is returned unchanged.
        /// </summary>
        public static float ClipTo01Value(float aValue)
            {
            float newVal = aValue;
            if ( newVal > 1f )
                {
                return 1.0f;
                }

            if ( newVal < 0f )
                {
                return 0F;
                }

            return newVal;

            }


        /// <summary>
        /// Returns true only for reverb Depth, volume wave Wave Type and echo Depth. Every other
        /// pair returns false, including unknown type indices.
        /// </summary>
        public static bool IsPropertyInteger(int fxTypeIndex, int propIndex)
            {
            bool result = false;
            switch ( fxTypeIndex )
                {
                case FX_REVERB:
                    if ( propIndex == 1 )
                        {
                        result = true;
                        }

                    break;
                case FX_VOLUMEWAVE:
                    if ( propIndex == 0 )
                        {
                        result = true;
                        }

                    break;
                case FX_ECHO:
                    if ( propIndex == 1 )
                        {
                        result = true;
                        }

                    break;
                }

            return result;

            }
        }
    }
