using System;
using Sollemex.Utils;
using System.Text;

namespace Sollemex.FxEffectsNA
{
    /// <summary>
    /// Defines the audio proc Fx for the Echo effect.
    /// </summary>
    [Serializable]
    public class FxEffectEcho : FxEffect
    {
        public const float LevelDefault = 0.5f;
        public const float DepthDefault = 3.0f;
        public const float GainDefault = 2.0f;
        public const float ReflectionTimeDefault = 1.0f;

        public static string[] EffPropNames = FxUtils.EchoPropNames;
        private static int fxTypeIndex = (int)AudioProcFxEnum.Echo;

        public FxEffectEcho()
        {
            this.Reset();
            this.NameSet();
        }

        public override void Reset()
        {
            Level = LevelDefault;
            Depth = DepthDefault;
            Gain = GainDefault;
            ReflectionTime = ReflectionTimeDefault;
            this.FxType = FxEffectEcho.fxTypeIndex;
            Latency = LatencyDefault;
        }

        public override int PropertiesCount()
        {
            return FxEffectEcho.EffPropNames.Length;
        }

        /// <summary>
        /// Labeled the parameter values for sending to the client UI so the sliders will be labeled
        /// properly and the default values will be correct.
        /// </summary>
        /// <returns></returns>
        public override RangeFloat[] PropertyRangesGet()
        {
            return FxEffectEcho.EffPropRanges;
        }

        public override string[] PropertyNamesGet()
        {
            return FxEffectEcho.EffPropNames;
        }

        public override string DescriptionGet()
        {
            StringBuilder echoBuilder = new StringBuilder();
            echoBuilder.AppendLine("Name: " + Name);
            echoBuilder.AppendLine("Id: " + Id2.ToString());
            echoBuilder.AppendLine("Fx Type: " + FxUtils.FxNames[FxTypeIndex]);
            echoBuilder.AppendLine("Latency: " + Latency.ToString());
            echoBuilder.AppendLine(EffPropNames[0] + ": " + Level.ToString());
            echoBuilder.AppendLine(EffPropNames[1] + ": " + Depth.ToString());
            echoBuilder.AppendLine(EffPropNames[2] + ": " + ReflectionTime.ToString());
            echoBuilder.AppendLine(EffPropNames[3] + ": " + Gain.ToString());
            return echoBuilder.ToString();
        }

        #region Properties

        public float Level
        {
            get { return ParmFlt1; }
            set { ParmFlt1 = value; }
        }

        public float Depth
        {
            get { return ParmFlt2; }
            set { ParmFlt2 = value; }
        }

        public float ReflectionTime
        {
            get { return ParmFlt3; }
            set { ParmFlt3 = value; }
        }

        public float Gain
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
            get { return FxEffectEcho.fxTypeIndex; }
        }
        /// <summary>
        /// Get the range for the parameters of the Echo fx
        /// </summary>
        public static RangeFloat[] EffPropRanges = FxUtils.EchoPropRange;
    }
}
