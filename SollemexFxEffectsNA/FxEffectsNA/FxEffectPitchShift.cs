/*
 * Holds the settings of a pitch shift effect: the pitch factor in the first float parameter slot
 * and the gain in the second, with type index 4. Reset sets the factor to 1, the gain to 2.5 and
 * the latency to 800 instead of the base default. The description looks up the type name in
 * FxUtils.FxNames by index, which gives "Pitch Shifter". The factor range is 0.05 to 2 and the
 * gain range is 0.01 to 10.
 */
using Sollemex.Utils;
using System.Text;

namespace Sollemex.FxEffectsNA
    {
    [System.Serializable]
    public class FxEffectPitchShift: FxEffect
        {
        public static string[] EffPropNames = FxUtils.PitchShifterPropNames; // To be used with Effect NOT the instrument, to omit the type
        private static int fxTypeIndex = FxUtils.FX_PITCHSHIFT;
        public static RangeFloat[] EffPropRanges = FxUtils.PitchShifterPropRange;

        public const float PitchFactorDefault = 1f;
        public const float GainDefault = 2.5f;
        /// <summary>
        /// 800 lies inside FxUtils.LatencyRange, which runs from 100 to 1200.
        /// </summary>
        public const float PitchShiftLatencyDefault = 800;


        // Constructors
        public FxEffectPitchShift()
            {
            Reset();
            NameSet();
            }


        public override void Reset()
            {
            PitchFactor = PitchFactorDefault;
            Gain = GainDefault;
            FxType = fxTypeIndex;
            Latency = PitchShiftLatencyDefault;
            }


        // Methods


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
            // Reads FxNames[4] directly rather than the TypeName property that the EQ and fuzz
            // descriptions use.
            description.AppendLine("Fx Type: " + FxUtils.FxNames[FxTypeIndex]);
            description.AppendLine("Latency: " + Latency.ToString());
            description.AppendLine(EffPropNames[0] + ": " + PitchFactor.ToString());
            description.AppendLine(EffPropNames[1] + ": " + Gain.ToString());

            return description.ToString();

            }


        // Properties

        public float PitchFactor
            {
            // Slot 1 lines up with position 0 of PitchShifterPropNames and PitchShifterPropRange.
            get { return ParmFlt1; }
            set { ParmFlt1 = value; }
            }


        public float Gain
            {
            get { return ParmFlt2; }
            set { ParmFlt2 = value; }
            }


        public static int FxTypeIndex => fxTypeIndex;
        }
    }
