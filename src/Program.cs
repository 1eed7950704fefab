using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[assembly: InternalsVisibleTo("AtherisCustomerFWU.Tests")]

namespace AtherisCustomerFWU
{
	internal static class Program
	{
		/// <summary>
		/// Reads UpdateInfo.xml beside the exe, checks Windows and the Bluetooth adapter, and shows
		/// the welcome page. The later pages are not part of this program, so the chosen one is
		/// only logged. The argument "dummy" runs the page in dummy mode.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Common.fordummy = Array.IndexOf(args, "dummy") >= 0;
			// Windows 8 is version 6.2.
			Application.Run(Program.CreateWelcome(Environment.OSVersion.Version >= new Version(6, 2)));
			Logger.getInstance().writeLog("NextPage " + Common.NextPage, 1);
		}

		/// <summary>
		/// Reads UpdateInfo.xml beside the exe and, on a supported Windows, the Bluetooth adapter,
		/// and makes the welcome page from them.
		/// </summary>
		internal static FormWelcome CreateWelcome(bool ossupport)
		{
			Common.updateInfo = new UpdateInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateInfo.xml"));
			DeviceInterface device = new DeviceInterface();
			bool havebt = false;
			bool bton = false;
			bool supportble = false;
			if (ossupport)
			{
				device.haveBT(ref havebt, ref bton, ref supportble);
			}
			return new FormWelcome(device, ossupport, havebt, bton, supportble);
		}
	}
}
