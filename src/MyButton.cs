using System.Windows.Forms;

namespace CustomerFirmwareUpdater
{
	/// <summary>
	/// A button that draws its focus rectangle only while ShowFocusRect is set.
	/// </summary>
	public class MyButton : Button
	{
		public bool EnabledSet { get; set; }

		public bool ShowFocusRect { get; set; }

		protected override bool ShowFocusCues
		{
			get { return this.ShowFocusRect; }
		}
	}
}
