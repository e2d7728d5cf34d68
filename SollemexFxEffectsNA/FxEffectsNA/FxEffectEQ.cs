/*
 * Holds the settings of an eight-band equaliser effect: eight gain values stored in the base
 * class's first eight float parameter slots, plus an enabled flag kept in this class. The
 * constructor calls Reset, which puts every band at 0 and the type index at 5, and then NameSet.
 * BandSet and BandGet map a one-based band number onto the matching property. The description
 * labels each band with FxUtils.EQPropNames, which FxUtils rewrites when the band frequencies
 * change. Names and ranges are static arrays, so every EQ instance shares them.
 */
using Sollemex.Utils;

namespace Sollemex.FxEffectsNA
    {
    [System.Serializable]
    public class FxEffectEQ: FxEffect
        {
        /// <summary>
        /// Starts as the same array object as FxUtils.EQPropNames. FxUtils.EQBandFrequencyNamesSet
        /// reassigns both fields together, and that method is what keeps them in step.
        /// </summary>
        public static string[] EffPropNames = FxUtils.EQPropNames;  // To be used with Effect NOT the instrument, to omit the type
        private static int fxTypeIndex = FxUtils.FX_EQ;
        public const int AllControlsId = 0;
        public const int EnabledId = 9;

        /// <summary>
        /// FxUtils.EQEffDfltNewGet gives this Id2 to the shared default instance it builds.
        /// </summary>
        public const int DefaultEQId2 = 1999999999;                   // this 'special' Id value is reserved to mark an effect as the single EQ used by ALL instruments

        /// <summary>
        /// 0 is the midpoint of the -30 to 30 range that every band uses.
        /// </summary>
        public const float bandDefault = 0f;

        public static RangeFloat[] EffPropRanges = FxUtils.EQPropRange;

        /// <summary>
        /// Kept outside the ParmFlt slots, so Reset does not touch it and a reset EQ keeps its
        /// enabled state.
        /// </summary>
        private bool enabled = true;


        // Constructors
        public FxEffectEQ()
            {
            Reset();
            NameSet();
            }


        /// <summary>
        /// Bands and FxType are written, but enabled is not, so a disabled EQ stays disabled after
        /// a reset.
        /// </summary>
        public override void Reset()
            {
            Latency = LatencyDefault;
            Band1 = bandDefault;
            Band2 = bandDefault;
            Band3 = bandDefault;
            Band4 = bandDefault;
            Band5 = bandDefault;
            Band6 = bandDefault;
            Band7 = bandDefault;
            Band8 = bandDefault;
            FxType = fxTypeIndex;
            }


        /// <summary>
        /// Band labels are read from FxUtils.EQPropNames at call time. They show "Band1" and so on
        /// until frequency names are set, and then they show names such as "250Hz". Values use
        /// FloatFormat1, so a band of 2.46 prints as "2.5".
        /// </summary>
        public override string DescriptionGet()
            {
            System.Text.StringBuilder description = new System.Text.StringBuilder();
            description.AppendLine("Name: " + this.Name);
            description.AppendLine("Id: " + this.Id2.ToString());
            description.AppendLine("Fx Type: " + this.TypeName);
            description.AppendLine("Latency: " + Latency.ToString());
            description.AppendLine("Band Values:");
            description.AppendLine(FxUtils.EQPropNames[0] + ": " + string.Format(FxUtils.FloatFormat1, Band1));
            description.AppendLine(FxUtils.EQPropNames[1] + ": " + string.Format(FxUtils.FloatFormat1, Band2));
            description.AppendLine(FxUtils.EQPropNames[2] + ": " + string.Format(FxUtils.FloatFormat1, Band3));
            description.AppendLine(FxUtils.EQPropNames[3] + ": " + string.Format(FxUtils.FloatFormat1, Band4));
            description.AppendLine(FxUtils.EQPropNames[4] + ": " + string.Format(FxUtils.FloatFormat1, Band5));
            description.AppendLine(FxUtils.EQPropNames[5] + ": " + string.Format(FxUtils.FloatFormat1, Band6));
            description.AppendLine(FxUtils.EQPropNames[6] + ": " + string.Format(FxUtils.FloatFormat1, Band7));
            description.AppendLine(FxUtils.EQPropNames[7] + ": " + string.Format(FxUtils.FloatFormat1, Band8));


            return description.ToString();

            }


        /// <summary>
        /// Band numbers are one-based: 1 sets Band1 and 8 sets Band8. Any other number, including
        /// 0, falls to default and is ignored without error.
        /// </summary>
        public void BandSet(int bandIndex, float newValue)
            {
            switch (bandIndex)
                {
                default:
                    break;
                case 1:
                    Band1 = newValue;
                    return;
                case 2:
                    Band2 = newValue;
                    return;
                case 3:
                    Band3 = newValue;
                    return;
                case 4:
                    Band4 = newValue;
                    return;
                case 5:
                    Band5 = newValue;
                    return;
                case 6:
                    Band6 = newValue;
                    return;
                case 7:
                    Band7 = newValue;
                    return;
                case 8:
                    Band8 = newValue;
                    return;
                }

            }


        /// <summary>
        /// One-based like BandSet. An unknown band number returns 0f, which a caller cannot tell
        /// apart from a band set to 0.
        /// </summary>
        public float BandGet(int bandIndex)
            {
            switch (bandIndex)
                {
                default:
                    return 0f;
                case 1:
                    return Band1;
                case 2:
                    return Band2;
                case 3:
                    return Band3;
                case 4:
                    return Band4;
                case 5:
                    return Band5;
                case 6:
                    return Band6;
                case 7:
                    return Band7;
                case 8:
                    return Band8;
                }

            }


        /// <summary>
        /// These limits match RangeNeg30to30, which FxUtils uses for every band. The Band setters
        /// do not clamp to them.
        /// </summary>
        public float MinimumGain => -30f;


        public float MaximumGain => 30f;


        /// <summary>
        /// Band n is stored in ParmFlt n, so the property order matches the order of EffPropNames
        /// and EffPropRanges.
        /// </summary>
        public float Band1
            {
            get { return ParmFlt1; }
            set { ParmFlt1 = value; }
            }


        public float Band2
            {
            get { return ParmFlt2; }
            set { ParmFlt2 = value; }
            }


        public float Band3
            {
            get { return ParmFlt3; }
            set { ParmFlt3 = value; }
            }


        public float Band4
            {
            get { return ParmFlt4; }
            set { ParmFlt4 = value; }
            }


        public float Band5
            {
            get { return ParmFlt5; }
            set { ParmFlt5 = value; }
            }


        public float Band6
            {
            get { return ParmFlt6; }
            set { ParmFlt6 = value; }
            }


        public float Band7
            {
            get { return ParmFlt7; }
            set { ParmFlt7 = value; }
            }


        public float Band8
            {
            get { return ParmFlt8; }
            set { ParmFlt8 = value; }
            }


        /// <summary>
        /// Returns the shared static array itself, so a change to its elements is seen by every EQ
        /// instance.
        /// </summary>
        public override RangeFloat[] PropertyRangesGet()
            {
            return EffPropRanges;
            }


        public override string[] PropertyNamesGet()
            {
            return EffPropNames;
            }


        /// <summary>
        /// Always 8 while the names array keeps its eight entries.
        /// </summary>
        public override int PropertiesCount()
            {
            return EffPropNames.Length;
            }


        public static int FxTypeIndex => fxTypeIndex;


        public bool Enabled
            {
            get { return enabled; }
            set { enabled = value; }
            }



        }
    }
