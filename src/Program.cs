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
			Common.updateInfo = new UpdateInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateInfo.xml"));
			DeviceInterface device = new DeviceInterface();
			// Windows 8 is version 6.2.
			bool ossupport = Environment.OSVersion.Version >= new Version(6, 2);
			bool havebt = false;
			bool bton = false;
			bool supportble = false;
			if (ossupport)
			{
				device.haveBT(ref havebt, ref bton, ref supportble);
			}
			Application.Run(new FormWelcome(device, ossupport, havebt, bton, supportble));
			Logger.getInstance().writeLog("NextPage " + Common.NextPage, 1);
		}
	}
}
