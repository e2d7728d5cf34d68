/*
 * Keeps a gargle effect's two integer settings, RateHz in IntValue1 and WaveShape in Waveform1. It
 * copies them between this object and the gargle effect at a given effect index of a DirectSound
 * secondary buffer.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectSound;
using Sollemex.DXSoundBase;

namespace Sollemex.DXSound
{
	[Serializable]
	public class SiGargle : SiEffect
	{
		public int RateHz { get { return IntValue1; } set { IntValue1 = value; } }
		/// <summary>
		/// WaveShape reuses the Waveform1 field that chorus and flanger use for their waveform.
		/// </summary>
		public int WaveShape { get { return Waveform1; } set { Waveform1 = value; } }

		public SiGargle()
			: base()
		{
			EffectType = SiEffectType.Gargle;
			string typeName = EffectType.ToString();
			// The name is the enum text followed by the manager's effect name index.
			Name = typeName + SoundDXManager.NextEffectNameIndex.ToString();
		}
		public override object Clone()
		{
			SiGargle clone = (SiGargle)this.MemberwiseClone();
			return clone;
		}
		public void WriteSIEffectsToSecondaryBuffer(SecondaryBuffer dxSndBuff, int effectIdx)
		{
			// The cast throws InvalidCastException when the effect at effectIdx is not a gargle.
			GargleEffect effectDX = (GargleEffect)dxSndBuff.GetEffects(effectIdx);
			EffectsGargle effectParams = (EffectsGargle)effectDX.AllParameters;
			effectParams.RateHz = RateHz;
			effectParams.WaveShape = WaveShape;
			effectDX.AllParameters = effectParams;
		}
		public void ReadSIEffectsFromSecondaryBuffer(SecondaryBuffer dxSndBuff, int effectIdx)
		{
			GargleEffect effectDX = (GargleEffect)dxSndBuff.GetEffects(effectIdx);
			EffectsGargle effectParams = (EffectsGargle)effectDX.AllParameters;
			RateHz = effectParams.RateHz;
			WaveShape = effectParams.WaveShape;
			effectDX.AllParameters = effectParams;
		}
		public override String ToString()
		{
			return Name;
		}
	}
}
