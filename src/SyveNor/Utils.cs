/*
 * Collects the operating system details that go into the error report, and sets the program's icon
 * on a form.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SyveNor
{
	public static class Utils
	{
		/// <summary>
		/// The operating system details that the error report carries.
		/// </summary>
		public class OSINFO
		{
			public string DescriptiveVersion;
			public bool IsWow64;
			public int IntPtrSize;
			public Architecture Architecture;
			public string AddtlInfo;
		}

		public static OSINFO GetOperationgSystemInfo()
		{
			OSINFO info = new OSINFO();
			info.DescriptiveVersion = RuntimeInformation.OSDescription;
			// True only for a 32-bit process running on a 64-bit system.
			info.IsWow64 = Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess;
			info.IntPtrSize = IntPtr.Size;
			info.Architecture = RuntimeInformation.OSArchitecture;
			// Gives text such as "8 processor(s), X64 process".
			info.AddtlInfo = Environment.ProcessorCount + " processor(s), " + RuntimeInformation.ProcessArchitecture + " process";
			return info;
		}

		/// <summary>
		/// Gives the form the program's icon.
		/// </summary>
		public static void SetIcon(Form form)
		{
			// Takes the icon from the running executable file, so a form shows whatever icon that
			// file carries.
			form.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
		}
	}
}
