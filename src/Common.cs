using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;

namespace AtherisCustomerFWU
{
	/// <summary>
	/// State and helpers shared by the updater's pages.
	/// </summary>
	public static class Common
	{
		[DllImport("kernel32.dll")]
		private static extern uint SetThreadExecutionState(uint esFlags);

		/// <summary>
		/// Keeps the PC, and the display when asked, awake until ResotreSleep.
		/// </summary>
		public static void PreventSleep(bool includeDisplay)
		{
			Common.SetThreadExecutionState(ES_CONTINUOUS | ES_SYSTEM_REQUIRED | (includeDisplay ? ES_DISPLAY_REQUIRED : 0u));
		}

		public static void ResotreSleep()
		{
			Common.SetThreadExecutionState(ES_CONTINUOUS);
		}

		/// <summary>
		/// Ends every running process named Anne and waits for each to exit.
		/// </summary>
		public static void CloseAnne()
		{
			foreach (Process process in Process.GetProcessesByName("Anne"))
			{
				process.Kill();
				process.WaitForExit();
			}
		}

		private const uint ES_CONTINUOUS = 0x80000000;

		private const uint ES_SYSTEM_REQUIRED = 0x1;

		private const uint ES_DISPLAY_REQUIRED = 0x2;

		public static bool fordummy;

		public static UpdateInfo updateInfo;

		public static Color greendarktheme = Color.FromArgb(68, 214, 44);

		public static Color btnfontcolor = Color.White;

		public static PageIndex NextPage;

		public static int logowidth = 150;

		public static int wspacebutton = 18;

		public static int hspacebtnbottom = 13;
	}
}
