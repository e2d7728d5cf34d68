// Stand-in for Managed DirectX DirectSound (Microsoft.DirectX / Microsoft.DirectX.DirectSound), a Windows
// device API that no package registry serves. It plays nothing aloud: effects hold their parameters
// (DirectSound's documented ranges and defaults) and change no sound. Only the members that Sollemex calls
// are here.
using System;

namespace Microsoft.DirectX.DirectSound
{
    public static class DSoundHelper
    {
        public static readonly Guid StandardChorusGuid = new Guid("EFE6629C-81F7-4281-BD91-C9D604A95AF6");
        public static readonly Guid StandardCompressorGuid = new Guid("EF011F79-4000-406D-87AF-BFFB3FC39D57");
        public static readonly Guid StandardDistortionGuid = new Guid("EF114C90-CD1D-484E-96E5-09CFAF912A21");
        public static readonly Guid StandardEchoGuid = new Guid("EF3E932C-D40B-4F51-8CCF-3F98F1B29D5D");
        public static readonly Guid StandardFlangerGuid = new Guid("EFCA3D92-DFD8-4672-A603-7420894BAD98");
        public static readonly Guid StandardGargleGuid = new Guid("DAFD8210-5711-4B91-9FE3-F75B7AE279BF");
        public static readonly Guid StandardWavesReverbGuid = new Guid("87FC0268-9A55-4360-95AA-004A1D9DE26C");
        public static readonly Guid StandardParamEqGuid = new Guid("120CED89-3BF4-4173-A132-3CB406CF3231");

        // A new effect object, at DirectSound's default parameters, for an effect class GUID.
        internal static object CreateEffect(Guid effectClass)
        {
            if (effectClass == StandardChorusGuid) return new ChorusEffect();
            if (effectClass == StandardCompressorGuid) return new CompressorEffect();
            if (effectClass == StandardDistortionGuid) return new DistortionEffect();
            if (effectClass == StandardEchoGuid) return new EchoEffect();
            if (effectClass == StandardFlangerGuid) return new FlangerEffect();
            if (effectClass == StandardGargleGuid) return new GargleEffect();
            if (effectClass == StandardWavesReverbGuid) return new WavesReverbEffect();
            if (effectClass == StandardParamEqGuid) return new ParamEqEffect();
            throw new DirectXException("Unknown effect class " + effectClass.ToString() + ".");
        }
    }

    public struct EffectDescription
    {
        public Guid GuidEffectClass;
    }

    public enum EffectsReturnValue
    {
        LocatedInHardware = 1,
        LocatedInSoftware = 2,
    }

    // Parameter sets. Waveform: 0 triangle, 1 sine. Phase: 0..4 = -180, -90, 0, 90, 180 degrees.
    public struct EffectsChorus
    {
        public float WetDryMix;
        public float Depth;
        public float Feedback;
        public float Frequency;
        public int Waveform;
        public float Delay;
        public int Phase;
    }

    public struct EffectsCompressor
    {
        public float Gain;
        public float Attack;
        public float Release;
        public float Threshold;
        public float Ratio;
        public float Predelay;
    }

    public struct EffectsDistortion
    {
        public float Gain;
        public float Edge;
        public float PostEqCenterFrequency;
        public float PostEqBandwidth;
        public float PreLowpassCutoff;
    }

    public struct EffectsEcho
    {
        public float WetDryMix;
        public float Feedback;
        public float LeftDelay;
        public float RightDelay;
        public int PanDelay;
    }

    public struct EffectsFlanger
    {
        public float WetDryMix;
        public float Depth;
        public float Feedback;
        public float Frequency;
        public int Waveform;
        public float Delay;
        public int Phase;
    }

    // WaveShape: 0 triangle, 1 square.
    public struct EffectsGargle
    {
        public int RateHz;
        public int WaveShape;
    }

    public struct EffectsParamEq
    {
        public float Center;
        public float Bandwidth;
        public float Gain;
    }

    public struct EffectsWavesReverb
    {
        public float InGain;
        public float ReverbMix;
        public float ReverbTime;
        public float HighFrequencyRtRatio;
    }

    // Effect objects: each holds its parameter set, reached by value through AllParameters.
    public class ChorusEffect
    {
        public const float WetDryMixMin = 0f, WetDryMixMax = 100f;
        public const float DepthMin = 0f, DepthMax = 100f;
        public const float FeedbackMin = -99f, FeedbackMax = 99f;
        public const float FrequencyMin = 0f, FrequencyMax = 10f;
        public const float DelayMin = 0f, DelayMax = 20f;

        private EffectsChorus parameters = new EffectsChorus
        {
            WetDryMix = 50f, Depth = 10f, Feedback = 25f, Frequency = 1.1f, Waveform = 1, Delay = 16f, Phase = 3
        };
        /// <summary>
        /// Like every AllParameters setter in this stub, this one stores any values without
        /// checking them against the Min and Max constants above, unlike DirectSound, which rejects
        /// parameters outside its ranges with an invalid-parameter error.
        /// </summary>
        public EffectsChorus AllParameters { get { return parameters; } set { parameters = value; } }
    }

    public class CompressorEffect
    {
        public const float GainMin = -60f, GainMax = 60f;
        public const float AttackMin = 0.01f, AttackMax = 500f;
        public const float ReleaseMin = 50f, ReleaseMax = 3000f;
        public const float ThresholdMin = -60f, ThresholdMax = 0f;
        public const float RatioMin = 1f, RatioMax = 100f;
        public const float PreDelayMin = 0f, PreDelayMax = 4f;

        private EffectsCompressor parameters = new EffectsCompressor
        {
            Gain = 0f, Attack = 10f, Release = 200f, Threshold = -20f, Ratio = 3f, Predelay = 4f
        };
        public EffectsCompressor AllParameters { get { return parameters; } set { parameters = value; } }
    }

    public class DistortionEffect
    {
        public const float GainMin = -60f, GainMax = 0f;
        public const float EdgeMin = 0f, EdgeMax = 100f;
        public const float PostEqCenterFrequencyMin = 100f, PostEqCenterFrequencyMax = 8000f;
        public const float PostEqBandwidthMin = 100f, PostEqBandwidthMax = 8000f;
        public const float PreLowPassCutoffMin = 100f, PreLowPassCutoffMax = 8000f;

        private EffectsDistortion parameters = new EffectsDistortion
        {
            Gain = -18f, Edge = 15f, PostEqCenterFrequency = 2400f, PostEqBandwidth = 2400f, PreLowpassCutoff = 8000f
        };
        public EffectsDistortion AllParameters { get { return parameters; } set { parameters = value; } }
    }

    public class EchoEffect
    {
        public const float WetDryMixMin = 0f, WetDryMixMax = 100f;
        public const float FeedbackMin = 0f, FeedbackMax = 100f;
        public const float LeftDelayMin = 1f, LeftDelayMax = 2000f;
        public const float RightDelayMin = 1f, RightDelayMax = 2000f;

        private EffectsEcho parameters = new EffectsEcho
        {
            WetDryMix = 50f, Feedback = 50f, LeftDelay = 500f, RightDelay = 500f, PanDelay = 0
        };
        public EffectsEcho AllParameters { get { return parameters; } set { parameters = value; } }
    }

    public class FlangerEffect
    {
        public const float WetDryMixMin = 0f, WetDryMixMax = 100f;
        public const float DepthMin = 0f, DepthMax = 100f;
        public const float FeedbackMin = -99f, FeedbackMax = 99f;
        public const float FrequencyMin = 0f, FrequencyMax = 10f;
        public const float DelayMin = 0f, DelayMax = 4f;

        private EffectsFlanger parameters = new EffectsFlanger
        {
            WetDryMix = 50f, Depth = 100f, Feedback = -50f, Frequency = 0.25f, Waveform = 1, Delay = 2f, Phase = 2
        };
        public EffectsFlanger AllParameters { get { return parameters; } set { parameters = value; } }
    }

    public class GargleEffect
    {
        private EffectsGargle parameters = new EffectsGargle { RateHz = 20, WaveShape = 0 };
        public EffectsGargle AllParameters { get { return parameters; } set { parameters = value; } }
    }

    public class ParamEqEffect
    {
        public const float CenterMin = 80f, CenterMax = 16000f;
        public const float BandwidthMin = 1f, BandwidthMax = 36f;
        public const float GainMin = -15f, GainMax = 15f;

        private EffectsParamEq parameters = new EffectsParamEq { Center = 8000f, Bandwidth = 12f, Gain = 0f };
        public EffectsParamEq AllParameters { get { return parameters; } set { parameters = value; } }
    }

    public class WavesReverbEffect
    {
        public const float InGainMin = -96f, InGainMax = 0f;
        public const float ReverbMixMin = -96f, ReverbMixMax = 0f;
        public const float ReverbTimeMin = 0.001f, ReverbTimeMax = 3000f;
        public const float HighFrequencyRtRatioMin = 0.001f, HighFrequencyRtRatioMax = 0.999f;

        private EffectsWavesReverb parameters = new EffectsWavesReverb
        {
            InGain = 0f, ReverbMix = 0f, ReverbTime = 1000f, HighFrequencyRtRatio = 0.001f
        };
        public EffectsWavesReverb AllParameters { get { return parameters; } set { parameters = value; } }
    }
}
