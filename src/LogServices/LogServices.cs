using System;
using System.IO;

namespace LogServices
{
	public enum eloglevel
	{
		trace
	}

	/// <summary>
	/// Appends the program's log lines to one file in the user's local application data folder.
	/// </summary>
	public static class Log
	{
		public static readonly string LogPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SyveNor.log");

		public static void LogThis(string text, eloglevel level)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(LogPath));
			File.AppendAllText(LogPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + level + " " + text + Environment.NewLine);
		}
	}
}
