namespace SyveNor
{
	/// <summary>
	/// One entry of a compound document's directory stream.
	/// </summary>
	public class DirectoryEntry
	{
	}
}
