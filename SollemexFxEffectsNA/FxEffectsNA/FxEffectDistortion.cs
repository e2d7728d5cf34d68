using System;
using Sollemex.Utils;
using System.Text;

namespace Sollemex.FxEffectsNA
{
    /// <summary>
    /// Defines the audio proc Fx for the Distortion effect.
    /// </summary>
    [Serializable]
    public class FxEffectDistortion : FxEffect
    {

        public const float ThresholdDefault = 0.5f;
        public static string[] EffPropNames = FxUtils.DistortionPropNames;
        private static int fxTypeIndex = (int)AudioProcFxEnum.Distortion;

        public FxEffectDistortion()
        {
            this.Reset();
            this.NameSet();
        }

        public override void Reset()
        {
            Threshold = ThresholdDefault;
            Latency = LatencyDefault;
            this.FxType = FxEffectDistortion.fxTypeIndex;
        }

        /// <summary>
        /// Labeled the parameter values for sending to the client UI so the sliders will be labeled
        /// properly and the default values will be correct.
        /// </summary>
        /// <returns></returns>
        public override RangeFloat[] PropertyRangesGet()
        {
            return FxEffectDistortion.EffPropRanges;
        }

        public override string[] PropertyNamesGet()
        {
            return FxEffectDistortion.EffPropNames;
        }

        public override int PropertiesCount()
        {
            return FxEffectDistortion.EffPropNames.Length;
        }

        public override string DescriptionGet()
        {
            StringBuilder description = new StringBuilder();
            description.AppendLine("Name: " + Name);
            description.AppendLine("Id: " + Id2.ToString());
            description.AppendLine("Fx Type: " + FxUtils.FxNames[FxTypeIndex]);
            description.AppendLine("Latency: " + Latency.ToString());
            description.AppendLine(EffPropNames[0] + ": " + Threshold.ToString());
            return description.ToString();
        }

        #region Properties
        public float Threshold
        {
            get { return ParmFlt1; }
            set { ParmFlt1 = value; }
        }

        #endregion

        /// <summary>
        /// Unfortunately, this is more of a constant than it should be, but for
        /// the joy of not having to construct an object to get this info, the
        /// 
        /// </summary>
        public static int FxTypeIndex
        {
            get { return FxEffectDistortion.fxTypeIndex; }
        }
        /// <summary>
        /// Get the range for the parameters of the Distortion fx
        /// </summary>
        public static RangeFloat[] EffPropRanges = FxUtils.DistortionPropRange;
    }
}
