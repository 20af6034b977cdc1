namespace Common_Globalization
{
	/// <summary>
	/// Gives the texts of the user interface in the current UI culture. No translations ship,
	/// so every text stays as it is given.
	/// </summary>
	public class CommonGlobalization
	{
		public static readonly CommonGlobalization Instance = new CommonGlobalization();

		public string Translate(string text)
		{
			return text;
		}
	}
}
