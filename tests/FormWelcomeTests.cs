using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace AtherisCustomerFWU.Tests
{
	/// <summary>
	/// The welcome page joined as Program.Main joins it: UpdateInfo.xml beside the exe, a real
	/// DeviceInterface over the stand-in adapter (the files named by BT_RADIO, RUNNING_SERVICES
	/// and EXECUTION_STATE, which make test sets), and the page shown.
	/// </summary>
	[TestFixture]
	public class FormWelcomeTests
	{
		[TearDown]
		public void CloseForm()
		{
			if (this.form != null)
			{
				this.form.Dispose();
			}
		}

		[Test]
		public void PageOpensWithProductTitle()
		{
			this.Open("Ixtelin Turret", "0083", "0083", "1 1 6", true);
			Assert.AreEqual("IXTELIN TURRET FIRMWARE UPDATER", this.form.Text);
			Assert.AreEqual(this.form.Text, this.Find<Label>("labelHeader").Text);
		}

		private void Open(string product, string dockPID, string mousePID, string radio, bool ossupport)
		{
			this.WriteUpdateInfo(product, dockPID, mousePID);
			File.WriteAllText(Environment.GetEnvironmentVariable("BT_RADIO"), radio);
			Common.updateInfo = new UpdateInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateInfo.xml"));
			DeviceInterface device = new DeviceInterface();
			bool havebt = false;
			bool bton = false;
			bool supportble = false;
			if (ossupport)
			{
				device.haveBT(ref havebt, ref bton, ref supportble);
			}
			this.form = new FormWelcome(device, ossupport, havebt, bton, supportble);
			Common.NextPage = PageIndex.DongleUpdate;
			this.form.Show();
			// Shown sets NextPage to Close.
			FormWelcomeTests.Pump(() => Common.NextPage == PageIndex.Close);
		}

		private void WriteUpdateInfo(string product, string dockPID, string mousePID)
		{
			File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateInfo.xml"), string.Format("<UpdateInfo><ProductName>{0}</ProductName><DockPID>{1}</DockPID><MousePID>{2}</MousePID></UpdateInfo>", product, dockPID, mousePID));
		}

		private T Find<T>(string name) where T : Control
		{
			return (T)this.form.Controls.Find(name, true)[0];
		}

		private static void Pump(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Assert.IsTrue(done(), "timed out");
		}

		private FormWelcome form;
	}
}
