namespace Sollemex.Utils
{
	/// <summary>Audio effect types; the values equal FxUtils.FX_*.</summary>
	public enum AudioProcFxEnum
	{
		Reverb = 0,
		VolumeWave = 1,
		Fuzz = 2,
		Echo = 3,
		PitchShift = 4,
		EQ3 = 5,
		Distortion = 6,
		ADSR = 7
	}
}
