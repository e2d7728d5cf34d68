/*
 * Keeps a flanger effect's settings in SiEffect's fields, using the same mapping as SiChorus:
 * Phase1, Waveform1 and FltValue1 to FltValue5. It copies them between this object and the flanger
 * at a given effect index of a DirectSound secondary buffer. Write fills the fetched parameter set
 * from this object and assigns it back, and Read fills this object from the buffer's set.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectSound;
using Sollemex.DXSoundBase;

namespace Sollemex.DXSound
{
	[Serializable]
	public class SiFlanger : SiEffect
	{
		/// <summary>
		/// The two integer settings go to Phase1 and Waveform1 and the five floats to FltValue1 to
		/// FltValue5, with no range check in any setter.
		/// </summary>
		public int Phase { get { return Phase1; } set { Phase1 = value; } }
		public int Waveform { get { return Waveform1; } set { Waveform1 = value; } }
		public float WetDryMix { get { return FltValue1; } set { FltValue1 = value; } }
		public float Depth { get { return FltValue2; } set { FltValue2 = value; } }
		public float Feedback { get { return FltValue3; } set { FltValue3 = value; } }
		public float Frequency { get { return FltValue4; } set { FltValue4 = value; } }
		public float Delay { get { return FltValue5; } set { FltValue5 = value; } }

		public SiFlanger()
			: base()
		{
			EffectType = SiEffectType.Flanger;
			string typeName = EffectType.ToString();
			// The name is the enum text followed by the manager's effect name index.
			Name = typeName + SoundDXManager.NextEffectNameIndex.ToString();
		}
		public override object Clone()
		{
			// MemberwiseClone copies every field, Name included, so the clone is listed under the
			// same name.
			SiFlanger clone = (SiFlanger)this.MemberwiseClone();
			return clone;
		}
		public void WriteSIEffectsToSecondaryBuffer(SecondaryBuffer dxSndBuff, int effectIdx)
		{
			// The cast throws InvalidCastException if the effect at effectIdx is not a flanger.
			FlangerEffect effectDX = (FlangerEffect)dxSndBuff.GetEffects(effectIdx);
			EffectsFlanger effectParams = (EffectsFlanger)effectDX.AllParameters;
			effectParams.Feedback = Feedback;
			effectParams.Depth = Depth;
			effectParams.Delay = Delay;
			effectParams.WetDryMix = WetDryMix;
			effectParams.Frequency = Frequency;
			effectParams.Phase = Phase;
			effectParams.Waveform = Waveform;
			effectDX.AllParameters = effectParams;
		}
		public void ReadSIEffectsFromSecondaryBuffer(SecondaryBuffer dxSndBuff, int effectIdx)
		{
			FlangerEffect effectDX = (FlangerEffect)dxSndBuff.GetEffects(effectIdx);
			EffectsFlanger effectParams = (EffectsFlanger)effectDX.AllParameters;
			// The buffer's values overwrite all seven flanger settings of this object.
			Feedback = effectParams.Feedback;
			Delay = effectParams.Delay;
			Depth = effectParams.Depth;
			WetDryMix = effectParams.WetDryMix;
			Frequency = effectParams.Frequency;
			Phase = effectParams.Phase;
			Waveform = effectParams.Waveform;
			effectDX.AllParameters = effectParams;
		}
		public override String ToString()
		{
			return Name;
		}
	}

}
