/*
 * Keeps the settings of one chorus effect in the generic value fields inherited from SiEffect and
 * copies them between this object and a DirectSound secondary buffer. Write pushes this object's
 * values into the chorus at a given effect index of the buffer, and Read pulls that chorus's
 * current values back into this object.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectSound;
using Sollemex.DXSoundBase;

namespace Sollemex.DXSound
{
	[Serializable]
	public class SiChorus : SiEffect
	{
		/// <summary>
		/// Phase and Waveform go to the integer fields Phase1 and Waveform1, and the five float
		/// settings go to FltValue1 to FltValue5; none of the setters checks a range.
		/// </summary>
		public int Phase { get { return Phase1; } set { Phase1 = value; } }
		public int Waveform { get { return Waveform1; } set { Waveform1 = value; } }
		public float WetDryMix { get { return FltValue1; } set { FltValue1 = value; } }
		public float Depth { get { return FltValue2; } set { FltValue2 = value; } }
		public float Feedback { get { return FltValue3; } set { FltValue3 = value; } }
		public float Frequency { get { return FltValue4; } set { FltValue4 = value; } }
		public float Delay { get { return FltValue5; } set { FltValue5 = value; } }

		public SiChorus() : base()
		{
			EffectType = SiEffectType.Chorus;
			string typeName = EffectType.ToString();
			// The name is the enum text followed by the manager's effect name index, so a chorus
			// gets "Chorus" plus that index's digits.
			Name = typeName + SoundDXManager.NextEffectNameIndex.ToString();
		}
		public override object Clone()
		{
			// MemberwiseClone copies every field, Name included, so the copy shows the same name
			// as the original.
			SiChorus clone = (SiChorus)this.MemberwiseClone();
			return clone;
		}
		public void WriteSIEffectsToSecondaryBuffer(SecondaryBuffer dxSndBuff, int effectIdx)
		{
			// The cast throws InvalidCastException if the effect at effectIdx is not a chorus, so
			// the index must point at a chorus in the buffer's effect list.
			ChorusEffect effectDX = (ChorusEffect)dxSndBuff.GetEffects(effectIdx);
			// All seven settings are written into the fetched parameter set, which then goes back
			// to the effect in one assignment to AllParameters.
			EffectsChorus effectParams = (EffectsChorus)effectDX.AllParameters;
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
			// Uses the same lookup and cast as the write path; the buffer's values then overwrite
			// every chorus setting of this object.
			ChorusEffect effectDX = (ChorusEffect)dxSndBuff.GetEffects(effectIdx);
			EffectsChorus effectParams = (EffectsChorus)effectDX.AllParameters;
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
