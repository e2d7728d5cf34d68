namespace Sollemex.DXSound
{
	/// <summary>
	/// Kinds of sound list entries, equal to SoundItem.TYPE_SOUNDITEM (0) and TYPE_RUNSCRIPT (1).
	/// </summary>
	public enum SndListItemType
	{
		SoundItem = 0,
		AutoScript = 1
	}
}
