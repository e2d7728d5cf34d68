/*
 * Stores an echo effect's settings, with the integer PanDelay in IntValue1 and four floats in
 * FltValue1 to FltValue4. It copies them to or from the echo effect at a given effect index of a
 * DirectSound secondary buffer. Either direction fetches the effect, casts it, and works on its
 * AllParameters set.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectSound;
using Sollemex.DXSoundBase;

namespace Sollemex.DXSound
{
	[Serializable]
	public class SiEcho : SiEffect
	{
		/// <summary>
		/// PanDelay is the only integer setting, so it goes to IntValue1 rather than to a float
		/// field.
		/// </summary>
		public int PanDelay { get { return IntValue1; } set { IntValue1 = value; } }
		public float WetDryMix { get { return FltValue1; } set { FltValue1 = value; } }
		public float Feedback { get { return FltValue2; } set { FltValue2 = value; } }
		public float LeftDelay { get { return FltValue3; } set { FltValue3 = value; } }
		public float RightDelay { get { return FltValue4; } set { FltValue4 = value; } }

		public SiEcho() : base()
		{
			EffectType = SiEffectType.Echo;
			string typeName = EffectType.ToString();
			// The name is the enum text followed by the manager's effect name index.
			Name = typeName + SoundDXManager.NextEffectNameIndex.ToString();
		}
		public override object Clone()
		{
			// MemberwiseClone copies every field, so the clone carries the same Name.
			SiEcho clone = (SiEcho)this.MemberwiseClone();
			return clone;
		}
		public void WriteSIEffectsToSecondaryBuffer(SecondaryBuffer dxSndBuff, int effectIdx)
		{
			// The cast throws InvalidCastException when the effect at effectIdx is not an echo.
			EchoEffect effectDX = (EchoEffect)dxSndBuff.GetEffects(effectIdx);
			EffectsEcho effectParams = (EffectsEcho)effectDX.AllParameters;
			effectParams.Feedback = Feedback;
			effectParams.LeftDelay = LeftDelay;
			effectParams.RightDelay = RightDelay;
			effectParams.WetDryMix = WetDryMix;
			effectParams.PanDelay = PanDelay;
			effectDX.AllParameters = effectParams;
		}
		public void ReadSIEffectsFromSecondaryBuffer(SecondaryBuffer dxSndBuff, int effectIdx)
		{
			EchoEffect effectDX = (EchoEffect)dxSndBuff.GetEffects(effectIdx);
			EffectsEcho effectParams = (EffectsEcho)effectDX.AllParameters;
			Feedback = effectParams.Feedback;
			LeftDelay = effectParams.LeftDelay;
			RightDelay = effectParams.RightDelay;
			WetDryMix = effectParams.WetDryMix;
			PanDelay = effectParams.PanDelay;
			effectDX.AllParameters = effectParams;
		}
		public override String ToString()
		{
			return Name;
		}
	}
}
