namespace Sollemex.DXSound
{
	/// <summary>
	/// Kinds of sound list entries: a script entry equals SoundItem.TYPE_RUNSCRIPT (1).
	/// </summary>
	public enum SndListItemType
	{
		AutoScript = 1
	}
}
