/*
 * Runs the opening page of a firmware updater wizard. The page picks its title, background and
 * guidance text from the product IDs in Common.updateInfo, and enables Next only when the OS is
 * supported and Bluetooth is present and on. Form1_Load and the Bluetooth recheck both use the
 * same cascade: HaveNoBt, then NotBTOn, then BTWasReady. The link opens the Windows Bluetooth
 * panel, and one background worker waits for it to close before the device is probed again. Next
 * stops services on a second worker, then leaves the chosen page in Common.NextPage and closes the
 * form.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using AtherisCustomerFWU.Properties;

namespace AtherisCustomerFWU
{
	public class FormWelcome : Form
	{
		/// <summary>
		/// The Bluetooth flags and the shared static device are stored only when ossupport is true.
		/// Otherwise the flags stay false and device keeps whatever an earlier instance set.
		/// Form1_Load returns before reading the flags in that case.
		/// </summary>
		public FormWelcome(DeviceInterface device, bool ossupport, bool havebt, bool bton, bool supportble)
		{
			this.ossupport = ossupport;
			if (ossupport)
			{
				this.havebt = havebt;
				this.bton = bton;
				this.supportble = supportble;
				FormWelcome.device = device;
			}
			this.InitializeComponent();
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			this.DoubleBuffered = true;
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			// Sleep stays blocked until buttonCancel_Click calls Common.ResotreSleep.
			Common.PreventSleep(true);
			if (Common.fordummy)
			{
				// The blank background only survives if the dock PID matches none of the switch
				// cases below, because each matched case replaces BackgroundImage.
				this.BackgroundImage = Resources.blank;
				this.labelHeader.Text = string.Format(ResourceStr.Title.ToUpper(), Common.updateInfo.GetProductName().ToUpper() + "(DUMMY)");
			}
			else
			{
				this.labelHeader.Text = string.Format(ResourceStr.Title.ToUpper(), Common.updateInfo.GetProductName().ToUpper());
			}
			base.Text = this.labelHeader.Text;
			this.labelWelcomeMSG1.ForeColor = Color.White;
			this.labelHeader.ForeColor = Common.greendarktheme;
			this.labelWelcomeMSG1.Text = ResourceStr.guidemessageformouse;
			this.buttonCancel.Text = ResourceStr.cancel;
			this.buttonNext.Text = ResourceStr.next;
			this.buttonCancel.ForeColor = Common.btnfontcolor;
			this.buttonNext.ForeColor = Common.btnfontcolor;
			// Unmatched PIDs keep the designer background and the mouse guide text. Some matched
			// PIDs switch to the device guide text, and "00B9" changes only the text.
			string dockPID = Common.updateInfo.GetDockPID();
			switch (dockPID)
			{
			case "0249":
				this.BackgroundImage = Resources.protype;
				break;
			case "0062":
				this.BackgroundImage = Resources.atheris;
				break;
			case "0083":
				this.BackgroundImage = Resources.shrinkbasiliskxhyperspeed;
				break;
			case "0094":
				this.BackgroundImage = Resources.shrinkorochiV2;
				break;
			case "0F2C":
				this.BackgroundImage = Resources.rzr_chromaARGBWireless;
				break;
			case "009C":
				this.BackgroundImage = Resources.dav2xhyper;
				this.labelWelcomeMSG1.Text = ResourceStr.guidemessagefordevice;
				break;
			case "0F36":
				this.BackgroundImage = Resources.rzr_chromapillow;
				this.labelWelcomeMSG1.Text = ResourceStr.guidemessagefordevice;
				break;
			case "00B4":
				this.BackgroundImage = Resources.NagaV2Hyperspeed;
				this.labelWelcomeMSG1.Text = ResourceStr.guidemessagefordevice;
				break;
			case "00B9":
				this.labelWelcomeMSG1.Text = ResourceStr.guidemessagefordevice;
				break;
			}
			// For this one dock PID, the welcome text and all note rows move 22 px down together
			// so they keep their spacing. This runs before the OS check, so the shift applies in
			// every state.
			if (Common.updateInfo.GetDockPID() == "0062")
			{
				this.labelWelcomeMSG1.Location = new Point(this.labelWelcomeMSG1.Location.X, this.labelWelcomeMSG1.Location.Y + 22);
				this.labelNote2.Location = new Point(this.labelNote2.Location.X, this.labelNote2.Location.Y + 22);
				this.labelNote3.Location = new Point(this.labelNote3.Location.X, this.labelNote3.Location.Y + 22);
				this.labelNote4.Location = new Point(this.labelNote4.Location.X, this.labelNote4.Location.Y + 22);
				this.labelPleaseNote.Location = new Point(this.labelPleaseNote.Location.X, this.labelPleaseNote.Location.Y + 22);
				this.linkLabelNote1.Location = new Point(this.linkLabelNote1.Location.X, this.linkLabelNote1.Location.Y + 22);
			}
			// An unsupported OS ends the page here: Next stays disabled and only the warning is
			// shown. The Bluetooth flags are never consulted.
			if (!this.ossupport)
			{
				if (dockPID == "009C" || dockPID == "00B4" || dockPID == "00B9")
				{
					this.labelPleaseNote.Text = ResourceStr.win8later1;
				}
				else
				{
					this.labelPleaseNote.Text = ResourceStr.win8later;
				}
				this.labelPleaseNote.ForeColor = Color.Red;
				this.buttonNext.Enabled = false;
				this.buttonNext.BackgroundImage = Resources.button_update_disabled;
				this.linkLabelNote1.Visible = false;
				this.labelNote2.Visible = false;
				this.labelNote3.Visible = false;
				this.labelNote4.Visible = false;
				return;
			}
			// The order matters: missing hardware is reported before a radio that is off, and only
			// both passing reaches BTWasReady. The same order is repeated after the Bluetooth
			// panel closes.
			if (!this.havebt)
			{
				this.HaveNoBt();
				return;
			}
			if (!this.bton)
			{
				this.NotBTOn();
				return;
			}
			this.BTWasReady();
		}

		private void HaveNoBt()
		{
			this.labelPleaseNote.Text = ResourceStr.noBT;
			this.labelPleaseNote.ForeColor = Color.Red;
			// A zero-length LinkArea leaves no clickable span, so this text cannot open the
			// Bluetooth panel.
			this.linkLabelNote1.LinkArea = new LinkArea(0, 0);
			this.linkLabelNote1.Text = ResourceStr.UsePCwithBTv4;
			this.linkLabelNote1.ForeColor = Color.White;
			this.buttonNext.Enabled = false;
			this.buttonNext.BackgroundImage = Resources.button_update_disabled;
			this.labelNote2.Visible = false;
			this.labelNote3.Visible = false;
			this.labelNote4.Visible = false;
		}

		private void NotBTOn()
		{
			this.buttonNext.Enabled = false;
			this.buttonNext.BackgroundImage = Resources.button_update_disabled;
			if (Common.updateInfo.GetDockPID() == "009C" || Common.updateInfo.GetDockPID() == "00B4" || Common.updateInfo.GetDockPID() == "00B9")
			{
				this.linkLabelNote1.Text = ResourceStr.enableBTconnectivity;
				// Only the settings phrase inside the message is clickable. Its start is where
				// windowsettingstr occurs in the message, and its length is that phrase's length.
				this.linkLabelNote1.LinkArea = new LinkArea(ResourceStr.enableBTconnectivity.IndexOf(ResourceStr.windowsettingstr), ResourceStr.windowsettingstr.Length);
				this.linkLabelNote1.ForeColor = Color.White;
				// For these PIDs the warning row is hidden. The recheck after the panel closes
				// makes it visible again.
				this.labelPleaseNote.Visible = false;
			}
			else if (Common.updateInfo.GetDockPID() == "0F36")
			{
				this.labelPleaseNote.Text = ResourceStr.enableBT;
				this.labelPleaseNote.ForeColor = Color.Red;
				this.linkLabelNote1.Text = ResourceStr.enableBT2;
				this.linkLabelNote1.LinkArea = new LinkArea(ResourceStr.enableBT2.IndexOf(ResourceStr.btsettinganddevicesstr), ResourceStr.btsettinganddevicesstr.Length);
				this.linkLabelNote1.ForeColor = Color.White;
			}
			else
			{
				this.labelPleaseNote.Text = ResourceStr.enableBT;
				this.labelPleaseNote.ForeColor = Color.Red;
				this.linkLabelNote1.Text = ResourceStr.enableBT1;
				this.linkLabelNote1.LinkArea = new LinkArea(ResourceStr.enableBT1.IndexOf(ResourceStr.windowsettingstr), ResourceStr.windowsettingstr.Length);
				this.linkLabelNote1.ForeColor = Color.White;
			}
			this.labelNote2.Visible = false;
			this.labelNote3.Visible = false;
			this.labelNote4.Visible = false;
		}

		/// <summary>
		/// Enables Next and fills the note rows. The mouse PID "0248" is tested before any dock
		/// PID, so it wins even if the dock PID would match a later branch. Each matched branch
		/// returns, and the tail is the default for other PIDs.
		/// </summary>
		private void BTWasReady()
		{
			this.buttonNext.Enabled = true;
			this.buttonNext.BackgroundImage = Resources.button_update_normal;
			this.labelPleaseNote.Text = ResourceStr.welcomenote;
			this.labelPleaseNote.ForeColor = Color.White;
			if (Common.updateInfo.GetMousePID() == "0248")
			{
				this.linkLabelNote1.Text = ResourceStr.shutdownrazerapps;
				this.linkLabelNote1.LinkArea = new LinkArea(0, 0);
				this.linkLabelNote1.ForeColor = Color.White;
				this.labelNote2.Text = ResourceStr.connectadapter;
				this.labelNote2.ForeColor = Color.White;
				this.labelNote3.Visible = false;
				this.labelNote4.Visible = false;
				this.labelWelcomeMSG1.Text = ResourceStr.guidemessageforkb;
				return;
			}
			if (Common.updateInfo.GetDockPID() == "0F2C")
			{
				this.linkLabelNote1.Text = ResourceStr.shutdownrazerapps;
				this.linkLabelNote1.LinkArea = new LinkArea(0, 0);
				this.linkLabelNote1.ForeColor = Color.White;
				this.labelNote2.Text = ResourceStr.connectadapter;
				this.labelNote2.ForeColor = Color.White;
				this.labelNote3.Visible = false;
				this.labelNote4.Visible = false;
				this.labelWelcomeMSG1.Text = ResourceStr.guidemessagefordevice;
				return;
			}
			if (Common.updateInfo.GetDockPID() == "009C" || Common.updateInfo.GetDockPID() == "00B4" || Common.updateInfo.GetDockPID() == "00B9")
			{
				// For these dock PIDs the first note is formatted with an empty product name. The
				// name appears instead in labelNote2.
				this.linkLabelNote1.Text = string.Format(ResourceStr.ConnectAnotherMouse, "");
				this.linkLabelNote1.LinkArea = new LinkArea(0, 0);
				this.linkLabelNote1.ForeColor = Color.White;
				this.labelWelcomeMSG1.Text = ResourceStr.guidemessagefordevice;
				this.labelNote2.Text = string.Format(ResourceStr.ConnectAnotherMouse1, Common.updateInfo.GetProductName());
				this.labelNote2.ForeColor = Color.White;
				this.labelNote3.Text = ResourceStr.shutdownrazerapps;
				this.labelNote3.ForeColor = Color.White;
				this.labelNote4.Text = ResourceStr.connectadapter1;
				this.labelNote4.ForeColor = Color.White;
				return;
			}
			if (Common.updateInfo.GetDockPID() == "0F36")
			{
				this.labelWelcomeMSG1.Text = ResourceStr.guidemessagefordevice;
				this.linkLabelNote1.Text = ResourceStr.updateonedevice;
				this.linkLabelNote1.LinkArea = new LinkArea(0, 0);
				this.linkLabelNote1.ForeColor = Color.White;
				this.labelNote2.Text = ResourceStr.shutdownrazerapps1;
				this.labelNote2.ForeColor = Color.White;
				this.labelNote3.Text = ResourceStr.connectadapter1;
				this.labelNote3.ForeColor = Color.White;
				this.labelNote4.Visible = false;
				return;
			}
			this.linkLabelNote1.Text = string.Format(ResourceStr.ConnectAnotherMouse, Common.updateInfo.GetProductName());
			this.linkLabelNote1.LinkArea = new LinkArea(0, 0);
			this.linkLabelNote1.ForeColor = Color.White;
			this.labelWelcomeMSG1.Text = ResourceStr.guidemessageformouse;
			this.labelNote2.Text = string.Format(ResourceStr.ConnectAnotherMouse1, Common.updateInfo.GetProductName());
			this.labelNote2.ForeColor = Color.White;
			this.labelNote3.Text = ResourceStr.shutdownrazerapps;
			this.labelNote3.ForeColor = Color.White;
			this.labelNote4.Text = ResourceStr.connectadapter;
			this.labelNote4.ForeColor = Color.White;
		}

		/// <summary>
		/// Keeps the Process handle so the worker can wait for the panel to exit. If the worker is
		/// already busy, no second worker starts. Because the loop rereads btpair, it then waits on
		/// the newest process.
		/// </summary>
		private void linkLabelNote1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.btpair = Process.Start("bthprops.cpl");
			if (!this.backgroundWorkerCheckBT.IsBusy)
			{
				this.backgroundWorkerCheckBT.RunWorkerAsync();
			}
		}

		/// <summary>
		/// Runs off the UI thread, so the form stays responsive while the panel is open. After the
		/// panel exits, it waits 2 s before the completion handler probes the device.
		/// </summary>
		private void backgroundWorkerCheckBT_DoWork(object sender, DoWorkEventArgs e)
		{
			while (!this.btpair.HasExited)
			{
			}
			Thread.Sleep(2000);
		}

		private void backgroundWorkerCheckBT_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Releases the process handle before probing, and clears the field so a later click
			// starts from a fresh handle.
			this.btpair.Dispose();
			this.btpair = null;
			// Polls at most 10 times with 100 ms pauses, about one second in all. It stops at the
			// first probe that reports the radio on. Each probe updates all three flags through
			// ref.
			for (int i = 10; i > 0; i--)
			{
				FormWelcome.device.haveBT(ref this.havebt, ref this.bton, ref this.supportble);
				Logger.getInstance().writeLog(DateTime.Now.ToLongTimeString() + "call havebt ,bton:" + this.bton.ToString(), 1);
				if (this.bton)
				{
					break;
				}
				Thread.Sleep(100);
			}
			if (this.bton)
			{
				// Bluetooth is on but BLE is not supported. A message box appears and the page is
				// left as it was, so Next stays disabled.
				if (!this.supportble)
				{
					MessageBox.Show(this, ResourceStr.UsePCwithBTv4);
					return;
				}
				// Rows hidden by an earlier state are shown again before the cascade rewrites
				// them. Otherwise a row hidden by NotBTOn would stay hidden in BTWasReady.
				this.labelPleaseNote.Visible = true;
				this.linkLabelNote1.Visible = true;
				this.labelNote2.Visible = true;
				this.labelNote3.Visible = true;
				this.labelNote4.Visible = true;
				if (!this.havebt)
				{
					this.HaveNoBt();
					return;
				}
				if (!this.bton)
				{
					this.NotBTOn();
					return;
				}
				this.BTWasReady();
				return;
			}
			else
			{
				// Shows only the text before the first '.' of enableBT.
				MessageBox.Show(this, ResourceStr.enableBT.Split('.')[0]);
			}
		}

		private void FormWelcome_Shown(object sender, EventArgs e)
		{
			// Defaults the next page to Close, so closing the form any other way leads there. Only
			// the Next worker's completion handler overrides it.
			Common.NextPage = PageIndex.Close;
			// Scale is the form width over a 730 px reference. With a width of 1095, scale is 1.5,
			// so a logowidth of 100 leaves 1095 − 150 − 50 = 895 px for the header. labelHeader is
			// AutoSize, so its width drops after each 1 pt font step until it fits.
			float scale = base.Width / 730f;
			while (this.labelHeader.Width > base.Width - Common.logowidth * scale - 50f)
			{
				this.labelHeader.Font = new Font(this.labelHeader.Font.FontFamily, this.labelHeader.Font.Size - 1f);
			}
			// The position is computed with the designer size, then the button is resized. The
			// (height − 27)/2 term centres the 27 px button in the old slot. A height of 62 gives
			// an offset of (62 − 27)/2 = 17.
			this.buttonNext.Location = new Point(base.Size.Width - this.buttonNext.Width - 40, base.Size.Height - this.buttonNext.Height - Common.hspacebtnbottom + (this.buttonNext.Height - 27) / 2);
			// Cancel sits to the left of Next on the same row, separated by Common.wspacebutton.
			this.buttonCancel.Location = new Point(this.buttonNext.Location.X - Common.wspacebutton - this.buttonCancel.Width, this.buttonNext.Location.Y);
			this.buttonNext.Size = new Size(90, 27);
			this.buttonCancel.Size = new Size(90, 27);
		}

		/// <summary>
		/// Records the press point in the clicked control's own coordinates. The form has no
		/// border, so these drag handlers are the way it is moved.
		/// </summary>
		private void buttonStart_MouseDown(object sender, MouseEventArgs e)
		{
			Trace.WriteLine(string.Format("MouseDown at: {0},{1}.", e.X, e.Y));
			this.lastPoint = new Point(e.X, e.Y);
		}

		/// <summary>
		/// While the left button is held, the form shifts by how far the pointer has moved from the
		/// recorded point. Because the control moves with the form, the pointer stays at that point
		/// relative to the control.
		/// </summary>
		private void buttonStart_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.Left += e.X - this.lastPoint.X;
				this.Top += e.Y - this.lastPoint.Y;
			}
		}

		private void FormWelcome_FormClosed(object sender, FormClosedEventArgs e)
		{
		}

		/// <summary>
		/// Runs on a worker so stopping services does not freeze the form. Each call names one
		/// service, and the list ends with Common.CloseAnne.
		/// </summary>
		private void backgroundWorkerCloseIxtelinApps_DoWork(object sender, DoWorkEventArgs e)
		{
			FormWelcome.device.StopSvc("RzActionSvc");
			FormWelcome.device.StopSvc("Ixtelin Chroma SDK Server");
			FormWelcome.device.StopSvc("Ixtelin Chroma SDK Service");
			FormWelcome.device.StopSvc("Ixtelin Game Manager Service");
			FormWelcome.device.StopSvc("Ixtelin Synapse Service");
			Common.CloseAnne();
		}

		private void backgroundWorkerCloseIxtelinApps_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// The dock PID "0F36" goes to the connect page and every other PID goes to the dongle
			// update page. Closing the form hands that choice to whatever reads Common.NextPage.
			if (Common.updateInfo.GetDockPID() == "0F36")
			{
				Common.NextPage = PageIndex.ConectAtherisMS;
			}
			else
			{
				Common.NextPage = PageIndex.DongleUpdate;
			}
			base.Close();
		}

		/// <summary>
		/// Next is disabled first so a second click cannot queue work. The IsBusy check is a
		/// further guard against starting the worker twice.
		/// </summary>
		private void buttonNext_Click(object sender, EventArgs e)
		{
			this.buttonNext.FlatAppearance.BorderSize = 0;
			this.buttonNext.BackgroundImage = Resources.button_update_disabled;
			this.buttonNext.Enabled = false;
			if (!this.backgroundWorkerCloseIxtelinApps.IsBusy)
			{
				this.backgroundWorkerCloseIxtelinApps.RunWorkerAsync();
			}
		}

		private void buttonNext_MouseEnter(object sender, EventArgs e)
		{
			this.buttonNext.BackgroundImage = Resources.button_update_hover;
		}

		private void buttonNext_MouseLeave(object sender, EventArgs e)
		{
			this.buttonNext.BackgroundImage = Resources.button_update_normal;
		}

		/// <summary>
		/// Undoes the PreventSleep from Form1_Load before the application exits.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.buttonCancel.BackgroundImage = Resources.button_cancel_clicked;
			Common.ResotreSleep();
			Application.Exit();
		}

		private void buttonCancel_MouseEnter(object sender, EventArgs e)
		{
			this.buttonCancel.BackgroundImage = Resources.button_cancel_hover;
		}

		private void buttonCancel_MouseLeave(object sender, EventArgs e)
		{
			this.buttonCancel.BackgroundImage = Resources.button_cancel_normal;
		}

		private void buttonCancel_Enter(object sender, EventArgs e)
		{
			this.buttonCancel.BackgroundImage = Resources.button_cancel_hover;
		}

		private void buttonCancel_Leave(object sender, EventArgs e)
		{
			this.buttonCancel.BackgroundImage = Resources.button_cancel_normal;
		}

		private void buttonNext_Enter(object sender, EventArgs e)
		{
			this.buttonNext.BackgroundImage = Resources.button_update_hover;
		}

		private void buttonNext_Leave(object sender, EventArgs e)
		{
			this.buttonNext.BackgroundImage = Resources.button_update_normal;
		}

		private void buttonCancel_ChangeUICues(object sender, UICuesEventArgs e)
		{
		}

		/// <summary>
		/// The designer turns focus rectangles off. A Tab press turns them on for both buttons and
		/// the link, and they stay on for the rest of the form's life.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			bool result = base.ProcessCmdKey(ref msg, keyData);
			if (keyData == Keys.Tab)
			{
				this.linkLabelNote1.ShowFocusRect = true;
				this.buttonCancel.ShowFocusRect = true;
				this.buttonNext.ShowFocusRect = true;
			}
			return result;
		}

		private void buttonCancel_MouseDown(object sender, MouseEventArgs e)
		{
			// A press on Cancel also starts a window drag and shows the pressed image.
			this.buttonStart_MouseDown(sender, e);
			this.buttonCancel.BackgroundImage = Resources.button_cancel_clicked;
		}

		private void buttonNext_MouseDown(object sender, MouseEventArgs e)
		{
			this.buttonStart_MouseDown(sender, e);
			this.buttonNext.BackgroundImage = Resources.button_update_click;
		}

		private void buttonNext_MouseMove(object sender, MouseEventArgs e)
		{
			this.buttonStart_MouseMove(sender, e);
		}

		private void myButton1_Click(object sender, EventArgs e)
		{
			CLocalize.getInstance();
			Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls at a 144 DPI design scale. AutoScaleMode.Dpi rescales them on other
		/// displays. Every label, the link, both buttons and the form route MouseDown and MouseMove
		/// to the drag handlers, so a drag from almost anywhere moves the window.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormWelcome));
			this.labelNote4 = new Label();
			this.labelNote3 = new Label();
			this.labelNote2 = new Label();
			this.labelPleaseNote = new Label();
			this.labelWelcomeMSG1 = new Label();
			this.labelHeader = new Label();
			this.backgroundWorkerCheckBT = new BackgroundWorker();
			this.backgroundWorkerCloseIxtelinApps = new BackgroundWorker();
			this.buttonCancel = new CustomerFirmwareUpdater.MyButton();
			this.buttonNext = new CustomerFirmwareUpdater.MyButton();
			this.linkLabelNote1 = new UILinkLabel();
			base.SuspendLayout();
			this.labelNote4.BackColor = Color.Transparent;
			this.labelNote4.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelNote4.Location = new Point(56, 702);
			this.labelNote4.Margin = new Padding(4, 0, 4, 0);
			this.labelNote4.Name = "labelNote4";
			this.labelNote4.Size = new Size(1022, 30);
			this.labelNote4.TabIndex = 28;
			this.labelNote4.Text = "label1";
			this.labelNote4.MouseDown += this.buttonStart_MouseDown;
			this.labelNote4.MouseMove += this.buttonStart_MouseMove;
			this.labelNote3.BackColor = Color.Transparent;
			this.labelNote3.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelNote3.Location = new Point(56, 662);
			this.labelNote3.Margin = new Padding(4, 0, 4, 0);
			this.labelNote3.Name = "labelNote3";
			this.labelNote3.Size = new Size(1022, 30);
			this.labelNote3.TabIndex = 27;
			this.labelNote3.Text = "label1";
			this.labelNote3.MouseDown += this.buttonStart_MouseDown;
			this.labelNote3.MouseMove += this.buttonStart_MouseMove;
			this.labelNote2.BackColor = Color.Transparent;
			this.labelNote2.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelNote2.Location = new Point(56, 621);
			this.labelNote2.Margin = new Padding(4, 0, 4, 0);
			this.labelNote2.Name = "labelNote2";
			this.labelNote2.Size = new Size(1022, 30);
			this.labelNote2.TabIndex = 26;
			this.labelNote2.Text = "label1";
			this.labelNote2.MouseDown += this.buttonStart_MouseDown;
			this.labelNote2.MouseMove += this.buttonStart_MouseMove;
			this.labelPleaseNote.BackColor = Color.Transparent;
			this.labelPleaseNote.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelPleaseNote.Location = new Point(56, 540);
			this.labelPleaseNote.Margin = new Padding(4, 0, 4, 0);
			this.labelPleaseNote.Name = "labelPleaseNote";
			this.labelPleaseNote.Size = new Size(1022, 30);
			this.labelPleaseNote.TabIndex = 25;
			this.labelPleaseNote.Text = "label1";
			this.labelPleaseNote.MouseDown += this.buttonStart_MouseDown;
			this.labelPleaseNote.MouseMove += this.buttonStart_MouseMove;
			this.labelWelcomeMSG1.BackColor = Color.Transparent;
			this.labelWelcomeMSG1.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.labelWelcomeMSG1.Location = new Point(56, 470);
			this.labelWelcomeMSG1.Margin = new Padding(4, 0, 4, 0);
			this.labelWelcomeMSG1.Name = "labelWelcomeMSG1";
			this.labelWelcomeMSG1.Size = new Size(1022, 30);
			this.labelWelcomeMSG1.TabIndex = 23;
			this.labelWelcomeMSG1.Text = "label1";
			this.labelWelcomeMSG1.MouseDown += this.buttonStart_MouseDown;
			this.labelWelcomeMSG1.MouseMove += this.buttonStart_MouseMove;
			this.labelHeader.AutoSize = true;
			this.labelHeader.BackColor = Color.Transparent;
			this.labelHeader.Font = new Font("Microsoft Sans Serif", 14.25f);
			this.labelHeader.ImeMode = ImeMode.NoControl;
			this.labelHeader.Location = new Point(54, 42);
			this.labelHeader.Margin = new Padding(4, 0, 4, 0);
			this.labelHeader.Name = "labelHeader";
			this.labelHeader.Size = new Size(550, 33);
			this.labelHeader.TabIndex = 22;
			this.labelHeader.Text = "IXTELIN TURRET FIRMWARE UPDATER";
			this.labelHeader.MouseDown += this.buttonStart_MouseDown;
			this.labelHeader.MouseMove += this.buttonStart_MouseMove;
			this.backgroundWorkerCheckBT.DoWork += this.backgroundWorkerCheckBT_DoWork;
			this.backgroundWorkerCheckBT.RunWorkerCompleted += this.backgroundWorkerCheckBT_RunWorkerCompleted;
			this.backgroundWorkerCloseIxtelinApps.DoWork += this.backgroundWorkerCloseIxtelinApps_DoWork;
			this.backgroundWorkerCloseIxtelinApps.RunWorkerCompleted += this.backgroundWorkerCloseIxtelinApps_RunWorkerCompleted;
			this.buttonCancel.BackColor = Color.Transparent;
			this.buttonCancel.BackgroundImage = (Image)resources.GetObject("buttonCancel.BackgroundImage");
			this.buttonCancel.BackgroundImageLayout = ImageLayout.Center;
			this.buttonCancel.Cursor = Cursors.Default;
			this.buttonCancel.EnabledSet = true;
			this.buttonCancel.FlatAppearance.BorderSize = 0;
			this.buttonCancel.FlatStyle = FlatStyle.Flat;
			this.buttonCancel.Font = new Font("Microsoft Sans Serif", 11.25f);
			this.buttonCancel.ForeColor = Color.White;
			this.buttonCancel.ImeMode = ImeMode.NoControl;
			this.buttonCancel.Location = new Point(744, 786);
			this.buttonCancel.Margin = new Padding(0);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.ShowFocusRect = false;
			this.buttonCancel.Size = new Size(156, 62);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += this.buttonCancel_Click;
			this.buttonCancel.Enter += this.buttonCancel_Enter;
			this.buttonCancel.Leave += this.buttonCancel_Leave;
			this.buttonCancel.MouseDown += this.buttonCancel_MouseDown;
			this.buttonCancel.MouseEnter += this.buttonCancel_MouseEnter;
			this.buttonCancel.MouseLeave += this.buttonCancel_MouseLeave;
			this.buttonCancel.MouseMove += this.buttonStart_MouseMove;
			this.buttonNext.BackColor = Color.Transparent;
			this.buttonNext.BackgroundImage = (Image)resources.GetObject("buttonNext.BackgroundImage");
			this.buttonNext.BackgroundImageLayout = ImageLayout.Center;
			this.buttonNext.Cursor = Cursors.Default;
			this.buttonNext.EnabledSet = true;
			this.buttonNext.FlatAppearance.BorderSize = 0;
			this.buttonNext.FlatStyle = FlatStyle.Flat;
			this.buttonNext.Font = new Font("Microsoft Sans Serif", 11.25f);
			this.buttonNext.ForeColor = Color.White;
			this.buttonNext.ImeMode = ImeMode.NoControl;
			this.buttonNext.Location = new Point(918, 786);
			this.buttonNext.Margin = new Padding(4);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.ShowFocusRect = false;
			this.buttonNext.Size = new Size(156, 62);
			this.buttonNext.TabIndex = 3;
			this.buttonNext.UseVisualStyleBackColor = false;
			this.buttonNext.Click += this.buttonNext_Click;
			this.buttonNext.Enter += this.buttonNext_Enter;
			this.buttonNext.Leave += this.buttonNext_Leave;
			this.buttonNext.MouseDown += this.buttonNext_MouseDown;
			this.buttonNext.MouseEnter += this.buttonNext_MouseEnter;
			this.buttonNext.MouseLeave += this.buttonNext_MouseLeave;
			this.buttonNext.MouseMove += this.buttonNext_MouseMove;
			this.linkLabelNote1.ActiveLinkColor = Color.Gray;
			this.linkLabelNote1.BackColor = Color.Transparent;
			this.linkLabelNote1.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.linkLabelNote1.ForeColor = Color.White;
			this.linkLabelNote1.LinkBehavior = LinkBehavior.AlwaysUnderline;
			this.linkLabelNote1.LinkColor = Color.White;
			this.linkLabelNote1.Location = new Point(56, 580);
			this.linkLabelNote1.Margin = new Padding(6);
			this.linkLabelNote1.Name = "linkLabelNote1";
			this.linkLabelNote1.ShowFocusRect = false;
			this.linkLabelNote1.Size = new Size(1022, 30);
			this.linkLabelNote1.TabIndex = 1;
			this.linkLabelNote1.TabStop = true;
			this.linkLabelNote1.Text = "linkLabel1";
			this.linkLabelNote1.LinkClicked += this.linkLabelNote1_LinkClicked;
			this.linkLabelNote1.MouseDown += this.buttonStart_MouseDown;
			this.linkLabelNote1.MouseMove += this.buttonStart_MouseMove;
			base.AutoScaleDimensions = new SizeF(144f, 144f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackgroundImage = Resources.shrinkbasiliskxhyperspeed;
			this.BackgroundImageLayout = ImageLayout.Stretch;
			base.ClientSize = new Size(1095, 861);
			base.Controls.Add(this.buttonCancel);
			base.Controls.Add(this.buttonNext);
			base.Controls.Add(this.linkLabelNote1);
			base.Controls.Add(this.labelNote4);
			base.Controls.Add(this.labelNote3);
			base.Controls.Add(this.labelNote2);
			base.Controls.Add(this.labelPleaseNote);
			base.Controls.Add(this.labelWelcomeMSG1);
			base.Controls.Add(this.labelHeader);
			this.DoubleBuffered = true;
			base.FormBorderStyle = FormBorderStyle.None;
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.KeyPreview = true;
			base.Margin = new Padding(4);
			base.Name = "FormWelcome";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "FormWelcome";
			base.FormClosed += this.FormWelcome_FormClosed;
			base.Load += this.Form1_Load;
			base.Shown += this.FormWelcome_Shown;
			base.MouseDown += this.buttonStart_MouseDown;
			base.MouseMove += this.buttonStart_MouseMove;
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Press point used by buttonStart_MouseMove to compute the drag offset.
		/// </summary>
		private Point lastPoint;

		/// <summary>
		/// Static, so every FormWelcome instance shares it. It is used for the Bluetooth probe and
		/// for stopping services.
		/// </summary>
		public static DeviceInterface device;

		/// <summary>
		/// The running Bluetooth panel process. It is set by a link click and disposed and cleared
		/// when the worker completes.
		/// </summary>
		private Process btpair;

		private bool ossupport;

		/// <summary>
		/// havebt, bton and supportble start as constructor values and are refreshed by
		/// device.haveBT after the panel closes.
		/// </summary>
		private bool havebt;

		private bool bton;

		private bool supportble;

		private IContainer components;

		private UILinkLabel linkLabelNote1;

		private Label labelNote4;

		private Label labelNote3;

		private Label labelNote2;

		private Label labelPleaseNote;

		private Label labelWelcomeMSG1;

		private Label labelHeader;

		private BackgroundWorker backgroundWorkerCheckBT;

		private BackgroundWorker backgroundWorkerCloseIxtelinApps;

		private CustomerFirmwareUpdater.MyButton buttonNext;

		private CustomerFirmwareUpdater.MyButton buttonCancel;
	}
}
