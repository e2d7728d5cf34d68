namespace Sollemex.Utils
{
	/// <summary>An object with a unique Id2 and a Name.</summary>
	public interface IIdentify
	{
		int Id2 { get; set; }
		string Name { get; set; }
	}

	/// <summary>An object listed by its Text.</summary>
	public interface ITextString
	{
		string Text { get; set; }
	}

	public interface ITextStringSS
	{
		string Text { get; set; }
	}
}
