/*
 * Holds the three settings of a parametric equaliser effect in SiEffect's float fields and copies
 * them between this object and the equaliser at a given effect index of a DirectSound secondary
 * buffer. Both directions fetch the effect, cast it, and work on its AllParameters set.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectSound;
using Sollemex.DXSoundBase;

namespace Sollemex.DXSound
{
	[Serializable]
	public class SiParamEq : SiEffect
	{
		/// <summary>
		/// Center, Bandwidth and Gain map in that order to FltValue1 to FltValue3, with no range
		/// check in the setters.
		/// </summary>
		public float Center { get { return FltValue1; } set { FltValue1 = value; } }
		public float Bandwidth { get { return FltValue2; } set { FltValue2 = value; } }
		public float Gain { get { return FltValue3; } set { FltValue3 = value; } }

		public SiParamEq()
			: base()
		{
			EffectType = SiEffectType.ParamEq;
			string typeName = EffectType.ToString();
			// The name is the enum text followed by the manager's effect name index.
			Name = typeName + SoundDXManager.NextEffectNameIndex.ToString();
		}
		public override object Clone()
		{
			// MemberwiseClone copies every field, so the clone keeps the same Name.
			SiParamEq clone = (SiParamEq)this.MemberwiseClone();
			return clone;
		}
		public void WriteSIEffectsToSecondaryBuffer(SecondaryBuffer dxSndBuff, int effectIdx)
		{
			// The cast throws InvalidCastException if the effect at effectIdx is not a parametric
			// equaliser.
			ParamEqEffect effectDX = (ParamEqEffect)dxSndBuff.GetEffects(effectIdx);
			EffectsParamEq effectParams = (EffectsParamEq)effectDX.AllParameters;
			effectParams.Center = Center;
			effectParams.Bandwidth = Bandwidth;
			effectParams.Gain = Gain;
			effectDX.AllParameters = effectParams;
		}
		public void ReadSIEffectsFromSecondaryBuffer(SecondaryBuffer dxSndBuff, int effectIdx)
		{
			ParamEqEffect effectDX = (ParamEqEffect)dxSndBuff.GetEffects(effectIdx);
			EffectsParamEq effectParams = (EffectsParamEq)effectDX.AllParameters;
			Center = effectParams.Center;
			Bandwidth = effectParams.Bandwidth;
			Gain = effectParams.Gain;
			effectDX.AllParameters = effectParams;
		}
		public override String ToString()
		{
			return Name;
		}
	}
}
