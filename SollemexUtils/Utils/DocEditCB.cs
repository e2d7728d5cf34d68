namespace Sollemex.Utils
{
	/// <summary>Shared state of a document editor: open count, closed and modified flags.</summary>
	public class DocEditCB
	{
		public bool DocEditorWasClosed = false;
		public int DocOpenCount = 0;
		public bool IsModified = false;
	}
}
