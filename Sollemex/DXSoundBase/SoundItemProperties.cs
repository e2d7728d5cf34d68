namespace Sollemex.DXSoundBase
{
	/// <summary>
	/// Master volume and pan that SoundBufferThread applies to every item while
	/// SoundDXManager.ApplyVolumeAsMasterControl / ApplyPanAsMasterControl are set.
	/// </summary>
	public static class SoundItemProperties
	{
		public static int volume = SoundDXManager.VolumeHighEnd;
		public static int pan = 0;
	}
}
