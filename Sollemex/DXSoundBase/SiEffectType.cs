namespace Sollemex.DXSoundBase
{
	/// <summary>
	/// DirectSound effect kinds. 0-7 follow the effect combo of EffectsEditor and index
	/// SoundDXManager.dSoundHelper; None lies outside that range.
	/// </summary>
	public enum SiEffectType
	{
		Chorus = 0,
		Compressor = 1,
		Distortion = 2,
		Echo = 3,
		Flanger = 4,
		Gargle = 5,
		WavesReverb = 6,
		ParamEq = 7,
		None = 8
	}
}
