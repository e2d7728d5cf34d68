using Sollemex.Utils;
using System;
using System.Text;

namespace Sollemex.FxEffectsNA
{
    /// <summary>
    /// Defines the audio proc Fx for the ADSR effect.
    /// </summary>
    [Serializable]
    public class FxEffectADSR : FxEffect
    {

        public const float AttackDefault = 0.1f;
        public const float DecayDefault = 0.3f;
        public const float SustainDefault = 1.0f;
        public const float ReleaseDefault = 5.0f;
        private static string[] EffPropNames = FxUtils.AdsrPropNames;
        private static int fxTypeIndex = (int)AudioProcFxEnum.ADSR;

        public FxEffectADSR()
        {
            this.Reset();
            this.NameSet();
        }

        public override void Reset()
        {
            Attack = AttackDefault;
            Decay = DecayDefault;
            Sustain = SustainDefault;
            Release = ReleaseDefault;
            this.FxType = FxEffectADSR.fxTypeIndex;
            Latency = LatencyDefault;
        }

        /// <summary>
        /// Labeled the parameter values for sending to the client UI so the sliders will be labeled
        /// properly and the default values will be correct.
        /// </summary>
        /// <returns></returns>
        public override RangeFloat[] PropertyRangesGet()
        {
            return FxEffectADSR.EffPropRanges;
        }

        public override string[] PropertyNamesGet()
        {
            return FxEffectADSR.EffPropNames;
        }

        public override int PropertiesCount()
        {
            return FxEffectADSR.EffPropNames.Length;
        }

        public override string DescriptionGet()
        {
            StringBuilder description = new StringBuilder();
            description.AppendLine("Name: " + Name);
            description.AppendLine("Id: " + Id2.ToString());
            description.AppendLine("Fx Type: " + FxUtils.FxNames[FxTypeIndex]);
            description.AppendLine("Latency: " + Latency.ToString());
            description.AppendLine(EffPropNames[0] + ": " + Attack.ToString());
            description.AppendLine(EffPropNames[1] + ": " + Decay.ToString());
            description.AppendLine(EffPropNames[2] + ": " + Sustain.ToString());
            description.AppendLine(EffPropNames[3] + ": " + Release.ToString());
            return description.ToString();
        }

        #region Properties

        public float Attack
        {
            get { return ParmFlt1; }
            set { ParmFlt1 = value; }
        }


        public float Decay
        {
            get { return ParmFlt2; }
            set { ParmFlt2 = value; }
        }

        public float Sustain
        {
            get { return ParmFlt3; }
            set { ParmFlt3 = value; }
        }

        public float Release
        {
            get { return ParmFlt4; }
            set { ParmFlt4 = value; }
        }


        #endregion

        /// <summary>
        /// Unfortunately, this is more of a constant than it should be, but for
        /// the joy of not having to construct an object to get this info, the
        /// 
        /// </summary>
        public static int FxTypeIndex
        {
            get { return FxEffectADSR.fxTypeIndex; }
        }

        /// <summary>
        /// Get the range for the parameters of the ADSR fx
        /// </summary>
        public static RangeFloat[] EffPropRanges = FxUtils.AdsrPropRange;
    }
}
