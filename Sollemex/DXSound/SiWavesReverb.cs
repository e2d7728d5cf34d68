/*
 * Keeps the four settings of a Waves reverb effect in SiEffect's float fields FltValue1 to
 * FltValue4. It copies them between this object and the reverb at a given effect index of a
 * DirectSound secondary buffer. Write fills the fetched parameter set from this object and assigns
 * it back, and Read fills this object from that set.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectSound;
using Sollemex.DXSoundBase;

namespace Sollemex.DXSound
{
	[Serializable]
	public class SiWavesReverb : SiEffect
	{
		/// <summary>
		/// InGain, ReverbMix, ReverbTime and HighFrequencyRtRatio map in that order to FltValue1 to
		/// FltValue4, and no setter checks a range.
		/// </summary>
		public float InGain { get { return FltValue1; } set { FltValue1 = value; } }
		public float ReverbMix { get { return FltValue2; } set { FltValue2 = value; } }
		public float ReverbTime { get { return FltValue3; } set { FltValue3 = value; } }
		public float HighFrequencyRtRatio { get { return FltValue4; } set { FltValue4 = value; } }

		public SiWavesReverb() : base()
		{
			EffectType = SiEffectType.WavesReverb;
			string typeName = EffectType.ToString();
			// The name is the enum text followed by the manager's effect name index.
			Name = typeName + SoundDXManager.NextEffectNameIndex.ToString();
		}
		public override object Clone()
		{
			// MemberwiseClone copies every field, so the clone carries the original's Name.
			SiWavesReverb clone = (SiWavesReverb)this.MemberwiseClone();
			return clone;
		}
		public void WriteSIEffectsToSecondaryBuffer(SecondaryBuffer dxSndBuff, int effectIdx)
		{
			// The cast throws InvalidCastException when the effect at effectIdx is not a Waves
			// reverb.
			WavesReverbEffect effectDX = (WavesReverbEffect)dxSndBuff.GetEffects(effectIdx);
			EffectsWavesReverb effectParams = (EffectsWavesReverb)effectDX.AllParameters;
			effectParams.InGain = InGain;
			effectParams.ReverbMix = ReverbMix;
			effectParams.ReverbTime = ReverbTime;
			effectParams.HighFrequencyRtRatio = HighFrequencyRtRatio;
			effectDX.AllParameters = effectParams;
		}
		public void ReadSIEffectsFromSecondaryBuffer(SecondaryBuffer dxSndBuff, int effectIdx)
		{
			WavesReverbEffect effectDX = (WavesReverbEffect)dxSndBuff.GetEffects(effectIdx);
			EffectsWavesReverb effectParams = (EffectsWavesReverb)effectDX.AllParameters;
			InGain = effectParams.InGain;
			ReverbMix = effectParams.ReverbMix;
			ReverbTime = effectParams.ReverbTime;
			HighFrequencyRtRatio = effectParams.HighFrequencyRtRatio;
			effectDX.AllParameters = effectParams;
		}
		public override String ToString()
		{
			return Name;
		}
	}
}
