/*
 * Holds the settings of a volume wave effect: wave type, wave length, wave high and wave low in
 * the first four float parameter slots, with type index 1. The wave type is stored as a float but
 * is used as an index into FxUtils.WaveTypeNames, and IsPropertyInteger marks it as a whole
 * number. The constructor resets all four values, the type and the latency, and then calls
 * NameSet. The ranges are 0 to 4 for the type, 1 to 600 for the length, and 0 to 1 for both high
 * and low.
 */
using Sollemex.Utils;
using System.Text;

namespace Sollemex.FxEffectsNA
    {
    [System.Serializable]
    public class FxEffectVolumeWave: FxEffect
        {
        public static string[] EffPropNames = FxUtils.VolumeWavePropNames;
        public static RangeFloat[] EffPropRanges = FxUtils.VolumeWaveRange;
        private static int fxTypeIndex = FxUtils.FX_VOLUMEWAVE;

        public const float WaveTypeDefault = FxUtils.WAVE_SINE;
        public const float WaveLengthDefault = 6f;
        public const float WaveHighDefault = 1f;
        public const float WaveLowDefault = 0f;


        // Constructors
        public FxEffectVolumeWave()
            {
            Reset();
            NameSet();
            }


        // Methods
        public override void Reset()
            {
            WaveType = WaveTypeDefault;
            WaveLength = WaveLengthDefault;
            WaveHigh = WaveHighDefault;
            WaveLow = WaveLowDefault;
            FxType = fxTypeIndex;
            Latency = LatencyDefault;
            }


        public override int PropertiesCount()
            {
            return EffPropNames.Length;
            }


        public override RangeFloat[] PropertyRangesGet()
            {
            return EffPropRanges;
            }


        public override string[] PropertyNamesGet()
            {
            return EffPropNames;
            }


        public override string DescriptionGet()
            {
            StringBuilder description = new StringBuilder();
            description.AppendLine("Name: " + this.Name);
            description.AppendLine("Id: " + this.Id2.ToString());
            description.AppendLine("Fx Type: " + FxUtils.FxNames[FxTypeIndex]);
            description.AppendLine("Latency: " + Latency.ToString());
            // The cast truncates toward zero, so a stored 2.7 prints as "Sawtooth Ascend Wave". A
            // value that truncates outside 0 to 4 throws IndexOutOfRangeException.
            description.AppendLine(EffPropNames[0] + ": " + WaveTypeNameGet((int)WaveType));
            description.AppendLine(EffPropNames[1] + ": " + WaveLength.ToString());
            description.AppendLine(EffPropNames[2] + ": " + WaveHigh.ToString());
            description.AppendLine(EffPropNames[3] + ": " + WaveLow.ToString());

            return description.ToString();
            }


        /// <summary>
        /// The index follows the FxUtils.WAVE_ constants, which number the five names in order.
        /// </summary>
        public static string WaveTypeNameGet(int waveTypeIdx)
            {
            return FxUtils.WaveTypeNames[waveTypeIdx];
            }


        // Properties
        public float WaveType
            {
            get { return ParmFlt1; }
            set { ParmFlt1 = value; }
            }


        public float WaveLength
            {
            get { return ParmFlt2; }
            set { ParmFlt2 = value; }
            }


        /// <summary>
        /// High and low share the 0 to 1 range, and the setters do not check which one is larger.
        /// </summary>
        public float WaveHigh
            {
            get { return ParmFlt3; }
            set { ParmFlt3 = value; }
            }


        public float WaveLow
            {
            get { return ParmFlt4; }
            set { ParmFlt4 = value; }
            }


        public static int FxTypeIndex => fxTypeIndex;
        }
    }
