namespace Sollemex.DXSound
{
	/// <summary>
	/// The sound item field SoundList.FindInSoundList searches.
	/// </summary>
	public enum SoundListFindType
	{
		Name = 0,
		Description = 1,
		Filename = 2
	}
}
