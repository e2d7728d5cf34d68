/*
 * Keeps the five settings of a distortion effect in SiEffect's float fields FltValue1 to FltValue5
 * and moves them between this object and the distortion at a given effect index of a DirectSound
 * secondary buffer. Write copies this object's values out and Read copies the buffer's values in.
 * Both directions fetch the parameter set through AllParameters and assign it back.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectSound;
using Sollemex.DXSoundBase;

namespace Sollemex.DXSound
{
	[Serializable]
	public class SiDistortion : SiEffect
	{
		/// <summary>
		/// Gain, Edge, the post-EQ centre and bandwidth, and the pre-lowpass cutoff map in that
		/// order to FltValue1 to FltValue5, with no range check in any setter.
		/// </summary>
		public float Gain { get { return FltValue1; } set { FltValue1 = value; } }
		public float Edge { get { return FltValue2; } set { FltValue2 = value; } }
		public float PostEqCenterFrequency { get { return FltValue3; } set { FltValue3 = value; } }
		public float PostEqBandwidth { get { return FltValue4; } set { FltValue4 = value; } }
		public float PreLowpassCutoff { get { return FltValue5; } set { FltValue5 = value; } }

		public SiDistortion() : base()
		{
			EffectType = SiEffectType.Distortion;
			string typeName = EffectType.ToString();
			// The name is the enum text followed by the manager's effect name index.
			Name = typeName + SoundDXManager.NextEffectNameIndex.ToString();
		}
		public override object Clone()
		{
			// MemberwiseClone copies every field, so the clone keeps the original's Name.
			SiDistortion clone = (SiDistortion)this.MemberwiseClone();
			return clone;
		}
		public void WriteSIEffectsToSecondaryBuffer(SecondaryBuffer dxSndBuff, int effectIdx)
		{
			// The cast throws InvalidCastException if the effect at effectIdx is not a distortion.
			DistortionEffect effectDX = (DistortionEffect)dxSndBuff.GetEffects(effectIdx);
			EffectsDistortion effectParams = (EffectsDistortion)effectDX.AllParameters;
			effectParams.Gain = Gain;
			effectParams.Edge = Edge;
			effectParams.PostEqCenterFrequency = PostEqCenterFrequency;
			effectParams.PostEqBandwidth = PostEqBandwidth;
			effectParams.PreLowpassCutoff = PreLowpassCutoff;
			effectDX.AllParameters = effectParams;
		}
		public void ReadSIEffectsFromSecondaryBuffer(SecondaryBuffer dxSndBuff, int effectIdx)
		{
			DistortionEffect effectDX = (DistortionEffect)dxSndBuff.GetEffects(effectIdx);
			EffectsDistortion effectParams = (EffectsDistortion)effectDX.AllParameters;
			// Every distortion setting of this object is overwritten with the buffer's value.
			Gain = effectParams.Gain;
			Edge = effectParams.Edge;
			PostEqCenterFrequency = effectParams.PostEqCenterFrequency;
			PostEqBandwidth = effectParams.PostEqBandwidth;
			PreLowpassCutoff = effectParams.PreLowpassCutoff;
			effectDX.AllParameters = effectParams;
		}

		public override String ToString()
		{
			return Name;
		}
	}

}
