/*
 * Drives the welcome page end to end under NUnit on a Windows Forms message loop. Each case writes
 * UpdateInfo.xml and the files named by the BT_RADIO, RUNNING_SERVICES and EXECUTION_STATE
 * environment variables. It then builds the page through Program.CreateWelcome, or runs
 * Program.Main, and pumps messages until the page's Shown handler has set Common.NextPage to
 * Close. A fixture-wide timer watches the open forms: it captures the page, records and closes any
 * other window such as a message box, and runs a pending action once the page is shown. That
 * action is how cases act inside the blocking Application.Run of Main.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AtherisCustomerFWU.Properties;
using CustomerFirmwareUpdater;
using NUnit.Framework;

namespace AtherisCustomerFWU.Tests
{
	/// <summary>
	/// The welcome page made as Program.Main makes it: UpdateInfo.xml beside the exe, a real
	/// DeviceInterface over the stand-in adapter (the files named by BT_RADIO, RUNNING_SERVICES
	/// and EXECUTION_STATE, which make test sets), and the page shown.
	/// </summary>
	[TestFixture]
	public class FormWelcomeTests
	{
		[TestFixtureSetUp]
		public void StartTimer()
		{
			// As Application.Run does, so that the workers finish on this thread.
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			// A Windows Forms timer ticks on this thread only while messages are pumped, by Pump's
			// DoEvents loop or by Application.Run inside RunMain. It is started once, so Tick runs
			// during every later case.
			this.timer.Interval = 50;
			this.timer.Tick += this.Tick;
			this.timer.Start();
		}

		[SetUp]
		public void LeaveDummyMode()
		{
			// Common.fordummy is static, so a case that turns dummy mode on would otherwise leak
			// it into the next case.
			Common.fordummy = false;
		}

		[TearDown]
		public void CloseForm()
		{
			// Null before the first Open.
			if (this.form != null)
			{
				this.form.Dispose();
			}
		}

		[Test]
		public void PageOpensWithProductTitle()
		{
			this.Open("Ixtelin Turret", "0083", "0083", "1 1 6", true);
			// The title is the product name upper-cased, followed by FIRMWARE UPDATER. The header
			// repeats it at its full 14.25-point size when it fits.
			Assert.AreEqual("IXTELIN TURRET FIRMWARE UPDATER", this.form.Text);
			Assert.AreEqual(this.form.Text, this.Find<Label>("labelHeader").Text);
			Assert.AreEqual(14.25f, this.Find<Label>("labelHeader").Font.Size);
			// 80000003 is ES_CONTINUOUS, ES_SYSTEM_REQUIRED and ES_DISPLAY_REQUIRED combined, so
			// an open page keeps both the PC and the display awake.
			Assert.AreEqual("80000003", FormWelcomeTests.Read("EXECUTION_STATE"));
			Common.fordummy = true;
			this.Open("Ixtelin Turret", "0083", "0083", "1 1 6", true);
			// In dummy mode, (DUMMY) is attached to the product name with no space, before the
			// suffix.
			Assert.AreEqual("IXTELIN TURRET(DUMMY) FIRMWARE UPDATER", this.form.Text);
		}

		[Test]
		public void BackgroundFollowsDockPID()
		{
			this.Open("Ixtelin Turret", "0249", "0083", "1 1 6", true);
			// Backgrounds are compared by their top-left pixel, not by reference.
			this.AssertBackground(Resources.protype);
			// An unlisted PID keeps the designer's image, or the blank one in dummy mode.
			this.Open("Ixtelin Turret", "1234", "0083", "1 1 6", true);
			this.AssertBackground(Resources.shrinkbasiliskxhyperspeed);
			Common.fordummy = true;
			this.Open("Ixtelin Turret", "1234", "0083", "1 1 6", true);
			this.AssertBackground(Resources.blank);
		}

		[Test]
		public void LongProductNameShrinksHeader()
		{
			this.Open("Ixtelin Turret Ultimate Wireless Gaming Mouse Special Edition", "0083", "0083", "1 1 6", true);
			Label header = this.Find<Label>("labelHeader");
			Assert.Less(header.Font.Size, 14.25f);
			// The header must fit beside the logo. The 150-pixel logo width scales with the form
			// width over 730, and 50 more pixels stay clear: a 730-wide form allows 730 - 150 - 50
			// = 530.
			Assert.LessOrEqual(header.Width, this.form.Width - Common.logowidth * (this.form.Width / 730f) - 50f);
		}

		[Test]
		public void OldWindowsDisablesNext()
		{
			this.Open("Ixtelin Turret", "009C", "0083", "1 1 6", false);
			// On Windows older than 8, Next is disabled and the four note controls are hidden even
			// with a ready adapter.
			Assert.AreEqual(ResourceStr.win8later1, this.Find<Label>("labelPleaseNote").Text);
			Assert.IsFalse(this.Find<MyButton>("buttonNext").Enabled);
			foreach (string name in new string[] { "linkLabelNote1", "labelNote2", "labelNote3", "labelNote4" })
			{
				Assert.IsFalse(this.Find<Control>(name).Visible, name);
			}
			this.Open("Ixtelin Turret", "0083", "0083", "1 1 6", false);
			Assert.AreEqual(ResourceStr.win8later, this.Find<Label>("labelPleaseNote").Text);
		}

		[Test]
		public void NoAdapterDisablesNext()
		{
			// The cases use three BT_RADIO values: adapter present, adapter on, LMP version. So 0
			// 0 0 means no adapter.
			this.Open("Ixtelin Turret", "0083", "0083", "0 0 0", true);
			Assert.AreEqual(ResourceStr.noBT, this.Find<Label>("labelPleaseNote").Text);
			Assert.AreEqual(ResourceStr.UsePCwithBTv4, this.Find<LinkLabel>("linkLabelNote1").Text);
			// A zero-length LinkArea leaves the sentence as plain text with nothing to click.
			Assert.AreEqual(0, this.Find<LinkLabel>("linkLabelNote1").LinkArea.Length);
			Assert.IsFalse(this.Find<MyButton>("buttonNext").Enabled);
		}

		[Test]
		public void AdapterOffLinksTheSettingsPhrase()
		{
			// With the adapter off (1 0 6), each dock PID has its own sentence, and only the
			// phrase that names the settings page is a link.
			this.AssertSettingsLink("0083", ResourceStr.enableBT1, ResourceStr.windowsettingstr);
			Assert.AreEqual(ResourceStr.enableBT, this.Find<Label>("labelPleaseNote").Text);
			this.AssertSettingsLink("009C", ResourceStr.enableBTconnectivity, ResourceStr.windowsettingstr);
			// For dock PID 009C the headline label is hidden instead of reworded.
			Assert.IsFalse(this.Find<Label>("labelPleaseNote").Visible);
			this.AssertSettingsLink("0F36", ResourceStr.enableBT2, ResourceStr.btsettinganddevicesstr);
		}

		[Test]
		public void AdapterReadyEnablesNext()
		{
			this.Open("Ixtelin Turret", "0083", "0083", "1 1 6", true);
			Assert.IsTrue(this.Find<MyButton>("buttonNext").Enabled);
			Assert.AreEqual(ResourceStr.welcomenote, this.Find<Label>("labelPleaseNote").Text);
			// A ready adapter enables Next, and the note is filled with the product name.
			Assert.AreEqual(string.Format(ResourceStr.ConnectAnotherMouse, "Ixtelin Turret"), this.Find<LinkLabel>("linkLabelNote1").Text);
			this.Open("Ixtelin Turret", "009C", "0083", "1 1 6", true);
			Assert.AreEqual(string.Format(ResourceStr.ConnectAnotherMouse, ""), this.Find<LinkLabel>("linkLabelNote1").Text);
			Assert.AreEqual(ResourceStr.connectadapter1, this.Find<Label>("labelNote4").Text);
			this.Open("Ixtelin Turret", "0F36", "0083", "1 1 6", true);
			Assert.AreEqual(ResourceStr.updateonedevice, this.Find<LinkLabel>("linkLabelNote1").Text);
			// Dock PID 0F36 asks to update one device and hides the fourth note.
			Assert.IsFalse(this.Find<Label>("labelNote4").Visible);
			// The mouse PID wins over the dock PID.
			this.Open("Ixtelin Turret", "009C", "0248", "1 1 6", true);
			// Mouse PID 0248 switches the note to shutdownrazerapps and the first welcome message
			// to guidemessageforkb, even with dock PID 009C.
			Assert.AreEqual(ResourceStr.shutdownrazerapps, this.Find<LinkLabel>("linkLabelNote1").Text);
			Assert.AreEqual(ResourceStr.guidemessageforkb, this.Find<Label>("labelWelcomeMSG1").Text);
		}

		[Test]
		public void SettingsLinkTurnsAdapterOn()
		{
			// Records where the shared log ends now, so the search below sees only this case's
			// lines. Substring treats that byte length as a char index, which holds only while the
			// log is plain ASCII.
			long logged = FormWelcomeTests.LogLength();
			this.Open("Ixtelin Turret", "0083", "0083", "1 0 6", true);
			// Clicking the link turns the adapter on, and the page's re-check finishes later on
			// this thread, so the case pumps until Next enables.
			this.ClickLink();
			this.Pump(() => this.Find<MyButton>("buttonNext").Enabled);
			Assert.AreEqual("1 1 6", FormWelcomeTests.Read("BT_RADIO"));
			Assert.AreEqual(ResourceStr.welcomenote, this.Find<Label>("labelPleaseNote").Text);
			Assert.IsTrue(this.Find<Label>("labelNote4").Visible);
			StringAssert.Contains("call havebt ,bton:True", File.ReadAllText(FormWelcomeTests.LogPath).Substring((int)logged));
		}

		[Test]
		public void SettingsLinkErrorsKeepNextDisabled()
		{
			// The adapter is unplugged while the panel is open, so it stays off.
			this.Open("Ixtelin Turret", "0083", "0083", "1 0 6", true);
			File.WriteAllText(Environment.GetEnvironmentVariable("BT_RADIO"), "0 0 6");
			// The message box shows enableBT only up to its first period.
			Assert.AreEqual(ResourceStr.enableBT.Split('.')[0], this.ClickLinkForMessage());
			Assert.IsFalse(this.Find<MyButton>("buttonNext").Enabled);
			// It comes on, but without Low Energy.
			this.Open("Ixtelin Turret", "0083", "0083", "1 0 5", true);
			// An adapter that comes on with LMP version 5 lacks Low Energy, so the page reports
			// UsePCwithBTv4 and keeps the enableBT1 sentence.
			Assert.AreEqual(ResourceStr.UsePCwithBTv4, this.ClickLinkForMessage());
			Assert.IsFalse(this.Find<MyButton>("buttonNext").Enabled);
			Assert.AreEqual(ResourceStr.enableBT1, this.Find<LinkLabel>("linkLabelNote1").Text);
		}

		[Test]
		public void NextStopsServicesAndAnne()
		{
			string services = Environment.GetEnvironmentVariable("RUNNING_SERVICES");
			// Next must remove every listed service except Other. Several names contain spaces,
			// which StopSvc quotes for net stop.
			File.WriteAllLines(services, new string[] { "RzActionSvc", "Ixtelin Chroma SDK Server", "Other", "Ixtelin Chroma SDK Service", "Ixtelin Game Manager Service", "Ixtelin Synapse Service" });
			string anne = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Anne");
			// A copy of sleep named Anne gives Common.CloseAnne a real 60-second process to kill.
			File.Copy("/bin/sleep", anne, true);
			Process process = Process.Start(anne, "60");
			long logged = FormWelcomeTests.LogLength();
			// Next closes the page, which ends Application.Run, and Main then logs the chosen
			// page: DongleUpdate for dock PID 0083, ConectAtherisMS for 0F36.
			this.RunMain("0083", () => this.Find<MyButton>("buttonNext").PerformClick());
			Assert.AreEqual(new string[] { "Other" }, File.ReadAllLines(services));
			Assert.IsTrue(process.HasExited);
			Assert.IsTrue(this.form.IsDisposed);
			this.RunMain("0F36", () => this.Find<MyButton>("buttonNext").PerformClick());
			string log = File.ReadAllText(FormWelcomeTests.LogPath).Substring((int)logged);
			StringAssert.Contains("NextPage DongleUpdate", log);
			StringAssert.Contains("NextPage ConectAtherisMS", log);
		}

		[Test]
		public void CancelRestoresSleepAndExits()
		{
			string state = null;
			this.RunMain("0083", delegate
			{
				// Read while the page is still open, before Cancel.
				state = FormWelcomeTests.Read("EXECUTION_STATE");
				this.Find<MyButton>("buttonCancel").PerformClick();
			});
			Assert.AreEqual("80000003", state);
			// After Cancel only ES_CONTINUOUS, 0x80000000, remains, so the PC may sleep again.
			Assert.AreEqual("80000000", FormWelcomeTests.Read("EXECUTION_STATE"));
			Assert.IsTrue(this.form.IsDisposed);
		}

		[Test]
		public void PressAndMoveDragsForm()
		{
			this.Open("Ixtelin Turret", "0083", "0083", "1 1 6", true);
			Point start = this.form.Location;
			// A left press at (10, 10) starts the drag. A move with no button is ignored. A move
			// to (25, 30) with the button held shifts the form by the offset from the press: (15,
			// 20).
			this.Raise("OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
			this.Raise("OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 50, 50, 0));
			Assert.AreEqual(start, this.form.Location);
			this.Raise("OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 25, 30, 0));
			Assert.AreEqual(new Point(start.X + 15, start.Y + 20), this.form.Location);
		}

		[Test]
		public void TabShowsFocusRectangles()
		{
			this.Open("Ixtelin Turret", "0083", "0083", "1 1 6", true);
			Assert.IsFalse(this.Find<MyButton>("buttonNext").ShowFocusRect);
			// Tab sent through ProcessCmdKey turns focus rectangles on for the link and both
			// buttons. They stay off until a key asks for them.
			typeof(FormWelcome).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this.form, new object[] { new Message(), Keys.Tab });
			Assert.IsTrue(this.Find<UILinkLabel>("linkLabelNote1").ShowFocusRect);
			Assert.IsTrue(this.Find<MyButton>("buttonCancel").ShowFocusRect);
			Assert.IsTrue(this.Find<MyButton>("buttonNext").ShowFocusRect);
		}

		private void Open(string product, string dockPID, string mousePID, string radio, bool ossupport)
		{
			// Disposes the previous page, so every Open starts with a new form.
			this.CloseForm();
			FormWelcomeTests.WriteUpdateInfo(product, dockPID, mousePID, radio);
			this.form = Program.CreateWelcome(ossupport);
			// Set to anything but Close, so the wait below ends only when the new page's Shown
			// handler runs.
			Common.NextPage = PageIndex.DongleUpdate;
			this.form.Show();
			// Shown sets NextPage to Close.
			this.Pump(() => Common.NextPage == PageIndex.Close);
		}

		/// <summary>
		/// Runs Program.Main on the page with the adapter ready; act runs once the page is shown.
		/// </summary>
		private void RunMain(string dockPID, Action act)
		{
			FormWelcomeTests.WriteUpdateInfo("Ixtelin Turret", dockPID, "0083", "1 1 6");
			Common.NextPage = PageIndex.DongleUpdate;
			this.act = act;
			// Runs Main through the assembly's entry point with no arguments, so dummy mode is
			// off. Application.Run blocks here until the page closes, while Tick runs act.
			typeof(FormWelcome).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
			// A null act proves the page reached Shown and act ran before the page closed.
			Assert.IsNull(this.act);
		}

		private void Tick(object sender, EventArgs e)
		{
			foreach (Form open in Application.OpenForms)
			{
				if (open is FormWelcome)
				{
					// Captures the page so cases can inspect the form that Main created itself.
					this.form = (FormWelcome)open;
				}
				else if (open != this.dialog)
				{
					// Each new dialog is recorded once and then closed. The return ends the loop,
					// because closing a form changes OpenForms while it is being enumerated.
					this.dialog = open;
					// Mono's message box keeps its text here.
					this.messages.Add((string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open));
					open.Close();
					return;
				}
			}
			// Act runs only once the page is shown. It is cleared before running, so a tick during
			// act cannot run it twice.
			if (this.act != null && Common.NextPage == PageIndex.Close)
			{
				Action run = this.act;
				this.act = null;
				run();
			}
		}

		private static void WriteUpdateInfo(string product, string dockPID, string mousePID, string radio)
		{
			// Values are inserted without XML escaping, so test product names must not contain
			// markup characters.
			File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateInfo.xml"), string.Format("<UpdateInfo><ProductName>{0}</ProductName><DockPID>{1}</DockPID><MousePID>{2}</MousePID></UpdateInfo>", product, dockPID, mousePID));
			File.WriteAllText(Environment.GetEnvironmentVariable("BT_RADIO"), radio);
		}

		private void AssertSettingsLink(string dockPID, string sentence, string phrase)
		{
			this.Open("Ixtelin Turret", dockPID, "0083", "1 0 6", true);
			LinkLabel link = this.Find<LinkLabel>("linkLabelNote1");
			Assert.AreEqual(sentence, link.Text);
			Assert.AreEqual(phrase, link.Text.Substring(link.LinkArea.Start, link.LinkArea.Length));
			Assert.IsFalse(this.Find<MyButton>("buttonNext").Enabled);
		}

		private void AssertBackground(Bitmap expected)
		{
			// Only the top-left pixel is compared, so two images that share a corner colour would
			// pass.
			Assert.AreEqual(expected.GetPixel(0, 0), ((Bitmap)this.form.BackgroundImage).GetPixel(0, 0));
		}

		private void ClickLink()
		{
			LinkLabel link = this.Find<LinkLabel>("linkLabelNote1");
			// OnLinkClicked is protected, so it is invoked through reflection. It raises
			// LinkClicked for the first link, as a real click would.
			typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
		}

		private string ClickLinkForMessage()
		{
			int count = this.messages.Count;
			this.ClickLink();
			// Waits until Tick has captured a new dialog's text, then returns it. The count taken
			// before the click indexes it, because messages only grows.
			this.Pump(() => this.messages.Count > count);
			return this.messages[count];
		}

		private void Raise(string method, MouseEventArgs e)
		{
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this.form, new object[] { e });
		}

		private T Find<T>(string name) where T : Control
		{
			// Searches nested containers too. A name with no match throws
			// IndexOutOfRangeException.
			return (T)this.form.Controls.Find(name, true)[0];
		}

		private static string Read(string variable)
		{
			// Trimmed so that a trailing newline in the file doesn't break comparisons.
			return File.ReadAllText(Environment.GetEnvironmentVariable(variable)).Trim();
		}

		private static long LogLength()
		{
			// Zero when the log doesn't exist yet, so the search covers the whole file.
			return File.Exists(FormWelcomeTests.LogPath) ? new FileInfo(FormWelcomeTests.LogPath).Length : 0;
		}

		private void Pump(Func<bool> done)
		{
			// Gives up after 20 seconds and fails with "timed out". The 10 ms sleep keeps the loop
			// from spinning.
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Assert.IsTrue(done(), "timed out");
		}

		private static readonly string LogPath = Path.Combine(Path.GetTempPath(), "AtherisCustomerFWU.log");

		private readonly List<string> messages = new List<string>();

		private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

		private FormWelcome form;

		/// <summary>
		/// The last dialog seen, so one still open on the next tick is not recorded twice.
		/// </summary>
		private Form dialog;

		/// <summary>
		/// Set by RunMain and cleared by Tick just before it runs.
		/// </summary>
		private Action act;
	}
}
