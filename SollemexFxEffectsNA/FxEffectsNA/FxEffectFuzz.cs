/*
 * Holds the settings of a fuzz effect: gain in the first float parameter slot and level in the
 * second, with type index 2. The constructor resets latency, gain to 2.0, level to 0.5 and the
 * type, and then calls NameSet. The names and ranges from FxUtils list Gain before Level, which
 * matches the slot order. Their ranges are 0.01 to 10 for gain and 0 to 1 for level.
 */
using Sollemex.Utils;
using System.Text;

namespace Sollemex.FxEffectsNA
    {
    [System.Serializable]
    public class FxEffectFuzz: FxEffect
        {
        public static string[] EffPropNames = FxUtils.FuzzPropNames;  // To be used with Effect NOT the instrument, to omit the type
        private static int fxTypeIndex = FxUtils.FX_FUZZ;

        public static RangeFloat[] EffPropRanges = FxUtils.FuzzPropRange;

        /// <summary>
        /// Both defaults lie inside the FuzzPropRange limits.
        /// </summary>
        public const float LevelDefault = 0.5f;
        public const float GainDefault = 2.0f;



        // Constructors
        public FxEffectFuzz()
            {
            Reset();
            NameSet();
            }


        public override void Reset()
            {
            Latency = LatencyDefault;
            this.Level = LevelDefault;
            this.Gain = GainDefault;
            FxType = fxTypeIndex;
            }


        public override string DescriptionGet()
            {
            StringBuilder description = new StringBuilder();
            description.AppendLine("Name: " + this.Name);
            description.AppendLine("Id: " + this.Id2.ToString());
            description.AppendLine("Fx Type: " + this.TypeName);
            description.AppendLine("Latency: " + Latency.ToString());
            // Values use the default ToString, so they have no fixed decimal places, unlike the EQ
            // description.
            description.AppendLine(EffPropNames[0] + ": " + this.Gain.ToString());
            description.AppendLine(EffPropNames[1] + ": " + Level.ToString());

            return description.ToString();

            }


        // Methods


        public override RangeFloat[] PropertyRangesGet()
            {
            return EffPropRanges;
            }


        public override string[] PropertyNamesGet()
            {
            return EffPropNames;
            }


        public override int PropertiesCount()
            {
            return EffPropNames.Length;
            }


        // Properties

        public float Gain
            {
            // Gain uses slot 1 so that it lines up with position 0 of FuzzPropNames and
            // FuzzPropRange.
            get { return ParmFlt1; }
            set { ParmFlt1 = value; }
            }


        public float Level
            {
            get { return ParmFlt2; }
            set { ParmFlt2 = value; }
            }


        public static int FxTypeIndex => fxTypeIndex;

        }
    }
