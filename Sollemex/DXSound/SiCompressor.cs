/*
 * Holds the six settings of a compressor effect in SiEffect's float fields FltValue1 to FltValue6
 * and copies them between this object and the compressor at a given effect index of a DirectSound
 * secondary buffer. Attack is the one setting with a guard in its setter. Because the read path
 * assigns through that same property, values coming from the buffer also pass the guard.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectSound;
using Sollemex.DXSoundBase;

namespace Sollemex.DXSound
{
	[Serializable]
	public class SiCompressor : SiEffect
	{
		public float Gain { get { return FltValue1; } set { FltValue1 = value; } }
		public float Attack
		{
			get { return FltValue2; }
			set
			{
				// An Attack of exactly 0 is stored as 0.01, so 0 never reaches FltValue2 through
				// this setter; a value such as 0.005 or a negative number is stored as given.
				float tmpVal = (float)value;
				if (tmpVal == 0.0f)
					tmpVal = 0.01f;
				FltValue2 = tmpVal;
			}
		}
		public float Release
		{
			get { return FltValue3; }
			set { FltValue3 = value; }
		}
		public float Threshold
		{
			get { return FltValue4; }
			set { FltValue4 = value; }
		}
		public float Ratio
		{
			get { return FltValue5; }
			set { FltValue5 = value; }
		}
		public float Predelay
		{
			get { return FltValue6; }
			set { FltValue6 = value; }
		}

		public SiCompressor() : base()
		{
			EffectType = SiEffectType.Compressor;
			string typeName = EffectType.ToString();
			// The name is the enum text followed by the manager's effect name index.
			Name = typeName + SoundDXManager.NextEffectNameIndex.ToString();
		}
		public override object Clone()
		{
			// MemberwiseClone copies all fields, so the clone carries the original's Name.
			SiCompressor clone = (SiCompressor)this.MemberwiseClone();
			return clone;
		}
		public void WriteSIEffectsToSecondaryBuffer(SecondaryBuffer dxSndBuff, int effectIdx)
		{
			// The cast throws InvalidCastException when the effect at effectIdx is not a
			// compressor.
			CompressorEffect effectDX = (CompressorEffect)dxSndBuff.GetEffects(effectIdx);
			// The parameters are fetched as one set, changed field by field, and assigned back as
			// one set through AllParameters.
			EffectsCompressor effectParams = (EffectsCompressor)effectDX.AllParameters;
			effectParams.Gain = Gain;
			effectParams.Attack = Attack;
			effectParams.Release = Release;
			effectParams.Threshold = Threshold;
			effectParams.Ratio = Ratio;
			effectParams.Predelay = Predelay;
			effectDX.AllParameters = effectParams;
		}
		public void ReadSIEffectsFromSecondaryBuffer(SecondaryBuffer dxSndBuff, int effectIdx)
		{
			CompressorEffect effectDX = (CompressorEffect)dxSndBuff.GetEffects(effectIdx);
			EffectsCompressor effectParams = (EffectsCompressor)effectDX.AllParameters;
			Gain = effectParams.Gain;
			// Goes through the Attack setter, so a 0 read from the buffer is kept here as 0.01.
			Attack = effectParams.Attack;
			Release = effectParams.Release;
			Threshold = effectParams.Threshold;
			Ratio = effectParams.Ratio;
			Predelay = effectParams.Predelay;
			effectDX.AllParameters = effectParams;
		}

		public override String ToString()
		{
			return Name;
		}
	}
}
