/*
 * Holds the settings of a reverb effect: level, depth and gain in the first three float parameter
 * slots, with type index 0. The constructor resets them to 0.5, 4.0 and 4.0, sets the type and
 * latency, and then calls NameSet. The matching ranges in FxUtils are 0 to 1, 1 to 4 and 0.01 to
 * 10, so the default depth sits at the top of its range. FxUtils.IsPropertyInteger reports depth
 * as a whole-number property for this type.
 */
using Sollemex.Utils;
using System.Text;

namespace Sollemex.FxEffectsNA
    {
    [System.Serializable]
    public class FxEffectReverb: FxEffect
        {
        public static string[] EffPropNames = FxUtils.ReverbPropNames;  // To be used with Effect NOT the instrument, to omit the type
        private static int fxTypeIndex = FxUtils.FX_REVERB;
        public const float LevelDefault = 0.5f;
        /// <summary>
        /// 4 is the maximum of Range1to4, which is the depth range.
        /// </summary>
        public const float DepthDefault = 4.0f;
        public const float GainDefault = 4.0f;
        public static RangeFloat[] EffPropRanges = FxUtils.ReverbPropRange;


        // Constructors
        public FxEffectReverb()
            {
            Reset();
            NameSet();
            }


        public override void Reset()
            {
            Level = LevelDefault;
            Depth = DepthDefault;
            Gain = GainDefault;
            FxType = fxTypeIndex;
            Latency = LatencyDefault;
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
            // Index 0 of FxNames gives "Reverb".
            description.AppendLine("Fx Type: " + FxUtils.FxNames[FxTypeIndex]);
            description.AppendLine("Latency: " + Latency.ToString());
            description.AppendLine(EffPropNames[0] + ": " + Level.ToString());
            description.AppendLine(EffPropNames[1] + ": " + Depth.ToString());
            description.AppendLine(EffPropNames[2] + ": " + Gain.ToString());

            return description.ToString();

            }


        // Properties
        public float Level
            {
            get { return ParmFlt1; }
            set { ParmFlt1 = value; }
            }


        /// <summary>
        /// IsPropertyInteger(FX_REVERB, 1) marks this property as a whole number, but the setter
        /// stores any float without rounding.
        /// </summary>
        public float Depth
            {
            get { return ParmFlt2; }
            set { ParmFlt2 = value; }
            }


        public float Gain
            {
            get { return ParmFlt3; }
            set { ParmFlt3 = value; }
            }


        public static int FxTypeIndex => fxTypeIndex;
        }
    }
