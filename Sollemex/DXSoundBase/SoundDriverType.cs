namespace Sollemex.DXSoundBase
{
	/// <summary>
	/// The driver that plays a SoundItem, following its Format: FORMAT_DX plays through DirectSound,
	/// FORMAT_MP through NAudio.
	/// </summary>
	public enum SoundDriverType
	{
		DirectX = 0,
		NAudio = 1
	}
}
